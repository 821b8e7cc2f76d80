// Stand-in for NGUI: UIPanel, the container that clips and draws its widgets.
using UnityEngine;

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	// Clip region as centre x, centre y, width, height.
	public Vector4 baseClipRegion;
	public int startingRenderQueue = 3000;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public Vector4 finalClipRegion
	{
		get { return baseClipRegion; }
	}

	// Nothing is drawn here, so there is nothing to rebuild.
	public void SetDirty()
	{
	}
}
