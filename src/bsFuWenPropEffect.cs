/*
 * Parses and evaluates one rune property bonus written as propId,addType,base,delta.
 * buildPropEffect creates the object and also stores shifted copies of each value in the _back
 * fields. getCheckedThis compares the live values with those copies; on a mismatch it calls
 * ask_zuobiReport_item with the given uuid and restores the live value. The view, value and
 * description methods all compute base plus level times delta and differ only in how addType
 * scales or formats the result.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 符文增益数据
/// </summary>
public class bsAddPropValue
{
	/// <summary>
	/// 增量值
	/// </summary>
	public float d;

	/// <summary>
	/// 增幅百分比
	/// </summary>
	public float p;

	public bsAddPropValue ()
	{
	}
}

/// <summary>
/// 符文属性增益
/// </summary>
public class bsFuWenPropEffect
{
	public int propId;
	
//	0 每级固定值增幅 #INT，属性值 = 基础值+参数*LV
//	1 自身属性#INT增幅，属性值 = 某属性*0.01*参数*LV
//	2 百分比增益，属性值 = 基础值+参数*LV，但展示的时候要*0.01

	public int addType;

	/// <summary>
	/// Stored as ObscuredFloat from the imported anti-cheat library; getCheckedThis restores it
	/// from addParamBase_back when the two disagree.
	/// </summary>
	public ObscuredFloat addParamBase = 0f;

	public ObscuredFloat addParamDelta = 0f;

	/// <summary>
	/// Holds propId plus 1; the other _back fields hold addType plus 2, base plus 3 and delta plus
	/// 4.
	/// </summary>
	public int propId_back = 0;

	public int addType_back = 0;

	public float addParamBase_back = 0f;

	public float addParamDelta_back = 0f;

	public bsFuWenPropEffect ()
	{
	}

	public float doAdd_view(int level)
	{
		float ret = addParamBase + level * addParamDelta;
		
		return ret;
	}//end of doAdd_view

	/// <summary>
	/// 把增益转化为string
	/// </summary>
	public string doAdd_view_string(int level)
	{
		float valueT = doAdd_view (level);
		
		// Any positive addType gets a percent sign. Base 5, delta 2 and level 3 give "11%" for
		// type 1 or 2 and "11" for type 0.
		if (addType > 0)
		{
			return valueT.ToString () + "%";
		}
		
		return valueT.ToString ();
	}

	/// <summary>
	/// 记得转换，为最终数值
	/// </summary>
	public float getValue(bsRoleRunData rData, int level )
	{
		if (rData == null)
		{
			Debuger.LogError("getValue_0");
			return -1f;
		}

		float ret = addParamBase + level * addParamDelta;

		// Type 1 scales a role attribute: attribute 200 with a computed 11 gives 200 * 0.01 * 11 =
		// 22. Types outside 0 to 2 log an error and return -1.
		if (addType == 0)
		{
			return ret;
		}
		else if (addType == 1)
		{
			return rData.GetSpecifiedAttribute(propId) * 0.01f * ret;
		}
		else if (addType == 2)
		{
			return ret;
		}

		Debuger.LogError("getValue_1");
		return -1f;
	}//end of getValue

	public string getValueStr(bsRoleRunData rData, int level )
	{		
		
		if (rData == null)
		{
			Debuger.LogError("getValue_0");
			float retF = -1f;
			return retF.ToString();
		}

		float ret = addParamBase + level * addParamDelta;
		
		if (addType == 0)
		{
			// Rounded up, so 10.2 shows as 11, while getDescStr truncates the same value to 10.
			return Mathf.CeilToInt(ret).ToString();
		}
		else if (addType == 1)
		{
			return Mathf.CeilToInt(rData.GetSpecifiedAttribute(propId) * 0.01f * ret).ToString();
		}
		else if (addType == 2)
		{
			return Mathf.CeilToInt(ret).ToString() + "%";
		}
		
		Debuger.LogError("getValue_1");
		float retF1 = -1f;
		return retF1.ToString();
	}//end of getValueStr

	/// <summary>
	/// 符文属性增益描述
	/// </summary>
	public string getDescStr(int level = 0)
	{
		string retStr = string.Empty;

		int valueTT = (int)((float)addParamBase + addParamDelta * level);
		string descM = MultiLanguageManager.ins().GetStr(propId.ToString ());
		string descE = string.Empty;

		if (addType != 0)
		{
			descE = "%";
		}

		// The localized text for propId serves as a format string, with the value placed in {0}.
		retStr = string.Format (descM, (valueTT.ToString () + descE));
		
		return retStr;
	}

	/// <summary>
	/// 符文属性增益名字
	/// </summary>
	public string getName()
	{
		string retStr = string.Empty;
		
		bsMultiplexLanguageData mlD = bsIdBuildingMan.getMultiplexLanguageDataTplList (propId.ToString ());
		if (mlD == null)
		{
			Debuger.LogError("getDescStr_0");
			return string.Empty;
		}
		
		// The name is the second text entry, so at least two entries are required.
		if (mlD.text_od.Length <= 1)
		{
			Debuger.LogError("getDescStr_1");
			return string.Empty;
		}
		
		retStr = mlD.text_od [1];
		
		return retStr;
	}

	//***************************************************************************


	//***************************************************************************
	/// <summary>
	/// 累加在角色身上
	/// </summary>
	public void doAdd_inRole(bsRoleRunData role, int level)
	{
		float addV = doAdd_view (level);

		switch (propId)
		{
		case 1001:
		{
			break;
		}
		case 1002:
		{
			break;
		}
		default:
		{
			break;
		}
		}
	}//end of doAdd_inRole

	//***************************************************************************
	/// <summary>
	/// 解析符文效果字符串
	/// </summary>
	public static bsFuWenPropEffect buildPropEffect(string strPropEffect)
	{
		// Exactly "0" means no bonus and yields null, so callers must allow for null. Text with
		// fewer than four parts becomes all zeros, and a non-numeric part makes int.Parse or
		// float.Parse throw.
		if (strPropEffect == "0")
		{
			return null;
		}

		string[] aP = bsStrAnsy.strTrans_Dot_String (strPropEffect, ',');

		string[] aP2 = new string[]{"0","0","0","0"} ;
		if (aP == null || aP.Length < 4)
		{
			aP = aP2;
		}
		
		bsFuWenPropEffect effT = new bsFuWenPropEffect ();
		
		effT.propId = int.Parse (aP [0]);
		effT.addType = int.Parse (aP [1]);
		effT.addParamBase = float.Parse (aP [2], System.Globalization.CultureInfo.InvariantCulture);
		effT.addParamDelta = float.Parse (aP [3], System.Globalization.CultureInfo.InvariantCulture);
		
		effT.propId_back = effT.propId + 1;
		effT.addType_back = effT.addType + 2;
		effT.addParamBase_back = effT.addParamBase + 3;
		effT.addParamDelta_back = effT.addParamDelta + 4;
		
		return effT;
	}//end of buildPropEffect

	public bsFuWenPropEffect getCheckedThis(string uuid)
	{
		float diff = this.addParamBase_back - (float)(this.addParamBase);
		diff -= 3;
		// Base 5 stored with back 8 gives 8 - 5 - 3 = 0, which passes. If base becomes 50, the
		// difference is -45, so a report is sent and base is restored to 5. Each field tolerates a
		// drift of up to 2.
		if (diff > 2f || diff < -2f)
		{
			gameServerLinker.Ins.ask_zuobiReport_item (uuid);
			this.addParamBase = this.addParamBase_back - 3;
		}
		diff = this.addParamDelta_back - (float)(this.addParamDelta);
		diff -= 4;
		if (diff > 2f || diff < -2f)
		{
			gameServerLinker.Ins.ask_zuobiReport_item (uuid);
			this.addParamDelta = this.addParamDelta_back - 4;
		}

		int diffInt = this.addType_back - (this.addType);
		diffInt -= 2;
		if (diffInt > 2 || diffInt < -2)
		{
			gameServerLinker.Ins.ask_zuobiReport_item (uuid);
			this.addType = this.addType_back - 2;
		}
		diffInt = this.propId_back - (this.propId);
		diffInt -= 1;
		if (diffInt > 2 || diffInt < -2)
		{
			gameServerLinker.Ins.ask_zuobiReport_item (uuid);
			this.propId = this.propId_back - 1;
		}
		
		return this;
	}//end of getCheckedThis
	
}//end of class
