/*
 * Deactivates its GameObject once fShowTime seconds have passed since each enable.
 */
using UnityEngine;

public class AutoDeactive : MonoBehaviour {
	
	public float		fShowTime;
	
	private float		fTimer = 0f;
	
	void OnEnable()
	{
		fTimer = Time.time;
	}
	
	void Update()
	{
		if(Time.time > fTimer + fShowTime)
		{
			gameObject.SetActive(false);
		}
	}
}
