/*
 * Each frame, also in edit mode, sets the shared material of every child Renderer to a render
 * queue taken from an NGUI panel and widget, so that effects sort against that UI. When belowPanel
 * is unset, the parent UIPanel is used. When belowWidget is unset, the renderQueue field is
 * applied unchanged. Because shared materials are edited, every object using those materials is
 * affected.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticalRenderQueue : MonoBehaviour {
	public int renderQueue = 3000;
	public int delta = 1;

	public bool runOnlyOnce = false;
	public UIPanel belowPanel;
	public UIWidget belowWidget;
	// Use this for initialization
	void Start ()
	{
		Update ();
	}
	
	
	void Update () {
		if(belowPanel != null && belowWidget != null)
		{
			// The queue is the panel's starting queue plus the widget depth minus delta; for
			// example, 3000 + 5 - 1 gives 3004.
			renderQueue = belowPanel.startingRenderQueue + belowWidget.depth - delta;
		}
		if(belowPanel == null && belowWidget != null)
		{
			UIPanel panel = GetComponentInParent<UIPanel> ();
			renderQueue = panel.startingRenderQueue + belowWidget.depth - delta;
		}
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		foreach (Renderer component in rendererComponents)
		{
			if (component != null && component.sharedMaterial != null)
			{
				component.sharedMaterial.renderQueue = renderQueue;
			}
			// In play mode, runOnlyOnce turns the component off after its first pass, so the queue
			// is applied once and then kept.
			if(runOnlyOnce && Application.isPlaying == true)
			{
				enabled = false;
			}
		}
	}
}
