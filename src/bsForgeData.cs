/*
 * Holds one refine row read from the data tables. dbToGDB turns the four comma-separated param
 * strings into item-and-count pairs in useParamList for the UI. Each call appends exactly four
 * entries in param order, so list index i matches param i+1.
 */
using System.Collections.Generic;

/// <summary>
/// 精炼系统数据类
/// </summary>
public class bsForgeData
{
	//原始数据
	public int id_d;
	public int itemId_d;
	public int type_d;
	public int unlock_lvl_d;
	public int curType_d;
	public int curNum_d;
	public int itemNum;
	public int weight;
	public string name_d = string.Empty;
	public string icon_d = string.Empty;
	
	public string param1_d = string.Empty;
	public string param2_d = string.Empty;
	public string param3_d = string.Empty;
	public string param4_d = string.Empty;

	//原始数据解析
	public List<bsItemCountData> useParamList = new List<bsItemCountData> (0);//UI显示需要
	//*****************************************************************	
	
	public bsForgeData ()
	{
	}
	
	public void dbToGDB()
	{
		// Only the first two numbers are used: "2001,5" gives item 2001 with count 5. A string
		// with fewer than two numbers gives id 0 and count 0, so the slot still exists.
		int[] tArrT = bsStrAnsy.strTrans_Dot_Int(param1_d, ',');
		bsItemCountData tItemCountData = new bsItemCountData ();
		// The entry is added before its fields are filled, so the list keeps four entries even for
		// empty params; calling dbToGDB again appends four more.
		useParamList.Add (tItemCountData);
		if (tArrT.Length > 1)
		{
			tItemCountData.item_id = tArrT[0];
			tItemCountData.item_count = tArrT[1];
		}
		else
		{
			tItemCountData.item_count = 0;
			tItemCountData.item_id = 0;
		}
		
		tArrT = bsStrAnsy.strTrans_Dot_Int(param2_d, ',');
		tItemCountData = new bsItemCountData ();
		useParamList.Add (tItemCountData);
		if (tArrT.Length > 1)
		{
			tItemCountData.item_id = tArrT[0];
			tItemCountData.item_count = tArrT[1];
		}
		else
		{
			tItemCountData.item_count = 0;
			tItemCountData.item_id = 0;
		}
		
		tArrT = bsStrAnsy.strTrans_Dot_Int(param3_d, ',');
		tItemCountData = new bsItemCountData ();
		useParamList.Add (tItemCountData);
		if (tArrT.Length > 1)
		{
			tItemCountData.item_id = tArrT[0];
			tItemCountData.item_count = tArrT[1];
		}
		else
		{
			tItemCountData.item_count = 0;
			tItemCountData.item_id = 0;
		}
		
		tArrT = bsStrAnsy.strTrans_Dot_Int(param4_d, ',');
		tItemCountData = new bsItemCountData ();
		useParamList.Add (tItemCountData);
		if (tArrT.Length > 1)
		{
			tItemCountData.item_id = tArrT[0];
			tItemCountData.item_count = tArrT[1];
		}
		else
		{
			tItemCountData.item_count = 0;
			tItemCountData.item_id = 0;
		}
	}//end of dbToGDB

}
