/*
 * Plain holder for one feature entry: its func key, level, display name and image.
 */
using UnityEngine;

public class bsFeaturesData
{

	public string func;
	public int level;
	public string func_name;
	public string image;
	public bsFeaturesData()
	{
	}
}
