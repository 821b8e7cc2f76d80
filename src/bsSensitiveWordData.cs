/*
 * Holds the text of one sensitive word, empty until assigned.
 */
using UnityEngine;

public class bsSensitiveWordData
{
	public string content = string.Empty;
}
