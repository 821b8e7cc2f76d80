/*
 * Declares delegate types for GameObjects, vectors, ints, bools and objects. RegType registers
 * each one with CLRSharp's Delegate_Binder, pairing it with a bind tool whose generic arguments
 * match its parameters or return type.
 */
using CLRSharp;
using UnityEngine;

public class fslSharpType
{
	 // Nested Types
	
	public delegate void fsVoidGameObject(GameObject go);

	public delegate int fsIntDel();

	public delegate void fsVoidGameObjectVector3Del(GameObject go, Vector3 v3);

	public delegate void fsVoidIntDel(int n);

	public delegate bool fsBoolVoidDel();

	public delegate void fsVoidBoolDel(bool bState);

	public delegate void fsVoidDel();

	public delegate object fsObjectVoidDel();

	public fslSharpType()
	{
	}

	/// <summary>
	/// Ret tools carry the return type and plain tools carry the parameter types. A new delegate
	/// type needs a matching entry here before CLRSharp can bind it.
	/// </summary>
	public static void  RegType()
	{
		Delegate_Binder.RegBind(typeof(fslSharpType.fsBoolVoidDel), new Delegate_BindTool_Ret<bool>());
		Delegate_Binder.RegBind(typeof(fslSharpType.fsVoidDel), new Delegate_BindTool());
		Delegate_Binder.RegBind(typeof(fslSharpType.fsIntDel), new Delegate_BindTool_Ret<int>());
		Delegate_Binder.RegBind(typeof(fslSharpType.fsVoidBoolDel), new Delegate_BindTool<bool>());
		Delegate_Binder.RegBind(typeof(fslSharpType.fsObjectVoidDel), new Delegate_BindTool_Ret<object>());
		Delegate_Binder.RegBind(typeof(fslSharpType.fsVoidIntDel), new Delegate_BindTool<int>());
		Delegate_Binder.RegBind(typeof(fslSharpType.fsVoidGameObjectVector3Del), new Delegate_BindTool<GameObject, Vector3>());
		Delegate_Binder.RegBind(typeof(fslSharpType.fsVoidGameObject), new Delegate_BindTool<GameObject>());
	}
}
