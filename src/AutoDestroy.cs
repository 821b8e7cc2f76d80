/*
 * Destroys its GameObject once fLifeTime seconds have passed since Start, checked every frame.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {
	
	public float		fLifeTime;
	
	private float		fTimer = 0f;
	
	void Start()
	{
		fTimer = Time.time;
	}
	
	void Update()
	{
		if(Time.time > fTimer + fLifeTime)
		{
			Destroy(gameObject);
		}
	}
}
