/// <summary>
/// 符文运行化数据
/// 
/// </summary>
public class bsFuWenRunData
{
	//id
	public int id = 0;

	//最终名字
	public string finalName = string.Empty;

	//符文等级
	public int level;

	//符咒Id
	public int fuWenQianzhuiId = 0;

	//符文经验值
	public int fuwenExp = 0;

	/// <summary>
	/// Set to false on creation by createFuWenRunData.
	/// </summary>
	public bool isByFoodLock = false;

	//******************************
	//符咒数据引用
	public bsFuWenQianzhuiData fuwenQianzhuiData = null;

	//套装数据引用
	public bsFuWenTaoZhuangData propTaoZhuang = null;

	//模板层数据引用
	public bsFuWenData tplData = null;	

	public string uuid = string.Empty;

	public bsFuWenRunData ()
	{
	}
	//******************************
	/// <summary>
	/// not begin animation & timer
	/// 
	/// </summary>
	/// <param name="id">  must > 0;</param>
	public void runThisData(int id)
	{
		tplData = bsIdBuildingMan.getFuWenDataTpl (id);
		
		if (tplData == null)
		{
			// On a missing template the method returns here, and the prefix and set references
			// keep whatever they held before.
			return;
		}

		if (fuWenQianzhuiId > 0)
		{
			// The stored prefix id is passed with the template's quality to getFuwenQianzhuiId,
			// and the id it returns selects the prefix row.
			int fuwenQianzhuiIdD = bsIdBuildingMan.getFuwenQianzhuiId(fuWenQianzhuiId, tplData.qua_od);
			fuwenQianzhuiData = bsIdBuildingMan.getFuwenQianzhuiDataTpl(fuwenQianzhuiIdD);
		}

		propTaoZhuang = bsIdBuildingMan.getFuWenTaoZhuangDataTpl (tplData.taozhuangId_od);

	}//end of runThisData

	public void reinfoMe(int qianzhuiId, int _level, string _uuid, int _exp, int isLock)
	{
		fuWenQianzhuiId = qianzhuiId;
		level = _level;
		uuid = _uuid;
		fuwenExp = _exp;

		// Reloads using the id field as it stands, so id must be assigned before calling. Here the
		// prefix name is joined with ".".
		runThisData (id);
		
		//***************************************************
		if (tplData != null)
		{
			finalName = tplData.name_od;//符文名字
			
			if (fuwenQianzhuiData != null)
			{
				finalName = fuwenQianzhuiData.name_od + "." + finalName;//符文名字2
			}
		}

	}//end of reinfoMe

	public static bsFuWenRunData createFuWenRunData(int tpl_id,int qianzhuiId, int level, string uuid)
	{
		// tpl_id is not range-checked here; a failed template lookup makes the method return null
		// instead.
		bsFuWenRunData ret = new bsFuWenRunData ();
		
		ret.id = tpl_id;
		ret.fuWenQianzhuiId = qianzhuiId;
		ret.level = level;
		ret.uuid = uuid;
		ret.runThisData (tpl_id);
		ret.isByFoodLock = false;
		
		if (ret.tplData != null)
		{
			ret.finalName = ret.tplData.name_od;//符文名字
			
			if (ret.fuwenQianzhuiData != null)
			{
				// Joined with two spaces, unlike reinfoMe, which uses a period.
				ret.finalName = ret.fuwenQianzhuiData.name_od + "  " + ret.finalName;//符文名字2
			}
		}
		else
		{
			return null;
		}
		
		return ret;
	}//end of createFuWenRunData



}//end of class bsFuWenRunData
