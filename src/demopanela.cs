/*
 * Panel that logs its Name after the base Start runs and takes no action on clicks.
 */
using BaseUI;
using UnityEngine;

public class DemoPanelA : BasePanel
{
	public UIButton demo_btn;
	public GameObject demo_obj;

	protected override void Start()
	{
		base.Start();
		Debuger.Log(this.Name);
	}

	public override void OnItemClick(GameObject go, string pathInHierarchy)
	{
	}
}
