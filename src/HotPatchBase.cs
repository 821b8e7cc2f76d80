/*
 * Forwards Awake and Start to a script instance of the class named after the runtime type plus
 * "_HotPatch", built with this GameObject. Start skips forwarding when creation failed.
 */
using UnityEngine;

public class HotPatchBase : MonoBehaviour {
	protected object _obj;
	
	protected virtual void Awake()
	{
		var className = GetType() + "_HotPatch";
		_obj = LSharpScriptMgr.Instance.createInst(className, new object[1]{gameObject});
		if (_obj == null)
		{
			Debuger.LogError("HotPatch_Obj is null");
			return;
		}
		LSharpScriptMgr.Instance.callFunc(_obj, "Awake", null);
	}
	
	protected virtual void Start()
	{
		if (_obj == null)
		{
			return;
		}
		LSharpScriptMgr.Instance.callFunc(_obj, "Start", null);
	}
	protected virtual void Update()
	{
		if (_obj == null)
		{
			return;
		}
	}
}
