// Stand-in for NGUI: UIAtlas, a sprite sheet and its material.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial;
}
