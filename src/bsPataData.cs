/*
 * Holds tower data: configuration rows for towers and floors, per-player progress, ranking
 * entries, and the bsPataMgr singleton that applies server messages to them.
 * bsPataFloorData.dbToGDB turns a floor's string columns into arrays after loading.
 * do_update_pataData rebuilds progress through createPataBlockRunData, and do_PataBattleOver moves
 * a tower's floor after a won battle. do_GoPataRank replaces the ranking list. The battle and
 * ranking handlers then forward the response to the callback registered under their own name.
 */
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// One ranking row built by do_GoPataRank. heros holds the roles decoded from the entry's troop
/// list.
/// </summary>
public class bsPataBlockRangeData
{
    public int tower_id;
    public int player_id;
    public int rank;
    public int playerLv;
    public int avatar_id;
    public int floor;
    public string sDate = string.Empty;

    public string playerName = string.Empty;
    public List<bsRoleRunData> heros;

}

public class bsPataFloorData
{
    public int id;
    public int tower_id;
    public int floor;
    public int next_floor;
    public int use_sta;
    public int reward_id;
    public int gatescript_id;
    public int time;
    public int month;
    public int gate_lvl;
    public string gate_strongs = string.Empty;
    public int[] gate_strong;
    public string music = string.Empty;
    public string freak_info = string.Empty;//需要程序自己转换取值
    public int[] enemyIdInfo_od = null;
    public int[] enemyLevel_od = null;
    public int[] enemyStar_od = null;

    /// <summary>
    /// Must run after loading so that gate_strong and the enemy arrays exist. freak_info is a
    /// comma-separated list of entries, each split on '|' into id, level and star. Example:
    /// "101|5|2,102|6" gives ids {101,102}, levels {5,6} and stars {2,0}.
    /// </summary>
    public void dbToGDB()//转换为程序内部数据
    {
        gate_strong = bsStrAnsy.strTrans_Dot_Int(gate_strongs, ',');

        string[] aa = bsStrAnsy.strTrans_Dot_String(freak_info, ',');
        // The three enemy arrays stay null when freak_info yields no entries; otherwise they all
        // share one length.
        if (aa != null && aa.Length > 0)
        {
            enemyIdInfo_od = new int[aa.Length];
            enemyLevel_od = new int[aa.Length];
            enemyStar_od = new int[aa.Length];
            for (int j = 0; j < aa.Length; ++j)
            {
                int[] bb = bsStrAnsy.strTrans_Dot_Int(aa[j], '|');
                // Parts missing from an entry default to 0.
                if (bb.Length > 0)
                    enemyIdInfo_od[j] = bb[0];
                else
                    enemyIdInfo_od[j] = 0;
                if (bb.Length > 1)
                    enemyLevel_od[j] = bb[1];
                else
                    enemyLevel_od[j] = 0;
                if (bb.Length > 2)
                    enemyStar_od[j] = bb[2];
                else
                    enemyStar_od[j] = 0;
            }
        }
    }
}

public class bsPataBlockData
{
    public int id;
    public int type;
    public int team_type;
    public int lvl_limit;
    public string describe = string.Empty;
    public int max_floor;
    public int hero_type;
    public int tower_type;
}

/// <summary>
/// A tower's progress. pataBlockId selects the bsPataBlockData template, and curFloor is the
/// player's current floor there.
/// </summary>
public class bsPataBlockRunData
{
    public int pataBlockId;
    public int curFloor;
    public int endTime;

    public bsPataBlockData tplData;

    /// <summary>
    /// Leaves tplData null when the id has no template, which createPataBlockRunData uses to reject
    /// the id.
    /// </summary>
    public void runThisData(int id)
    {
        tplData = bsIdBuildingMan.getPataBlockTplList(id);
        if (tplData == null)
        {
            return;
        }
    }


    /// <summary>
    /// Returns null for ids without a template, so callers must check the result.
    /// </summary>
    static public bsPataBlockRunData createPataBlockRunData(int id,int _curFloor,int time)
    {
        bsPataBlockRunData pataBlockRunData = new bsPataBlockRunData();
        pataBlockRunData.pataBlockId = id;
        pataBlockRunData.curFloor = _curFloor;
        pataBlockRunData.endTime = time;
        pataBlockRunData.runThisData(id);

        if (pataBlockRunData.tplData == null)
        {
            return null;
        }

        return pataBlockRunData;
    }
}


