/*
 * Panel that keeps only the base Start behaviour and overrides both the click handler and the
 * message handler with empty bodies.
 */
using BaseUI;
using UnityEngine;

public class DemoPanelB : BasePanel
{
    public UIButton demo_btn;

	protected override void Start()
	{
		base.Start();
	}

	public override void OnItemClick(GameObject go, string pathInHierarchy)
	{
	}

	#region 消息处理
	protected override void OnRFCHandler(LinkObject fromItem, string type, object parameters)
	{
	}
	#endregion
}
