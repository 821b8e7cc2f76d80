// Stand-in for NGUI: UIButton, the button component (used only as a marker).
using UnityEngine;

public class UIButton : MonoBehaviour
{
}
