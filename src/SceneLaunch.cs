/*
 * Creates the Schedule script instance on Awake and forwards Awake to it with this component. It
 * logs an error and stops if creation fails.
 */
using UnityEngine;

public class SceneLaunch : MonoBehaviour {
	private object _obj;

	void Awake()
	{
		var className = "Schedule";
		_obj = LSharpScriptMgr.Instance.createInst(className, null);
		if (_obj == null)
		{
			Debuger.LogError("HotPatch_Obj is null");
			return;
		}
		LSharpScriptMgr.Instance.callFunc(_obj, "Awake", new object[1]{this});	
	}
	
	// Use this for initialization
	void Start () {

	}
}
