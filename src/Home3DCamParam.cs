/*
 * Stores Inspector-editable focus points, a centre and delta value, and per-aspect-ratio left and
 * right bounds, with no logic.
 */
using UnityEngine;

public class Home3DCamParam : MonoBehaviour
{
	public Vector3 focus_altar;
	public Vector3 focus_guild;
	public Vector3 focus_billboard;
	public float centreX = 114;
	public float exDelta = 5;
	
	public float left_16_9 = 75f;
	public float right_16_9 = 135f;
	public float left_4_3 = 75f;
	public float right_4_3 = 135f;
}
