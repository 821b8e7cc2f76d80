/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class BaseParam : MonoBehaviour
{

	void Start()
	{

	}

	void Update()
	{

	}
}
