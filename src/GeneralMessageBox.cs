/*
 * Runs the base hot-patch setup, then calls the script's Initialize with this.
 */
using UnityEngine;

public class GeneralMessageBox : HotPatchBase {
	protected override void Awake()
	{
		base.Awake();
		LSharpScriptMgr.Instance.callFunc(_obj, "Initialize", new object[1]{this});
	}
}
