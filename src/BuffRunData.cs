/*
 * Builds a runtime buff from a template. createBuffRunData checks the id, sets level and quality,
 * and calls runThisData. runThisData fetches the template through bsIdBuildingMan, copies its
 * scalar fields and arrays into this instance's lists, and turns each of up to three property
 * slots into a BuffModifyProp. The object is returned only when the template was found, so callers
 * get either null or an instance whose tplData is set.
 */
using System.Collections.Generic;

//Buff运行化数据 = Buff模板数据 + 运行状态数据
public class BuffRunData
{
	/// <summary>
	/// Set by createBuffRunData to the template id plus "BR", so id 12 gives "12BR".
	/// </summary>
	public string workID_s = string.Empty;
	public string showName = string.Empty;
	//*****************************************************************
//	原始数据1
	public int id_od = 0;
	public List<string> artEffectName_od = new List<string>(0);

	public int controlType_od = 0;
	public List<string> controlParamStr_od = new List<string>(0);
	public List<float> controlParamFloat_od	= new List<float>(0);

	public int buffProsConsType_od = 0;		//增益or减益
	public int buffByRestraint_od = 0;		

	public List<int> buffRestraintList_od = new List<int>(0);

	//*****************************************************************
	//原始数据2
	public List<BuffModifyProp> list_prop = new List<BuffModifyProp> (0);

	public int level = 1;
	public int quality = 1;

	//*****************************************************************
	public float dotSpaceTime_od = 0f;

	/// <summary>
	/// Stays null when the template lookup fails; createBuffRunData checks it to decide whether to
	/// return the object.
	/// </summary>
	public bsBuffData tplData = null;

	public BuffRunData()
	{
	}

	/// <summary>
	/// not begin animation & timer
	/// 
	/// </summary>
	/// <param name="id"> id must > 0;and buff id ,but not workID_s</param>
	public void runThisData(int id)
	{
		tplData = bsIdBuildingMan.getBuffDataTpl(id);

		if (tplData == null)
		{
			return;
		}

		id_od = tplData.id_od;
		controlType_od = tplData.controlType_od;
		buffProsConsType_od = tplData.buffProsConsType_od;
		buffByRestraint_od = tplData.buffProsConsType_od;
		dotSpaceTime_od = tplData.dotSpaceTime_od;

		// The lists are appended to and never cleared, so calling runThisData twice on one
		// instance stores every template entry twice.
		for (int i = 0; i < tplData.artEffectName_od.Length; ++i)
		{
			artEffectName_od.Add(tplData.artEffectName_od[i]);
		}

		for ( int i = 0; i < tplData.controlParamStr_od.Length; ++i)
		{
			controlParamStr_od.Add(tplData.controlParamStr_od[i]);
		}

		for ( int i = 0; i < tplData.controlParamFloat_od.Length; ++i)
		{
			controlParamFloat_od.Add(tplData.controlParamFloat_od[i]);
		}

		for ( int i = 0; i < tplData.buffRestraintList_od.Length; ++i)
		{
			buffRestraintList_od.Add(tplData.buffRestraintList_od[i]);
		}

		// A slot is used only when its prop type is above zero. Its change-value array must then
		// hold at least three entries, read as the base, quality and level parts; this object's
		// level and quality fields are not applied here.
		if (tplData.propType1_od > 0)
		{
			BuffModifyProp tBM = new BuffModifyProp ();
			tBM.mRolePropID = (RolePropID)tplData.propType1_od;
			tBM.mModifyType = (BuffModifyType)tplData.propParamType1_od;
			tBM.m_fBaseValue = tplData.propchangevalue1_od [0];
			tBM.qModify = tplData.propchangevalue1_od [1];
			tBM.lvlModify = tplData.propchangevalue1_od [2];
			// Runs after all three parts are assigned, because Init sums them once and stores the
			// result.
			tBM.Init ();

			list_prop.Add (tBM);
		}
		if (tplData.propType2_od > 0)
		{
			BuffModifyProp tBM = new BuffModifyProp ();
			tBM.mRolePropID = (RolePropID)tplData.propType2_od;
			tBM.mModifyType = (BuffModifyType)tplData.propParamType2_od;
			tBM.m_fBaseValue = tplData.propchangevalue2_od [0];
			tBM.qModify = tplData.propchangevalue2_od [1];
			tBM.lvlModify = tplData.propchangevalue2_od [2];
			tBM.Init ();

			list_prop.Add (tBM);
		}
		if (tplData.propType3_od > 0)
		{
			BuffModifyProp tBM = new BuffModifyProp ();
			tBM.mRolePropID = (RolePropID)tplData.propType3_od;
			tBM.mModifyType = (BuffModifyType)tplData.propParamType3_od;
			tBM.m_fBaseValue = tplData.propchangevalue3_od [0];
			tBM.qModify = tplData.propchangevalue3_od [1];
			tBM.lvlModify = tplData.propchangevalue3_od [2];
			tBM.Init ();

			list_prop.Add (tBM);
		}
	}//end of runThisData

	public static BuffRunData createBuffRunData(int tpl_id,int level,int quality,string skillName)
	{
		// Ids below 1 are rejected before any lookup is made.
		if (tpl_id < 1)
		{
			return null;
		}

		BuffRunData ret = new BuffRunData ();
		ret.workID_s = tpl_id.ToString () + "BR";
		ret.level = level;
		ret.quality = quality;
		ret.runThisData (tpl_id);
		
		if ( ret.tplData != null)
		{
			// The display name is the template name, an underscore, then the skill name, so "Burn"
			// and "Fireball" give "Burn_Fireball".
			ret.showName = ret.tplData.name + "_" + skillName;
		}
		else
		{
			return null;
		}

		return ret;
	}//end of createBuffRunData



}//end of class BuffRunData

public class BuffModifyProp
{
	public RolePropID mRolePropID;
	public BuffModifyType mModifyType;

	/// <summary>
	/// Result of Init; it stays zero until Init is called.
	/// </summary>
	public float m_fModifyValue;
	public float m_fBaseValue;
	public float qModify;
	public float lvlModify;
	public BuffModifyProp ()
	{
	}
	
	/// <summary>
	/// This m_fModifyValue, the last step.
	/// do in BuffRunData.runThisData
	/// </summary>
	public void Init()
	{
		// A plain sum with no scaling: base 10, qModify 2 and lvlModify 3 give 15. Later changes
		// to the parts only show up after Init runs again.
		m_fModifyValue =  m_fBaseValue + qModify + lvlModify;
	}
}//end of class
