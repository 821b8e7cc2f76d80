/*
 * Looks up rows in the template tables held by bsDataTempletPool.Inst. Each lookup scans a list
 * from the start and stops at the first row whose key fields match, except getPVPRobotData, which
 * gathers every match and picks one at random. Table order therefore decides which row wins when
 * keys repeat, and an empty table always gives the miss result. Most lookups return null on a
 * miss, while a few return string.Empty, 0 or a generated placeholder instead. A lazily created
 * singleton also keeps two lists of role run data that are searched by a string work id. Overloads
 * that share a name can read different tables, so check which list each one scans.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// id索引建造器
/// </summary>
public class bsIdBuildingMan
{
    #region 生命期
    public bsIdBuildingMan() { }

    #region 数据
    /// <summary>
    /// Backing field for the singleton; it stays null until inst is first read.
    /// </summary>
    static private bsIdBuildingMan Inst = null;
    static public bsIdBuildingMan inst
    {
        get
        {
            // The instance is stored in Inst before instSelf runs, so the seeding already sees the
            // singleton set, and later reads return the same object without seeding again.
            if (bsIdBuildingMan.Inst == null)
            {
                bsIdBuildingMan.Inst = new bsIdBuildingMan();
                Inst.instSelf();
            }
            return bsIdBuildingMan.Inst;
        }
    }

    /// <summary>
    /// Searched first by getRunningRoleList; instSelf seeds it with two entries.
    /// </summary>
    List<bsRoleRunData> runningRoleList = new List<bsRoleRunData>(0);

    /// <summary>
    /// Searched only when runningRoleList has no match, so an id present in both lists resolves to
    /// the runningRoleList entry.
    /// </summary>
    List<bsRoleRunData> battleRunningRoleList = new List<bsRoleRunData>(0);


    #region 测试数据
    private void instSelf()
    {


        // Creates the entries for ids 1001 and 1002 through bsRoleRunData.createRoleRunData and
        // adds them in that order.
        bsRoleRunData role = bsRoleRunData.createRoleRunData(1001,
                       50, 2, "xiaozzz", null);
        runningRoleList.Add(role);

        role = bsRoleRunData.createRoleRunData(1002,
      50, 1, "xiaozzz", null);
        runningRoleList.Add(role);
    }
    #endregion

    #endregion

    /// <summary>
    /// Looks a role up by its string work id: the int id gets the suffix "RR", so id 1001 is
    /// compared against "1001RR". runningRoleList is scanned before battleRunningRoleList, the
    /// first equal workID_s wins, and null means neither list holds it.
    /// </summary>
    public bsRoleRunData getRunningRoleList(int id)
    {
        for (int i = 0; i < runningRoleList.Count; i++)
        {
            string strId = id.ToString() + "RR";
            if (runningRoleList[i].workID_s == strId)
            {
                return runningRoleList[i];
            }
        }

        for (int i = 0; i < battleRunningRoleList.Count; i++)
        {
            string strId = id.ToString() + "RR";
            if (battleRunningRoleList[i].workID_s == strId)
            {
                return battleRunningRoleList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Instance method, unlike the static lookups below, so it is reached through inst; it returns
    /// the first chapter script template with that id, or null.
    /// </summary>
    public bsChapterScriptData getChapterScriptTplList(int id)
    {
        List<bsChapterScriptData> list = bsDataTempletPool.Inst.chapterScriptDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id) return list[i];
        }
        return null;
    }

    /// <summary>
    /// tower_id and floor must both match; for example (2, 10) returns the first row with tower_id
    /// 2 and floor 10, and null when there is none.
    /// </summary>
    public static bsPataFloorData getPataFloorTplList(int difictId, int floor, int monthKey)
    {
        List<bsPataFloorData> list = bsDataTempletPool.Inst.pataFloorTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].tower_id == difictId && list[i].floor == floor) return list[i];
        }
        return null;
    }

    /// <summary>
    /// Reads the same table as getPataFloorTplList but is keyed by the row id alone.
    /// </summary>
    public static bsPataFloorData getPataFloorData(int floorId)
    {
        List<bsPataFloorData> list = bsDataTempletPool.Inst.pataFloorTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == floorId) return list[i];
        }
        return null;
    }

    public static bsPataBlockData getPataBlockTplList(int id)
    {
        List<bsPataBlockData> list = bsDataTempletPool.Inst.pataBlockTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id) return list[i];
        }
        return null;
    }

    /// <summary>
    /// Compares id_d rather than id, unlike the shop, recharge and sale lookups around it.
    /// </summary>
    public static bsPaiqieData getPaiqieDataTplList(int id)
    {
        List<bsPaiqieData> list = bsDataTempletPool.Inst.paiqieDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_d == id) return list[i];
        }
        return null;
    }

    /// <summary>
    /// Keyed on id; null on a miss.
    /// </summary>
    public static bsShangchengData getShangchengTplList(int id)
    {
        List<bsShangchengData> list = bsDataTempletPool.Inst.shangchengTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id) return list[i];
        }
        return null;
    }

    public static bsRechargeData getRechargeTplList(int id)
    {
        List<bsRechargeData> list = bsDataTempletPool.Inst.rechargeTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id) return list[i];
        }


        return null;
    }

    public static bsOnSaleData getOnSaleTplList(int id)
    {
        List<bsOnSaleData> list = bsDataTempletPool.Inst.onSaleTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id) return list[i];
        }


        return null;
    }

    /// <summary>
    /// Skill trait, mine door and mine tolite rows are all matched on id_d.
    /// </summary>
    public static bsSkillTraitData getSkillTraitDataTplList(int id)
    {
        List<bsSkillTraitData> list = bsDataTempletPool.Inst.skillTraitDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_d == id) return list[i];
        }
        return null;
    }

    public static bsMineDoorRunData getMineDoorRunDataTplList(int id)
    {
        List<bsMineDoorRunData> list = bsDataTempletPool.Inst.mineDoorDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_d == id) return list[i];
        }
        return null;
    }

    public static bsMineToliteRunData getMineToliteRunDataTplList(int id)
    {
        List<bsMineToliteRunData> list = bsDataTempletPool.Inst.mineToliteDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_d == id) return list[i];
        }
        return null;
    }

    /// <summary>
    /// questStyle_d and id_d must both match, so when one id_d appears under several styles,
    /// questStyle selects the row.
    /// </summary>
    public static bsQuestData getQuestDataTplList(int id, int questStyle)
    {
        List<bsQuestData> list = bsDataTempletPool.Inst.questDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].questStyle_d == questStyle && list[i].id_d == id) return list[i];
        }
        return null;
    }

    /// <summary>
    /// Never returns null. On a miss it builds a new bsMultiplexLanguageData whose text_od has one
    /// element, the key with "undefined" appended (key "title" gives "titleundefined"), so callers
    /// can show text without a null check.
    /// </summary>
    public static bsMultiplexLanguageData getMultiplexLanguageDataTplList(string k)
    {
        List<bsMultiplexLanguageData> list = bsDataTempletPool.Inst.multiplexLanguageDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].key_od == k) return list[i];
        }

        // The placeholder is not added to the table, so each miss for the same key creates a new
        // object.
        bsMultiplexLanguageData data = new bsMultiplexLanguageData();
        data.text_od = new string[1]{k+"undefined"};
        return data;
    }

    /// <summary>
    /// Returns tex_od_0 of the first row whose key_od equals k. On a miss it logs an error through
    /// Debuger and returns string.Empty rather than null.
    /// </summary>
    public static string getMultiplexLanguageDefault(string k)
    {
        List<bsMultiplexLanguageData> list = bsDataTempletPool.Inst.multiplexLanguageDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].key_od == k)
                return list[i].tex_od_0;
        }

        Debuger.LogError("getMultiplexLanguageDefault err key");
        return string.Empty;
    }
    public static bsForgeData getForgeDataTplList(int id)
    {
        List<bsForgeData> list = bsDataTempletPool.Inst.forgeDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_d == id) return list[i];
        }
        return null;
    }

    /// <summary>
    /// Same forge table as getForgeDataTplList, searched by itemId_d instead of id_d; the first row
    /// for that item wins.
    /// </summary>
    public static bsForgeData getForgeDataByItemIdTplList(int itemid)
    {
        List<bsForgeData> list = bsDataTempletPool.Inst.forgeDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].itemId_d == itemid) return list[i];
        }
        return null;
    }

    /// <summary>
    /// A row is accepted when either id_od equals id_1 or chapter_id_od equals chapterNum_2, so the
    /// first row that satisfies either key is returned, even if it matches only one of them.
    /// </summary>
    public static bsWorldMapData getWorldMapDataTplList(int id_1, int chapterNum_2)
    {
        List<bsWorldMapData> list = bsDataTempletPool.Inst.worldMapDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id_1 || list[i].chapter_id_od == chapterNum_2) return list[i];
        }
        return null;
    }

    /// <summary>
    /// Reads mapChapterDataTplList and requires both mapGameLevel_od and chapter_num_od to match;
    /// the one-argument overload below reads a different table.
    /// </summary>
    public static bsMapChapterData getMapChapterDataTplList(int id_1, int gameLevel)
    {
        List<bsMapChapterData> list = bsDataTempletPool.Inst.mapChapterDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].mapGameLevel_od == gameLevel && list[i].chapter_num_od == id_1)
                return list[i];
        }
        return null;
    }

    /// <summary>
    /// Reads mapActChapterDataTplList, not mapChapterDataTplList, and matches only id_od.
    /// </summary>
    public static bsMapChapterData getMapChapterDataTplList(int id_1)
    {
        List<bsMapChapterData> list = bsDataTempletPool.Inst.mapActChapterDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id_1)
                return list[i];
        }
        return null;
    }
    /// <summary>
    /// Searches mapStageDataTplList by id_od; the activity, battle and mine stage tables have their
    /// own lookups.
    /// </summary>
    public static bsMapStageData getMapStageDataById(int id)
    {
        List<bsMapStageData> list = bsDataTempletPool.Inst.mapStageDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }
    /// <summary>
    /// All three keys must match: (3, 1, 5) finds the row with dependenceChapter_od 3,
    /// mapGameLevel_d 1 and inChapterOrder_od 5.
    /// </summary>
    public static bsMapStageData getMapStageDataByInfo(int chapter, int difct, int node)
    {
        List<bsMapStageData> list = bsDataTempletPool.Inst.mapStageDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].dependenceChapter_od == chapter && list[i].mapGameLevel_d == difct && list[i].inChapterOrder_od == node)
                return list[i];
        }
        return null;
    }

    /// <summary>
    /// Although it shares its name with the three-argument overload, it reads
    /// mapActStageDataTplList and ignores inChapterOrder_od, so it returns the first activity stage
    /// of that chapter and level in table order.
    /// </summary>
    public static bsMapStageData getMapStageDataByInfo(int chapter, int difct)
    {
        List<bsMapStageData> list = bsDataTempletPool.Inst.mapActStageDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].dependenceChapter_od == chapter && list[i].mapGameLevel_d == difct)
                return list[i];
        }
        return null;
    }

    /// <summary>
    /// Activity stage table keyed by id_od.
    /// </summary>
    public static bsMapStageData getActMapStageDataByInfo(int id)
    {
        List<bsMapStageData> list = bsDataTempletPool.Inst.mapActStageDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }

    /// <summary>
    /// Battle stage table keyed by id_od.
    /// </summary>
    public static bsMapStageData getBattleMapStageDataByInfo(int id)
    {
        List<bsMapStageData> list = bsDataTempletPool.Inst.mapBattleStageDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }


    //根据id获取竞技场段位模板
    public static bsBattleDuanData getBattleDuanDataTpl(int id)
    {
        List<bsBattleDuanData> list = bsDataTempletPool.Inst.battleDuanDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_d == id)
                return list[i];
        }
        return null;
    }

    //根据id获取圣器品质模板
    public static bsRoleEquitmentData getShengqiDataTpl(int id)
    {
        List<bsRoleEquitmentData> list = bsDataTempletPool.Inst.shengqiDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }

    //根据id获取圣器附魔模板
    public static bsRoleEquitmentEnchantData getShengqiEnchantDataTpl(int id)
    {
        List<bsRoleEquitmentEnchantData> list = bsDataTempletPool.Inst.shengqiEnchantDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }

    //根据ID获取符文前缀
    public static bsFuWenQianzhuiData getFuwenQianzhuiDataTpl(int id)
    {
        List<bsFuWenQianzhuiData> list = bsDataTempletPool.Inst.fuwenQianzhuiTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }

    //根据称号类型和品质
    public static int getFuwenQianzhuiId(int sort, int qua)
    {
        // Returns the id_od of the first row with matching sort_od and qua_od, or 0 when none
        // matches, so callers get an int rather than null.
        List<bsFuWenQianzhuiData> list = bsDataTempletPool.Inst.fuwenQianzhuiTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].sort_od == sort && list[i].qua_od == qua)
                return list[i].id_od;
        }
        return 0;
    }

    //根据id获取符文套装
    public static bsFuWenTaoZhuangData getFuWenTaoZhuangDataTpl(int id)
    {
        List<bsFuWenTaoZhuangData> list = bsDataTempletPool.Inst.fuwenTaozhuanTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }

    //根据id获取符文数据
    public static bsFuWenData getFuWenDataTpl(int id)
    {
        List<bsFuWenData> list = bsDataTempletPool.Inst.fuwenDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }

    //根据id获取技能数据
    public static bsSkillData getSkillDataTpl(int id)
    {
		// An id of 0 returns null at once without scanning skillBDTplList.
		if (0 == id) return null;
		
        List<bsSkillData> list = bsDataTempletPool.Inst.skillBDTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }
	
	/// <summary>
	/// Overload that searches the same skill table by skillLogicClassName_od; string == is an
	/// ordinal, case-sensitive comparison, so the name must match exactly.
	/// </summary>
	public static bsSkillData getSkillDataTpl(string className)
    {
        List<bsSkillData> list = bsDataTempletPool.Inst.skillBDTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].skillLogicClassName_od == className)
                return list[i];
        }
        return null;
    }

    //根据技能效果id获取技能效果数据
    public static bsSkillEffectData getSkillEffectDataTpl(int id)
    {
        List<bsSkillEffectData> list = bsDataTempletPool.Inst.skillEffectTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }

    //根据id获取光环buff数据
    public static bsAreaBuffData getAreaBuffDataTpl(int id)
    {
        List<bsAreaBuffData> list = bsDataTempletPool.Inst.areaBuffDBTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }

    //根据id获取buff数据
    public static bsBuffData getBuffDataTpl(int id)
    {
        List<bsBuffData> list = bsDataTempletPool.Inst.buffBDTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }

    //根据id获取角色技能配置表
    public static bsRoleSkillConfigData getRoleSkillConfigDataTpl(int roldId)
    {
        // Keyed by roleId_d rather than a row id, so it returns the skill configuration row for a
        // role.
        List<bsRoleSkillConfigData> list = bsDataTempletPool.Inst.roleSkillConfigDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].roleId_d == roldId)
                return list[i];
        }
        return null;
    }

    //根据id获矿场地图表
    public static bsMineActivityMapData getMineBattleMapDataTpl(int id)
    {
        List<bsMineActivityMapData> list = bsDataTempletPool.Inst.mineActivityMapDataList;
        for (int i = 0; i < list.Count; i++)
        {
            // Mine activity map rows are compared on their id field.
            if (list[i].id == id)
                return list[i];
        }
        return null;
    }

    //根据id获矿场关卡数据表

    public static bsMapStageData getMineActStageDataTpl(int id)
    {
        // Matches id_d on mineActStageDataTplList, while the other stage lookups compare id_od.
        List<bsMapStageData> list = bsDataTempletPool.Inst.mineActStageDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_d == id)
                return list[i];
        }
        return null;
    }

    //根据id获玩家图标表数据
    public static bsPlayerIconData getPlayerIconDataTpl(int id)
    {
        List<bsPlayerIconData> list = bsDataTempletPool.Inst.playerIconDataTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_d == id)
                return list[i];
        }
        return null;
    }

    //根据id获角色基本数据表数据
    public static roleBaseData getRoleDataTpl(int id)
    {
        List<roleBaseData> list = bsDataTempletPool.Inst.roleBDTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id_od == id)
                return list[i];
        }
        return null;
    }

    //根据等级获经验表
    public static bsRoleExpData getRoleExpInLevel(int lv)
    {
        // Returns the row whose level equals lv, or null when the table has no row for that level.
        List<bsRoleExpData> list = bsDataTempletPool.Inst.roleExpBDTplList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].level == lv)
                return list[i];
        }
        return null;
    }


    /// <summary>
    /// Exact name match over musicDataTplList; null on a miss.
    /// </summary>
    public static bsMusicData getMusic(string name)
    {
        foreach (bsMusicData data in bsDataTempletPool.Inst.musicDataTplList)
        {
            if (data.name == name)
                return data;
        }
        return null;
    }

    /// <summary>
    /// Returns the icon of the tabard with that id, or string.Empty when no row matches; val only
    /// holds that default.
    /// </summary>
    public static string getGuildTabard(int id)
    {
        string val = string.Empty;
        for (int i = 0; i < bsDataTempletPool.Inst.guildTabardList.Count; ++i)
        {
            if (bsDataTempletPool.Inst.guildTabardList[i].id == id)
            {
                return bsDataTempletPool.Inst.guildTabardList[i].icon;
            }
        }
        return val;
    }

    /// <summary>
    /// Guild experience row for an exact level, or null.
    /// </summary>
    public static bsGuildExpData getGuildExpData(int level)
    {
        for (int i = 0; i < bsDataTempletPool.Inst.guildExpList.Count; ++i)
        {
            if (bsDataTempletPool.Inst.guildExpList[i].level == level)
            {
                return bsDataTempletPool.Inst.guildExpList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Matches the welfare row whose id equals day.
    /// </summary>
    public static bsWelfare getWelfareData(int day)
    {
        foreach (bsWelfare welfare in bsDataTempletPool.Inst.lstWelfare)
        {
            if (welfare.id == day)
            {
                return welfare;
            }
        }

        return null;
    }

    /// <summary>
    /// First boss feature row with that chapter_id; the count is read once before the loop.
    /// </summary>
    public static bsBossFeatureData getBossFeatureData(int chapter_id)
    {
        int nLen = bsDataTempletPool.Inst.lsBossFeature.Count;
        for (int i = 0; i < nLen; ++i)
        {
            if (bsDataTempletPool.Inst.lsBossFeature[i].chapter_id == chapter_id)
            {
                return bsDataTempletPool.Inst.lsBossFeature[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Gathers every robot row with the given level into a new list and then returns one of them at
    /// random; null when the level has no rows.
    /// </summary>
    public static bsPVPRobotData getPVPRobotData(int level)
    {
        List<bsPVPRobotData> levelData = new List<bsPVPRobotData>();
        int nLen = bsDataTempletPool.Inst.lsPVPRobot.Count;
        for (int i = 0; i < nLen; ++i)
        {
            if (bsDataTempletPool.Inst.lsPVPRobot[i].level == level)
            {
                levelData.Add(bsDataTempletPool.Inst.lsPVPRobot[i]);
            }
        }

        if (levelData.Count > 0)
        {
            // UnityEngine.Random.Range with int arguments excludes the upper bound, so with 3
            // candidates idx is 0, 1 or 2.
            int idx = UnityEngine.Random.Range(0, levelData.Count);
            return levelData[idx];
        }

        return null;
    }

    /// <summary>
    /// Returns true as soon as content contains any listed word as an ordinal, case-sensitive
    /// substring, checking the list in table order. content must not be null, because Contains is
    /// called on it.
    /// </summary>
    public static bool bSensitiveWord(string content)
    {
        int nLen = bsDataTempletPool.Inst.sensitiveWordTplList.Count;
        for (int i = 0; i < nLen; ++i)
        {
            if (content.Contains(bsDataTempletPool.Inst.sensitiveWordTplList[i].content))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same search as getWelfareData, with the fixed id 100.
    /// </summary>
    public static bsWelfare GetFirstCharge()
    {
        foreach (bsWelfare welfare in bsDataTempletPool.Inst.lstWelfare)
        {
            if (welfare.id == 100)
            {
                return welfare;
            }
        }

        return null;
    }
    #endregion

}
