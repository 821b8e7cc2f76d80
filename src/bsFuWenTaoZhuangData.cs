/*
 * Holds one rune set row; dbToGDB copies the raw _d fields into the _od fields and parses the
 * effect string.
 */
using UnityEngine;

/// <summary>
/// 符文套装数据类
/// </summary>
public class bsFuWenTaoZhuangData
{
	//原始数据
	public int id_d;
	public string name_d = string.Empty;
	public int componentCount_d;
	public string propEffect_d = string.Empty;
	public string descr_d = string.Empty;
	public string icon_d = string.Empty;

	//原始数据解析
	public int id_od = 0;
	public string name_od = string.Empty;
	public int componentCount_od = 0;
	public bsFuWenPropEffect propEffect_od = null;
	public string descr_od = string.Empty;
	public string icon_od = string.Empty;
	//*****************************************************************
	//注意：默认迪倍培情况下，同时属于数据模板和运行数据

	public bsFuWenTaoZhuangData ()
	{
	}

	public void dbToGDB()
	{
		id_od = id_d;
		name_od = name_d;
		componentCount_od = componentCount_d;

		descr_od = descr_d;
		icon_od = icon_d;
		
		// Left null when propEffect_d is exactly "0", so users of propEffect_od must check for
		// null.
		propEffect_od = bsFuWenPropEffect.buildPropEffect (propEffect_d);

	}//end of dbToGDB
}
