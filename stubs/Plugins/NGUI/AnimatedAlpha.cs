// Stand-in for NGUI: AnimatedAlpha, a field an animation drives, copied each frame to the widget or panel on the same object.
using UnityEngine;

public class AnimatedAlpha : MonoBehaviour
{
	public float alpha = 1f;
	UIRect mRect;

	void OnEnable()
	{
		mRect = GetComponent<UIRect>();
		LateUpdate();
	}

	void LateUpdate()
	{
		if (mRect != null) mRect.alpha = alpha;
	}
}
