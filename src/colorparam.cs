/*
 * Holds two Inspector-editable colour code strings, sized by StateCount, and runs no logic.
 */
using UnityEngine;

public class ColorParam : MonoBehaviour
{
	public const int StateCount = 2;
	public string[] ColorCode = new string[StateCount];


	void Start()
	{

	}

	void Update()
	{

	}
}
