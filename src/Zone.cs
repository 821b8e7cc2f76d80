/*
 * Groups the zone objects that fall inside one rectangular cell of the terrain.
 */
using UnityEngine;
using System.Collections.Generic;

public class Zone
{
	public int m_iZoneID;
	public List<ZoneObject> mZoneObjectList = new List<ZoneObject>(0);
	public Vector2 m_v2RangeInX;
	public Vector2 m_v2RangeInZ;
	public void Destroy()
	{
		this.mZoneObjectList.Clear();
	}
}
