/*
 * Keeps the client's map and mine state in one lazily created object and fills it from server
 * payloads. That state covers chapter progress, star ratings, star boxes, cap boxes, activity
 * chapters, mine doors and their occupants, the mine truck, the invade history and the current
 * enemy. Each do_* handler takes either a raw parsed payload of lists and dictionaries, or a
 * return code with a dictionary and pack. It writes the values into these lists or into the
 * current player's reward info, items and bag. Most handlers then call the callback registered
 * under their own name in gameServerLinker.Ins.netPackItemCallBackList, so listeners run only
 * after the data is updated. Mine occupant updates attach only to doors already in mineDoorList,
 * which init builds from the door templates on the first read of Ins.
 */
using System.Collections.Generic;
using System;

using System.Collections;

using UnityEngine;
using MiniJSON;

/// <summary>
/// Single shared instance reached through Ins. Its public lists are read directly by other code and
/// are replaced or merged by the handlers below.
/// </summary>
public class bsMapInfoMgr {

	/// <summary>
	/// Stays null until Ins is first read. Ins then creates the instance and runs init once.
	/// </summary>
	private static bsMapInfoMgr _ins = null;
	/// <summary>
	/// Set from the "time" field of an ore report push, and from the "time" field in
	/// do_battleReport. The second path also writes it to PlayerPrefs.
	/// </summary>
	public long mineInvadeTime;
	
	////////////////////////////////////////
	// 章节地图的进度信息
	public List<bsMapProcessRunData> mapProcess = new List<bsMapProcessRunData>(0);

	// 玩家活动地图关卡进度
	public List<bsMapActivityChapterData> activityMapList = new List<bsMapActivityChapterData>(0);
	
	// 每章地图对应的评价列表
	public List<bsMapStarRunData> starMapList = new List<bsMapStarRunData>(0);
	// 每章地图对应开启的星级宝箱列表
	public List<bsMapStarBoxRunData> starBoxMapList = new List<bsMapStarBoxRunData>(0);
	/// <summary>
	/// One int array per chapter, filled by do_update_capBoxMap. Chapters whose list is empty are
	/// skipped, so position i need not be chapter i+1.
	/// </summary>
	public List<int[]> capBoxMapList = new List<int[]>(0);
	
	////////////////////////////////////////
	// 矿区相关数据
	public List<bsInvadeHistoryData> mineInvadeHyList = new List<bsInvadeHistoryData>(0);
	/// <summary>
	/// Built once in init, with one entry per door template. clearAll leaves it alone. Occupant
	/// data (tolite) is attached to these entries by matching id_d against the payload's
	/// ore_gateId.
	/// </summary>
	public List<bsMineDoorRunData> mineDoorList = new List<bsMineDoorRunData>(0);
	/// <summary>
	/// Merged by do_update_oreActivity, which matches entries on key. Entries missing from a later
	/// payload are kept.
	/// </summary>
	public List<bsMinActivityMapRunData> mineActivityMapList = new List<bsMinActivityMapRunData>(0);
	/// <summary>
	/// Per-ore counters. do_update_mineCarInfo clears and refills them on every push.
	/// </summary>
	public bsMineTruckRunData mineTruck = new bsMineTruckRunData();
		
	/////////////////////////////////////////
	public bsBattleMapEnemyInfo enemyInfo = new bsBattleMapEnemyInfo();

	
	/// <summary>
	/// Creates the instance on first read and runs init before returning it. init reads
	/// gameServerLinker.Ins.curPlayerInfo and the template pool, so both must exist before the
	/// first access.
	/// </summary>
	public static bsMapInfoMgr Ins{
		get{
			if(_ins == null) 
			{
				_ins = new bsMapInfoMgr();
				_ins.init();
			}
			
			return _ins;
		}
	}
	
	/// <summary>
	/// Resets the reward info and the progress, truck, invade and activity lists. It does not reset
	/// mineDoorList, the star, star box or cap box lists, enemyInfo or mineInvadeTime.
	/// </summary>
	public void clearAll()
	{
		bsPlayerAccountInfo curPI = gameServerLinker.Ins.curPlayerInfo;
		curPI.netRewardInfo.Clear();
		
		mapProcess.Clear();
		mineTruck.clear();
		mineInvadeHyList.Clear();
		mineActivityMapList.Clear();
		activityMapList.Clear();
	}
	
	/// <summary>
	/// Runs once from Ins. It clears the reward info and progress, then rebuilds mineDoorList from
	/// bsDataTempletPool.Inst.mineDoorDataTplList.
	/// </summary>
	void init()
	{
		bsPlayerAccountInfo curPI = gameServerLinker.Ins.curPlayerInfo;
		curPI.netRewardInfo.Clear();
		
		mapProcess.Clear();		
		mineDoorList.Clear();
		mineTruck.clear();
		
		var arrData = bsDataTempletPool.Inst.mineDoorDataTplList;
		for ( int i=0; i<arrData.Count; i++ )
		{
			// Each door starts with a null second argument. A null result is skipped, so the list
			// can end up shorter than the template list.
			bsMineDoorRunData tmpCreateDoor = bsMineDoorRunData.createMineDoorRunData(arrData[i].id_d, null);
			if ( tmpCreateDoor != null )
			{
				mineDoorList.Add(tmpCreateDoor);
			}
		}
	}

