// Stand-in for NGUI: UIRoot, the top of a UI hierarchy with its design resolution.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualWidth = 1280;
	public int manualHeight = 720;
}
