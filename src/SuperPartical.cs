/*
 * Each frame, also in edit mode, copies the render queue of the NGUI draw call that renders this
 * object's UIWidget onto every child Renderer's shared material, so that child effects sort with
 * that widget.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SuperPartical : MonoBehaviour {
	private int renderQueue = 3000;

	UIWidget uiWidget;
	// Use this for initialization
	void Start () 
	{
		uiWidget = GetComponent<UIWidget> ();
		Update ();
	}
	
	void Update () 
	{
		// The widget is looked up again on every Update until it is found. Nothing is changed
		// while the widget has no draw call.
		if(uiWidget == null)
		{
			uiWidget = GetComponent<UIWidget> ();
		}
		if(uiWidget != null && uiWidget.drawCall != null)
		{
			renderQueue = uiWidget.drawCall.renderQueue;
		}
		else
		{
			return;
		}
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		foreach (Renderer component in rendererComponents)
		{
			if (component != null && component.sharedMaterial != null)
			{
				component.sharedMaterial.renderQueue = renderQueue;
			}
		}
	}
}
