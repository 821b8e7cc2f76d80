/// <summary>
/// 格子运行化数据
/// 
/// </summary>
public class bsForgeRunData
{
	//标记是否可用，0-不可用，1-可用
	public int useStudyStatus = 0;

	//模板层数据引用
	public bsForgeData tplData;	

	/// <summary>
	/// Only set by the copy constructor; it holds the passed object itself, not a copy of it.
	/// </summary>
	public bsForgeRunData dataobj;

	/// <param name="data">Data.</param>
	public bsForgeRunData(bsForgeRunData data)
	{
		dataobj = data;
	}

	public bsForgeRunData ()
	{
	}
	
	/// <summary>
	/// not begin animation & timer
	/// 
	/// </summary>
	/// <param name="id"> must > 0;</param>
	public void runThisData(int id)
	{

		tplData = bsIdBuildingMan.getForgeDataTplList (id);

		if (tplData == null)
		{
			return;
		}	
	}//end of runThisData
	
	/// <summary>
	/// Returns null when tpl_id is below 1 or no forge template exists; useStudyStatus is stored as
	/// given.
	/// </summary>
	public static bsForgeRunData createForgeRunData(int tpl_id, int useStudyStatus)
	{
		if (tpl_id < 1)
		{
			return null;
		}
		
		bsForgeRunData ret = new bsForgeRunData ();
		ret.useStudyStatus = useStudyStatus;
		ret.runThisData (tpl_id);
		
		if (ret.tplData != null)
		{
			
		}
		else
		{
			return null;
		}
		
		return ret;
	}//end of createForgeRunData
	
}//end of class bsForgeRunData
