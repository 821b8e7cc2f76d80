// Stand-in for NGUI: UIFont, a bitmap font asset.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
