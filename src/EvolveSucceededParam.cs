/*
 * Holds thirteen public float settings for the Inspector, each defaulting to 0.5; Start and Update
 * are empty, so the component runs no logic.
 */
using UnityEngine;

public class EvolveSucceededParam : MonoBehaviour
{
	public float cameraMove=0.5f;
	public float EvolveLight=0.5f;
	public float ModelChange=0.5f;
	public float ModelMove=0.5f;
	public float Spr_BgLine=0.5f;
	public float Panel_Txt=0.5f;
	public float Bg_Star=0.5f;
	public float Add_Star=0.5f;
	public float LastStar_Fx=0.5f;
	public float AddLastStar=0.5f;
	public float Name=0.5f;
	public float Attribute=0.5f;
	public float Skill=0.5f;

	void Start()
	{

	}

	void Update()
	{
	}
}
