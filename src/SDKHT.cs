/*
 * A component with empty Start and Update; attaching it does nothing.
 */
using UnityEngine;

public class SDKHT : MonoBehaviour {
	private void Start () {
	}

	private void Update () {
	}
}