public class bsPataMgr
{
    static bsPataMgr _ins = null;
    public static bsPataMgr Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new bsPataMgr();
                _ins.init();
            }
            return _ins;
        }
    }

    #region field

    /// <summary>
    /// Progress entries in server order, without ids that have no template.
    /// </summary>
    public List<bsPataBlockRunData> towerList = new List<bsPataBlockRunData>(0);
    /// <summary>
    /// Replaced as a whole by do_GoPataRank rather than updated in place.
    /// </summary>
    public List<bsPataBlockRangeData> rangeList = new List<bsPataBlockRangeData>();

    public tempRewardInfo buffRewardInfo = new tempRewardInfo();//镇妖塔点击buff奖励信息

    #endregion

    #region predef func

    public void init()
    {

    }

    public void clearAll()
    {
        towerList.Clear();
        rangeList.Clear();

        buffRewardInfo.Clear();
    }

    /// <summary>
    /// Non-list data leaves towerList unchanged; otherwise it is rebuilt from scratch with endTime
    /// 0 for every entry.
    /// </summary>
    public void do_update_pataData( object netData)
    {
        List<object> netBabyData = netData as List<object>;

        if (netBabyData == null)
        {
            return;
        }

        int tmp = 0;

        towerList.Clear();
        for (int i = 0; i < netBabyData.Count; ++i)
        {
            IDictionary obj = netBabyData[i] as IDictionary;

            bsPataBlockRunData pataBlockData = bsPataBlockRunData.createPataBlockRunData(
                   Convert.ToInt32(obj["id"]),
                   Convert.ToInt32(obj["floor"]),
            tmp);

            if (pataBlockData != null)
            {
                towerList.Add(pataBlockData);
            }
        }
    }

    public void do_PataBattleOver(int returnCode, IDictionary d, packItem pack)
    {
        // The locally stored used-battle-item list is cleared and saved before the result is
        // checked, so this also happens on failure.
        LocalDoc.instance.SetInts(LocalDoc.enKey.usebattleItem, null);//清除本地存储
        LocalDoc.instance.save();
        if (returnCode == 0)
        {
            // Common mission-over handling runs first. Then every tower whose id matches the
            // response's tower entry takes the floor the server reports.
            bsMapInfoMgr.Ins.do_mission_over_Common(d, true);
            //勘定楼层是否升级
            IDictionary towerData = d["tower"] as IDictionary;
            int pataId = Convert.ToInt32(towerData["id"]);
            int pataFloor = Convert.ToInt32(towerData["floor"]);

            for (int i = 0; i < towerList.Count; ++i)
            {
                if (pataId == towerList[i].pataBlockId)
                {
                    towerList[i].curFloor = pataFloor;
                }
            }
        }
        else
        {
            switch (returnCode)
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
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11:
                    break;
                default:
                    break;
            }
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_PataBattleOver"))
        {
            packItemCallback _callback = gameServerLinker.Ins.netPackItemCallBackList["do_PataBattleOver"];
            _callback(returnCode, d, pack);
        }
    }


    /// <summary>
    /// Only forwards the response to the registered callback and changes no state here.
    /// </summary>
    public void do_PataBattleStart(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == 0)
        {
        }
        else
        {
            switch (returnCode)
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
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11:
                    break;
                default:
                    break;
            }
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_PataBattleStart"))
        {
            packItemCallback _callback = gameServerLinker.Ins.netPackItemCallBackList["do_PataBattleStart"];
            _callback(returnCode, d, pack);
        }
    }


    public void do_GoPataRank(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == 0)
        {
            // The list is swapped only when the response carries a rank list. On failure, or
            // without one, the previous ranking remains. Entries that are not dictionaries are
            // skipped.
            IList<object> rank = d["rank"] as IList<object>;
            if (rank != null)
            {
                List<bsPataBlockRangeData> tempList = new List<bsPataBlockRangeData>();
                for (int i = 0; i < rank.Count; i++)
                {
                    IDictionary entry = rank[i] as IDictionary;
                    if (entry == null)
                        continue;
                    bsPataBlockRangeData newData = new bsPataBlockRangeData();
                    newData.player_id = Convert.ToInt32(entry["player_id"]);
                    newData.playerName = Convert.ToString(entry["name"]);
                    newData.playerLv = Convert.ToInt32(entry["level"]);
                    newData.avatar_id = Convert.ToInt32(entry["avatar_id"]);
                    newData.floor = Convert.ToInt32(entry["floor"]);
                    newData.sDate = Convert.ToString(entry["date"]);
                    newData.rank = Convert.ToInt32(entry["rank"]);
                    List<object> troop = entry["troop"] as List<object>;
                    // heros is always a list, empty when the entry has no troop list.
                    newData.heros = new List<bsRoleRunData>();
                    if( troop != null )
                    {
                        for (int j = 0; j < troop.Count; j++)
                        {
                            IDictionary entry2 = troop[j] as IDictionary;
                            bsRoleRunData tmpRole = bsRoleRunData.create_role_form_net_msg_SB(entry2);

                            newData.heros.Add(tmpRole); 
                        }
                    }
                    tempList.Add(newData);
                }
                rangeList = tempList;
            }
        }

        // The callback is called for every return code.
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_GoPataRank"))
        {
            packItemCallback _callback = gameServerLinker.Ins.netPackItemCallBackList["do_GoPataRank"];
            _callback(returnCode, d, pack);
        }
    }
    #endregion
}