	/// <summary>
	/// Merges pushed ore activity maps into mineActivityMapList by key. An existing entry is
	/// updated in place, and an unknown key creates and appends a new entry. The registered
	/// callback always receives code 0, even when the payload is not a list.
	/// </summary>
	public void do_update_oreActivity(object netData)
	{		
		var netOreActivityList = netData as List<object>;
		if(netOreActivityList != null)
		{			
			for(int i = 0; i < netOreActivityList.Count; i++)
			{				
				var orgDic = netOreActivityList[i] as IDictionary;
				int keyID = Convert.ToInt32(orgDic["key"]);
				bsMinActivityMapRunData mapData = null;
				// Linear search on key. The first match wins, and no match leaves mapData null so
				// that a new entry is created.
				for(int j=0; j<mineActivityMapList.Count; j++)
				{
					if( mineActivityMapList[j].key == keyID )
					{
						mapData = mineActivityMapList[j];
						break;
					}
				}
				if ( mapData == null )
				{
					// Created with the pushed id and zeros. The lines below overwrite id, key and
					// both times anyway.
					mapData = bsMinActivityMapRunData.createQuestRunData(Convert.ToInt32(orgDic["id"]), 0, 0, 0);
					mineActivityMapList.Add(mapData);
				}
				
				// Clearing before refilling makes a repeated push replace the gate history rather
				// than append to it.
				mapData.gateHistoryList.Clear();
				mapData.id = Convert.ToInt32(orgDic["id"]);
				mapData.key = Convert.ToInt32(orgDic["key"]);
				mapData.beginTime = Convert.ToInt64(orgDic["begin"]);
				mapData.endTime = Convert.ToInt64(orgDic["end"]);
				// A missing or non-list "gate" value leaves the history empty after the clear
				// above.
				var gates = (orgDic["gate"] as List<object>);
				if ( gates != null )
				{
					for(int iCnt = 0; iCnt < gates.Count; iCnt++)
					{
						mapData.gateHistoryList.Add( Convert.ToInt32(gates[iCnt]) );
					}
				}
			}
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_update_oreActivity"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_update_oreActivity"];
			backItem(0,null,null);
		}
	}
	

	/// <summary>
	/// Appends every pushed invade report to mineInvadeHyList without clearing it, so the reports
	/// from each push accumulate. No callback is invoked.
	/// </summary>
	public void do_update_oreReportInfo(object netData)
	{		
		var orgDic = netData as IDictionary;
		if(orgDic != null)
		{
			var netReportList = orgDic["report"] as List<object>;
			// Read before the list is checked. mineInvadeTime therefore updates whenever the
			// payload is a dictionary, even if "report" is missing.
			var arriveTime = Convert.ToInt64(orgDic["time"]);
			if(netReportList != null)
			{
				for(int i = 0; i < netReportList.Count; i++)
				{
					var netReport = netReportList[i] as IDictionary;
					// The record is added to the list before its fields are set. Because the list
					// holds a reference, the fields assigned below still appear in the list.
					bsInvadeHistoryData newInvadeHY = new bsInvadeHistoryData();
					mineInvadeHyList.Add(newInvadeHY);
					
					newInvadeHY.avatar_id         = Convert.ToInt32(netReport["avatar_id"]);
					newInvadeHY.player_id         = Convert.ToInt32(netReport["player_id"]);
					newInvadeHY.player_level      = Convert.ToInt32(netReport["level"]); 
					newInvadeHY.invade_Record_time = Convert.ToInt32(netReport["time"]);
					newInvadeHY.status = Convert.ToInt32(netReport["status"]);
					newInvadeHY.player_name = Convert.ToString(netReport["name"]);
				}
			}
			
			mineInvadeTime = arriveTime;
		}
	}

	/// <summary>
	/// Replaces the truck counters with the pushed quantities. The truck is cleared first, so any
	/// ore id absent from the payload keeps its cleared value.
	/// </summary>
	public void do_update_mineCarInfo(object netData)
	{
		mineTruck.clear();
		// Never changed in this method, so listeners always receive 0.
		int retCode = 0;
		var mineList = netData as List<object>;
		if(mineList != null)
		{
			for(int i = 0; i < mineList.Count; i++)
			{
				var netMineInfo = mineList[i] as IDictionary;
				int minID = Convert.ToInt32(netMineInfo["id"]);
				int minNum = Convert.ToInt32(netMineInfo["qtt"]);

				// Each of the five ids sets one truck counter, and any other id is ignored. If an
				// id repeats, the last quantity wins: for example, 500002 with qtt 4 and then qtt
				// 9 leaves heitie_mine_num_d at 9.
				switch(minID)
				{
				case 500001:
					mineTruck.tie_mine_num_d = minNum;
					break;
				case 500002:
					mineTruck.heitie_mine_num_d = minNum;
					break;
				case 500003:
					mineTruck.jingtie_mine_num_d = minNum;
					break;
				case 500004:
					mineTruck.zijin_mine_num_d = minNum;
					break;
				case 500005:
					mineTruck.yuanzhi_mine_num_d = minNum;
					break;
				}
			}
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_update_mineCarInfo"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_update_mineCarInfo"];
			backItem(retCode,null,null);
		}
	}

	/// <summary>
	/// Replaces the occupant data of every door from a full list. Every door's tolite is nulled
	/// first, then set from the matching entries. A non-list payload reports code 1 and leaves the
	/// doors untouched.
	/// </summary>
	public void do_update_mineMapInfo(object netData)
	{		
		int retCode = 0;
		var mineDoorToliteList = (netData as List<object>);
		if(mineDoorToliteList != null)
		{
			// Nulling up front means any door missing from this payload ends with no occupant.
			for ( int j=0; j<mineDoorList.Count; j++ )
			{
				mineDoorList[j].tolite = null;
			}
			
			for(int i = 0; i < mineDoorToliteList.Count; i++)
			{
				var orgDic = mineDoorToliteList[i] as IDictionary;
				if ( orgDic != null )
				{
					// Both values are read as Int32 and then widened into long locals.
					long refresh_end = Convert.ToInt32(orgDic["refresh_end"]); // 结束时间
					long collect_time = Convert.ToInt32(orgDic["collect_time"]); // 采集时间
					int ore_areaId = Convert.ToInt32(orgDic["ore_areaId"]); // 所属矿区
					int ore_gateId = Convert.ToInt32(orgDic["ore_gateId"]); // 关口
					int player_id = Convert.ToInt32(orgDic["player_id"]); // 玩家
					int tower_lvl = Convert.ToInt32(orgDic["tower_lvl"]); // 箭塔等级
					int battle_time = Convert.ToInt32(orgDic["battle_time"]); // 攻打时间
					int level = Convert.ToInt32(orgDic["level"]); // 玩家等级
					int invalid_time = Convert.ToInt32(orgDic["invalid_time"]); // 无效攻击时间
					int is_new = Convert.ToInt32(orgDic["new"]); // 是否新矿主
					// The three optional fields get defaults when their value is null: an empty
					// name, protect_time 0 and protect_type -1.
					string player_name = string.Empty;
					int protect_time = 0; // 保护时间
					int protect_type = -1; // 保护类型
					if ( orgDic["name"] != null )
					{
						player_name = Convert.ToString(orgDic["name"]); // 玩家名字
					}
					if ( orgDic["protect_time"] != null )
					{
						protect_time = Convert.ToInt32(orgDic["protect_time"]); // 保护时间
					}
					if ( orgDic["pro_type"] != null )
					{
						protect_type = Convert.ToInt32(orgDic["pro_type"]); // 保护类型
					}

					// If the factory returns null, the door keeps the null set above.
					var tolite = bsMineToliteRunData.createMineToliteRunData(
						ore_areaId, refresh_end, collect_time, player_id, tower_lvl, battle_time, level, invalid_time, is_new, player_name, protect_time, protect_type);
					if ( tolite != null )
					{
						// Finds the door whose id_d equals ore_gateId and stops at the first
						// match. An entry whose gate id matches no door is dropped.
						for ( int j=0; j<mineDoorList.Count; j++ )
						{
							if ( mineDoorList[j].id_d == ore_gateId )
							{
								mineDoorList[j].tolite = tolite;
								// ban_time is stored only on the matched door, alongside its new
								// occupant.
								mineDoorList[j].invalidAttackTime = Convert.ToInt64(orgDic["ban_time"]);
								break;
							}
						}
					}
				}
			}
		}
		else
		{
			retCode = 1;
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_update_mineMapInfo"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_update_mineMapInfo"];
			backItem(retCode,null,null);
		}		
	}

	/// <summary>
	/// 		采矿主城
	/// </summary>
	/// <param name="netData"></param>
	public void do_update_oreMainCity(object netData)
	{
		var mineDoorToliteList = (netData as List<object>);
		if(mineDoorToliteList != null)
		{			
			for(int i = 0; i < mineDoorToliteList.Count; i++)
			{
				var orgDic = mineDoorToliteList[i] as IDictionary;
				if ( orgDic != null )
				{
					long refresh_end = Convert.ToInt32(orgDic["refresh_end"]); // 结束时间
					long collect_time = Convert.ToInt32(orgDic["collect_time"]); // 采集时间
					int ore_areaId = Convert.ToInt32(orgDic["ore_areaId"]); // 所属矿区
					int ore_gateId = Convert.ToInt32(orgDic["ore_gateId"]); // 关口
					int player_id = Convert.ToInt32(orgDic["player_id"]); // 玩家
					int tower_lvl = Convert.ToInt32(orgDic["tower_lvl"]); // 箭塔等级
					int battle_time = Convert.ToInt32(orgDic["battle_time"]); // 攻打时间
					int level = Convert.ToInt32(orgDic["level"]); // 玩家等级
					int invalid_time = Convert.ToInt32(orgDic["invalid_time"]); // 无效攻击时间
					int is_new = Convert.ToInt32(orgDic["new"]); // 是否新矿主
					string player_name = string.Empty;
					int protect_time = 0; // 保护时间
					int protect_type = -1; // 保护类型
					if ( orgDic["name"] != null )
					{
						player_name = Convert.ToString(orgDic["name"]); // 玩家名字
					}
					if ( orgDic["protect_time"] != null )
					{
						protect_time = Convert.ToInt32(orgDic["protect_time"]); // 保护时间
					}
					if ( orgDic["pro_type"] != null )
					{
						protect_type = Convert.ToInt32(orgDic["pro_type"]); // 保护类型
					}
					
					var tolite = bsMineToliteRunData.createMineToliteRunData(
						ore_areaId, refresh_end, collect_time, player_id, tower_lvl, battle_time, level, invalid_time, is_new, player_name, protect_time, protect_type);
					if ( tolite != null )
					{
						for ( int j=0; j<mineDoorList.Count; j++ )
						{
							if ( mineDoorList[j].id_d == ore_gateId )
							{
								mineDoorList[j].tolite = tolite;
								mineDoorList[j].invalidAttackTime = Convert.ToInt64(orgDic["ban_time"]);
								break;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds activityMapList from scratch with one entry per chapter dictionary. The list is
	/// cleared before the payload is checked, so a non-list payload leaves it empty and reports
	/// code 1.
	/// </summary>
	public void do_update_activityMap(object netData)
	{
		activityMapList.Clear();
		int retCode = 0;
		var chapterList = (netData as List<object>);
		if(chapterList != null)
		{
			for(int i = 0; i < chapterList.Count; i++)
			{
				var orgDic = chapterList[i] as IDictionary;
				if ( orgDic != null )
				{
					bsMapActivityChapterData addChapterData = new bsMapActivityChapterData();
					// The field names come from the payload keys: "id", "key", "map", "type",
					// "times" and "end".
					addChapterData.id_Chapter = Convert.ToInt32(orgDic["id"]);
					addChapterData.key = Convert.ToInt32(orgDic["key"]);
					addChapterData.mapPos = Convert.ToInt32(orgDic["map"]);
					addChapterData.type = Convert.ToInt32(orgDic["type"]);
					addChapterData.openTimes = Convert.ToInt32(orgDic["times"]);
					addChapterData.endTime = Convert.ToInt64(orgDic["end"]);
					activityMapList.Add(addChapterData);
				}
			}
		}
		else
		{
			retCode = 1;
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_update_activityMap"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_update_activityMap"];
			backItem(retCode,null,null);
		}	
	}


	/// <summary>
	/// Rebuilds starMapList from a dictionary keyed "1" to "N". Each value is a list of up to three
	/// entries. Entry 0 fills normalStarList, entry 1 fills difficultyStarList and entry 2 fills
	/// havenStarList. For example, {"1":["{\"1\":3,\"2\":2}"]} yields one chapter with
	/// normalStarList [3,2].
	/// </summary>
	public void do_update_starMap(object netData)
	{
		starMapList.Clear();
		int retCode = 0;

		var lstStarMap = (netData as IDictionary);

		// Logging only; it does not affect the lists.
		Debug.Log(Json.Deserialize(Convert.ToString(netData)));
		
		if(lstStarMap != null)
		{
			// Keys are built as (i+1).ToString(), so the loop reads "1" to "Count" and relies on
			// the keys running contiguously from 1.
			for(int i = 0; i < lstStarMap.Count; i++)
			{
				var lstChapter = (lstStarMap[(i + 1).ToString()] as List<object>);
				bsMapStarRunData newChapterStarMap = new bsMapStarRunData();
				if(lstChapter.Count >= 1)
				{
					// The entry is converted to text and parsed again as JSON. Its inner keys "1"
					// to "M" are then read in order.
					var orgDic = (IDictionary)Json.Deserialize(Convert.ToString( lstChapter[0] ));
					if ( orgDic != null )
					{
						for(int j = 0; j < orgDic.Count; j++)
						{
							newChapterStarMap.normalStarList.Add(Convert.ToInt32(orgDic[(j + 1).ToString()]));
						}
					}
				}
				if(lstChapter.Count >= 2)
				{					
					var orgDic = (IDictionary)Json.Deserialize(Convert.ToString( lstChapter[1] ));
					if ( orgDic != null )
					{
						for(int j = 0; j < orgDic.Count; j++)
						{
							newChapterStarMap.difficultyStarList.Add(Convert.ToInt32(orgDic[(j + 1).ToString()]));
						}
					}
				}
				if(lstChapter.Count >= 3)
				{
					var orgDic = (IDictionary)Json.Deserialize(Convert.ToString( lstChapter[2] ));
					if ( orgDic != null )
					{
						for(int j = 0; j < orgDic.Count; j++)
						{
							newChapterStarMap.havenStarList.Add(Convert.ToInt32(orgDic[(j + 1).ToString()]));
						}
					}
				}
				// Added even if all three lists stay empty, so index i holds chapter i+1.
				starMapList.Add(newChapterStarMap);
			}
		}
		else
		{
			retCode = 1;
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_update_starMap"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_update_starMap"];
			backItem(retCode,null,null);
		}			
	}

	/// <summary>
	/// Rebuilds starBoxMapList with the same layout and parsing as do_update_starMap. The three
	/// entries per chapter fill the normal, difficulty and haven box lists, and a non-dictionary
	/// payload reports code 1.
	/// </summary>
	public void do_update_starBoxMap(object netData)
	{
		starBoxMapList.Clear();
		int retCode = 0;

		var lstStarMap = (netData as IDictionary);
		if(lstStarMap != null)
		{
			for(int i = 0; i < lstStarMap.Count; i++)
			{
				var lstChapter = (lstStarMap[(i + 1).ToString()] as List<object>);
				bsMapStarBoxRunData newChapterStarMap = new bsMapStarBoxRunData();
				if(lstChapter.Count >= 1)
				{
					var orgDic = (IDictionary)Json.Deserialize(Convert.ToString( lstChapter[0] ));
					if ( orgDic != null )
					{
						for(int j = 0; j < orgDic.Count; j++)
						{
							newChapterStarMap.normalStarBoxList.Add(Convert.ToInt32(orgDic[(j + 1).ToString()]));
						}
					}
				}
				if(lstChapter.Count >= 2)
				{					
					var orgDic = (IDictionary)Json.Deserialize(Convert.ToString( lstChapter[1] ));
					if ( orgDic != null )
					{
						for(int j = 0; j < orgDic.Count; j++)
						{
							newChapterStarMap.difficultyStarBoxList.Add(Convert.ToInt32(orgDic[(j + 1).ToString()]));
						}
					}
				}
				if(lstChapter.Count >= 3)
				{
					var orgDic = (IDictionary)Json.Deserialize(Convert.ToString( lstChapter[2] ));
					if ( orgDic != null )
					{
						for(int j = 0; j < orgDic.Count; j++)
						{
							newChapterStarMap.havenStarBoxList.Add(Convert.ToInt32(orgDic[(j + 1).ToString()]));
						}
					}
				}
				starBoxMapList.Add(newChapterStarMap);
			}
		}
		else
		{
			retCode = 1;
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_update_starBoxMap"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_update_starBoxMap"];
			backItem(retCode,null,null);
		}	
	}

	/// <summary>
	/// Rebuilds capBoxMapList from a dictionary keyed "1" to "N". Each chapter's value list is
	/// joined with commas and then converted by bsStrAnsy.strTrans_Dot_Int. For example, [4,7,9]
	/// becomes "4,7,9" before conversion. No callback is invoked.
	/// </summary>
	public void do_update_capBoxMap(object netData)
	{
		var chapterStarCfgList = (netData as IDictionary);

		capBoxMapList.Clear();
		// The loop starts at 1 and includes Count, matching keys "1" to "N".
		for(int i = 1; i <= chapterStarCfgList.Count; i++)
		{
			List<object> list = (chapterStarCfgList[i.ToString()] as List<object>);
			string strBox = string.Empty;
			// Chapters with an empty list add nothing, which shifts later chapters to lower
			// indexes.
			if(list.Count > 0)
			{
				for(int j = 0; j < list.Count; j++)
				{
					strBox += Convert.ToString(list[j]);
					if(j != list.Count - 1)
					{
						strBox += ",";						
					}
				}
				
				int[] tempItemArray = bsStrAnsy.strTrans_Dot_Int(strBox , ',');
				capBoxMapList.Add(tempItemArray);
			}
		}
	}

	/// <summary>
	/// Rebuilds mapProcess from a dictionary keyed "1" to "N". Each value lists up to three
	/// progress values, one per game level of that chapter, and missing levels become 0. For
	/// example, "2": ["5","3"] gives chapterNumber 2, level1 5, level2 3 and level3 0. The list is
	/// cleared before the payload is checked.
	/// </summary>
	public void do_update_mapProcess(object netData)
	{
		mapProcess.Clear();
		
		var chapterCfgList = (netData as IDictionary);
		if(chapterCfgList == null)
		{
			return;
		}
		
		for ( int iChapt=1; iChapt<=chapterCfgList.Count; iChapt++ )
		{
			// Builds the key text "1", "2" and so on from the chapter number.
			var key = string.Empty + iChapt;
			List<object> list = (chapterCfgList[key] as List<object>);

			bsMapProcessRunData curProcData = new bsMapProcessRunData();
			curProcData.chapterNumber = iChapt;
			if(list.Count == 1)
			{
				// Each value is turned to text and parsed with int.Parse, so it must be digits.
				curProcData.mapGameLevel1_proc = int.Parse(list[0].ToString());
				curProcData.mapGameLevel2_proc = 0;
				curProcData.mapGameLevel3_proc = 0;
			}
			else if(list.Count == 2)
			{
				curProcData.mapGameLevel1_proc = int.Parse(list[0].ToString());
				curProcData.mapGameLevel2_proc = int.Parse(list[1].ToString());					
				curProcData.mapGameLevel3_proc = 0;
			}
			else if(list.Count == 3)
			{
				curProcData.mapGameLevel1_proc = int.Parse(list[0].ToString());
				curProcData.mapGameLevel2_proc = int.Parse(list[1].ToString());
				curProcData.mapGameLevel3_proc = int.Parse(list[2].ToString());
			}
			
			// Empty chapters are skipped, so readers find a chapter by chapterNumber, as
			// AddMapProcess does, not by index.
			if(list.Count > 0)
			{
				mapProcess.Add(curProcData);
			}
		}
		
		chapterCfgList = null;
	}

	/// <summary>
	/// On code 0, stores the server "time" as mineInvadeTime and saves it in PlayerPrefs as an int.
	/// The key is "mineInvadeTime" followed by the player id, so player 42 uses "mineInvadeTime42".
	/// The callback always receives the original code, dictionary and pack.
	/// </summary>
	public void do_battleReport(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		if(returnCode == 0)
		{
			mineInvadeTime = Convert.ToInt64(d["time"]);
			PlayerPrefs.SetInt("mineInvadeTime" + gameServerLinker.Ins.curPlayerInfo.player_id, (int)mineInvadeTime );
		}
		else if(returnCode == 1)
		{
			
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_battleReport"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_battleReport"];
			backItem(returnCode,d,pack);
		}	
	}

	/// <summary>
	/// Forwards the response unchanged to the "do_OreBack" callback when one is registered.
	/// </summary>
	public void do_OreBack(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		if(returnCode == 0)
		{
			
		}
		else if(returnCode == 1)
		{
			
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_OreBack"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_OreBack"];
			backItem(returnCode,d,pack);
		}
	}

	/// <summary>
	/// Forwards the response unchanged to the "do_refershMine" callback when one is registered.
	/// </summary>
	public void do_refershMine(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		if(returnCode == 0)
		{
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_refershMine"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_refershMine"];
			backItem(returnCode,d,pack);
		}
	}

	/// <summary>
	/// Forwards the response unchanged to the "do_refreshMineArea" callback when one is registered.
	/// </summary>
	public void do_refreshMineArea(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		if(returnCode == 0)
		{
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_refreshMineArea"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_refreshMineArea"];
			backItem(returnCode,d,pack);
		}
	}

	/// <summary>
	/// On code 0, parses the single occupant under "ore" and attaches it to the door matching
	/// ore_gateId. The other doors are left as they are. do_ore_mission_start and
	/// do_ore_mission_over call this with their own payloads, so those payloads carry "ore" too,
	/// and each such call also fires the "do_refreshMineBattleCD" callback.
	/// </summary>
	public void do_refreshMineBattleCD(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		if(returnCode == 0)
		{
			var orgOre = (d["ore"] as IDictionary);
			if ( orgOre != null )
			{
				var refresh_end = Convert.ToInt32(orgOre["refresh_end"]); // 结束时间
				var collect_time = Convert.ToInt32(orgOre["collect_time"]); // 采集时间
				var ore_areaId = Convert.ToInt32(orgOre["ore_areaId"]); // 所属矿区
				var ore_gateId = Convert.ToInt32(orgOre["ore_gateId"]); // 关口
				var player_id = Convert.ToInt32(orgOre["player_id"]); // 玩家
				var tower_lvl = Convert.ToInt32(orgOre["tower_lvl"]); // 箭塔等级
				var battle_time = Convert.ToInt32(orgOre["battle_time"]); // 攻打时间
				var level = Convert.ToInt32(orgOre["level"]); // 玩家等级
				var invalid_time = Convert.ToInt32(orgOre["invalid_time"]); // 无效攻击时间
				var is_new = Convert.ToInt32(orgOre["new"]); // 是否新矿主
				string player_name = string.Empty;
				int protect_time = 0; // 保护时间
				int protect_type = -1; // 保护类型
				// Same optional-field defaults as the list handlers: an empty name, protect_time 0
				// and protect_type -1.
				if ( orgOre["name"] != null )
				{
					player_name = Convert.ToString(orgOre["name"]); // 玩家名字
				}
				if ( orgOre["protect_time"] != null )
				{
					protect_time = Convert.ToInt32(orgOre["protect_time"]); // 保护时间
				}
				if ( orgOre["pro_type"] != null )
				{
					protect_type = Convert.ToInt32(orgOre["pro_type"]); // 保护类型
				}
				
				var tolite = bsMineToliteRunData.createMineToliteRunData(
					ore_areaId, refresh_end, collect_time, player_id, tower_lvl, battle_time, level, invalid_time, is_new, player_name, protect_time, protect_type);
				if ( tolite != null )
				{
					// A tolite with no matching door is dropped, and that door's ban_time is not
					// read either.
					for ( int j=0; j<mineDoorList.Count; j++ )
					{
						if ( mineDoorList[j].id_d == ore_gateId )
						{
							mineDoorList[j].tolite = tolite;
							mineDoorList[j].invalidAttackTime = Convert.ToInt64(orgOre["ban_time"]);
							break;
						}
					}
				}
			}	
		}
		else
		{			
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_refreshMineBattleCD"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_refreshMineBattleCD"];
			backItem(returnCode,d,pack);
		}
	}

	/// <summary>
	/// Clears the reward info, then on code 0 turns each entry of "resouce" into a resource reward
	/// and adds it to the player's item counts. The callback receives the original code either way.
	/// </summary>
	public void do_getMine(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		bsPlayerAccountInfo curPI = gameServerLinker.Ins.curPlayerInfo;
		curPI.netRewardInfo.Clear();
		
		if(returnCode == 0)
		{
			var orgMinerals = (d["resouce"] as List<object>);		
			if(orgMinerals != null)
			{			
				for(int i = 0; i < orgMinerals.Count; i++)
				{
					var orgMineral = orgMinerals[i] as IDictionary;
					if ( orgMineral != null )
					{
						bsItemCountData tmpItemCountData = new bsItemCountData();
						curPI.netRewardInfo.resRewardList.Add(tmpItemCountData);
						tmpItemCountData.item_id = Convert.ToInt32(orgMineral["id"]);
						tmpItemCountData.item_count = Convert.ToInt32(orgMineral["qtt"]);
						// An existing item grows by qtt, and a new item starts at qtt. For
						// example, holding 10 of an id and collecting 5 gives 15.
						if (curPI.role_item.ContainsKey(tmpItemCountData.item_id))
						{
							curPI.role_item[tmpItemCountData.item_id] += Convert.ToInt32(orgMineral["qtt"]);
						}
						else
						{
							curPI.role_item.Add(tmpItemCountData.item_id, tmpItemCountData.item_count);
						}
					}
				}
			}
		}
		else
		{
			switch(returnCode)
			{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			default:
				break;
			}
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_getMine"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_getMine"];
			backItem(returnCode,d,pack);
		}
	}

	/// <summary>
	/// Clears enemyInfo, then on code 0 fills the enemy's rank, name, scoreRank, level and troop
	/// roles from "enemy". On failure, enemyInfo stays empty.
	/// </summary>
	public void do_openMineDoor(int returnCode,System.Collections.IDictionary d,packItem pack)
	{		
		enemyInfo.clearAll();
		if(returnCode == 0)
		{
			var enemyData = d["enemy"] as IDictionary;
			if(enemyData != null)
			{
				enemyInfo.duanLv = Convert.ToInt32(enemyData["rank"]);
				// Using as string leaves the name null when the value is not a string.
				enemyInfo.name = enemyData["name"] as string;
				enemyInfo.paiming = Convert.ToInt32(enemyData["scoreRank"]);
				enemyInfo.level = Convert.ToInt32(enemyData["level"]);

				// Each troop entry is turned into a role by
				// bsRoleRunData.create_role_form_net_msg_SB and appended to roleList in payload
				// order.
				var enemyTroopList = enemyData["troop"] as IList<object>;
				if(enemyTroopList != null)
				{
					for(int i = 0; i < enemyTroopList.Count; i++)
					{
						var tempOrgData = enemyTroopList[i] as IDictionary;
						bsRoleRunData tempBabyData = bsRoleRunData.create_role_form_net_msg_SB(tempOrgData);
						enemyInfo.roleList.Add(tempBabyData);
					}
				}
			}
		}
		else
		{
			switch(returnCode)
			{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			default:
				break;
			}
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_openMineDoor"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_openMineDoor"];
			backItem(returnCode,d,pack);
		}
	}

	/// <summary>
	/// 任务开始
	/// </summary>
	/// <param name="returnCode"></param>
	/// <param name="d"></param>
	/// <param name="pack"></param>
	public void do_mission_start(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		if(returnCode == 0)
		{
		}
		else
		{
			Debuger.LogError("开始副本失败： " + returnCode);
			switch(returnCode)
			{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5: // 没有可用队伍角色
				break;
			case 6: // 背包空间不足
				break;
			default:
				break;
			}
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_mission_start"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_mission_start"];
			backItem(returnCode,d,pack);
		}
	}

	/// <summary>
	/// 任务开始
	/// </summary>
	/// <param name="returnCode"></param>
	/// <param name="d"></param>
	/// <param name="pack"></param>
	public void do_activity_mission_start(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		if(returnCode == 0)
		{
		}
		else
		{
			Debuger.LogError("开始副本失败： " + returnCode);
			switch(returnCode)
			{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5: // 没有可用队伍角色
				break;
			case 6: // 背包空间不足
				break;
			case 7: // 不在活动时间内
				break;
			case 8: // 活动次数用完
				break;
			case 9: // 玩法预留
				break;
			default:
				break;
			}
		}
		
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_activity_mission_start"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_activity_mission_start"];
			backItem(returnCode,d,pack);
		}
	}

	/// <summary>
	/// Clears enemyInfo but does not fill it on success, so listeners find no enemy data. Nonzero
	/// codes are logged.
	/// </summary>
	public void do_mineActivityMission_start(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		enemyInfo.clearAll();
		if(returnCode == 0)
		{
		}
		else
		{
			Debuger.LogError("矿区活动副本开始失败： " + returnCode);
			switch(returnCode)
			{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5: // 没有可用队伍角色
				break;
			case 6: // 背包空间不足
				break;
			case 7: // 不在活动时间内
				break;
			case 8:
				break;
			case 9: // 玩法预留
				break;
			case 10:
				break;
			default:
				break;
			}
		}
		
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_mineActivityMission_start"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_mineActivityMission_start"];
			backItem(returnCode,d,pack);
		}
	}

	/// <summary>
	/// On code 0, fills enemyInfo's rank, name, scoreRank and troop from "enemy". Unlike
	/// do_openMineDoor, it does not set level, and it reads the name through Convert.ToString.
	/// </summary>
	public void do_battleMission_start(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		enemyInfo.clearAll();
		if(returnCode == 0)
		{
			var enemyDic = d["enemy"] as IDictionary;
			enemyInfo.duanLv = Convert.ToInt32(enemyDic["rank"]);
			enemyInfo.name = Convert.ToString(enemyDic["name"]);
			enemyInfo.paiming = Convert.ToInt32(enemyDic["scoreRank"]);

			var enemyTroopList = enemyDic["troop"] as IList<object>;
			if(enemyTroopList != null)
			{
				for(int i = 0; i < enemyTroopList.Count; i++)
				{
					var tempOrgData = enemyTroopList[i] as IDictionary;
					bsRoleRunData tempBabyData = bsRoleRunData.create_role_form_net_msg_SB(tempOrgData);
					enemyInfo.roleList.Add(tempBabyData);
				}
			}
		}
		else
		{
			Debuger.LogError("开始副本失败： " + returnCode);
			switch(returnCode)
			{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5: // 没有可用队伍角色
				break;
			default:
				break;
			}
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_battleMission_start"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_battleMission_start"];
			backItem(returnCode,d,pack);
		}
	}

	/// <summary>
	/// On code 0, first refreshes the target door's occupant through do_refreshMineBattleCD. It
	/// then points enemyInfo.mDoor at the door whose id_d equals ore_gateId. Because mDoor refers
	/// to the same object as the entry in mineDoorList, later updates to that door are visible
	/// through it.
	/// </summary>
	public void do_ore_mission_start(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		enemyInfo.clearAll();
		if(returnCode == 0)
		{
			// Ins is this same instance. The call fires the "do_refreshMineBattleCD" callback
			// before this handler's own callback.
			Ins.do_refreshMineBattleCD(returnCode,d,pack);
			var thisDoorID = Convert.ToInt32(d["ore_gateId"]);
			for ( int iDoor=0; iDoor<mineDoorList.Count; iDoor++ )
			{
				var tmpDoor = mineDoorList[iDoor];
				if ( tmpDoor.id_d == thisDoorID )
				{
					enemyInfo.mDoor = tmpDoor;
					break;
				}
			}
		}
		else
		{
			Debuger.LogError("开始副本失败： " + returnCode);
			switch(returnCode)
			{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5: // 没有可用队伍角色
				break;
			default:
				break;
			}
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_ore_mission_start"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_ore_mission_start"];
			backItem(returnCode,d,pack);
		}		
	}

	/// <summary>
	/// Builds the reward summary shared by mission endings and applies it to the player's roles,
	/// items, runes and artifacts. It clears netRewardInfo first. The pata flag selects how "troop"
	/// is read: false expects a dictionary of per-role level and exp, and true expects a list of
	/// per-role soul and activation data.
	/// </summary>
	public void do_mission_over_Common(System.Collections.IDictionary d, bool pata=false)
	{
		bsPlayerAccountInfo curPI = gameServerLinker.Ins.curPlayerInfo;
		curPI.netRewardInfo.Clear();
		
		//添加副本章地图
		var chapterMap = (d["chapter_activity"] as IDictionary);
		// The activity chapter is parsed but kept only as reward info, and only when its type is
		// 2. This method does not add it to activityMapList.
		if(chapterMap != null)
		{
			var activityDetail = new bsMapActivityChapterData();
			activityDetail.id_Chapter = Convert.ToInt32(chapterMap["id"]);
			activityDetail.key = Convert.ToInt32(chapterMap["key"]);
			activityDetail.mapPos = Convert.ToInt32(chapterMap["map"]);
			activityDetail.type = Convert.ToInt32(chapterMap["type"]);
			activityDetail.openTimes = Convert.ToInt32(chapterMap["times"]);
			activityDetail.endTime = Convert.ToInt64(chapterMap["end"]);

			if(activityDetail.type == 2)
			{
				curPI.netRewardInfo.mapActivityChapterData = activityDetail;
			}
		}
		
		//获得经验
		var rewardTeamExp = Convert.ToInt32(d["troopExp"]);
		var rewardRoleExp = Convert.ToInt32(d["exp"]);		
		var rewardGold = Convert.ToInt32(d["coin"]);

		// The team level before the mission, compared below with the level taken from
		// getOriginalTeamExpData.
		var orgTeamLevel = Convert.ToInt32(d["oldLv"]);
		
		if(!pata)
		{
		var teamList = (d["troop"] as IDictionary);
		if(teamList != null)
		{
			var teamList_iter = teamList.Values.GetEnumerator();
			while(teamList_iter.MoveNext())
			{
				var tempOrgData = teamList_iter.Current as IDictionary;
				var tempRealIDSer = Convert.ToInt32(tempOrgData["realId"]);
				// Roles are found by realId, and unknown ids are skipped.
				var babyData = bsTeamMgr.Ins.get_baby_by_realid_SB(tempRealIDSer);
						
						if ( babyData != null )
						{
							var tempLastLevelExp = new bsRoleLevelExpData();
							tempLastLevelExp.level = babyData.level;
							tempLastLevelExp.exp = babyData.exp;	
							// The role's level and exp are recorded under its realId before they
							// are overwritten, so the reward info keeps the values from before the
							// mission.
							curPI.netRewardInfo.oldRoleExpList.Add(tempRealIDSer, tempLastLevelExp);
							
							var tempRoleNewLevel = Convert.ToInt32(tempOrgData["level"]); // 精灵新的等级
							var tempRoleNewExp = Convert.ToInt32(tempOrgData["exp"]); // 精灵新的经验
							
							// The new level and exp from the server are applied only when the
							// troop exp reward is positive. The old snapshot is recorded either
							// way.
							if(rewardTeamExp > 0)
							{
								babyData.setRoleToSmLevel(tempRoleNewLevel);
								babyData.exp = tempRoleNewExp;	
							}
						}
					}
				}
			}
			else
			{
				var tempOrgData = d["troop"] as IList<object>;
				if(tempOrgData != null)
				{
					// Fetches config 15 as the star rules used to price duplicate roles.
					starCfg starCfg = (starCfg)bsConfigDB.Ins.getConfig(15);
					for(int j = 0; j < tempOrgData.Count; j++)
					{
					var tempBabyData = tempOrgData[j] as IDictionary;
					var tempBabyRealIDSer = Convert.ToInt32(tempBabyData["realId"]);
					var tempBabyIsActivated = Convert.ToBoolean(tempBabyData["isActivated"]);
					var tempBabySoul = Convert.ToInt32(tempBabyData["soul"]);
					
					var babyData = bsTeamMgr.Ins.get_baby_by_realid_SB(tempBabyRealIDSer);
					babyData.soul +=tempBabySoul;
					// A role the server marks as activated that was not active locally becomes
					// active and is listed as a new role. Any other entry becomes a resource
					// reward with id realId plus 200000, so realId 1003 becomes item 201003. Its
					// count is the merge value of the star rule for the role's current star.
					if (tempBabyIsActivated && babyData.isActivated == false)
					{
						babyData.isActivated = true;
						curPI.netRewardInfo.roleList.Add(babyData);
					}
					else
					{
						starRule ruleData = starCfg.get_rule(babyData.star);	
						bsItemCountData tempItemCountData = new bsItemCountData(tempBabyRealIDSer + 200000, ruleData.merge);
						curPI.netRewardInfo.resRewardList.Add(tempItemCountData);
					}
				}
			}
		}
		
		// The top-level totals are stored after the troop pass.
		curPI.netRewardInfo.goldReward = rewardGold;
		curPI.netRewardInfo.troopExpReward = rewardTeamExp;
		curPI.netRewardInfo.expReward = rewardRoleExp;

		// 添加主角的升级信息
		bsRoleLevelExpData tempMainLevelExp = curPI.getOriginalTeamExpData(curPI.netRewardInfo.expReward);
		if(orgTeamLevel != tempMainLevelExp.level)
		{
			tempMainLevelExp.level = orgTeamLevel;
			tempMainLevelExp.exp = 0;
			curPI.netRewardInfo.oldRoleExpList.Add(-1, tempMainLevelExp);
		}
		else
		{
			curPI.netRewardInfo.oldRoleExpList.Add(-1, tempMainLevelExp);
		}

		// Item drops go to itemRewardList and add qtt to the player's counts, or start a new
		// count.
		var itemList = (d["item"] as List<object>);
		if(itemList != null)
		{			
			for(int i = 0; i < itemList.Count; i++)
			{
				var orgItem = itemList[i] as IDictionary;
				if ( orgItem != null )
				{
					bsItemCountData tmpItemCountData = new bsItemCountData();
					curPI.netRewardInfo.itemRewardList.Add(tmpItemCountData);
					tmpItemCountData.item_id = Convert.ToInt32(orgItem["id"]);
					tmpItemCountData.item_count = Convert.ToInt32(orgItem["qtt"]);
					if (curPI.role_item.ContainsKey(tmpItemCountData.item_id))
					{
						curPI.role_item[tmpItemCountData.item_id] += Convert.ToInt32(orgItem["qtt"]);
					}
					else
					{
						curPI.role_item.Add(tmpItemCountData.item_id, tmpItemCountData.item_count);
					}
				}
			}
		}
		
		// Resource-type drops go to resRewardList and are added to the same item counts.
		var itemResourceList = (d["itemResource"] as List<object>);
		if(itemResourceList != null)
		{			
			for(int i = 0; i < itemResourceList.Count; i++)
			{
				var orgItemResource = itemResourceList[i] as IDictionary;
				if ( orgItemResource != null )
				{
					var tmpCountData = new bsItemCountData();
					curPI.netRewardInfo.resRewardList.Add(tmpCountData);
					tmpCountData.item_id = Convert.ToInt32(orgItemResource["id"]);
					tmpCountData.item_count = Convert.ToInt32(orgItemResource["qtt"]);
					if (curPI.role_item.ContainsKey(tmpCountData.item_id))
					{
						curPI.role_item[tmpCountData.item_id] += Convert.ToInt32(orgItemResource["qtt"]);
					}
					else
					{
						curPI.role_item.Add(tmpCountData.item_id, tmpCountData.item_count);
					}
				}
			}
		}
		
		// Entries under "resource" are also listed as resource rewards and added to the item
		// counts, the same as "itemResource".
		var resourceList = (d["resource"] as List<object>);
		if(resourceList != null)
		{			
			for(int i = 0; i < resourceList.Count; i++)
			{
				var orgResource = resourceList[i] as IDictionary;
				if ( orgResource != null )
				{
					var tmpCountData = new bsItemCountData();
					curPI.netRewardInfo.resRewardList.Add(tmpCountData);
					tmpCountData.item_id = Convert.ToInt32(orgResource["id"]);
					tmpCountData.item_count = Convert.ToInt32(orgResource["qtt"]);
					if (curPI.role_item.ContainsKey(tmpCountData.item_id))
					{
						curPI.role_item[tmpCountData.item_id] += Convert.ToInt32(orgResource["qtt"]);
					}
					else
					{
						curPI.role_item.Add(tmpCountData.item_id, tmpCountData.item_count);
					}
				}
			}
		}
		
		// 符文掉落信息
		var fuwenNetData = (d["rune"] as List<object>);
		// Each rune is built from id, pre, level and uuid. It goes into the bag only when mail is
		// 0, but every created rune is listed in the rewards.
		if(fuwenNetData != null)
		{			
			for(int i = 0; i < fuwenNetData.Count; i++)
			{
				var fuwenData = fuwenNetData[i] as IDictionary;				
				var tempFuWenId = Convert.ToInt32(fuwenData["id"]);
				var tempFuWenLv = Convert.ToInt32(fuwenData["level"]);
				var tempFuWenExp = Convert.ToInt32(fuwenData["pre"]);
				var tempFuWenUUID = Convert.ToString(fuwenData["uuid"]);	
				var tempIsMail = Convert.ToInt32(fuwenData["mail"]);
				
				var createdFuWenRunData = bsFuWenRunData.createFuWenRunData(tempFuWenId, tempFuWenExp, tempFuWenLv, tempFuWenUUID);
				if(createdFuWenRunData != null)
				{
					if(tempIsMail == 0)
					{
						curPI.myPag.addFuWenToPag(createdFuWenRunData);
					}									
					curPI.netRewardInfo.fuwenRewardList.Add(createdFuWenRunData);
				}
			}
		}
		
		//神器掉落信息
		var tianshenNetData = (d["artifact"] as List<object>);
		// Artifacts follow the rune rule. They are built from id, ent, pos and uuid, bagged only
		// when mail is 0, and always listed when created.
		if(tianshenNetData != null)
		{			
			for(int i = 0; i < tianshenNetData.Count; i++)
			{
				var tianshenData = tianshenNetData[i] as IDictionary;
				
				var tempTianShenUUDI = Convert.ToString(tianshenData["uuid"]);
				var tempBabyID = Convert.ToInt32(tianshenData["id"]);
				var tempOwnerID = Convert.ToInt32(tianshenData["ent"]);
				var tempStState = Convert.ToInt32(tianshenData["pos"]);
				var tempIsMail = Convert.ToInt32(tianshenData["mail"]);
				
				var createdTianShenRunData = bsRoleEquitmentRunData.createEquitmentRunData(
					tempBabyID, tempOwnerID, tempStState, tempTianShenUUDI);
				if(createdTianShenRunData != null)
				{
					if(tempIsMail == 0) // 背包
					{
						curPI.myPag.addShengqiToPag(createdTianShenRunData);
					}		
					curPI.netRewardInfo.shengqiRewardList.Add(createdTianShenRunData);
				}
			}
		}
	}
	
	/// <summary>
	/// Applies each troop entry regardless of the return code. A role newly marked as activated is
	/// activated at its template star_od and flagged bNew. Any other known role is flagged not new
	/// and gains the entry's soul, and unknown realIds are skipped. The callback then receives the
	/// original response.
	/// </summary>
	public void do_capbox(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		var tempOrgData = d["troop"] as IList<object>;
		if(tempOrgData != null)
		{
			starCfg starCfg = (starCfg)bsConfigDB.Ins.getConfig(15);
			for(int i = 0; i < tempOrgData.Count; i++)
			{
				var tempBabyData = tempOrgData[i] as IDictionary;
				var tempBabyRealIDSer = Convert.ToInt32(tempBabyData["realId"]);
				var tempBabyStar = Convert.ToInt32(tempBabyData["star"]);
				var tempBabySoul = Convert.ToInt32(tempBabyData["soul"]);
				var tempIsActivated = Convert.ToBoolean(tempBabyData["isActivated"]); 
				
				var babyData = bsTeamMgr.Ins.get_baby_by_realid_SB(tempBabyRealIDSer);
				
				if(babyData != null)
				{
					if(babyData.isActivated == false && tempIsActivated)
					{
						babyData.setActiveMe(babyData.tplData.star_od);
						babyData.bNew = true;
					}
					else
					{
						babyData.bNew = false;
						babyData.soul +=tempBabySoul;
					}
				}		
			}			
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_capbox"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_capbox"];
			backItem(returnCode,d,pack);
		}	
	}

	/// <summary>
	/// Forwards the response unchanged to the "do_starbox" callback when one is registered.
	/// </summary>
	public void do_starbox(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_starbox"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_starbox"];
			backItem(returnCode,d,pack);
		}	
	}
	
	/// <summary>
	/// Forwards the response unchanged to the "do_sweep" callback when one is registered.
	/// </summary>
	public void do_sweep(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_sweep"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_sweep"];
			backItem(returnCode,d,pack);
		}	
	}

	/// <summary>
	/// 任务结束
	/// </summary>
	/// <param name="returnCode"></param>
	/// <param name="d"></param>
	/// <param name="pack"></param>
	public void do_mission_over(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		LocalDoc.instance.SetInts(LocalDoc.enKey.usebattleItem, null);
		LocalDoc.instance.save();
		
		bool isGateOk = false;
		bool isExternOk = false;
		bool isOtherOk = false;
		int codeReal = returnCode;
		if ( returnCode == 0 )
		{
			isGateOk = true;
		}
		if ( returnCode == 100 )
		{
			isExternOk = true;
			codeReal -= 100;
		}
		if ( returnCode == 200 )
		{
			isOtherOk = true;
			codeReal -= 200;
		}
		
		// Codes 0, 100 and 200 reach this branch.
		if(codeReal == 0)
		{			
			//添加副本活动地图
			var chapterMap = (d["chapter_activity"] as IDictionary);
			// Any activity chapter in the result is appended to activityMapList. Entries with the
			// same key are not merged, unlike do_update_oreActivity.
			if(chapterMap != null)
			{
				var activityDetail = new bsMapActivityChapterData();
				activityMapList.Add(activityDetail);
				
				activityDetail.id_Chapter = Convert.ToInt32(chapterMap["id"]);
				activityDetail.key = Convert.ToInt32(chapterMap["key"]);
				activityDetail.mapPos = Convert.ToInt32(chapterMap["map"]);
				activityDetail.type = Convert.ToInt32(chapterMap["type"]);
				activityDetail.openTimes = Convert.ToInt32(chapterMap["times"]);
				activityDetail.endTime = Convert.ToInt64(chapterMap["end"]);
			}
			
			//添加章地图
			var chapterID = Convert.ToInt32(d[!isExternOk ? "cptid" : "gateid"]);

			//更新章地图进度
			if ( isGateOk ) AddMapProcess(chapterID);

			// Rewards are applied with pata false, so "troop" is read as a dictionary.
			do_mission_over_Common(d);
		}
		else
		{
			Debuger.Log(string.Format("do_mission_over return code = {0}", codeReal));
			if ( isExternOk )
			{
				switch(codeReal)
				{
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;
				case 5: // 不存在的副本
					break;
				case 6: // 没有次数
					break;
				case 7: // 结束记录不匹配
					break;
				case 8: // 背包满了
					break;
				default:
					break;
				}
			}
			else if ( isOtherOk )
			{
				switch(codeReal)
				{
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;
				case 5: // 没有可领取
					break;
				case 6: // 开始和结束记录不匹配
					break;
				case 7: // 密文不匹配
					break;
				default:
					break;
				}
			}
			else 
			{
				switch(returnCode)
				{
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;
				case 5: // 没有可用队伍角色
					break;
				default:
					break;
				}
			}
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_mission_over"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_mission_over"];
			// Listeners receive codeReal rather than returnCode, so 100 and 200 arrive as 0.
			backItem(codeReal,d,pack);
		}		
	}

	/// <summary>
	/// Clears the used battle items, the reward info and enemyInfo. On code 0, it records the
	/// currency and exp rewards, role snapshots, drops, runes, artifacts and the updated rank. Code
	/// 8 updates only the rank fields. The callback receives the original code.
	/// </summary>
	public void do_battle_mission_Over(int returnCode,System.Collections.IDictionary d,packItem pack)
	{				
		LocalDoc.instance.SetInts(LocalDoc.enKey.usebattleItem, null);
		LocalDoc.instance.save();
		
		var curPI = gameServerLinker.Ins.curPlayerInfo;		
		curPI.netRewardInfo.Clear();
		enemyInfo.clearAll();
		if(returnCode == 0)
		{
			//获得经验
			var rewardGold = Convert.ToInt32(d["coin"]);
			var rewardDiamond = Convert.ToInt32(d["diamond"]);
			var rewardSta = Convert.ToInt32(d["sta"]);
			var rewardFood = Convert.ToInt32(d["food"]);
			var rewardMerit = Convert.ToInt32(d["merit"]);
			var rewardTeamExp = Convert.ToInt32(d["troopExp"]);
			var rewardRoleExp = Convert.ToInt32(d["exp"]);

			curPI.netRewardInfo.goldReward = rewardGold;
			curPI.netRewardInfo.diamondReward = rewardDiamond;
			curPI.netRewardInfo.staReward = rewardSta;
			curPI.netRewardInfo.foodReward = rewardFood;
			curPI.netRewardInfo.meritReward = rewardMerit;
			curPI.netRewardInfo.troopExpReward = rewardTeamExp;
			curPI.netRewardInfo.expReward = rewardRoleExp;

			// The same main-character rule as in do_mission_over_Common: a mismatch with oldLv is
			// stored under key -1 as oldLv with exp 0.
			var orgTeamLevel = Convert.ToInt32(d["oldLv"]);
			// 添加主角的升级信息
			bsRoleLevelExpData tempMainLevelExp = curPI.getOriginalTeamExpData(curPI.netRewardInfo.expReward);
			if(orgTeamLevel != tempMainLevelExp.level)
			{
				tempMainLevelExp.level = orgTeamLevel;
				tempMainLevelExp.exp = 0;
				curPI.netRewardInfo.oldRoleExpList.Add(-1, tempMainLevelExp);
			}
			else
			{
				curPI.netRewardInfo.oldRoleExpList.Add(-1, tempMainLevelExp);
			}
			
			var teamList = (d["troop"] as IDictionary);
			if(teamList != null)
			{
				var teamList_iter = teamList.Values.GetEnumerator();
				while(teamList_iter.MoveNext())
				{
					var tempOrgData = teamList_iter.Current as IDictionary;
					var tempRealIDSer = Convert.ToInt32(tempOrgData["realId"]);
					var babyData = bsTeamMgr.Ins.get_baby_by_realid_SB(tempRealIDSer);
					
					if ( babyData != null )
					{
						var tempLastLevelExp = new bsRoleLevelExpData();
						tempLastLevelExp.level = babyData.level;
						tempLastLevelExp.exp = babyData.exp;	
						curPI.netRewardInfo.oldRoleExpList.Add( tempRealIDSer, tempLastLevelExp );
								
						var tempRoleNewLevel = Convert.ToInt32(tempOrgData["level"]); // 精灵新的等级
						var tempRoleNewExp = Convert.ToInt32(tempOrgData["exp"]); // 精灵新的经验
						
						// Here the check reads the troop exp already stored in the reward info,
						// which holds the same value as rewardTeamExp.
						if(curPI.netRewardInfo.troopExpReward > 0 )
						{
							babyData.setRoleToSmLevel(tempRoleNewLevel);
							babyData.exp = tempRoleNewExp;	
						}
					}
				}
			}
			
			bsItemCountData tmpItemCountData;
			
			var itemList = (d["item"] as List<object>);
			if(itemList != null)
			{			
				for(int i = 0; i < itemList.Count; i++)
				{
					var orgItem = itemList[i] as IDictionary;
					if ( orgItem != null )
					{
						tmpItemCountData = new bsItemCountData();
						curPI.netRewardInfo.itemRewardList.Add(tmpItemCountData);
						tmpItemCountData.item_id = Convert.ToInt32(orgItem["id"]);
						// The reward shows the "add" amount, but an existing count is set to the
						// absolute "qtt". For example, holding 10 with add 3 and qtt 13 gives a
						// reward of 3 and a count of 13. A new item starts at the "add" amount.
						tmpItemCountData.item_count = Convert.ToInt32(orgItem["add"]);
						if (curPI.role_item.ContainsKey(tmpItemCountData.item_id))
						{
							curPI.role_item[tmpItemCountData.item_id] = Convert.ToInt32(orgItem["qtt"]);
						}
						else
						{
							curPI.role_item.Add(tmpItemCountData.item_id, tmpItemCountData.item_count);
						}
					}
				}
			}
			
			var itemResourceList = (d["itemResource"] as List<object>);
			if(itemResourceList != null)
			{			
				for(int i = 0; i < itemResourceList.Count; i++)
				{
					var orgItemResource = itemResourceList[i] as IDictionary;
					if ( orgItemResource != null )
					{
						tmpItemCountData = new bsItemCountData();
						curPI.netRewardInfo.resRewardList.Add(tmpItemCountData);
						tmpItemCountData.item_id = Convert.ToInt32(orgItemResource["id"]);
						tmpItemCountData.item_count = Convert.ToInt32(orgItemResource["add"]);
						if (curPI.role_item.ContainsKey(tmpItemCountData.item_id))
						{
							// Resources follow the item rule: the reward shows "add", and an
							// existing count is replaced by "qtt".
							curPI.role_item[tmpItemCountData.item_id] = Convert.ToInt32(orgItemResource["qtt"]);
						}
						else
						{
							curPI.role_item.Add(tmpItemCountData.item_id, tmpItemCountData.item_count);
						}
					}
				}
			}
			
			// 符文掉落信息
			var runList = (d["rune"] as List<object>);
			if(runList != null)
			{			
				for(int i = 0; i < runList.Count; i++)
				{
					var runItem = runList[i] as IDictionary;
					var tempFuWenId = Convert.ToInt32(runItem["id"]);
					var tempFuWenLv = Convert.ToInt32(runItem["level"]);
					var tempFuWenExp = Convert.ToInt32(runItem["pre"]);
					var tempFuWenUUID = Convert.ToString(runItem["uuid"]);
					var tempIsMail = Convert.ToInt32(runItem["mail"]);
					
					var createdFuWenRunData = bsFuWenRunData.createFuWenRunData(tempFuWenId, tempFuWenExp, tempFuWenLv, tempFuWenUUID);
					if(createdFuWenRunData != null)
					{
						if(tempIsMail == 0)
						{
							curPI.myPag.addFuWenToPag(createdFuWenRunData);
						}									
						curPI.netRewardInfo.fuwenRewardList.Add(createdFuWenRunData);
					}
				}
			}
			
			//神器掉落信息
			var artifactList = (d["artifact"] as List<object>);
			if(artifactList != null)
			{			
				for(int i = 0; i < artifactList.Count; i++)
				{
					var artifactItem = artifactList[i] as IDictionary;
					var tempTianShenUUDI = Convert.ToString(artifactItem["uuid"]);
					var tempBabyID = Convert.ToInt32(artifactItem["id"]);
					var tempOwnerID = Convert.ToInt32(artifactItem["ent"]);
					var tempStState = Convert.ToInt32(artifactItem["pos"]);
					var tempIsMail = Convert.ToInt32(artifactItem["mail"]);
					
					var createdTianShenRunData = bsRoleEquitmentRunData.createEquitmentRunData(
						tempBabyID, tempOwnerID, tempStState, tempTianShenUUDI);
					if(createdTianShenRunData != null)
					{
						if(tempIsMail == 0) // 背包
						{
							curPI.myPag.addShengqiToPag(createdTianShenRunData);
						}		
						curPI.netRewardInfo.shengqiRewardList.Add(createdTianShenRunData);
					}
				}
			}
			
			//添加排名
			var battle_gate = (d["battle_gate"] as IDictionary);
			// The reward info keeps the rank, star and position from before this battle, and curPI
			// receives the new ones from "battle_gate".
			curPI.netRewardInfo.pvpRank = curPI.battleDuanLv;
			curPI.netRewardInfo.pvpStar = curPI.battleDuanStar;
			curPI.netRewardInfo.pvpPaiming = curPI.battlePaimingLv;
			
			curPI.battleDuanLv              = Convert.ToInt32(battle_gate["rank"]);
			curPI.battleDuanStar            = Convert.ToInt32(battle_gate["star"]);
			curPI.battleHistoryBestDuanLv   = Convert.ToInt32(battle_gate["maxRank"]) ;
			curPI.battlePaimingScore        = Convert.ToInt32(battle_gate["score"]);
			curPI.battlePaimingLv           = Convert.ToInt32(battle_gate["scoreRank"]);
			
			curPI.battleWinTimes            = Convert.ToInt32(battle_gate["win"]);
			curPI.battleFailedTimes         = Convert.ToInt32(battle_gate["lose"]);
		}
		else if(returnCode == 8)
		{
			var battle_gate = (d["battle_gate"] as IDictionary);
			curPI.netRewardInfo.pvpRank = curPI.battleDuanLv;
			curPI.netRewardInfo.pvpStar = curPI.battleDuanStar;
			curPI.netRewardInfo.pvpPaiming = curPI.battlePaimingLv;
			
			curPI.battleDuanLv              = Convert.ToInt32(battle_gate["rank"]);
			curPI.battleDuanStar            = Convert.ToInt32(battle_gate["star"]);
			curPI.battleHistoryBestDuanLv   = Convert.ToInt32(battle_gate["maxRank"]) ;
			curPI.battlePaimingScore        = Convert.ToInt32(battle_gate["score"]);
			curPI.battlePaimingLv           = Convert.ToInt32(battle_gate["scoreRank"]);
			
			curPI.battleWinTimes            = Convert.ToInt32(battle_gate["win"]);
			curPI.battleFailedTimes         = Convert.ToInt32(battle_gate["lose"]);
		}
		else
		{
			switch(returnCode)
			{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5: // 战报不存在
				break;
			case 6: // 查看次数已经用完
				break;
			default:
				break;
			}
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_battle_mission_Over"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_battle_mission_Over"];
			backItem(returnCode,d,pack);
		}	
	}

	/// <summary>
	/// 采矿副本结束
	/// </summary>
	/// <param name="returnCode"></param>
	/// <param name="d"></param>
	/// <param name="pack"></param>
	public void do_ore_mission_over(int returnCode,System.Collections.IDictionary d,packItem pack)
	{
		LocalDoc.instance.SetInts(LocalDoc.enKey.usebattleItem, null);
		LocalDoc.instance.save();
		
		var curPI = gameServerLinker.Ins.curPlayerInfo;
		curPI.netRewardInfo.Clear();
		if(returnCode == 0)
		{
			Ins.do_refreshMineBattleCD(returnCode,d,pack);
			
			//获得经验
			var rewardGold = Convert.ToInt32(d["coin"]);
			
			
			var rewardTeamExp = Convert.ToInt32(d["troopExp"]);
			var rewardRoleExp = Convert.ToInt32(d["exp"]);
			
			curPI.netRewardInfo.goldReward = rewardGold;
			curPI.netRewardInfo.troopExpReward = rewardTeamExp;
			curPI.netRewardInfo.expReward = rewardRoleExp;
			
			var orgTeamLevel = Convert.ToInt32(d["oldLv"]);

			// Saved right away, separately from the earlier save of the battle item list.
			LocalDoc.instance.SetInt(LocalDoc.enKey.localOreNewMyGate, Convert.ToInt32(d["ore_gateId"]));
			LocalDoc.instance.save();

			// 添加主角的升级信息
			bsRoleLevelExpData tempMainLevelExp = curPI.getOriginalTeamExpData(curPI.netRewardInfo.expReward);
			if(orgTeamLevel != tempMainLevelExp.level)
			{
				tempMainLevelExp.level = orgTeamLevel;
				tempMainLevelExp.exp = 0;
				curPI.netRewardInfo.oldRoleExpList.Add(-1, tempMainLevelExp);
			}
			else
			{
				curPI.netRewardInfo.oldRoleExpList.Add(-1, tempMainLevelExp);
			}
			
			var teamList = (d["troop"] as IDictionary);
			if(teamList != null)
			{
				var teamList_iter = teamList.Values.GetEnumerator();
				while(teamList_iter.MoveNext())
				{
					var tempOrgData = teamList_iter.Current as IDictionary;
					var tempRealIDSer = Convert.ToInt32(tempOrgData["realId"]);
					var babyData = bsTeamMgr.Ins.get_baby_by_realid_SB(tempRealIDSer);
					
					if ( babyData != null )
					{
						var tempLastLevelExp = new bsRoleLevelExpData();
						tempLastLevelExp.level = babyData.level;
						tempLastLevelExp.exp = babyData.exp;	
						curPI.netRewardInfo.oldRoleExpList.Add(tempRealIDSer, tempLastLevelExp);
						var tempRoleNewLevel = Convert.ToInt32(tempOrgData["level"]); // 精灵新的等级
						var tempRoleNewExp = Convert.ToInt32(tempOrgData["exp"]); // 精灵新的经验
						
						if(rewardTeamExp > 0)
						{
							babyData.setRoleToSmLevel(tempRoleNewLevel);
							babyData.exp = tempRoleNewExp;	
						}
					}
				}
			}
			
			//最新矿工信息
			var lastestMiner = (d["ore_report"] as IDictionary);
			if(lastestMiner != null)
			{
				var avatarId = Convert.ToInt32(lastestMiner["id"]);
				var avatarGid = Convert.ToInt32(lastestMiner["player_id"]);
				var avatarLevel = Convert.ToInt32(lastestMiner["level"]);
				var avatarHistory = Convert.ToInt32(lastestMiner["time"]);
				var reportStatus = Convert.ToInt32(lastestMiner["status"]);
				var avatarname = Convert.ToString(lastestMiner["name"]);
				
				var history = new bsInvadeHistoryData();
				history.id = avatarId;
				history.player_id = avatarGid;
				history.player_level = avatarLevel;
				history.invade_Record_time = avatarHistory;
				history.status = reportStatus;
				history.player_name = avatarname;
				
				mineInvadeHyList.Add(history);
			}
			
			//矿石掉落
			var resItemOrg = (d["itemResource"] as List<object>);
			if(resItemOrg != null)
			{
				for(int i=0; i<resItemOrg.Count; i++)
				{
					var orgItemInfo = resItemOrg[i] as IDictionary;
					if ( orgItemInfo != null )
					{
						var itemCountData = new bsItemCountData();
						curPI.netRewardInfo.resRewardList.Add(itemCountData);
						
						itemCountData.item_id = Convert.ToInt32(orgItemInfo["id"]);
						var item_count = Convert.ToInt32(orgItemInfo["qtt"]);
						itemCountData.item_count = item_count;
						// Ore drops add qtt to an existing count or start a new one at qtt. The
						// reward shows qtt in both cases.
						if (curPI.role_item.ContainsKey(itemCountData.item_id))
						{
							curPI.role_item[itemCountData.item_id] += item_count;
						}
						else
						{
							itemCountData.item_count = item_count;
							curPI.role_item.Add(itemCountData.item_id, itemCountData.item_count);
						}
					}
				}
			}
		}
		else
		{
			Debuger.Log("do_ore_mission_over return code: " + returnCode);
			switch(returnCode)
			{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5: // 结束记录不符
				break;
			case 6: // 能量不足
				break;
			case 7: // 背包满了
				break;
			default:
				break;
			}
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_ore_mission_over"))
		{
			packItemCallback backItem = gameServerLinker.Ins.netPackItemCallBackList["do_ore_mission_over"];
			backItem(returnCode,d,pack);
		}			
	}
	
	//<summary>
	// 更新章地图进度
	//</summary>
	private void AddMapProcess(int nodeID)
	{
		var nodeData = bsIdBuildingMan.getMapStageDataById(nodeID);
		var setFlag = nodeData.dependenceChapter_d; // 地图编号
		var setFlagIndex = nodeData.mapGameLevel_d;  // 第几个副本
		var setFlagStep = nodeData.inChapterOrder_d; // 副本中的第几章
		
		bool isChanged = false;
		for(int i = 0; i < mapProcess.Count; i++)
		{
			// Every entry with the chapter number is checked. A match marks the chapter as found
			// even when the game-level index is outside 1 to 3 and nothing is raised.
			if(mapProcess[i].chapterNumber == setFlag)
			{
				switch(setFlagIndex)
				{
				case 1:
					if(mapProcess[i].mapGameLevel1_proc < setFlagStep)
						mapProcess[i].mapGameLevel1_proc = setFlagStep;
					break;
				case 2:
					if(mapProcess[i].mapGameLevel2_proc < setFlagStep)
						mapProcess[i].mapGameLevel2_proc = setFlagStep;
					break;
				case 3:
					if(mapProcess[i].mapGameLevel3_proc < setFlagStep)
						mapProcess[i].mapGameLevel3_proc = setFlagStep;
					break;
				default:
					break;
				}
				isChanged = true;
			}
		}
		
		// A chapter with no record gets a new one, with level1 defaulting to 1 and the indexed
		// level set to the step. For example, chapter 3, index 2 and step 4 give level1 1, level2
		// 4 and level3 0. Index 1 overrides the default, so step 6 gives level1 6.
		if(!isChanged)
		{
			var data = new bsMapProcessRunData();
			data.chapterNumber = setFlag;
			data.mapGameLevel1_proc = 1;
			data.mapGameLevel2_proc = 0;
			data.mapGameLevel3_proc = 0;
			switch(setFlagIndex)
			{
			case 1:
				data.mapGameLevel1_proc = setFlagStep;
				break;
			case 2:
				data.mapGameLevel2_proc = setFlagStep;
				break;
			case 3:
				data.mapGameLevel3_proc = setFlagStep;
				break;
			default:
				break;
			}
			mapProcess.Add(data);
		}
	}	
}
