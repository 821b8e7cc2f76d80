/*
 * Item that runs the base Start and takes no action on clicks, including on item_btn.
 */
using BaseUI;
using UnityEngine;

public class DemoItemA : BaseItem
{
	public UIButton item_btn;

	protected override void Start()
	{
		base.Start();
	}

	public override void OnItemClick(GameObject go, string pathInHierarchy)
	{
		if (go == item_btn)
		{
		}
	}
}
