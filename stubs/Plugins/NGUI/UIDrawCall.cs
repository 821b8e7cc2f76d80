// Stand-in for NGUI: UIDrawCall, the renderer a panel creates for its widgets, and its clipping modes.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping
	{
		None,
		SoftClip,
		ConstrainButDontClip,
	}

	public int renderQueue = 3000;
}
