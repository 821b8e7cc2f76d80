/*
 * Loads the game's static template data from SQLite tables into memory and drives the loading
 * screen that leads into the login scene. The Inst getter builds the one shared instance on first
 * access. When DbReaderMgr reports the database open, it runs every table reader in that single
 * call. loadGameIE then advances a progress callback across frames, calling loadDB once per frame
 * to read any table not yet read, before ticking the web and TCP managers and loading the UILogin
 * scene. Each reader walks one whole table row by row, and either appends a filled template object
 * to one of this class's public lists or hands it to another manager (bsConfigDB,
 * bsResourceAndItem, MultiLanguageManager); the counter tableNum, shared by the getter and loadDB,
 * decides which tables loadDB still reads.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

/// <summary>
/// A plain class rather than a Unity component, reached only through Inst; it lives for as long as
/// the static reference holds it, and closeMe lets it go.
/// </summary>
public class bsDataTempletPool
{
    /// <summary>
    /// Null until the first read of Inst and again after closeMe; only the getter assigns a new
    /// instance here.
    /// </summary>
    static private bsDataTempletPool _inst = null;

    public static bsDataTempletPool Inst
    {
        get
        {
            // The first access does every table read synchronously inside this getter, so that one
            // call costs the whole load; later accesses just return the cached object. _inst is
            // assigned before the reads start, so if a reader throws, the exception leaves the
            // getter and later accesses return that same partly filled instance without reading
            // again.
            if (_inst == null)
            {
                _inst = new bsDataTempletPool();
                // On a brand-new object the lists are already empty; reInit does not touch data
                // held by bsConfigDB, bsResourceAndItem or MultiLanguageManager, which earlier
                // instances may have filled.
                _inst.reInit();
                // openError is checked once here. If it is set, no table is read, tableNum stays
                // at its default 0 and linkDbError becomes 1.
                if (DbReaderMgr.Inst.openError == false)
                {
                    // The order matches loadDB's case numbers 1 to 54 one for one; for example the
                    // sixteenth call is read_ConfigDB and so is case 16. Keep both lists in step
                    // when adding or moving a table, so any reader that needs an earlier table
                    // loaded sees it in either path.
                    _inst.read_ItemResources_Table();
                    _inst.read_ItemData_Table();
                    _inst.read_BattleSoul_Table();
                    _inst.read_FuWenQianzhui_Table();
                    _inst.read_FuWenTaoZhuang_Table();
                    _inst.read_FuWenData_Table();
                    _inst.read_roleBaseData_Table();
                    _inst.read_buffData_Table();
                    _inst.read_areaBuffData_Table();
                    _inst.read_skillEffect_Table();
                    _inst.read_skill_Table();
                    _inst.read_RoleExp_Table();
                    _inst.read_shengqiEnchant_Table();
                    _inst.read_shengqi_Table();
                    _inst.read_RewardContent_Table();
                    _inst.read_ConfigDB();
                    _inst.read_mapChapter_Table();
                    _inst.read_mapStage_Table();
                    _inst.read_mapActChapter_Table();
                    _inst.read_mapActStage_Table();
                    _inst.read_mapBattleStage_Table();
                    _inst.read_worldMap_Table();
                    _inst.read_roleSkillConfig_Table();
                    _inst.read_MultiplexLanguage_Table();
                    _inst.read_MultiLanguageManager_Table();
                    _inst.read_battleDuan_Table();
                    _inst.read_mineTolite_Table();
                    _inst.read_mineDoor_Table();
                    _inst.read_QuestData_Table();
                    _inst.read_forge_Table();
                    _inst.read_skillTrait_Table();
                    _inst.read_paiqieQuest_Table();
                    _inst.read_PlayerIcon_Table();
                    // mineActivityMap_Table and mineActStage_Table lack the read_ prefix but read
                    // their tables like the other readers.
                    _inst.mineActivityMap_Table();
                    _inst.mineActStage_Table();
                    _inst.read_nickName_Table();
                    _inst.read_musicData_Table();
                    // This reader is the only one that uses the separate banwords database rather
                    // than theDB.
                    _inst.read_sensitiveWord_Table();
                    _inst.read_PataBlock_Table();
                    _inst.read_PataFloor_Table();
                    _inst.read_shangcheng_Table();
                    _inst.read_recharge_Table();
                    _inst.read_onSale_Table();
                    _inst.read_PlotData_Table();
                    _inst.read_PlotDetail_Table();
                    _inst.read_chapterScript_Table();
                    _inst.read_featureData_Table();
                    _inst.read_guildTabard_Table();
                    _inst.read_guildExp_Table();
                    _inst.read_welfare_Table();
                    _inst.read_boss_feature_Table();
                    _inst.read_pvp_robot_Table();
                    _inst.read_Auxilibary_Table();
                    _inst.read_RefineUp_Table();
                    _inst.tableNum = 54; // every table is in: loadGameIE's per-frame loadDB reads none again
                    // 0 marks that the bulk read ran; the else branch sets 1 when the database did
                    // not open.
                    _inst.linkDbError = 0;
                }
                else
                {
                    _inst.linkDbError = 1;
                }

            }
            // Returned even when the database failed to open and nothing was read, so callers must
            // check linkDbError to tell the two cases apart.
            return _inst;
        }
    }
    /// <summary>
    /// Receives a load fraction; loadGameIE calls it with values that rise from 0 to 1.0, the first
    /// call coming before any frame wait.
    /// </summary>
    public delegate void poolCallB(float f);
    /// <summary>
    /// Either 0 or 1: 1 only when Inst found the database unopened. loadGameIE sets it back to 0
    /// after its table phase, whatever happened there.
    /// </summary>
    public int linkDbError;
    /// <summary>
    /// How far the loadDB sequence has got: 54 after the bulk read in Inst, and 0 on an instance
    /// that skipped it. loadDB increments it before choosing a table, so values above 54 read
    /// nothing.
    /// </summary>
    public int tableNum;

    /// <summary>
    /// Meant to run as a Unity coroutine. cb must not be null, since it is called before the first
    /// yield. Progress moves in three phases: about 0.01 per frame up to 0.54 while tables load,
    /// fixed steps of 0.6 and 0.7 around the network updates, then 0.7 plus a fifth of the scene
    /// load progress.
    /// </summary>
    public System.Collections.IEnumerator loadGameIE(poolCallB cb)
    {
        float progress = 0;
        cb(0);
        // Runs about 54 frames, one per loadDB case. The yield comes before the work, so each
        // frame adds 0.01, reports it and then reads at most one table.
        while (progress < 0.54f)
        {
            // yield return 0 waits one frame, letting the callback's display update between table
            // reads.
            yield return 0;
            progress += 0.01f;
            cb(progress);
            // When Inst has already read every table, this only advances tableNum; otherwise it
            // reads the next table in order.
            loadDB();
        }
        // Cleared after the table phase even when Inst had set it to 1.
        _inst.linkDbError = 0;

        // Each network manager gets one direct Update call from this coroutine, between the table
        // phase and the scene load; nothing here waits on them.
        bsWebRequestManager.GetInstance().Update();
        progress = 0.6f;
        cb(progress);
        progress = 0.7f;
        TcpManager.instance().Update();
        cb(progress);
        // With allowSceneActivation false, Unity holds the operation's progress at 0.9 until
        // activation is allowed, which is why the loop below waits for 0.9 and not 1.
        AsyncOperation async = Application.LoadLevelAsync("UILogin");
        async.allowSceneActivation = false;
        while (async.progress < 0.9f)
        {
            yield return 0;
            // Maps scene progress 0 to 0.9 onto 0.7 to 0.88; for example async.progress 0.45 gives
            // 0.7 + 0.09 = 0.79.
            cb(progress + async.progress * 0.2f);
        }
        // Report 1.0 and let one frame pass, so the full bar can be drawn before the new scene
        // takes over.
        cb(1.0f);
        yield return 0;
        // Allowing activation lets Unity finish the load and switch to UILogin.
        async.allowSceneActivation = true;
    }

    /// <summary>
    /// Reads at most one table per call. tableNum is incremented first, so a call with tableNum at
    /// 0 reads case 1 (item_resources) and leaves tableNum at 1. After 54 such calls every table is
    /// in, and further calls match no case and change nothing else.
    /// </summary>
    void loadDB()
    {
        tableNum++;
        switch (tableNum)
        {
            case 1:
                _inst.read_ItemResources_Table();
                break;
            case 2:
                _inst.read_ItemData_Table();
                break;
            case 3:
                _inst.read_BattleSoul_Table();
                break;
            case 4:
                _inst.read_FuWenQianzhui_Table();
                break;
            case 5:
                _inst.read_FuWenTaoZhuang_Table();
                break;
            case 6:
                _inst.read_FuWenData_Table();
                break;
            case 7:
                _inst.read_roleBaseData_Table();
                break;
            case 8:
                _inst.read_buffData_Table();
                break;
            case 9:
                _inst.read_areaBuffData_Table();
                break;
            case 10:
                _inst.read_skillEffect_Table();
                break;
            case 11:
                _inst.read_skill_Table();
                break;
            case 12:
                _inst.read_RoleExp_Table();
                break;
            case 13:
                _inst.read_shengqiEnchant_Table();
                break;
            case 14:
                _inst.read_shengqi_Table();
                break;
            case 15:
                _inst.read_RewardContent_Table();
                break;
            case 16:
                _inst.read_ConfigDB();
                break;
            case 17:
                _inst.read_mapChapter_Table();
                break;
            case 18:
                _inst.read_mapStage_Table();
                break;
            case 19:
                _inst.read_mapActChapter_Table();
                break;
            case 20:
                _inst.read_mapActStage_Table();
                break;
            case 21:
                _inst.read_mapBattleStage_Table();
                break;
            case 22:
                _inst.read_worldMap_Table();
                break;
            case 23:
                _inst.read_roleSkillConfig_Table();
                break;
            case 24:
                _inst.read_MultiplexLanguage_Table();
                break;
            case 25:
                _inst.read_MultiLanguageManager_Table();
                break;
            case 26:
                _inst.read_battleDuan_Table();
                break;
            case 27:
                _inst.read_mineTolite_Table();
                break;
            case 28:
                _inst.read_mineDoor_Table();
                break;
            case 29:
                _inst.read_QuestData_Table();
                break;
            case 30:
                _inst.read_forge_Table();
                break;
            case 31:
                _inst.read_skillTrait_Table();
                break;
            case 32:
                _inst.read_paiqieQuest_Table();
                break;
            case 33:
                _inst.read_PlayerIcon_Table();
                break;
            case 34:
                _inst.mineActivityMap_Table();
                break;
            case 35:
                _inst.mineActStage_Table();
                break;
            case 36:
                _inst.read_nickName_Table();
                break;
            case 37:
                _inst.read_musicData_Table();
                break;
            case 38:
                _inst.read_sensitiveWord_Table();
                break;
            case 39:
                _inst.read_PataBlock_Table();
                break;

            case 40:
                _inst.read_PataFloor_Table();
                break;

            case 41:
                _inst.read_shangcheng_Table();
                break;
            case 42:
                _inst.read_recharge_Table();
                break;
            case 43:
                _inst.read_onSale_Table();
                break;
            case 44:
                _inst.read_PlotData_Table();
                break;
            case 45:
                _inst.read_PlotDetail_Table();
                break;
            case 46:
                _inst.read_chapterScript_Table();
                break;
            case 47:
                _inst.read_featureData_Table();
                break;
            case 48:
                _inst.read_guildTabard_Table();
                break;
            case 49:
                _inst.read_guildExp_Table();
                break;
            case 50:
                _inst.read_welfare_Table();
                break;
            case 51:
                _inst.read_boss_feature_Table();
                break;
            case 52:
                _inst.read_pvp_robot_Table();
                break;
            case 53:
                _inst.read_Auxilibary_Table();
                break;
            case 54:
                _inst.read_RefineUp_Table();
                break;
        }
    }

    /// <summary>
    /// Template pools filled by the readers below. Each is a plain public list, appended to in
    /// table row order, with no index by id, so lookups are linear scans over it.
    /// </summary>
    public List<bsRoleExpData> roleExpBDTplList = new List<bsRoleExpData>(0);	        //角色信息
    public List<roleBaseData> roleBDTplList = new List<roleBaseData>(0);	            //角色信息
    public List<bsBuffData> buffBDTplList = new List<bsBuffData>(0);	                //buff模板
    public List<bsSkillEffectData> skillEffectTplList = new List<bsSkillEffectData>(0);	    //技能效果单元
    public List<bsSkillData> skillBDTplList = new List<bsSkillData>(0);	                //技能模板
    public List<bsAreaBuffData> areaBuffDBTplList = new List<bsAreaBuffData>(0);	    //区域特效
    public List<bsFuWenQianzhuiData> fuwenQianzhuiTplList = new List<bsFuWenQianzhuiData>(0);	    //符文
    public List<bsFuWenTaoZhuangData> fuwenTaozhuanTplList = new List<bsFuWenTaoZhuangData>(0);	    //符文
    public List<bsFuWenData> fuwenDataTplList = new List<bsFuWenData>(0);	    //符文
    public List<bsRoleEquitmentEnchantData> shengqiEnchantDataTplList = new List<bsRoleEquitmentEnchantData>(0);	    //圣器附魔
    public List<bsRoleEquitmentData> shengqiDataTplList = new List<bsRoleEquitmentData>(0);	    //圣器
    public List<bsWorldMapData> worldMapDataTplList = new List<bsWorldMapData>(0);	    //世界地图信息
    public List<bsMapChapterData> mapChapterDataTplList = new List<bsMapChapterData>(0);	    //地图信息
    /// <summary>
    /// The mapStage, mapActStage and mapBattleStage lists, plus mineActStageDataTplList, all hold
    /// bsMapStageData filled from different tables, so the same id may appear in more than one of
    /// them.
    /// </summary>
    public List<bsMapStageData> mapStageDataTplList = new List<bsMapStageData>(0);	    //关卡信息
    public List<bsMapChapterData> mapActChapterDataTplList = new List<bsMapChapterData>(0);	    //活动地图信息
    public List<bsMapStageData> mapActStageDataTplList = new List<bsMapStageData>(0);	    //活动关卡信息
    public List<bsMapStageData> mapBattleStageDataTplList = new List<bsMapStageData>(0);	    //战斗关卡信息
    public List<bsRoleSkillConfigData> roleSkillConfigDataTplList = new List<bsRoleSkillConfigData>(0);	    //战斗
    public List<bsMultiplexLanguageData> multiplexLanguageDataTplList = new List<bsMultiplexLanguageData>(0);
    public List<bsRewardContentData> rewardContentDataTplList = new List<bsRewardContentData>(0);
    public List<bsBattleDuanData> battleDuanDataTplList = new List<bsBattleDuanData>(0);
    /// <summary>
    /// Merged from task_daily, task_achieve and task_mainline; questStyle_d tells the source table
    /// apart.
    /// </summary>
    public List<bsQuestData> questDataTplList = new List<bsQuestData>(0);
    public List<bsMineDoorRunData> mineDoorDataTplList = new List<bsMineDoorRunData>(0);
    public List<bsMineToliteRunData> mineToliteDataTplList = new List<bsMineToliteRunData>(0);
    public List<bsForgeData> forgeDataTplList = new List<bsForgeData>(0);
    public List<bsSkillTraitData> skillTraitDataTplList = new List<bsSkillTraitData>(0);	    //战斗模式
    public List<bsPaiqieData> paiqieDataTplList = new List<bsPaiqieData>(0);
    public List<bsPlayerIconData> playerIconDataTplList = new List<bsPlayerIconData>(0);
    public List<bsMineActivityMapData> mineActivityMapDataList = new List<bsMineActivityMapData>(0);
    public List<bsMapStageData> mineActStageDataTplList = new List<bsMapStageData>(0);
    public List<bsNickNameData> nickNameTplList = new List<bsNickNameData>();
    public List<bsMusicData> musicDataTplList = new List<bsMusicData>();
    public List<bsPlotData> plotDataTplList = new List<bsPlotData>();
    public List<bsPlotContentData> plotContentDataTplList = new List<bsPlotContentData>();
    public List<bsSensitiveWordData> sensitiveWordTplList = new List<bsSensitiveWordData>();
    public List<bsPataFloorData> pataFloorTplList = new List<bsPataFloorData>();
    public List<bsPataBlockData> pataBlockTplList = new List<bsPataBlockData>();
    public List<bsShangchengData> shangchengTplList = new List<bsShangchengData>();
    public List<bsRechargeData> rechargeTplList = new List<bsRechargeData>();
    public List<bsOnSaleData> onSaleTplList = new List<bsOnSaleData>();
    public List<bsChapterScriptData> chapterScriptDataTplList = new List<bsChapterScriptData>();
    public List<bsFeaturesData> featuresDataList = new List<bsFeaturesData>();
    public List<bsGuildTabardData> guildTabardList = new List<bsGuildTabardData>();
    public List<bsGuildExpData> guildExpList = new List<bsGuildExpData>();
    public List<bsWelfare> lstWelfare = new List<bsWelfare>();
    public List<bsBossFeatureData> lsBossFeature = new List<bsBossFeatureData>();
    public List<bsPVPRobotData> lsPVPRobot = new List<bsPVPRobotData>();
    public List<bsAuxiliaryRoleData> AuxiliaryRoleDtaTplList = new List<bsAuxiliaryRoleData>();
    /// <summary>
    /// Keys 1 to 6 stand for the ore1 to ore6 columns of artifact_refine; each list holds that
    /// column's values in row order.
    /// </summary>
    public Dictionary<int, List<int>> refineUpDataList = new Dictionary<int, List<int>>();

    /// <summary>
    /// Empties the pools named here. The readers only append, so any pool a reader fills again
    /// without being cleared first ends up holding its rows twice. Data handed to bsConfigDB,
    /// bsResourceAndItem and MultiLanguageManager is not touched.
    /// </summary>
    public void reInit()
    {
        roleBDTplList.Clear();
        buffBDTplList.Clear();
        skillEffectTplList.Clear();
        skillBDTplList.Clear();
        areaBuffDBTplList.Clear();
        roleExpBDTplList.Clear();
        fuwenQianzhuiTplList.Clear();
        fuwenTaozhuanTplList.Clear();
        fuwenDataTplList.Clear();
        shengqiEnchantDataTplList.Clear();
        shengqiDataTplList.Clear();
        worldMapDataTplList.Clear();
        mapChapterDataTplList.Clear();
        mapStageDataTplList.Clear();
        mapActChapterDataTplList.Clear();
        mapActStageDataTplList.Clear();
        mapBattleStageDataTplList.Clear();
        roleSkillConfigDataTplList.Clear();
        multiplexLanguageDataTplList.Clear();
        rewardContentDataTplList.Clear();
        battleDuanDataTplList.Clear();
        questDataTplList.Clear();
        mineDoorDataTplList.Clear();
        mineToliteDataTplList.Clear();
        forgeDataTplList.Clear();
        skillTraitDataTplList.Clear();
        paiqieDataTplList.Clear();
        playerIconDataTplList.Clear();
        mineActivityMapDataList.Clear();
        mineActStageDataTplList.Clear();
        nickNameTplList.Clear();
        musicDataTplList.Clear();
        plotDataTplList.Clear();
        plotContentDataTplList.Clear();
        sensitiveWordTplList.Clear();
        pataFloorTplList.Clear();
        pataBlockTplList.Clear();
        shangchengTplList.Clear();
        rechargeTplList.Clear();
        chapterScriptDataTplList.Clear();
        featuresDataList.Clear();
        guildTabardList.Clear();
        lstWelfare.Clear();
        refineUpDataList.Clear();
    }

    /// <summary>
    /// Drops the shared reference first and then clears this object's pools, so code still holding
    /// the old instance sees empty pools. The next Inst access builds and reads a fresh instance,
    /// while data kept in the other managers stays as it was.
    /// </summary>
    public void closeMe()
    {
        _inst = null;
        reInit();
    }
    #region 新建数据块对象并添加到对象池中
    #region 直接用字符串读写的
    #region 配置文件
    /// <summary>
    /// Each row's id picks a config subclass through bsConfigDB.Ins.createCfgClass; a null result
    /// means no class for that id, and the row is skipped. The content column is stored as raw text
    /// in config, and the object is registered with bsConfigDB rather than kept in this class.
    /// </summary>
    public bool read_ConfigDB()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("mixed_config"))
        {
            while (reader.Read())
            {
                int id = reader.GetInt32(reader.GetOrdinal("id"));
                bsBaseConfig pCfg = bsConfigDB.Ins.createCfgClass(id);
                if (pCfg == null) { continue; }
                // Read again from the same column, so it equals the id already passed to
                // createCfgClass.
                pCfg.id = reader.GetInt32(reader.GetOrdinal("id"));
                pCfg.describe = reader.GetString(reader.GetOrdinal("description"));
                pCfg.config = reader.GetString(reader.GetOrdinal("content"));
                bsConfigDB.Ins.addConfig(pCfg);
            }
        }
        return true;
    }
    #endregion

    #region 商店
    /// <summary>
    /// Reader pattern used by most methods below. ReadFullTable yields every row of the named
    /// table, and the using block disposes the reader even when a Get call throws. Columns are
    /// fetched by name through GetOrdinal, so their order in the table does not matter. The object
    /// is added to its list before its fields are set, so if a column read throws partway, that
    /// half-filled entry stays in the list and the exception leaves the method.
    /// </summary>
    public bool read_shangcheng_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("shop"))
        {
            while (reader.Read())
            {
                bsShangchengData pBD = new bsShangchengData();
                shangchengTplList.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.type = reader.GetInt32(reader.GetOrdinal("type"));         
                // ratio is kept in zhekou and goodsId in goodType; the icon comes from a column
                // spelled icoin.
                pBD.zhekou = reader.GetInt32(reader.GetOrdinal("ratio"));         
                pBD.goodType = reader.GetInt32(reader.GetOrdinal("goodsId"));         
                pBD.goodNum = reader.GetInt32(reader.GetOrdinal("num"));         
                pBD.desc = reader.GetString(reader.GetOrdinal("description"));         
                pBD.icon = reader.GetString(reader.GetOrdinal("icoin"));         
                pBD.price = reader.GetInt32(reader.GetOrdinal("price"));         
                pBD.buyTimesMax = reader.GetInt32(reader.GetOrdinal("buy_num"));
            }
        }
        // Every bool reader returns true on all paths; failures surface only as exceptions, and
        // Inst and loadDB ignore the result.
        return true;
    }
    #endregion

    #region 充值商店
    /// <summary>
    /// price and ratio are read with GetFloat, unlike the int prices of the shop table; the
    /// goods_jy_no column becomes productID.
    /// </summary>
    public bool read_recharge_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("recharge"))
        {
            while (reader.Read())
            {
                bsRechargeData pBD = new bsRechargeData();
                rechargeTplList.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.type = reader.GetInt32(reader.GetOrdinal("type"));         
                pBD.amount = reader.GetInt32(reader.GetOrdinal("amount"));         
                pBD.price = reader.GetFloat(reader.GetOrdinal("price"));         
                pBD.ratio = reader.GetFloat(reader.GetOrdinal("ratio"));         
                pBD.image_name = reader.GetString(reader.GetOrdinal("image_name"));
                pBD.description = reader.GetString(reader.GetOrdinal("description"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
                pBD.productID = reader.GetString(reader.GetOrdinal("goods_jy_no"));        
                pBD.first_recharge_bonus = reader.GetInt32(reader.GetOrdinal("first_recharge_bonus"));        
                pBD.first_recharge_description = reader.GetString(reader.GetOrdinal("first_recharge_description"));
            }
        }
        return true;
    }
    #endregion
    #region 特价商店
    public bool read_onSale_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("on_sale"))
        {
            while (reader.Read())
            {
                bsOnSaleData pBD = new bsOnSaleData();
                onSaleTplList.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
                pBD.describe = reader.GetString(reader.GetOrdinal("describe"));
                pBD.original_price = reader.GetInt32(reader.GetOrdinal("original_price"));
                pBD.price = reader.GetInt32(reader.GetOrdinal("price"));
                pBD.discount = reader.GetInt32(reader.GetOrdinal("discount"));
                pBD.reward = reader.GetString(reader.GetOrdinal("reward"));
                pBD.open_type = reader.GetInt32(reader.GetOrdinal("open_type"));
                // open_param is stored as text and converted here. "12" becomes 12, while text
                // that is not an integer makes Convert.ToInt32 throw FormatException, ending the
                // read with this row already in onSaleTplList.
                string param = reader.GetString(reader.GetOrdinal("open_param"));
                pBD.open_param = System.Convert.ToInt32(param);

            }
        }
        return true;
    }

    #endregion

    #region 章节提示
    /// <summary>
    /// Only id and content; there is no dbToGDB step, so content is stored exactly as read.
    /// </summary>
    public bool read_chapterScript_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("chapter_script"))
        {
            while (reader.Read())
            {
                bsChapterScriptData pBD = new bsChapterScriptData();
                chapterScriptDataTplList.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.content = reader.GetString(reader.GetOrdinal("content"));
            }
        }
        return true;
    }
    #endregion
    #region 密教大会/倒死塔模版数据
    /// <summary>
    /// One tower row per entry. All its columns are ints except describe, and no dbToGDB step
    /// follows.
    /// </summary>
    public bool read_PataBlock_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("tower"))
        {
            while (reader.Read())
            {
                bsPataBlockData pBD = new bsPataBlockData();
                pataBlockTplList.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.type = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.team_type = reader.GetInt32(reader.GetOrdinal("team_type"));
                pBD.lvl_limit = reader.GetInt32(reader.GetOrdinal("lvl_limit"));
                pBD.max_floor = reader.GetInt32(reader.GetOrdinal("max_floor"));
                pBD.describe = reader.GetString(reader.GetOrdinal("describe"));       
                pBD.hero_type = reader.GetInt32(reader.GetOrdinal("hero_type"));    
                pBD.tower_type = reader.GetInt32(reader.GetOrdinal("tower_type"));    
            }
        }
        return true;
    }

    #endregion

    #region 密教大会/倒死塔模版层数数据
    /// <summary>
    /// Column names differ from fields at showRwd_id to reward_id, gate_script to gatescript_id and
    /// gate_strong to gate_strongs. dbToGDB is called last, after all thirteen columns are set.
    /// </summary>
    public bool read_PataFloor_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("tower_gate"))
        {
            while (reader.Read())
            {
                bsPataFloorData pBD = new bsPataFloorData();
                pataFloorTplList.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.tower_id = reader.GetInt32(reader.GetOrdinal("tower_id"));
                pBD.floor = reader.GetInt32(reader.GetOrdinal("floor"));
                pBD.next_floor = reader.GetInt32(reader.GetOrdinal("next_floor"));
                pBD.use_sta = reader.GetInt32(reader.GetOrdinal("use_sta"));
                pBD.gate_strongs = reader.GetString(reader.GetOrdinal("gate_strong"));
                pBD.reward_id = reader.GetInt32(reader.GetOrdinal("showRwd_id"));
                pBD.gatescript_id = reader.GetInt32(reader.GetOrdinal("gate_script"));
                pBD.music = reader.GetString(reader.GetOrdinal("music"));
                pBD.freak_info = reader.GetString(reader.GetOrdinal("freak_info"));
                pBD.time = reader.GetInt32(reader.GetOrdinal("time"));
                pBD.month = reader.GetInt32(reader.GetOrdinal("month"));
                pBD.gate_lvl = reader.GetInt32(reader.GetOrdinal("gate_lvl"));              
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 公会模版(公Table)
    /// <summary>
    /// Only id and icon per row.
    /// </summary>
    public bool read_guildTabard_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("union_icon"))
        {
            while (reader.Read())
            {
                bsGuildTabardData pBD = new bsGuildTabardData();
                guildTabardList.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.icon = reader.GetString(reader.GetOrdinal("icon"));
            }
        }
        return true;
    }
    #endregion

    #region 公会模版(公经验)
    /// <summary>
    /// requestSoul3 goes into requestSoulCount with no suffix, while requestSoul4 and requestSoul5
    /// keep theirs; the level comes from the lvl column.
    /// </summary>
    public bool read_guildExp_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("union_roleExp"))
        {
            while (reader.Read())
            {
                bsGuildExpData pBD = new bsGuildExpData();
                guildExpList.Add(pBD);
                pBD.level = reader.GetInt32(reader.GetOrdinal("lvl"));
                pBD.exp = reader.GetInt32(reader.GetOrdinal("exp"));
                pBD.requestSoulCount = reader.GetInt32(reader.GetOrdinal("requestSoul3"));
                pBD.requestSoulCount4 = reader.GetInt32(reader.GetOrdinal("requestSoul4"));
                pBD.requestSoulCount5 = reader.GetInt32(reader.GetOrdinal("requestSoul5"));
                pBD.giveSoulCount = reader.GetInt32(reader.GetOrdinal("giveSoulTimes"));
            }
        }
        return true;
    }
    #endregion

    #region 固定奖励内容数据
    /// <summary>
    /// All three columns land in _d fields, and dbToGDB runs after them; the data text is not
    /// parsed in this method.
    /// </summary>
    public bool read_RewardContent_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("reward_contents"))
        {
            while (reader.Read())
            {
                bsRewardContentData pBD = new bsRewardContentData();
                rewardContentDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.description_d = reader.GetString(reader.GetOrdinal("description"));
                pBD.data_d = reader.GetString(reader.GetOrdinal("data"));
                pBD.dbToGDB();

            }
        }
        return true;
    }
    #endregion
    #region 多语言提示
    /// <summary>
    /// Keyed by text rather than by an int id: key, text and pic are all read as strings.
    /// </summary>
    public bool read_MultiplexLanguage_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("dynamic_multiplex_language"))
        {
            while (reader.Read())
            {
                bsMultiplexLanguageData pBD = new bsMultiplexLanguageData();
                multiplexLanguageDataTplList.Add(pBD);
                pBD.key_d = reader.GetString(reader.GetOrdinal("key"));
                pBD.text_d = reader.GetString(reader.GetOrdinal("text"));
                pBD.pic_d = reader.GetString(reader.GetOrdinal("pic"));
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion

    #region 多语言静态提示
    public bool read_MultiLanguageManager_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("Multiplex_Language"))
        {
            // Cleared before the first row, so a second call replaces the static texts instead of
            // adding to them.
            MultiLanguageManager.ins()._dicData.Clear();
            while (reader.Read())
            {
                MulitLanguage pBD = new MulitLanguage();
                // The id column is read as a string key, and msg is stored in the Chinese field of
                // a new MulitLanguage.
                string key = reader.GetString(reader.GetOrdinal("id"));
                pBD.Chinese = reader.GetString(reader.GetOrdinal("msg"));
                MultiLanguageManager.ins().addData(key, pBD);
            }
        }
        return true;
    }
    #endregion
    #region 竞矿活动模版数据
    /// <summary>
    /// drop_info is converted at load through bsStrAnsy.strTrans_Dot_Int with a comma separator,
    /// whereas the stage readers keep their drop_info as text; the two camera columns stay as text.
    /// </summary>
    public bool mineActivityMap_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("ore_activity"))
        {
            while (reader.Read())
            {
                bsMineActivityMapData pDB = new bsMineActivityMapData();
                mineActivityMapDataList.Add(pDB);
                pDB.id = reader.GetInt32(reader.GetOrdinal("id"));
                pDB.type = reader.GetInt32(reader.GetOrdinal("type"));
                pDB.lvl_limit = reader.GetInt32(reader.GetOrdinal("lvl_limit"));
                pDB.team_type = reader.GetInt32(reader.GetOrdinal("team_type"));
                pDB.name = reader.GetString(reader.GetOrdinal("name"));
                pDB.boss_icon = reader.GetString(reader.GetOrdinal("boss_icon"));
                pDB.frame_icon = reader.GetString(reader.GetOrdinal("frame_icon"));
                pDB.drop_info = bsStrAnsy.strTrans_Dot_Int(reader.GetString(reader.GetOrdinal("drop_info")), ',');
                pDB.fbxName = reader.GetString(reader.GetOrdinal("fbxName"));
                pDB.cameral_model_P_d = reader.GetString(reader.GetOrdinal("Camera_Model_P"));
                pDB.cameral_model_R_d = reader.GetString(reader.GetOrdinal("Camera_Model_R"));
                pDB.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 竞矿活动关卡模版数据
    /// <summary>
    /// Reuses bsMapStageData for ore activity stages. ore_actId fills dependenceChapter_d,
    /// limit_lvl fills mapGameLevel_d and use_sta fills useStamina_d, so searching this list by
    /// dependenceChapter_d finds the stages of one ore_actId.
    /// </summary>
    public bool mineActStage_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("ore_activityGate"))
        {
            while (reader.Read())
            {
                bsMapStageData pDB = new bsMapStageData();
                mineActStageDataTplList.Add(pDB);
                pDB.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pDB.dependenceChapter_d = reader.GetInt32(reader.GetOrdinal("ore_actId"));
                pDB.mapGameLevel_d = reader.GetInt32(reader.GetOrdinal("limit_lvl"));
                pDB.useStamina_d = reader.GetInt32(reader.GetOrdinal("use_sta"));
                pDB.stageScriptId_d = reader.GetInt32(reader.GetOrdinal("gate_script"));
                pDB.gate_strongs = reader.GetString(reader.GetOrdinal("gate_strong"));
                pDB.stageMusic_d = reader.GetString(reader.GetOrdinal("copy_music"));
                pDB.enemyIdInfo_d = reader.GetString(reader.GetOrdinal("freak_info"));
                pDB.gameTime_d = reader.GetInt32(reader.GetOrdinal("time"));
                pDB.drop_info_d = reader.GetString(reader.GetOrdinal("drop_info"));
                pDB.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 头像数据
    /// <summary>
    /// Only id and icon name per row.
    /// </summary>
    public bool read_PlayerIcon_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("avatar"))
        {
            while (reader.Read())
            {
                bsPlayerIconData pBD = new bsPlayerIconData();
                playerIconDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.icon_name_d = reader.GetString(reader.GetOrdinal("icon"));
            }
        }
        return true;
    }
    #endregion
    #region 派遣数据
    /// <summary>
    /// The food column is stored in foot_d; successBase and task_required have no _d suffix.
    /// dbToGDB runs after every column is set.
    /// </summary>
    public bool read_paiqieQuest_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("quest"))
        {
            while (reader.Read())
            {
                bsPaiqieData pBD = new bsPaiqieData();
                paiqieDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.name_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.foot_d = reader.GetInt32(reader.GetOrdinal("food"));
                pBD.type_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.level_d = reader.GetInt32(reader.GetOrdinal("level"));
                pBD.lvl_limit_d = reader.GetInt32(reader.GetOrdinal("lvl_limit"));
                pBD.rarity_d = reader.GetInt32(reader.GetOrdinal("rarity"));
                pBD.race_required_d = reader.GetInt32(reader.GetOrdinal("race_required"));
                pBD.reward_id_d = reader.GetInt32(reader.GetOrdinal("reward_id"));
                pBD.dispatch_time_d = reader.GetInt32(reader.GetOrdinal("dispatch_time"));
                pBD.last_time_d = reader.GetInt32(reader.GetOrdinal("last_time"));
                pBD.troopNum_d = reader.GetInt32(reader.GetOrdinal("troopNum"));
                pBD.successBase = reader.GetInt32(reader.GetOrdinal("successBase"));
                pBD.team_exp_d = reader.GetInt32(reader.GetOrdinal("team_exp"));
                pBD.troop_exp_d = reader.GetInt32(reader.GetOrdinal("troop_exp"));
                pBD.task_required = reader.GetString(reader.GetOrdinal("task_required"));
                pBD.description_d = reader.GetString(reader.GetOrdinal("description"));
                pBD.dbToGDB();

            }
        }
        return true;
    }

    #endregion
    #region 矿坑大门模版数据
    /// <summary>
    /// No dbToGDB step: the five int columns are stored as read, type becoming mineType_d and
    /// ore_areaId becoming ascription_d.
    /// </summary>
    public bool read_mineDoor_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("ore_gate"))
        {
            while (reader.Read())
            {
                bsMineDoorRunData pBD = new bsMineDoorRunData();
                mineDoorDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.mineType_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.position_d = reader.GetInt32(reader.GetOrdinal("position"));
                pBD.level_limit_d = reader.GetInt32(reader.GetOrdinal("lvl_limit"));
                pBD.ascription_d = reader.GetInt32(reader.GetOrdinal("ore_areaId"));
            }
        }
        return true;
    }
    #endregion
    #region 矿坑模版数据
    /// <summary>
    /// The item column is read as text into itemId_d. duration goes to itemGroUpTimeLimite_od and
    /// chapter_gate_id to stageId_d.
    /// </summary>
    public bool read_mineTolite_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("ore_area"))
        {
            while (reader.Read())
            {
                bsMineToliteRunData pBD = new bsMineToliteRunData();
                mineToliteDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.teamType_d = reader.GetInt32(reader.GetOrdinal("team_type"));
                pBD.type_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.name_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.itemId_d = reader.GetString(reader.GetOrdinal("item"));
                pBD.itemNumber_d = reader.GetInt32(reader.GetOrdinal("num"));
                pBD.itemGroUpTimeLimite_od = reader.GetInt32(reader.GetOrdinal("duration"));
                pBD.stageId_d = reader.GetInt32(reader.GetOrdinal("chapter_gate_id"));
                pBD.protectLevel_d = reader.GetInt32(reader.GetOrdinal("pro_level"));
                pBD.yeguaiShowLevel_d = reader.GetInt32(reader.GetOrdinal("monster_lvl"));
                pBD.yeguaiShowName_d = reader.GetString(reader.GetOrdinal("monster_name"));
                pBD.use_energy_d = reader.GetInt32(reader.GetOrdinal("use_energy"));
                pBD.rob_num_d = reader.GetInt32(reader.GetOrdinal("rob_num"));
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 日常任务数据
    /// <summary>
    /// Builds one list from three tables read in a fixed order: daily, achievement, then mainline.
    /// Each row's questStyle_d is set to 1, 3 and 2 respectively. Ids are not checked across
    /// tables, so the same id may occur twice; pair id with questStyle_d to tell such rows apart.
    /// </summary>
    public bool read_QuestData_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("task_daily"))
        {
            while (reader.Read())
            {
                bsQuestData pBD = new bsQuestData();
                questDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.questName_d = reader.GetString(reader.GetOrdinal("title"));
                pBD.level_d = reader.GetInt32(reader.GetOrdinal("level"));
                pBD.questType_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.req_type_d = reader.GetInt32(reader.GetOrdinal("req_type"));
                pBD.required_d = reader.GetString(reader.GetOrdinal("required"));
                // param is read twice, into questTypeParam_d and param_d, so both hold the same
                // text.
                pBD.questTypeParam_d = reader.GetString(reader.GetOrdinal("param"));
                pBD.reward_d = reader.GetString(reader.GetOrdinal("reward_id"));
                pBD.icon_d = reader.GetString(reader.GetOrdinal("icon"));
                pBD.param_d = reader.GetString(reader.GetOrdinal("param"));
                // sources is text parsed with int.Parse: "3" gives 3, while empty or non-numeric
                // text throws and ends the read.
                pBD.sources = int.Parse(reader.GetString(reader.GetOrdinal("sources")));
                pBD.questStyle_d = 1;
                pBD.dbToGDB();
            }
        }

        // Achievement rows read no level, req_type, batch or description; those fields keep the
        // values the new object starts with.
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("task_achieve"))
        {
            while (reader.Read())
            {
                bsQuestData pBD = new bsQuestData();
                questDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.questName_d = reader.GetString(reader.GetOrdinal("title"));                
                pBD.questType_d = reader.GetInt32(reader.GetOrdinal("type"));               
                pBD.questTypeParam_d = reader.GetString(reader.GetOrdinal("param"));
                pBD.reward_d = reader.GetString(reader.GetOrdinal("reward_id"));
                pBD.icon_d = reader.GetString(reader.GetOrdinal("icon"));
                pBD.param_d = reader.GetString(reader.GetOrdinal("param"));
                pBD.required_d = reader.GetString(reader.GetOrdinal("required"));
                pBD.questStyle_d = 3;
                pBD.sources = int.Parse(reader.GetString(reader.GetOrdinal("sources")));
                pBD.dbToGDB();
            }
        }

        // Mainline rows add batch and description, which the other two tables do not supply.
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("task_mainline"))
        {
            while (reader.Read())
            {
                bsQuestData pBD = new bsQuestData();
                questDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.questName_d = reader.GetString(reader.GetOrdinal("title"));
                pBD.batch_d = reader.GetInt32(reader.GetOrdinal("batch"));
                pBD.description_d = reader.GetString(reader.GetOrdinal("description"));
                pBD.questType_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.questTypeParam_d = reader.GetString(reader.GetOrdinal("param"));
                pBD.reward_d = reader.GetString(reader.GetOrdinal("reward_id"));
                pBD.icon_d = reader.GetString(reader.GetOrdinal("icon"));
                pBD.param_d = reader.GetString(reader.GetOrdinal("param"));
                pBD.required_d = reader.GetString(reader.GetOrdinal("required"));
                pBD.sources = int.Parse(reader.GetString(reader.GetOrdinal("sources")));
                pBD.questStyle_d = 2;
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 锻造模版数据
    /// <summary>
    /// weight comes from the weight2 column; the four param columns stay as text.
    /// </summary>
    public bool read_forge_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("workShop"))
        {
            while (reader.Read())
            {
                bsForgeData pBD = new bsForgeData();
                forgeDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.itemId_d = reader.GetInt32(reader.GetOrdinal("itemId"));
                pBD.name_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.icon_d = reader.GetString(reader.GetOrdinal("icon"));
                pBD.type_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.unlock_lvl_d = reader.GetInt32(reader.GetOrdinal("unlock_lvl"));
                pBD.param1_d = reader.GetString(reader.GetOrdinal("param1"));
                pBD.param2_d = reader.GetString(reader.GetOrdinal("param2"));
                pBD.param3_d = reader.GetString(reader.GetOrdinal("param3"));
                pBD.param4_d = reader.GetString(reader.GetOrdinal("param4"));
                pBD.curNum_d = reader.GetInt32(reader.GetOrdinal("curNum"));
                pBD.curType_d = reader.GetInt32(reader.GetOrdinal("curType"));
                pBD.itemNum = reader.GetInt32(reader.GetOrdinal("itemNum"));
                pBD.weight = reader.GetInt32(reader.GetOrdinal("weight2"));
                pBD.dbToGDB();

            }
        }
        return true;
    }
    #endregion
    #region 战斗段位模版数据
    /// <summary>
    /// The rank column supplies id_d, rank_type supplies type_d, star_type supplies start_protect_d
    /// and type supplies dan_protect_d; no dbToGDB step follows.
    /// </summary>
    public bool read_battleDuan_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("battle"))
        {
            while (reader.Read())
            {
                bsBattleDuanData pBD = new bsBattleDuanData();
                battleDuanDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("rank"));
                pBD.type_d = reader.GetInt32(reader.GetOrdinal("rank_type"));
                pBD.star_num_d = reader.GetInt32(reader.GetOrdinal("star"));
                pBD.start_protect_d = reader.GetInt32(reader.GetOrdinal("star_type"));
                pBD.dan_protect_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.win_streak_d = reader.GetInt32(reader.GetOrdinal("win_streak"));
                pBD.life_add_d = reader.GetInt32(reader.GetOrdinal("life_add"));
                pBD.percent_add_d = reader.GetInt32(reader.GetOrdinal("percent_add"));
                pBD.icon_d = reader.GetString(reader.GetOrdinal("icon"));
                pBD.level = reader.GetInt32(reader.GetOrdinal("level"));

            }
        }
        return true;
    }
    #endregion
    #region 角色技能模版数据
    public bool read_roleSkillConfig_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("role_skill"))
        {
            while (reader.Read())
            {
                bsRoleSkillConfigData pBD = new bsRoleSkillConfigData();
                roleSkillConfigDataTplList.Add(pBD);
                pBD.roleId_d = reader.GetInt32(reader.GetOrdinal("role_id"));
                pBD.skillId1_d = reader.GetInt32(reader.GetOrdinal("skill1"));
                pBD.skillId2_d = reader.GetInt32(reader.GetOrdinal("skill2"));
                pBD.skillId3_d = reader.GetInt32(reader.GetOrdinal("skill3"));
                pBD.skillId4_d = reader.GetInt32(reader.GetOrdinal("skill4"));
                pBD.skillId5_d = reader.GetInt32(reader.GetOrdinal("skill5"));
                pBD.skillId6_d = reader.GetInt32(reader.GetOrdinal("skill6"));
                // skill7 is text while skill1 to skill6 are ints; only the six ints are copied
                // into skillId_d below.
                pBD.skillId7_d = reader.GetString(reader.GetOrdinal("skill7"));
                pBD.trait_id_d = reader.GetInt32(reader.GetOrdinal("trait_id"));
                pBD.advanced_properties1 = reader.GetString(reader.GetOrdinal("advanced_properties1"));

                pBD.advanced_properties2 = reader.GetString(reader.GetOrdinal("advanced_properties2"));

                pBD.advanced_properties3 = reader.GetString(reader.GetOrdinal("advanced_properties3"));

                pBD.advanced_properties4 = reader.GetString(reader.GetOrdinal("advanced_properties4"));

                pBD.advanced_properties5 = reader.GetString(reader.GetOrdinal("advanced_properties5"));

                pBD.advanced_properties6 = reader.GetString(reader.GetOrdinal("advanced_properties6"));

                pBD.advanced_properties7 = reader.GetString(reader.GetOrdinal("advanced_properties7"));

                pBD.advanced_properties8 = reader.GetString(reader.GetOrdinal("advanced_properties8"));

                pBD.advanced_properties9 = reader.GetString(reader.GetOrdinal("advanced_properties9"));

                pBD.advanced_properties10 = reader.GetString(reader.GetOrdinal("advanced_properties10"));
                
                // Writes indexes 0 to 5, so skillId_d must already exist with at least six slots
                // when a bsRoleSkillConfigData is created, or these lines throw.
                pBD.skillId_d[0] = pBD.skillId1_d;
                pBD.skillId_d[1] = pBD.skillId2_d;
                pBD.skillId_d[2] = pBD.skillId3_d;
                pBD.skillId_d[3] = pBD.skillId4_d;
                pBD.skillId_d[4] = pBD.skillId5_d;
                pBD.skillId_d[5] = pBD.skillId6_d;

                // Runs after the array copy, so it sees skillId_d filled.
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion


    #region 关卡模版数据
    /// <summary>
    /// Main chapter stages. cap_id becomes dependenceChapter_d and gate_num inChapterOrder_d;
    /// team_exp and real_exp fill accGetExp_d and roleGetExp_d, use_energy fills useStamina_d and
    /// reward_money fills getGold_d.
    /// </summary>
    public bool read_mapStage_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("chapter_gate"))
        {
            while (reader.Read())
            {
                bsMapStageData pBD = new bsMapStageData();
                mapStageDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.map_type_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.mapGameLevel_d = reader.GetInt32(reader.GetOrdinal("diff"));
                pBD.dependenceChapter_d = reader.GetInt32(reader.GetOrdinal("cap_id"));
                pBD.inChapterOrder_d = reader.GetInt32(reader.GetOrdinal("gate_num"));
                pBD.accGetExp_d = reader.GetInt32(reader.GetOrdinal("team_exp"));
                pBD.roleGetExp_d = reader.GetInt32(reader.GetOrdinal("real_exp"));
                pBD.useStamina_d = reader.GetInt32(reader.GetOrdinal("use_energy"));
                pBD.getGold_d = reader.GetInt32(reader.GetOrdinal("reward_money"));
                pBD.gate_strongs = reader.GetString(reader.GetOrdinal("gate_strong"));
                pBD.stageScriptId_d = reader.GetInt32(reader.GetOrdinal("gate_script"));
                pBD.stageMusic_d = reader.GetString(reader.GetOrdinal("copy_music"));
                pBD.enemyIdInfo_d = reader.GetString(reader.GetOrdinal("freak_info"));
                pBD.gameTime_d = reader.GetInt32(reader.GetOrdinal("time"));
                pBD.drop_info_d = reader.GetString(reader.GetOrdinal("drop_info"));
                // partner is converted at load with a comma separator, unlike drop_info just
                // above, which stays text.
                pBD.partner = bsStrAnsy.strTrans_Dot_Int(reader.GetString(reader.GetOrdinal("partner")), ',');
                pBD.capbox = reader.GetInt32(reader.GetOrdinal("capbox"));
                pBD.gate_type = reader.GetInt32(reader.GetOrdinal("gate_type"));
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 活动关卡模版数据
    /// <summary>
    /// Activity stages. The owning chapter comes from cap_item_id instead of cap_id, and open_type
    /// with its text open_param are stored unparsed, unlike read_onSale_Table, which converts its
    /// open_param to an int.
    /// </summary>
    public bool read_mapActStage_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("chapter_activityGate"))
        {
            while (reader.Read())
            {
                bsMapStageData pBD = new bsMapStageData();
                mapActStageDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.map_type_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.dependenceChapter_d = reader.GetInt32(reader.GetOrdinal("cap_item_id"));
                pBD.mapGameLevel_d = reader.GetInt32(reader.GetOrdinal("diff"));
                pBD.act_open_type_d = reader.GetInt32(reader.GetOrdinal("open_type"));
                pBD.act_open_param_d = reader.GetString(reader.GetOrdinal("open_param"));
                pBD.accGetExp_d = reader.GetInt32(reader.GetOrdinal("team_exp"));
                pBD.roleGetExp_d = reader.GetInt32(reader.GetOrdinal("real_exp"));
                pBD.useStamina_d = reader.GetInt32(reader.GetOrdinal("use_energy"));
                pBD.getGold_d = reader.GetInt32(reader.GetOrdinal("reward_money"));
                pBD.gate_strongs = reader.GetString(reader.GetOrdinal("gate_strong"));
                pBD.stageScriptId_d = reader.GetInt32(reader.GetOrdinal("gate_script"));
                pBD.stageMusic_d = reader.GetString(reader.GetOrdinal("copy_music"));
                pBD.enemyIdInfo_d = reader.GetString(reader.GetOrdinal("freak_info"));
                pBD.gameTime_d = reader.GetInt32(reader.GetOrdinal("time"));
                pBD.drop_info_d = reader.GetString(reader.GetOrdinal("drop_info"));
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 战斗关卡模版数据
    /// <summary>
    /// battle_music is read twice, into stageMusic_d and stageMusic_od, so both carry the same
    /// value; lvl_limit goes to battle_levelLimit.
    /// </summary>
    public bool read_mapBattleStage_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("battle_gate"))
        {
            while (reader.Read())
            {
                bsMapStageData pBD = new bsMapStageData();
                mapBattleStageDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.map_type_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.team_type_d = reader.GetInt32(reader.GetOrdinal("team_type"));
                pBD.name_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.description_d = reader.GetString(reader.GetOrdinal("description"));
                pBD.stageScriptId_d = reader.GetInt32(reader.GetOrdinal("gate_script"));
                pBD.stageMusic_d = reader.GetString(reader.GetOrdinal("battle_music"));
                pBD.gameTime_d = reader.GetInt32(reader.GetOrdinal("time"));
                pBD.useStamina_d = reader.GetInt32(reader.GetOrdinal("use_sta"));
                pBD.stageMusic_od = reader.GetString(reader.GetOrdinal("battle_music"));
                pBD.battle_levelLimit = reader.GetInt32(reader.GetOrdinal("lvl_limit"));
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 地图模版数据
    /// <summary>
    /// cap_id goes into chapter_num_d here, while the stage reader puts its cap_id into
    /// dependenceChapter_d. level_limit becomes openTeamLevel_d and drop_info becomes
    /// rewards_item_id_d.
    /// </summary>
    public bool read_mapChapter_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("chapter_item"))
        {
            while (reader.Read())
            {
                bsMapChapterData pBD = new bsMapChapterData();
                mapChapterDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.chapter_type_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.team_type_d = reader.GetInt32(reader.GetOrdinal("team_type"));
                pBD.chapter_num_d = reader.GetInt32(reader.GetOrdinal("cap_id"));
                pBD.mapGameLevel_d = reader.GetInt32(reader.GetOrdinal("diff"));
                pBD.openTeamLevel_d = reader.GetInt32(reader.GetOrdinal("level_limit"));
                pBD.rewards_item_id_d = reader.GetString(reader.GetOrdinal("drop_info"));
                pBD.mapDesc_d = reader.GetString(reader.GetOrdinal("description"));
                pBD.boss_icon_d = reader.GetString(reader.GetOrdinal("boss_icon"));
                pBD.chapterName_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.background_texture_d = reader.GetString(reader.GetOrdinal("background"));
                pBD.fbxNameSoul = reader.GetString(reader.GetOrdinal("fbxName"));               
                // The three starbox ints are kept in separate fields rather than a list.
                pBD.starbox1 = reader.GetInt32(reader.GetOrdinal("starbox1"));               
                pBD.starbox2 = reader.GetInt32(reader.GetOrdinal("starbox2"));               
                pBD.starbox3 = reader.GetInt32(reader.GetOrdinal("starbox3"));
                pBD.battleSoul_Camera_Model_P_d = reader.GetString(reader.GetOrdinal("Camera_Model_P"));
                pBD.battleSoul_Camera_Model_R_d = reader.GetString(reader.GetOrdinal("Camera_Model_R"));
                // size is stored as text. float.Parse uses the invariant culture, so the decimal
                // separator it expects is a dot whatever the device locale. Text that does not
                // parse throws.
                pBD.battleSoul_size = float.Parse(reader.GetString(reader.GetOrdinal("size")), System.Globalization.CultureInfo.InvariantCulture);
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 活动地图模版数据
    /// <summary>
    /// Activity chapters keep their stage list as the text column cap in act_stage_d and add a
    /// role_id. fbxName goes into fbxName here, not into fbxNameSoul as in read_mapChapter_Table.
    /// </summary>
    public bool read_mapActChapter_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("chapter_activityItem"))
        {
            while (reader.Read())
            {
                bsMapChapterData pBD = new bsMapChapterData();
                mapActChapterDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.chapter_type_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.team_type_d = reader.GetInt32(reader.GetOrdinal("team_type"));
                pBD.chapterName_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.act_stage_d = reader.GetString(reader.GetOrdinal("cap"));
                pBD.rewards_item_id_d = reader.GetString(reader.GetOrdinal("drop_info"));
                pBD.mapDesc_d = reader.GetString(reader.GetOrdinal("description"));
                pBD.boss_icon_d = reader.GetString(reader.GetOrdinal("boss_icon"));
                pBD.act_frame_icon_d = reader.GetString(reader.GetOrdinal("frame_icon"));
                pBD.fbxName = reader.GetString(reader.GetOrdinal("fbxName"));
                pBD.cameral_model_P_d = reader.GetString(reader.GetOrdinal("Camera_Model_P"));
                pBD.cameral_model_R_d = reader.GetString(reader.GetOrdinal("Camera_Model_R"));
                pBD.role_id = reader.GetInt32(reader.GetOrdinal("role_id"));
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 世界地图模版数据
    /// <summary>
    /// Four columns per row: cap_id becomes chapter_id_d and name becomes chapter_showName_d.
    /// </summary>
    public bool read_worldMap_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("map_item"))
        {
            while (reader.Read())
            {
                bsWorldMapData pBD = new bsWorldMapData();
                worldMapDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.map_type_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.chapter_id_d = reader.GetInt32(reader.GetOrdinal("cap_id"));
                pBD.chapter_showName_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 圣器附魔模版
    /// <summary>
    /// attribute stays text in propEffect_d, and skill_id becomes id_skill.
    /// </summary>
    public bool read_shengqiEnchant_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("artifact_enchant"))
        {
            while (reader.Read())
            {
                bsRoleEquitmentEnchantData pBD = new bsRoleEquitmentEnchantData();
                shengqiEnchantDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.qua_d = reader.GetInt32(reader.GetOrdinal("quality"));
                pBD.propEffect_d = reader.GetString(reader.GetOrdinal("attribute"));
                pBD.id_skill = reader.GetInt32(reader.GetOrdinal("skill_id"));


                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 圣器模版
    /// <summary>
    /// attribute through attribute4 are read as text; only the third and fourth go through the
    /// prefix handling below.
    /// </summary>
    public bool read_shengqi_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("artifact_item"))
        {
            while (reader.Read())
            {
                bsRoleEquitmentData pBD = new bsRoleEquitmentData();
                shengqiDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.sort_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.name_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.pos_d = reader.GetInt32(reader.GetOrdinal("position"));
                pBD.qua_d = reader.GetInt32(reader.GetOrdinal("quality"));
                pBD.level_limit_d = reader.GetInt32(reader.GetOrdinal("level_limit"));
                pBD.job_limit_d = reader.GetInt32(reader.GetOrdinal("job_limit"));
                pBD.race_limit_d = reader.GetInt32(reader.GetOrdinal("race_limit"));
                pBD.propEffect1_d = reader.GetString(reader.GetOrdinal("attribute"));
                pBD.propEffect2_d = reader.GetString(reader.GetOrdinal("attribute2"));
                pBD.propEffect3_d = reader.GetString(reader.GetOrdinal("attribute3"));
                pBD.propEffect4_d = reader.GetString(reader.GetOrdinal("attribute4"));
                // A value starting with 2_ has the rest parsed into getSkill_id_d, and the
                // attribute becomes "0"; any other value has 1_ removed, and the remainder is
                // kept. For example "2_3001" gives getSkill_id_d 3001 with propEffect3_d "0", and
                // "1_5_20" gives "5_20". String.Replace removes every occurrence, not only the
                // leading one, and Convert.ToInt32 throws when the rest is not an integer.
                if (pBD.propEffect3_d.StartsWith("2_")==true)
                {
                    string value= pBD.propEffect3_d.Replace("2_", string.Empty);
                    pBD.getSkill_id_d = Convert.ToInt32(value);
                    pBD.propEffect3_d = "0";
                }
                else
                {
                    pBD.propEffect3_d = pBD.propEffect3_d.Replace("1_", string.Empty);
                }
                // Same handling for the fourth attribute, filling getSkill_id_d1.
                if (pBD.propEffect4_d.StartsWith("2_") == true)
                {
                    string value = pBD.propEffect4_d.Replace("2_", string.Empty);
                    pBD.getSkill_id_d1 = Convert.ToInt32(value);
                    pBD.propEffect4_d = "0";
                }
                else
                {
                    pBD.propEffect4_d = pBD.propEffect4_d.Replace("1_", string.Empty);
                }
                pBD.icon_d = reader.GetString(reader.GetOrdinal("icon"));
                pBD.description_d = reader.GetString(reader.GetOrdinal("description"));
                pBD.sell_price_d = reader.GetInt32(reader.GetOrdinal("sell_price"));
                // is_visible is read with GetBoolean; sources stays text here, whereas the quest
                // readers parse theirs to int.
                pBD.is_visible = reader.GetBoolean(reader.GetOrdinal("is_visible"));
                pBD.subclass = reader.GetInt32(reader.GetOrdinal("subclass"));
                pBD.sources = reader.GetString(reader.GetOrdinal("sources"));
                pBD.patch_id = reader.GetInt32(reader.GetOrdinal("patch_id"));

                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 符文前缀
    /// <summary>
    /// No icon or description here; attribute stays text in propEffect_d.
    /// </summary>
    public bool read_FuWenQianzhui_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("rune_prefix"))
        {
            while (reader.Read())
            {
                bsFuWenQianzhuiData pBD = new bsFuWenQianzhuiData();
                fuwenQianzhuiTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.sort_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.name_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.qua_d = reader.GetInt32(reader.GetOrdinal("quality"));
                pBD.propEffect_d = reader.GetString(reader.GetOrdinal("attribute"));
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 符文
    /// <summary>
    /// st_id is stored in taozhuangId_d; read_FuWenTaoZhuang_Table stores the column of the same
    /// name in its id_d.
    /// </summary>
    public bool read_FuWenData_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("rune_item"))
        {
            while (reader.Read())
            {
                bsFuWenData pBD = new bsFuWenData();
                fuwenDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.sort_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.name_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.qua_d = reader.GetInt32(reader.GetOrdinal("quality"));
                pBD.taozhuangId_d = reader.GetInt32(reader.GetOrdinal("st_id"));
                pBD.fuwenPos_d = reader.GetInt32(reader.GetOrdinal("position"));
                pBD.propEffect_d = reader.GetString(reader.GetOrdinal("attribute"));
                pBD.icon_d = reader.GetString(reader.GetOrdinal("icon"));
                pBD.descr_d = reader.GetString(reader.GetOrdinal("description"));
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 符文套装
    /// <summary>
    /// id_d comes from st_id, not from an id column. num becomes componentCount_d and param becomes
    /// propEffect_d.
    /// </summary>
    public bool read_FuWenTaoZhuang_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("rune_suit"))
        {
            while (reader.Read())
            {
                bsFuWenTaoZhuangData pBD = new bsFuWenTaoZhuangData();
                fuwenTaozhuanTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("st_id"));
                pBD.name_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.icon_d = reader.GetString(reader.GetOrdinal("icon"));
                pBD.componentCount_d = reader.GetInt32(reader.GetOrdinal("num"));
                pBD.propEffect_d = reader.GetString(reader.GetOrdinal("param"));
                pBD.descr_d = reader.GetString(reader.GetOrdinal("description"));
                pBD.dbToGDB();
            }
        }
        return true;
    }
    #endregion
    #region 物品模版数据
    /// <summary>
    /// Item rows go into no list here. After initTable, each bsItemData is handed to
    /// bsResourceAndItem.Ins.addItemResource, the same call read_ItemResources_Table uses; Inst and
    /// loadDB run that reader first.
    /// </summary>
    public bool read_ItemData_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("item"))
        {
            while (reader.Read())
            {
                bsItemData pBD = new bsItemData();
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.icon = reader.GetString(reader.GetOrdinal("icon"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
                pBD.quality = reader.GetInt32(reader.GetOrdinal("quality"));
                pBD.using_type = reader.GetInt32(reader.GetOrdinal("using_type"));
                // using_param and limit_param are read as floats here.
                pBD.using_param = reader.GetFloat(reader.GetOrdinal("using_param"));
                pBD.using_param2 = reader.GetString(reader.GetOrdinal("using_param2"));
                // limit_type is read twice: cast to bsItemDefine.item_use_condition here, and as a
                // plain int into limit below. A C# cast to an enum accepts any int, so a value
                // with no named member is kept unchanged.
                pBD.condition_type = (bsItemDefine.item_use_condition)reader.GetInt32(reader.GetOrdinal("limit_type"));
                pBD.limit_param = reader.GetFloat(reader.GetOrdinal("limit_param"));
                pBD.is_visible = reader.GetBoolean(reader.GetOrdinal("is_visible"));
                pBD.describe = reader.GetString(reader.GetOrdinal("describe"));
                pBD.limit = reader.GetInt32(reader.GetOrdinal("limit_type"));
                pBD.price = reader.GetInt32(reader.GetOrdinal("price"));
                pBD.layer_count = reader.GetInt32(reader.GetOrdinal("layer_count"));
                pBD.reward_id = reader.GetInt32(reader.GetOrdinal("reward_id"));
                pBD.is_can_use = reader.GetInt32(reader.GetOrdinal("usable"));
                pBD.can_sale = reader.GetInt32(reader.GetOrdinal("canSell"));
                pBD.sources = reader.GetString(reader.GetOrdinal("sources"));
                // initTable runs before registration, so the manager receives the item after that
                // step.
                pBD.initTable();
                bsResourceAndItem.Ins.addItemResource(pBD);
            }
        }
        return true;
    }
    #endregion
    #region 物品资源模版数据
    /// <summary>
    /// Same object type and destination as read_ItemData_Table, but with different columns. It adds
    /// type, number and rune_type, reads using_param with GetInt32, and sets typeItemOrRes to 1,
    /// which read_ItemData_Table does not set.
    /// </summary>
    public bool read_ItemResources_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("item_resources"))
        {
            while (reader.Read())
            {
                bsItemData pBD = new bsItemData();
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.icon = reader.GetString(reader.GetOrdinal("icon"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
                pBD.price = reader.GetInt32(reader.GetOrdinal("price"));
                pBD.quality = reader.GetInt32(reader.GetOrdinal("quality"));
                pBD.type = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.limit = reader.GetInt32(reader.GetOrdinal("limit_type"));
                pBD.number = reader.GetInt32(reader.GetOrdinal("number"));
                pBD.describe = reader.GetString(reader.GetOrdinal("describe"));
                pBD.is_visible = reader.GetBoolean(reader.GetOrdinal("is_visible"));
                pBD.rune_type = reader.GetInt32(reader.GetOrdinal("rune_type"));
                pBD.layer_count = reader.GetInt32(reader.GetOrdinal("layer_count"));
                pBD.is_can_use = reader.GetInt32(reader.GetOrdinal("usable"));
                pBD.can_sale = reader.GetInt32(reader.GetOrdinal("canSell"));
                pBD.using_type = reader.GetInt32(reader.GetOrdinal("using_type"));
                pBD.using_param = reader.GetInt32(reader.GetOrdinal("using_param"));

                pBD.typeItemOrRes = 1;
                 pBD.sources = reader.GetString(reader.GetOrdinal("sources"));
                pBD.initTable();
                bsResourceAndItem.Ins.addItemResource(pBD);
            }
        }
        return true;
    }
    #endregion
    #region 酒馆战魂模版数据
    /// <summary>
    /// TavernShop rows become bsBattleSoul objects registered through
    /// bsResourceAndItem.Ins.addBattleSoulTpl. real_id fills the field named roldId, and
    /// common_soul fills can_use_comSoul.
    /// </summary>
    public bool read_BattleSoul_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("TavernShop"))
        {
            while (reader.Read())
            {
                bsBattleSoul pBD = new bsBattleSoul();
                pBD.shopId = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.roldId = reader.GetInt32(reader.GetOrdinal("real_id"));
                pBD.soul = reader.GetInt32(reader.GetOrdinal("soul"));
                pBD.soul_id = reader.GetInt32(reader.GetOrdinal("soul_id"));
                pBD.can_use_comSoul = reader.GetInt32(reader.GetOrdinal("common_soul"));

                bsResourceAndItem.Ins.addBattleSoulTpl(pBD);
            }
        }
        return true;
    }
    #endregion

    #region 角色经验信息
    /// <summary>
    /// Three ints per row from role_exp; the level comes from lvl, and no dbToGDB step follows.
    /// </summary>
    public bool read_RoleExp_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("role_exp"))
        {
            while (reader.Read())
            {
                bsRoleExpData pBD = new bsRoleExpData();
                roleExpBDTplList.Add(pBD);
                pBD.level = reader.GetInt32(reader.GetOrdinal("lvl"));
                pBD.exp = reader.GetInt32(reader.GetOrdinal("exp"));
                pBD.player_exp = reader.GetInt32(reader.GetOrdinal("player_exp"));              


            }
        }
        return true;
    }
    #endregion

    #region 战斗模式
    /// <summary>
    /// param is an int here, unlike the text param columns of other tables, and icon has no _d
    /// suffix.
    /// </summary>
    public bool read_skillTrait_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("troop_trait"))
        {
            while (reader.Read())
            {
                bsSkillTraitData pBD = new bsSkillTraitData();
                skillTraitDataTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.name_d = reader.GetString(reader.GetOrdinal("name"));
                pBD.type_d = reader.GetInt32(reader.GetOrdinal("type"));
                pBD.description_d = reader.GetString(reader.GetOrdinal("description"));
                pBD.trait_type_d = reader.GetInt32(reader.GetOrdinal("trait_type"));
                pBD.param_d = reader.GetInt32(reader.GetOrdinal("param"));
                pBD.icon= reader.GetString(reader.GetOrdinal("icon"));

            }
        }
        return true;
    }
    #endregion

    #region 技能
    /// <summary>
    /// From here on, the readers return void instead of the always-true bool.
    /// </summary>
    public void read_skill_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("skill"))
        {
            while (reader.Read())
            {
                bsSkillData pBD = new bsSkillData();
                skillBDTplList.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
                pBD.icon = reader.GetString(reader.GetOrdinal("icon"));
                // Several field names differ from their columns: spelltype to skillSpellType,
                // targettype to skillLeagueType, spelllength to skillSpellDist, skill_icon to
                // skillHurtPropIcon, skill_spe_type to skillChangeTargetType, actiontype to
                // skillTargeKinds and coldtimetype to coldType.
                pBD.skillType = reader.GetInt32(reader.GetOrdinal("skilltype"));
                pBD.skillSpellType = reader.GetInt32(reader.GetOrdinal("spelltype"));
                pBD.skillLeagueType = reader.GetInt32(reader.GetOrdinal("targettype"));
                pBD.coldTime = reader.GetFloat(reader.GetOrdinal("coldtime"));
                pBD.skillSpellDist = reader.GetFloat(reader.GetOrdinal("spelllength"));
                // Range type and parameters, begin and end effect ids and the class name are kept
                // as text; coldtime and spelllength are floats.
                pBD.skillEffectRangeType = reader.GetString(reader.GetOrdinal("spellrange"));
                pBD.skillEffectRangeParam = reader.GetString(reader.GetOrdinal("rangeparam"));
                pBD.skillEffectBeginId = reader.GetString(reader.GetOrdinal("effectbeginid"));
                pBD.skillEffectEndId = reader.GetString(reader.GetOrdinal("effectendid"));
                pBD.skillLogicClassName = reader.GetString(reader.GetOrdinal("classname"));
                pBD.isAutoSpellSkill = reader.GetBoolean(reader.GetOrdinal("autoSpell"));
                pBD.customParam = reader.GetString(reader.GetOrdinal("custom_param"));

                pBD.skillSpellClearBuff = reader.GetString(reader.GetOrdinal("buffclear"));

                pBD.describe = reader.GetString(reader.GetOrdinal("describe"));
                pBD.ai_param = reader.GetString(reader.GetOrdinal("ai_param"));
                pBD.area_buff_id = reader.GetString(reader.GetOrdinal("area_buff_id"));
                pBD.music_cfg = reader.GetString(reader.GetOrdinal("music_cfg"));

                pBD.skillHurtPropIcon = reader.GetString(reader.GetOrdinal("skill_icon"));


                pBD.chargeNum = reader.GetInt32(reader.GetOrdinal("charge_num"));

                pBD.skillChangeTargetType = reader.GetInt32(reader.GetOrdinal("skill_spe_type"));

                // spellWay is read as a float into guideOrChargeTime.
                pBD.guideOrChargeTime = reader.GetFloat(reader.GetOrdinal("spellWay"));
                pBD.skill_describe = reader.GetString(reader.GetOrdinal("skill_describe"));
                pBD.skillTargeKinds = reader.GetString(reader.GetOrdinal("actiontype"));
                pBD.coldType = reader.GetInt32(reader.GetOrdinal("coldtimetype"));
                pBD.dbToGDB();
            }
        }

    }
    #endregion
    #region 技能效果单元
    /// <summary>
    /// effecttarget maps to effectLeague, functype to effectEffect, effecttype to effectHurtSort
    /// and speeffect to effectMoveSort.
    /// </summary>
    public void read_skillEffect_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("effect"))
        {
            while (reader.Read())
            {
                bsSkillEffectData pBD = new bsSkillEffectData();
                skillEffectTplList.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
                pBD.effectLeague = reader.GetInt32(reader.GetOrdinal("effecttarget"));
                pBD.effectEffect = reader.GetInt32(reader.GetOrdinal("functype"));
                pBD.effectHurtSort = reader.GetInt32(reader.GetOrdinal("effecttype"));
                pBD.effectMoveSort = reader.GetInt32(reader.GetOrdinal("speeffect"));
                pBD.sustainTime = reader.GetFloat(reader.GetOrdinal("sustaintime"));
                pBD.spellModfiy = reader.GetFloat(reader.GetOrdinal("spellmodify"));
                pBD.spellLevelModfiy = reader.GetString(reader.GetOrdinal("lvlmodify"));
                pBD.effectDoBuffID = reader.GetInt32(reader.GetOrdinal("buffid"));

                // buff_zk here is text stored in buffClearList, while read_buffData_Table reads
                // its buff_zk column as an int.
                pBD.buffClearList = reader.GetString(reader.GetOrdinal("buff_zk"));
                pBD.effectHurtProp = reader.GetString(reader.GetOrdinal("impact_type"));
                pBD.effectID_Ex = reader.GetInt32(reader.GetOrdinal("effId_Ex"));
                pBD.param = reader.GetString(reader.GetOrdinal("param"));
                pBD.goodorbad = reader.GetInt32(reader.GetOrdinal("goodorbad"));
                pBD.dbToGDB();
            }
        }
    }
    #endregion
    #region 区域buff
    /// <summary>
    /// sustain_time is text here, while dot_time is a float.
    /// </summary>
    public void read_areaBuffData_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("area_buff"))
        {
            while (reader.Read())
            {
                bsAreaBuffData pBD = new bsAreaBuffData();
                areaBuffDBTplList.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
                pBD.artEffect = reader.GetString(reader.GetOrdinal("art_effect"));
                pBD.areaType = reader.GetInt32(reader.GetOrdinal("area_type"));
                pBD.rangeParam = reader.GetString(reader.GetOrdinal("param"));
                pBD.sustainTime = reader.GetString(reader.GetOrdinal("sustain_time"));
                pBD.dotTime = reader.GetFloat(reader.GetOrdinal("dot_time"));
                pBD.effectIdList = reader.GetString(reader.GetOrdinal("str_effect_id"));
                pBD.musicCfg = reader.GetString(reader.GetOrdinal("music_born"));
                pBD.dbToGDB();
            }
        }
    }
    #endregion
    #region buff
    /// <summary>
    /// Three property slots, each with a type, a parameter type and a change value; the change
    /// values stay text.
    /// </summary>
    public void read_buffData_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("buff"))
        {
            while (reader.Read())
            {
                bsBuffData pBD = new bsBuffData();
                buffBDTplList.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
                pBD.artEffectName = reader.GetString(reader.GetOrdinal("effectno"));
                // contorltype is the column's own spelling.
                pBD.controlType = reader.GetInt32(reader.GetOrdinal("contorltype"));
                pBD.dotSpaceTime = reader.GetFloat(reader.GetOrdinal("dotspacetime"));
                pBD.propType1 = reader.GetInt32(reader.GetOrdinal("proptype1"));
                pBD.propParamType1 = reader.GetInt32(reader.GetOrdinal("propparamtype1"));
                pBD.propchangevalue1 = reader.GetString(reader.GetOrdinal("propchangevalue1"));
                pBD.propType2 = reader.GetInt32(reader.GetOrdinal("proptype2"));
                pBD.propParamType2 = reader.GetInt32(reader.GetOrdinal("propparamtype2"));
                pBD.propchangevalue2 = reader.GetString(reader.GetOrdinal("propchangevalue2"));
                pBD.propType3 = reader.GetInt32(reader.GetOrdinal("proptype3"));
                pBD.propParamType3 = reader.GetInt32(reader.GetOrdinal("propparamtype3"));
                pBD.propchangevalue3 = reader.GetString(reader.GetOrdinal("propchangevalue3"));
                pBD.buffProsConsType = reader.GetInt32(reader.GetOrdinal("buff_type"));
                pBD.buffRestraintList = reader.GetString(reader.GetOrdinal("buff_restraint"));
                pBD.extendParam = reader.GetInt32(reader.GetOrdinal("buff_zk"));
                pBD.controlParamStr = reader.GetString(reader.GetOrdinal("control_param_str"));
                pBD.controlParamFloat = reader.GetString(reader.GetOrdinal("control_param_float"));
                    // display_id is read in its own try block. If GetOrdinal or GetInt32 throws,
                    // the error is logged with the buff id, display_id keeps the value the new
                    // object started with, and the row still reaches dbToGDB.
                    try
                    {
                        pBD.display_id = reader.GetInt32(reader.GetOrdinal("display_id"));

                    }
                    catch (System.Exception)
                    {
                        Debuger.LogError("Buff DisplayID  Error: " + pBD.id);
                    }
                pBD.dbToGDB();
            }
        }
    }
    #endregion

    #region nickName
    /// <summary>
    /// Two text columns per row and no id.
    /// </summary>
    public void read_nickName_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("nickName"))
        {
            while (reader.Read())
            {
                bsNickNameData pBD = new bsNickNameData();
                nickNameTplList.Add(pBD);
                pBD.fname = reader.GetString(reader.GetOrdinal("fname"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
            }
        }
    }
    #endregion

    #region music
    /// <summary>
    /// A name and a path per row, both text.
    /// </summary>
    public void read_musicData_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("music"))
        {
            while (reader.Read())
            {
                bsMusicData pBD = new bsMusicData();
                musicDataTplList.Add(pBD);
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
                pBD.path = reader.GetString(reader.GetOrdinal("path"));
            }
        }
    }
    #endregion

    #region 程序表
    /// <summary>
    /// plot_id is text; dbToGDB runs after it.
    /// </summary>
    public void read_PlotData_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("plot"))
        {
            while (reader.Read())
            {
                bsPlotData pBD = new bsPlotData();
                plotDataTplList.Add(pBD);

                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.plot_id = reader.GetString(reader.GetOrdinal("plot_id"));
                pBD.dbToGDB();
            }
        }
    }
    #endregion

    #region  剧情表
    /// <summary>
    /// No dbToGDB step; awake is read with GetBoolean.
    /// </summary>
    public void read_PlotDetail_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("plot_detail"))
        {
            while (reader.Read())
            {
                bsPlotContentData pBD = new bsPlotContentData();
                plotContentDataTplList.Add(pBD);

                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
                pBD.role = reader.GetString(reader.GetOrdinal("role"));
                pBD.position = reader.GetInt32(reader.GetOrdinal("position"));
                pBD.detail = reader.GetString(reader.GetOrdinal("detail"));
                pBD.music = reader.GetString(reader.GetOrdinal("music"));
                pBD.role_id = reader.GetInt32(reader.GetOrdinal("role_id"));
                pBD.awake = reader.GetBoolean(reader.GetOrdinal("awake"));
            }
        }
    }
    #endregion

    #region sensitiveWord
    /// <summary>
    /// Reads from DbReaderMgr.Inst.banwords, a different database handle from the theDB used by
    /// every other reader; one content string per row of its words table.
    /// </summary>
    public void read_sensitiveWord_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.banwords.ReadFullTable("words"))
        {
            while (reader.Read())
            {
                bsSensitiveWordData pBD = new bsSensitiveWordData();
                sensitiveWordTplList.Add(pBD);
                pBD.content = reader.GetString(reader.GetOrdinal("content"));

            }
        }

    }
    #endregion


    #region 功能开放
    /// <summary>
    /// Keyed by the text column func; level, func_name and image follow.
    /// </summary>
    public void read_featureData_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("func_open"))
        {
            while (reader.Read())
            {
                bsFeaturesData pBD = new bsFeaturesData();
                featuresDataList.Add(pBD);
                pBD.func = reader.GetString(reader.GetOrdinal("func"));
                pBD.level = reader.GetInt32(reader.GetOrdinal("level"));
                pBD.func_name = reader.GetString(reader.GetOrdinal("func_name"));
                pBD.image = reader.GetString(reader.GetOrdinal("image"));

            }
        }

    }
    #endregion

    #region 活动
    /// <summary>
    /// background is stored in the field spelled backgroud, and awake is read with GetBoolean
    /// before dbToGDB.
    /// </summary>
    public void read_welfare_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("welfare"))
        {
            while (reader.Read())
            {
                bsWelfare pBD = new bsWelfare();
                lstWelfare.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.reward = reader.GetString(reader.GetOrdinal("reward"));
                pBD.backgroud = reader.GetString(reader.GetOrdinal("background"));
                pBD.role_id = reader.GetInt32(reader.GetOrdinal("role_id"));
                pBD.describe = reader.GetString(reader.GetOrdinal("describe"));

                pBD.awake = reader.GetBoolean(reader.GetOrdinal("awake"));
                pBD.dbToGDB();

            }
        }

    }
    #endregion

    #region  boss机
    /// <summary>
    /// Rows are keyed by chapter_id; bg_music goes into bgm, streamer_pos into str_anchor_pos, and
    /// sum_time is a float.
    /// </summary>
    public void read_boss_feature_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("boss_feature"))
        {
            while (reader.Read())
            {
                bsBossFeatureData pBD = new bsBossFeatureData();
                lsBossFeature.Add(pBD);                
                pBD.chapter_id = reader.GetInt32(reader.GetOrdinal("chapter_id"));
                pBD.boss_prefab = reader.GetString(reader.GetOrdinal("boss_prefab"));
                pBD.camera_track = reader.GetString(reader.GetOrdinal("camera_track"));
                pBD.sum_time = reader.GetFloat(reader.GetOrdinal("sum_time"));
                pBD.bgm = reader.GetString(reader.GetOrdinal("bg_music"));
                pBD.str_anchor_pos = reader.GetString(reader.GetOrdinal("streamer_pos"));

                pBD.dbToGDB();
            }
        }
    }
    #endregion


    #region  竞技场
    /// <summary>
    /// icon is an int here, unlike the text icons of other tables, and no dbToGDB step follows.
    /// </summary>
    public void read_pvp_robot_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("battle_robot"))
        {
            while (reader.Read())
            {
                bsPVPRobotData pBD = new bsPVPRobotData();
                lsPVPRobot.Add(pBD);
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.level = reader.GetInt32(reader.GetOrdinal("level"));
                pBD.rank = reader.GetInt32(reader.GetOrdinal("rank"));
                pBD.icon = reader.GetInt32(reader.GetOrdinal("icon"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
            }
        }
    }
    #endregion
    #region 炼化改变
    /// <summary>
    /// Pivots the six ore columns: each row appends its ore1 to list 1, its ore2 to list 2, and so
    /// on. For rows (10,11,12,13,14,15) and (20,21,22,23,24,25) the result is {1:[10,20],
    /// 2:[11,21], ..., 6:[15,25]}. An empty table leaves the dictionary with no keys, so
    /// refineUpDataList[1] would then throw KeyNotFoundException.
    /// </summary>
    public void read_RefineUp_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("artifact_refine"))
        {
            while (reader.Read())
            {
                int id1 = reader.GetInt32(reader.GetOrdinal("ore1"));
                // The key is created on the first row and appended to on later rows, so each list
                // keeps table row order.
                if (refineUpDataList.ContainsKey(1) == true)
                {
                    refineUpDataList[1].Add(id1);
                }
                else
                {
                    refineUpDataList.Add(1, new List<int>() { id1 });
                }
                int id2 = reader.GetInt32(reader.GetOrdinal("ore2"));
                if (refineUpDataList.ContainsKey(2) == true)
                {
                    refineUpDataList[2].Add(id2);
                }
                else
                {
                    refineUpDataList.Add(2, new List<int>() { id2 });
                }                
                int id3 = reader.GetInt32(reader.GetOrdinal("ore3"));
                if (refineUpDataList.ContainsKey(3) == true)
                {
                    refineUpDataList[3].Add(id3);
                }
                else
                {
                    refineUpDataList.Add(3, new List<int>() { id3 });
                }                
                int id4 = reader.GetInt32(reader.GetOrdinal("ore4"));
                if (refineUpDataList.ContainsKey(4) == true)
                {
                    refineUpDataList[4].Add(id4);
                }
                else
                {
                    refineUpDataList.Add(4, new List<int>() { id4 });
                }
                int id5 = reader.GetInt32(reader.GetOrdinal("ore5"));
                if (refineUpDataList.ContainsKey(5) == true)
                {
                    refineUpDataList[5].Add(id5);
                }
                else
                {
                    refineUpDataList.Add(5, new List<int>() { id5 });
                }
                int id6 = reader.GetInt32(reader.GetOrdinal("ore6"));
                if (refineUpDataList.ContainsKey(6) == true)
                {
                    refineUpDataList[6].Add(id6);
                }
                else
                {
                    refineUpDataList.Add(6, new List<int>() { id6 });
                }
                
            }
        }
    }
    /// <summary>
    /// Most combat stats are read as text; guardRange, seerange, healthdefensestrike, crit_reduce
    /// and hurtShield are floats.
    /// </summary>
    public void read_roleBaseData_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("role"))
        {
            while (reader.Read())
            {
                roleBaseData pBD = new roleBaseData();
                roleBDTplList.Add(pBD);
                pBD.id_d = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.name = reader.GetString(reader.GetOrdinal("name"));
                pBD.phyAttack_d = reader.GetString(reader.GetOrdinal("attack"));
                pBD.magcAttack_d = reader.GetString(reader.GetOrdinal("magicattack"));
                pBD.phyDefense_d = reader.GetString(reader.GetOrdinal("phydefense"));
                pBD.magicDefense_d = reader.GetString(reader.GetOrdinal("magicdefense"));
                pBD.life_d = reader.GetString(reader.GetOrdinal("life"));
                pBD.health_rec_d = reader.GetString(reader.GetOrdinal("liferec"));
                pBD.lifeThief_d = reader.GetString(reader.GetOrdinal("lifeget"));
                pBD.attackSpeed_d = reader.GetString(reader.GetOrdinal("attackspeed"));
                pBD.moveSpeed_d = reader.GetString(reader.GetOrdinal("movespeed"));
                pBD.attackRange_d = reader.GetString(reader.GetOrdinal("attackrange"));
                pBD.guardRange_d = reader.GetFloat(reader.GetOrdinal("guardRange"));
                pBD.seeRange_d = reader.GetFloat(reader.GetOrdinal("seerange"));
                pBD.critProb_d = reader.GetString(reader.GetOrdinal("critprob"));
                pBD.critValue_d = reader.GetString(reader.GetOrdinal("critvalue"));
                pBD.dodgeprob_d = reader.GetString(reader.GetOrdinal("dodgeprob"));
                pBD.phydefensestrike_d = reader.GetString(reader.GetOrdinal("phydefensestrike"));
                pBD.magicdefensestrike_d = reader.GetString(reader.GetOrdinal("magicdefensestrike"));
                pBD.cd_skill_reduce_d = reader.GetString(reader.GetOrdinal("cd_reduce"));
                pBD.quality = reader.GetInt32(reader.GetOrdinal("quality"));
                pBD.attack_type_d = reader.GetInt32(reader.GetOrdinal("attack_type"));
                pBD.shootAttack_d = reader.GetInt32(reader.GetOrdinal("role_attack_type"));
                pBD.fbxName_d = reader.GetString(reader.GetOrdinal("fbxName"));
                pBD.real_id_d = reader.GetInt32(reader.GetOrdinal("real_id"));
                pBD.icon_d = reader.GetString(reader.GetOrdinal("icon"));
                pBD.ai_level_d = reader.GetInt32(reader.GetOrdinal("ai_level"));
                pBD.role_type_d = reader.GetInt32(reader.GetOrdinal("role_type"));
                pBD.hero_type_d = reader.GetInt32(reader.GetOrdinal("hero_type"));
                pBD.upStarNeed_d = reader.GetInt32(reader.GetOrdinal("qlt_up_need"));
                pBD.career_d = reader.GetInt32(reader.GetOrdinal("hero_career"));
                pBD.music_cfg_d = reader.GetString(reader.GetOrdinal("music_cfg"));
                pBD.health_recvpre_d = reader.GetString(reader.GetOrdinal("health_recvpre"));
                // star, the walk_speed and recommend pair, and run_speed are each read in a try
                // block. A failure logs id_d and leaves the field at the new object's starting
                // value, while the rest of the row still loads.
                try
                {
                    pBD.star_d = reader.GetInt32(reader.GetOrdinal("star"));
                }
                catch (Exception)
                {
                    Debuger.LogError(pBD.id_d);
                }
                // race and the columns after it sit outside any try block, so a failure there ends
                // the whole read.
                pBD.race_d = reader.GetInt32(reader.GetOrdinal("race"));
                pBD.awake_required_d = reader.GetString(reader.GetOrdinal("awake_required"));
                pBD.description_d = reader.GetString(reader.GetOrdinal("description"));
                pBD.tenacity_d = reader.GetString(reader.GetOrdinal("tenacity"));
                pBD.maxStar_d = reader.GetInt32(reader.GetOrdinal("maxStar"));
                pBD.attack_magic_prop_d = reader.GetInt32(reader.GetOrdinal("attack_magic_prop"));
                pBD.magic_reduce_d = reader.GetString(reader.GetOrdinal("magic_reduce"));
                pBD.attackEx_d = reader.GetString(reader.GetOrdinal("attackEx"));
                pBD.healthdefensestrike_d = reader.GetFloat(reader.GetOrdinal("healthdefensestrike"));
                pBD.healthdefense_d = reader.GetInt32(reader.GetOrdinal("healthdefense"));
                pBD.crit_reduce_d = reader.GetFloat(reader.GetOrdinal("crit_reduce"));
                pBD.hurtShield_d = reader.GetFloat(reader.GetOrdinal("hurtShield"));
                pBD.supperX_Idx_d = reader.GetString(reader.GetOrdinal("supperX_Idx"));
                pBD.bodySize = reader.GetInt32(reader.GetOrdinal("body_size"));
                pBD.cmtStar_d = reader.GetString(reader.GetOrdinal("cmtStar"));
                pBD.fbxSize= reader.GetInt32(reader.GetOrdinal("fbx_size"));
                // walk_speed and recommend share one block, so if walk_speed throws, recommend is
                // skipped as well.
                try
                {
                    pBD.walk_speed = reader.GetInt32(reader.GetOrdinal("walk_speed"));
                    pBD.recommend = reader.GetString(reader.GetOrdinal("recommend"));
                }
                catch (Exception)
                {
                    Debuger.LogError(pBD.id_d);
                }
                try
                {                    
                    pBD.run_speed = reader.GetInt32(reader.GetOrdinal("run_speed"));
                }
                catch (Exception)
                {
                    Debuger.LogError(pBD.id_d);
                }
                pBD.dbToGDB();
            }
        }
    }
    #endregion
    #region 助力
    /// <summary>
    /// Unlike most readers, the object is added to AuxiliaryRoleDtaTplList only after all its
    /// fields are set, so a failing column leaves no entry for that row; artifact is converted with
    /// a comma separator.
    /// </summary>
    public void read_Auxilibary_Table()
    {
        using (SqliteDataReader reader = DbReaderMgr.Inst.theDB.ReadFullTable("partner"))
        {
            while (reader.Read())
            {
                bsAuxiliaryRoleData pBD = new bsAuxiliaryRoleData();
                pBD.id = reader.GetInt32(reader.GetOrdinal("id"));
                pBD.role_id = reader.GetInt32(reader.GetOrdinal("role_id"));
                pBD.star = reader.GetInt32(reader.GetOrdinal("star"));
                pBD.level = reader.GetInt32(reader.GetOrdinal("level"));
                pBD.artifact = bsStrAnsy.strTrans_Dot_Int(reader.GetString(reader.GetOrdinal("artifact")), ',');
                AuxiliaryRoleDtaTplList.Add(pBD);
            }
        }
    }
    #endregion
    #endregion
    #endregion

}
