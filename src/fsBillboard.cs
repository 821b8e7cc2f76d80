/*
 * Each frame, sets this object's forward direction to the assigned camera's forward direction.
 */
using UnityEngine;

public class fsBillboard : MonoBehaviour
{
	// Fields
	public	GameObject Camera;		// camera

	 void Start()
	 {
		 
	 }
	void Update()
	{
		this.gameObject.transform.forward = this.Camera.transform.forward;
	}
}
