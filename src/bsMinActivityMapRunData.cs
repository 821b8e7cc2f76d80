/*
 * Runtime state for one mine activity map: id, key, begin and end times, the template looked up by
 * id, and a gate history list. createQuestRunData fills the fields, then calls runThisData to
 * fetch the template. It returns null when no template exists, so a caller gets either an object
 * with a template attached or null.
 */
using System.Collections.Generic;

public class bsMinActivityMapRunData
{
	public	int 						id;
	public	int 						key;
	public	long 						beginTime;
	public	long 						endTime;		
	public  bsMineActivityMapData		tplData;
	
	public List<int> gateHistoryList = new List<int>(0);
	
	public bsMinActivityMapRunData ()
	{
	}

	public void runThisData(int id)
	{
		// If no template is found, the method returns before clearing gateHistoryList, and the
		// factory below then discards the object.
		tplData = bsIdBuildingMan.getMineBattleMapDataTpl (id);
		if(tplData == null)
		{
			return;
		}
		gateHistoryList.Clear();
	}
	public static bsMinActivityMapRunData createQuestRunData(int _id,int _key,long _beginTime,long _endTime)
	{
		bsMinActivityMapRunData _r = new bsMinActivityMapRunData();
		_r.id = _id;
		_r.key = _key;
		_r.beginTime = _beginTime;
		_r.endTime = _endTime;

		_r.runThisData(_id);

		if(_r.tplData == null)
		{
			return null;
		}
		return _r;
	}
	
}
