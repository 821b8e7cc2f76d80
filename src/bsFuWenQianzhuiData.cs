/*
 * Holds one rune prefix row; dbToGDB copies the raw _d fields into the _od fields and parses
 * propEffect_d into a bsFuWenPropEffect.
 */
using UnityEngine;

/// <summary>
/// 符文前缀数据类
/// </summary>
public class bsFuWenQianzhuiData
{
	//原始数据
	public int id_d;
	public int sort_d;
	public int qua_d;
	public string name_d = string.Empty;
	public string propEffect_d = string.Empty;

	//原始数据解析
	public int id_od = 0;
	public int sort_od = 0;
	public int qua_od = 0;
	public string name_od = string.Empty;
	public bsFuWenPropEffect propEffect_od = null;
	//*****************************************************************
	//注意：默认迪倍培情况下，同时属于数据模板和运行数据

	public bsFuWenQianzhuiData ()
	{
	}

	public void dbToGDB()
	{
		id_od = id_d;
		sort_od = sort_d;
		name_od = name_d;
		qua_od = qua_d;
		
		// Null when the effect text is exactly "0", so readers of propEffect_od must check for
		// null.
		propEffect_od = bsFuWenPropEffect.buildPropEffect (propEffect_d);

	}//end of dbToGDB
}
