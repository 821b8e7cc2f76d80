using UnityEngine;

/// <summary>
/// 符文数据类 文主文
/// </summary>
public class bsFuWenData
{
	//原始数据
	public int id_d;//编号
	public int sort_d;//类型
	public string name_d = string.Empty;//名
	public string icon_d = string.Empty;
	public int qua_d;//品质 品质越高属性越高(本身数值)
	public int taozhuangId_d;//套装ID

	//增益
	//0 旧版本去除 每级固定值增幅 #INT，属性值 = 基础值+参数*LV
	//1 自身属性#INT增幅，属性值 = 某属性*0.01*参数*LV
	//20161128修改为百分比增益，属性值 = 基础值+参数*LV，但展示的时候要*0.01
	public string propEffect_d = string.Empty;

	public int fuwenPos_d;

	//描述
	public string descr_d = string.Empty;

	//原始数据解析
	public int id_od = 0;
	public int sort_od = 0;
	public string name_od = string.Empty;
	public string icon_od = string.Empty;
	public int qua_od = 0;
	public int taozhuangId_od = 0;
	//增益
	//0 旧版本去除 每级固定值增幅 #INT，属性值 = 基础值+参数*LV
	//1 自身属性#INT增幅，属性值 = 某属性*0.01*参数*LV
	//20161128修改为百分比增益，属性值 = 基础值+参数*LV，但展示的时候要*0.01
	public bsFuWenPropEffect propEffect_od = null;
	public int fuwenPos_od ;//记得-1
	
	//描述
	public string descr_od = string.Empty;

	//*****************************************************************
	//注意：默认迪倍培情况下，同时属于数据模板和运行数据
	public bsFuWenData ()
	{
	}

	public void dbToGDB()
	{
		id_od = id_d;
		sort_od = sort_d;
		name_od = name_d;
		qua_od = qua_d;
		taozhuangId_od = taozhuangId_d;
		// The stored position is 1-based and becomes 0-based here, so 1 gives 0.
		fuwenPos_od = fuwenPos_d - 1;
		
		icon_od = icon_d;
		
		propEffect_od = bsFuWenPropEffect.buildPropEffect (propEffect_d);

	}//end of dbToGDB
}
