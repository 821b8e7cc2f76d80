/*
 * Holds the logged-in player's account state on the client and applies server responses to it.
 * Public fields hold currencies, level, battle ranking, guild, friends, quests, workshop recipes,
 * dispatch quests and per-item counts. The do_update_* and net_update_* methods read loosely typed
 * parsed data (IDictionary and List<object>) and overwrite or merge it into those fields. Handlers
 * taking (returnCode, IDictionary, packItem) mostly apply data only when returnCode equals
 * NetReturnCode.OK, then look up a callback under a string key in
 * gameServerLinker.Ins.netPackItemCallBackList and invoke it so listeners can react. initSelf
 * seeds role_item and role_fight_soul with zero counts and prepares myPag, and clearAll empties
 * most state again. Several handlers also reach into other singletons such as bsTeamMgr,
 * bsPlayerPag and netRewardInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class bsPlayerAccountInfo
{
    /// <summary>
    /// Login kind of the account; ct_first is both the initial value and the value clearAll
    /// restores.
    /// </summary>
    public enum accType
    {
        ct_first,
        ct_guest,
        ct_email
    };

    public string strAccount = string.Empty;
    public string token = string.Empty;
    public int player_id;
    /// <summary>
    /// Set from "world_id" in net_update_playerInfo; do_update_getGuildPresentList compares it with
    /// each request's worldId to move the player's own request to the front.
    /// </summary>
    public int world_id;
    public string login_id = string.Empty;
    public accType userAccType = accType.ct_first;
    public string email = string.Empty;
    public string password = string.Empty;
    public string guestID = string.Empty;
    public string name = string.Empty;
    public string num = string.Empty;
    public string role = string.Empty;
    public int curGameRoleCreatTime;    //玩家账号创建时间
    /// <summary>
    /// Avatar template id. avatarIconName resolves it through bsIdBuildingMan, and do_setAccIcon
    /// only overwrites it when the server returns a positive id.
    /// </summary>
    public int iconNameId;
    /// <summary>
    /// Filled from "firstRecharge" in net_update_playerInfo.
    /// </summary>
    public int firstCharge;
    /// <summary>
    /// Filled from "firstLogin" in net_update_playerInfo.
    /// </summary>
    public int today_firstLogin;
    
    
    /// <summary>
    /// Read-only view of level; Convert.ToInt32 on an int returns the same value. MAXStrength and
    /// the daily-quest level filter in do_update_quest read the level through this property.
    /// </summary>
    public int iAccLevel
    {
        get
        {
			return Convert.ToInt32(level);
        }
    }

    /// <summary>
    /// Written by net_update_playerInfo and by AddTeamExp on level-up; _preLevel keeps the value it
    /// had before the most recent change.
    /// </summary>
    public int level;
    public int exp;
    public int renameNum;
    /// <summary>
    /// net_update_playerInfo copies coin, merit, food, diamond, sta and repute into role_item, so
    /// item-count lookups and these fields agree after each player-info packet.
    /// </summary>
    public int coin;
    public int sta;
    public int diamond;
    public int merit;
    public int repute;
    public  int food;
    public  int vip_level;
    public string soul = string.Empty;
    public string quality = string.Empty;
    public string guide_step = string.Empty;
    public string quaLvl = string.Empty;
    /// <summary>
    /// Kept as the raw string of "sta_update_time" and not parsed here.
    /// </summary>
    public string lastStaUpdateTime = string.Empty;
    /// <summary>
    /// Stamina cap: strength_base plus 10 for every full strength_delta levels, using integer
    /// division. Example: base 60, delta 5, level 23 gives 60 + 10 * (23 / 5) = 60 + 10 * 4 = 100;
    /// at level 24 it is still 100, and at level 25 it becomes 110. The ci_buy config entry is
    /// fetched and cast once per value read.
    /// </summary>
    public int MAXStrength
    {
        get
        {
            int strengths = (int)((buyAndCommonCfg)bsConfigDB.Ins.getConfig((int)bsConfigTableId.ci_buy)).strength_base;
            int deltaLv = (int)((buyAndCommonCfg)bsConfigDB.Ins.getConfig((int)bsConfigTableId.ci_buy)).strength_delta;
            return strengths + 10 * (iAccLevel / deltaLv);
        }
    }
    
    public int unionScore;
    public int yzCoin;
    public int battlePaimingLv;
    public int battlePaimingScore;
    /// <summary>
    /// Starts at 25 when the object is constructed, while clearAll sets it to 0;
    /// do_update_battleInfo overwrites it from "rank".
    /// </summary>
    public int battleDuanLv = 25;
    public int battleDuanStar;
    public int battleHistoryBestDuanLv;
    public int battleWinTimes;
    public int battleFailedTimes;
    /// <summary>
    /// clearAll zeroes the open and close times; the stop window below is filled only by
    /// do_update_battleInfo from "stop_btime" and "stop_etime".
    /// </summary>
    public long battleOpenTime;
    public long battleCloseTime;
    public long battleStopStartTime;
    public long battleStopEndTime;
    /// <summary>
    /// Taken from the first element of the "cfg" list in do_update_FriendData; an empty or missing
    /// list leaves the old value.
    /// </summary>
    public int friendMaxUp;
    
    /// <summary>
    /// Guild fields filled by do_update_playerUnionData. Among them clearAll resets only guildId
    /// and guildRequestSoulTime, so the others keep their values until the next guild packet.
    /// </summary>
    public int guildId;
    public int presentLv;
    public int presentExp;
    public int guildCareer;
    public int guildScore;
    public int guildApplyTimes;
    public int guildGiveSoulTimes;
    public int guildRequestSoulTime;
    
    public int nextSmnRefreshTime;
    /// <summary>
    /// Resolves iconNameId to the template's icon_name_d, giving an empty string when the template
    /// lookup returns null.
    /// </summary>
    public string avatarIconName
    {
        get
        {
            bsPlayerIconData bd = bsIdBuildingMan.getPlayerIconDataTpl(this.iconNameId);
            if (bd == null)
                return string.Empty;
            return bd.icon_name_d;
        }
    }

    /// <summary>
    /// Guild the player belongs to. It is updated in place by the union handlers, and clearAll
    /// calls its own clearAll instead of replacing the object, so references held elsewhere stay
    /// valid.
    /// </summary>
    public bsGuildData myGuildData = new bsGuildData();
    /// <summary>
    /// Result of the latest guild search. do_search_UnionData replaces it and leaves it null when
    /// the response has no "union" dictionary, so readers must null-check it.
    /// </summary>
    public bsGuildData searchGuildData = new bsGuildData();
    /// <summary>
    /// Rebuilt from the "canJoin" list by do_update_recommend_UnionData.
    /// </summary>
    public List<bsGuildData> recommendGuildData = new List<bsGuildData>(0);

    /// <summary>
    /// The three friend lists are each rebuilt by do_update_FriendData from "friends", "inviters"
    /// and "requests", and every entry is tagged with its xiangType.
    /// </summary>
    public List<bsFriendData> haveFriendList = new List<bsFriendData>(0);
    public List<bsFriendData> inviterFriendList = new List<bsFriendData>(0);
    public List<bsFriendData> requestFriendList = new List<bsFriendData>(0);
    
    /// <summary>
    /// Set by do_update_guildMember_firstHero from the role data in the response.
    /// </summary>
    public bsRoleRunData queriedFirstRole;  //好友公会玩家阵容查看界面用,显示第一英雄
    
    /// <summary>
    /// Soul id to value. initSelf seeds one zero entry per battle-soul template, and
    /// do_update_soul_form_net_msg only rewrites keys that already exist.
    /// </summary>
    public Dictionary<int, int> role_fight_soul = new Dictionary<int, int>();
    /// <summary>
    /// Item id to count. initSelf seeds it, do_update_item_normal and do_update_item_resources
    /// overwrite absolute counts, and the reward and workshop handlers add deltas.
    /// </summary>
    public Dictionary<int, int> role_item = new Dictionary<int, int>();
    public List<bsMailData> mailList             = new List<bsMailData>(0);
    /// <summary>
    /// Current and last-week ranking pages, both rebuilt by do_battle_view_scoreRange.
    /// </summary>
    public List<bsBattleRangeData> battleRangeList = new List<bsBattleRangeData>(0);
    public List<bsBattleRangeData> lastBattleRangeList = new List<bsBattleRangeData>(0);
    /// <summary>
    /// Daily, mainline and achievement quests in that order; do_update_quest replaces each list
    /// object with a newly built one.
    /// </summary>
    public List<bsQuestRunData> normalQuest = new List<bsQuestRunData>(0);
    public List<bsQuestRunData> trackQuest = new List<bsQuestRunData>(0);
    public List<bsQuestRunData> achievementQuest = new List<bsQuestRunData>(0);
    /// <summary>
    /// Dispatch quests matched by their key field. do_update_paiqieQuest rebuilds the list,
    /// do_Begin_paiqieQuest and do_Done_paiqieQuest change entries, and do_Reward_paiqieQuest
    /// removes the rewarded entry.
    /// </summary>
    public List<bsPaiqieRunData> paiqieQuestList = new List<bsPaiqieRunData>(0);
    /// <summary>
    /// Taken from "log.times" in the dispatch-quest packets.
    /// </summary>
    public int paiqianNum;
    /// <summary>
    /// Known recipes and recipes that can be studied; both are keyed by tplData.id_d and only grow
    /// through the workshop handlers.
    /// </summary>
    public List<bsForgeRunData> haveForgeList = new List<bsForgeRunData>(0);
    public List<bsForgeRunData> needStudyForgeList = new List<bsForgeRunData>(0);
    public List<bsPlayerIconData> playerIconList = new List<bsPlayerIconData>(0);
    /// <summary>
    /// Cleared by clearAll, which then passes this same emptied list object to
    /// bsStrAnsy.openNewWorkShopMake.
    /// </summary>
    public List<int> newhaveForgeIdList = new List<int>(0);
    public bsPVPManager pvpMgr = new bsPVPManager();
    public List<bsZuobiInfo> zuobiInfoList = new List<bsZuobiInfo>(0);

    /// <summary>
    /// Created by initSelf on its first call and re-initialised on every call. getSameFuwenCount,
    /// getSameShengqiCount and the reward handlers dereference it, so initSelf has to run before
    /// them.
    /// </summary>
    public bsPlayerPag myPag;
    public int stageLevelStartCount;
    /// <summary>
    /// Holds the last entry processed by do_workshop_msynth.
    /// </summary>
    public bsItemCountData curMsynth;

    /// <summary>
    /// One status per welfare day, indexed by day - 1, so day 1 lives at index 0 and day 7 at index
    /// 6.
    /// </summary>
    private int[] _welfareDay7 = new int[7];
    /// <summary>
    /// Returns the backing array itself, so callers see later writes and any element they change
    /// alters this object's state.
    /// </summary>
    public int[] WelfareDay7 { get { return _welfareDay7; } }
    private const int MAX_DAY_COUNT = 7;

    /// <summary>
    /// Six rows of [type, times left, qtt], written in order by do_update_summonTimesLeft. Rows
    /// beyond the latest update's entry count keep whatever an earlier update wrote.
    /// </summary>
    int       [,]SummonTimesLeft = new int[6,3];

    /// <summary>
    /// Summary of the most recent reward-producing response. do_Reward_paiqieQuest,
    /// do_workshop_Make and do_workshop_smelt clear it before filling it, and do_update_battleInfo
    /// stores the previous PvP standing in it.
    /// </summary>
    public tempRewardInfo netRewardInfo = new tempRewardInfo();

    /// <summary>
    /// Days are 1-based: SetWelfare(3, s) writes index 2, and days above 7 are ignored by the
    /// guard.
    /// </summary>
    public void SetWelfare(int day, int status)
    {
        if (day <= _welfareDay7.Length)
            _welfareDay7[day - 1] = status;
    }

    /// <summary>
    /// Resets account identity, currencies, battle stats, quests, mail, friends and workshop data.
    /// Collections are emptied in place rather than replaced, so views holding these list objects
    /// see them empty; myPag and several counters such as repute and firstCharge are not touched
    /// here.
    /// </summary>
    public void clearAll()
    {
        role_fight_soul.Clear();
        role_item.Clear();
        strAccount = string.Empty;
        token = string.Empty;
        this.player_id = 0;
        this.world_id = 0;
        this.login_id = string.Empty;
        this.userAccType = accType.ct_first;
        this.email = string.Empty;
        this.password = string.Empty;
        this.guestID = string.Empty;
        this.name = string.Empty;
        this.num = string.Empty;
        this.role = string.Empty;
        this.level = 0;
        this.exp = 0;
        this.coin = 0;
        this.sta = 0;
        this.diamond = 0;
        this.merit = 0;
        this.soul = string.Empty;
        this.food = 0;
        this.renameNum = 0;
        this.vip_level = 0;
        
        this.quality = string.Empty;
        this.guide_step = string.Empty;
        this.quaLvl = string.Empty;
        this.lastStaUpdateTime = string.Empty;
        
        this.unionScore = 0;
        this.yzCoin = 0;
        this.battlePaimingLv = 0;
        this.battlePaimingScore = 0;
        this.battleDuanLv = 0;
        this.battleDuanStar = 0;
        this.battleHistoryBestDuanLv = 0;
        this.battleOpenTime = 0;
        this.battleCloseTime = 0;
        this.battleWinTimes = 0;
        this.battleFailedTimes = 0;

        this.guildRequestSoulTime = 0;
        this.guildId = 0;
        
        this.battleRangeList.Clear();
        this.lastBattleRangeList.Clear();
        this.normalQuest.Clear();
        this.trackQuest.Clear();
        this.achievementQuest.Clear();
        this.haveForgeList.Clear();
        this.needStudyForgeList.Clear();
        this.newhaveForgeIdList.Clear();
        this.netRewardInfo.Clear();
        this.playerIconList.Clear();
        this.mailList.Clear();
        
        this.haveFriendList.Clear();
        this.inviterFriendList.Clear();
        this.requestFriendList.Clear();
        
        this.myGuildData.clearAll();
        
        this.pvpMgr.Clear();
        
        this.zuobiInfoList.Clear();
        // Runs last, after newhaveForgeIdList was cleared above, so the call receives the already
        // emptied list.
        bsStrAnsy.openNewWorkShopMake("ssm", "newWorkShop.txt", newhaveForgeIdList);
    }

    /// <summary>
    /// Fills role_fight_soul and role_item with zero counts from the loaded templates, but only
    /// while each dictionary is empty, so a second call keeps the current counts. It then makes
    /// sure myPag exists and rebinds it to this account, and finally adds any currency id from
    /// ii_coin to ii_unionScore that the item templates lacked.
    /// </summary>
    public void initSelf()
    {
        if (this.role_fight_soul.Count < 1)
        {
            List<bsBattleSoul> basetList = bsResourceAndItem.Ins.battleSoulTplList;
            for (int i = 0; i < basetList.Count; i++)
                this.role_fight_soul.Add(basetList[i].soul_id, 0);
        }
        if (this.role_item.Count < 1)
        {
            List<bsItemData> bidList = bsResourceAndItem.Ins.itemDataTplList;
            for (int i = 0; i < bidList.Count; i++)
                this.role_item.Add(bidList[i].id, 0);
        }
        
        if (myPag == null)
        {
            myPag = new bsPlayerPag();
        }
        // reInit runs on every call, including when myPag already existed from an earlier call.
        myPag.reInit(this);
        // Walks the whole id range from ii_coin to ii_unionScore inclusive. The ContainsKey guard
        // is needed because the template loop above may already have added some of these ids, and
        // Dictionary.Add throws on a duplicate key.
        for (int i = (int)bsItemDefine.item_type_id.ii_coin; i <= (int)bsItemDefine.item_type_id.ii_unionScore; ++i)
        {
            if (!this.role_item.ContainsKey(i))
            {
                this.role_item.Add(i, 0);
            }
        }
        
    }
    
    /// <summary>
    /// Counts runes whose template id_od equals fwId, first in the bag and then in the rune slots
    /// of activated troop members; empty slots and inactive members are skipped. Example: two in
    /// the bag, one on an activated hero and one on an inactive hero gives 3.
    /// </summary>
    public int getSameFuwenCount(int fwId)
    {
        int count = 0;
        for (int i = 0; i < myPag.fuWenPagList.Count; ++i)
        {
            bsFuWenRunData temp = myPag.fuWenPagList[i];
            if (temp.tplData.id_od == fwId)
            {
                ++count;
            }
        }
        
        for (int i = 0; i < bsTeamMgr.Ins.myTroopTemplet.Count; ++i)
        {
            bsRoleRunData temp = bsTeamMgr.Ins.myTroopTemplet[i];
            if (temp.isActivated)
            {
                for (int j = 0; j < temp.fuwenList.Length; ++j)
                {
                    if (temp.fuwenList[j] != null && temp.fuwenList[j].tplData.id_od == fwId)
                    {
                        ++count;
                    }
                }
            }
        }
        
        return count;
    }
    
    /// <summary>
    /// Same counting as getSameFuwenCount, but over the equipment bag and each activated member's
    /// shengqiList slots, matched on tplData.id_od.
    /// </summary>
    public int getSameShengqiCount(int sqId)
    {
        int count = 0;
        for (int i = 0; i < myPag.equitmentPagList.Count; ++i)
        {
            bsRoleEquitmentRunData temp = myPag.equitmentPagList[i];
            if (temp.tplData.id_od == sqId)
            {
                ++count;
            }
        }
        
        for (int i = 0; i < bsTeamMgr.Ins.myTroopTemplet.Count; ++i)
        {
            bsRoleRunData temp = bsTeamMgr.Ins.myTroopTemplet[i];
            if (temp.isActivated)
            {
                for (int j = 0; j < temp.shengqiList.Length; ++j)
                {
                    if (temp.shengqiList[j] != null && temp.shengqiList[j].tplData.id_od == sqId)
                    {
                        ++count;
                    }
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Each entry carries a 1-based "day" and a "status"; {day: 1, status: 2} sets _welfareDay7[0]
    /// to 2. Days missing from the list keep their previous status. Null or non-list input logs an
    /// error and returns without changing anything.
    /// </summary>
    public void do_commoninfo_welfare_init(object netData)
    {
        if (netData == null)
        {
            Debuger.LogError("do_commoninfo_welfare_init_err_0");
            return;
        }
        List<object> l = netData as List<object>;
        if (l == null)
        {
            Debuger.LogError("do_commoninfo_welfare_init_err_1");
            return;
        }
        foreach (object o in l)
        {
            IDictionary data = o as IDictionary;
            int day = Convert.ToInt32(data["day"]) - 1;
            _welfareDay7[day] = Convert.ToInt32(data["status"]);
        }
    }

    /// <summary>
    /// With isClear true the mail list is replaced by the packet's entries; with false the entries
    /// are appended to the existing list. A null packet returns before the callback. A non-list
    /// packet skips parsing but still fires the registered callback with code 0.
    /// </summary>
    public void do_update_MailData(object netData, bool isClear)
    {
        if (netData == null)
        {
            return;
        }
        List<object> arr = netData as List<object>;
        if (arr != null)
        {
            if (isClear)
            {
                mailList.Clear();
            }
            for (int i = 0; i < arr.Count; ++i)
            {
                IDictionary d = arr[i] as IDictionary;
                bsMailData md = new bsMailData();
                if (md == null)
                {
                    continue;
                }
                // The mail is added before its fields are filled; the list keeps a reference, so
                // it holds the finished object once the loop body completes.
                mailList.Add(md);
                md.id = Convert.ToInt32(d["id"]);
                md.type = Convert.ToInt32(d["type"]);
                md.status = Convert.ToInt32(d["status"]);
                // rewardContent is read only for MAIL_TYPE_ORDER mails; every other type gets an
                // empty string.
                md.rewardContent = (md.type == (int)MailType.MAIL_TYPE_ORDER) ? Convert.ToString(d["rewardContent"]) : string.Empty;
                md.title = Convert.ToString(d["title"]);
                md.describe = Convert.ToString(d["describe"]);
                md.sendHost = Convert.ToString(d["sendHost"]);
                md.bornTime = Convert.ToInt64(d["bornTime"]);
                md.validTime = Convert.ToInt64(d["validTime"]);
                // Called after all raw fields are set, since it works from them.
                md.dbToGDB();
            }
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_update_MailData"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_update_MailData"];
            if (npicb != null)
                npicb(0, null, null);
        }
    }

    /// <summary>
    /// Handles four optional sections. Each of "friends", "inviters" and "requests" that is present
    /// as a list fully replaces its collection, while a missing section leaves its collection
    /// untouched. "friendEdit" patches existing entries in place without rebuilding anything.
    /// </summary>
    public void do_update_FriendData(object netData)
    {
        IDictionary dict = netData as IDictionary;
        if (dict == null)
            return;
        List<object> listData = dict["cfg"] as List<object>;
        if (listData != null)
        {
            if (listData.Count > 0)
                friendMaxUp = Convert.ToInt32(listData[0]);
        }
        listData = dict["friends"] as List<object>;
        if (listData != null)
        {
            haveFriendList.Clear();
            for (int i = 0; i < listData.Count; ++i)
            {
                IDictionary d = listData[i] as IDictionary;
                bsFriendData fd = new bsFriendData();
                if (fd == null)
                    continue;
                haveFriendList.Add(fd);

                fd.world_id = Convert.ToInt32(d["world_id"]);
                fd.avatar_id = Convert.ToInt32(d["avatar_id"]);
                fd.playerName = Convert.ToString(d["name"]);
                fd.playerLv = Convert.ToInt32(d["level"]);
                fd.updateTime = Convert.ToInt64(d["updateTime"]);
                fd.battleTime = Convert.ToInt64(d["battleTime"]);
                // unionName is only assigned when "uname" is present, so otherwise it keeps the
                // default of a new bsFriendData.
                if (d["uname"] != null)
                    fd.unionName = Convert.ToString(d["uname"]);
                // The xiangType tag tells the lists apart: xiangyong for friends, yaoqing for
                // inviters and qingqiu for requests.
                fd.xiangType = (int)xiangyong_type.xiangyong;
                // The nested "general" dictionary is handed to the friend object's own parser
                // together with the flag true.
                fd.dbToGDB(d["general"] as IDictionary, true);
            }
        }
        listData = dict["inviters"] as List<object>;
        if (listData != null)
        {
            inviterFriendList.Clear();
            for (int i = 0; i < listData.Count; ++i)
            {
                IDictionary d = listData[i] as IDictionary;
                bsFriendData fd = new bsFriendData();
                if (fd == null)
                    continue;
                inviterFriendList.Add(fd);

                fd.world_id = Convert.ToInt32(d["world_id"]);
                fd.avatar_id = Convert.ToInt32(d["avatar_id"]);
                fd.playerName = Convert.ToString(d["name"]);
                fd.playerLv = Convert.ToInt32(d["level"]);
                fd.updateTime = Convert.ToInt64(d["updateTime"]);
                fd.battleTime = Convert.ToInt64(d["battleTime"]);
                if (d["uname"] != null)
                    fd.unionName = Convert.ToString(d["uname"]);
                fd.xiangType = (int)xiangyong_type.yaoqing;
                fd.dbToGDB(d["general"] as IDictionary, true);
            }
        }
        listData = dict["requests"] as List<object>;
        if (listData != null)
        {
            requestFriendList.Clear();
            for (int i = 0; i < listData.Count; ++i)
            {
                IDictionary d = listData[i] as IDictionary;
                bsFriendData fd = new bsFriendData();
                if (fd == null)
                    continue;
                requestFriendList.Add(fd);

                fd.world_id = Convert.ToInt32(d["world_id"]);
                fd.avatar_id = Convert.ToInt32(d["avatar_id"]);
                fd.playerName = Convert.ToString(d["name"]);
                fd.playerLv = Convert.ToInt32(d["level"]);
                fd.updateTime = Convert.ToInt64(d["updateTime"]);
                fd.battleTime = Convert.ToInt64(d["battleTime"]);
                if (d["uname"] != null)
                    fd.unionName = Convert.ToString(d["uname"]);
                fd.xiangType = (int)xiangyong_type.qingqiu;
                fd.dbToGDB(d["general"] as IDictionary, true);
            }
        }
        // Each edit is matched by world_id against friends first, then inviters, then requests. A
        // friend match is patched inside the first loop, and fd is then overwritten by any later
        // inviter or request match, which is patched at the end. Example: world_id 7 present in
        // friends and requests updates both entries; present only in friends, the same entry is
        // written twice with the same values.
        listData = dict["friendEdit"] as List<object>;
        if (listData != null)
        {
            for (int i = 0; i < listData.Count; ++i)
            {
                IDictionary d = listData[i] as IDictionary;
                int world_id = Convert.ToInt32(d["world_id"]);
                int avatar_id = Convert.ToInt32(d["avatar_id"]);
                string playerName = Convert.ToString(d["name"]);
                int playerLv = Convert.ToInt32(d["level"]);
                long updateTime = Convert.ToInt64(d["updateTime"]);
                long battleTime = Convert.ToInt64(d["battleTime"]);
                
                bsFriendData fd = null;
                for (int j = 0; j < haveFriendList.Count; ++j)
                {
                    if (haveFriendList[j].world_id == world_id)
                    {
                        fd = haveFriendList[j];
                        if (fd != null)
                        {
                            fd.world_id = world_id;
                            fd.avatar_id = avatar_id;
                            fd.playerName = playerName;
                            fd.playerLv = playerLv;
                            fd.updateTime = updateTime;
                            fd.battleTime = battleTime;
                        }
                        break;
                    }
                }
                for (int j = 0; j < inviterFriendList.Count; ++j)
                {
                    if (inviterFriendList[j].world_id == world_id)
                    {
                        fd = inviterFriendList[j];
                        break;
                    }
                }
                for (int j = 0; j < requestFriendList.Count; ++j)
                {
                    if (requestFriendList[j].world_id == world_id)
                    {
                        fd = requestFriendList[j];
                        break;
                    }
                }
                if (fd != null)
                {
                    fd.world_id = world_id;
                    fd.avatar_id = avatar_id;
                    fd.playerName = playerName;
                    fd.playerLv = playerLv;
                    fd.updateTime = updateTime;
                    fd.battleTime = battleTime;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the owned-avatar list from a list of template ids. The list is cleared first, so
    /// non-list input leaves it empty, and ids without a template are skipped.
    /// </summary>
    public void do_update_avatarIcon(object netData)
    {
        playerIconList.Clear();
        List<object> listData = netData as List<object>;
        if (listData != null)
        {
            for (int i = 0; i < listData.Count; ++i)
            {
                bsPlayerIconData bpd = bsIdBuildingMan.getPlayerIconDataTpl(Convert.ToInt32(listData[i]));
                if (bpd != null)
                {
                    playerIconList.Add(bpd);
                }
            }
        }
    }
    
    /// <summary>
    /// Scans the six rows for the first whose type column equals type and returns its times-left
    /// column, or 0 when none matches. Example: a row holding [3, 5, 10] gives 5 for type 3.
    /// </summary>
    public int GetSummonTimesLeft(int type)
    {
        for (int i = 0; i < 6; i++)
        {
            if (SummonTimesLeft[i,0] == type)
                return SummonTimesLeft[i,1];
        }
        return 0;
    }
    
    /// <summary>
    /// Same scan as GetSummonTimesLeft, but returns the third column, the "qtt" value; for the row
    /// [3, 5, 10] it gives 10.
    /// </summary>
    public int GetSummonTimes(int type)
    {
        for (int i = 0; i < 6; i++)
        {
            if (SummonTimesLeft[i,0] == type)
                return SummonTimesLeft[i,2];
        }
        return 0;
    }
    
    /// <summary>
    /// Writes one row per entry, starting at row 0, as [type, times, qtt]. Entries after the sixth
    /// are dropped by the early return, and rows the update does not reach keep their old contents.
    /// </summary>
    public void do_update_summonTimesLeft(List<object> lstObjs)
    {
        int i = 0;
        foreach (object o in lstObjs)
        {
            if (i >= 6)
                return;
            IDictionary data = o as IDictionary;
            int type = Convert.ToInt32(data["type"]);
            int left = Convert.ToInt32(data["times"]);
            int times = Convert.ToInt32(data["qtt"]);
            SummonTimesLeft[i,0] = type;
            SummonTimesLeft[i,1] = left;
            // The post-increment moves to the next row only after the third column of the current
            // row is written.
            SummonTimesLeft[i++,2] = times;
        }
    }

    /// <summary>
    /// Merges workshop state without removing anything. Each "used" id missing from haveForgeList
    /// gets a new entry created with study_doing. "study" entries are only looked at when their
    /// status equals study_doing: an existing entry in needStudyForgeList is refreshed, otherwise a
    /// new one is created. Entries with any other status are ignored.
    /// </summary>
    public void do_update_workShop(object netData)
    {
        IDictionary d = netData as IDictionary;
        if (d == null)
            return;
        List<object> lst_used = d["used"] as List<object>;
        List<object> lst_study = d["study"] as List<object>;
        if (lst_used != null)
        {
            for (int i = 0; i < lst_used.Count; ++i)
            {
                IDictionary o = lst_used[i] as IDictionary;
                int iId = Convert.ToInt32(o["id"]);
                bsForgeRunData fd = null;
                for (int j = 0; j < haveForgeList.Count; ++j)
                {
                    // Recipes are matched on tplData.id_d, which keeps ids unique within
                    // haveForgeList.
                    if (haveForgeList[j].tplData.id_d == iId)
                    {
                        fd = haveForgeList[j];
                        break;
                    }
                }
                if (fd == null)
                {
                    fd = bsForgeRunData.createForgeRunData(iId, (int)GUITypeId.study_doing);
                    if (fd != null)
                    {
                        haveForgeList.Add(fd);
                    }
                }
            }
        }
        if (lst_study != null)
        {
            for (int i = 0; i < lst_study.Count; ++i)
            {
                IDictionary o = lst_study[i] as IDictionary;
                int iId = Convert.ToInt32(o["id"]);
                int iStatus = Convert.ToInt32(o["status"]);
                if (iStatus == (int)GUITypeId.study_doing)
                {
                    bsForgeRunData fd = null;
                    for (int j = 0; j < needStudyForgeList.Count; ++j)
                    {
                        if (needStudyForgeList[j].tplData.id_d == iId)
                        {
                            fd = needStudyForgeList[j];
                            fd.useStudyStatus = iStatus;
                            break;
                        }
                    }
                    if (fd == null)
                    {
                        fd = bsForgeRunData.createForgeRunData(iId, (int)GUITypeId.study_doing);
                        if (fd != null)
                        {
                            needStudyForgeList.Add(fd);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds the dispatch-quest list from the "new", "going" and "finish" sections, appended in
    /// that order, and then fires the callback with OK. The list is cleared before the type check,
    /// so non-dictionary input leaves it empty and the callback still fires.
    /// </summary>
    public void do_update_paiqieQuest(object netData)
    {
        paiqieQuestList.Clear();
        IDictionary d = netData as IDictionary;
        if (d != null)
        {
            IList lst_new = d["new"] as IList;
            IList lst_going = d["going"] as IList;
            IList lst_finish = d["finish"] as IList;
            IDictionary log = d["log"] as IDictionary;
            if (log != null)
                paiqianNum = Convert.ToInt32(log["times"]);
            if (lst_new != null)
            {
                for (int i = 0; i < lst_new.Count; i++)
                {
                    IDictionary o = lst_new[i] as IDictionary;
                    int iId = Convert.ToInt32(o["id"]);
                    int iKey = Convert.ToInt32(o["key"]);
                    long duration = Convert.ToInt64(o["duration"]);
                    // New quests have no troop and a begin time of 0, with "duration" passed where
                    // going quests pass their end time.
                    bsPaiqieRunData pd = bsPaiqieRunData.createQuestRunData(iId, (int)GameConstant.questState.isNew, null, 0, duration);
                    if (pd != null)
                    {
                        // The server key is kept on every entry; the begin, done and reward
                        // handlers find entries by this key.
                        pd.key = iKey;
                        paiqieQuestList.Add(pd);
                    }
                } 
            }
            if (lst_going != null)
            {
                for (int i = 0; i < lst_going.Count; i++)
                {
                    IDictionary o = lst_going[i] as IDictionary;
                    int iId = Convert.ToInt32(o["id"]);
                    int iKey = Convert.ToInt32(o["key"]);
                    long iBegin = Convert.ToInt64(o["begin"]);
                    long iEnd = Convert.ToInt64(o["end"]);
                    List<int> tmpTroop = new List<int>(0);
                    List<object> lstTroop = o["troop"] as List<object>;
                    // Going and finished entries are read with a "troop" list of member ids; the
                    // list is used without a null check, so each of these entries needs one.
                    for (int ii = 0; ii < lstTroop.Count; ii++)
                        tmpTroop.Add(Convert.ToInt32(lstTroop[ii]));
                    bsPaiqieRunData pd = bsPaiqieRunData.createQuestRunData(iId, (int)GameConstant.questState.isDoing, tmpTroop, iBegin, iEnd);
                    if (pd != null)
                    {
                        pd.key = iKey;
                        paiqieQuestList.Add(pd);
                    }
                } 
            }
            if (lst_finish != null)
            {
                for (int i = 0; i < lst_finish.Count; i++)
                {
                    IDictionary o = lst_finish[i] as IDictionary;
                    int iId = Convert.ToInt32(o["id"]);
                    int iKey = Convert.ToInt32(o["key"]);
                    List<int> tmpTroop = new List<int>(0);
                    List<object> lstTroop = o["troop"] as List<object>;
                    for (int ii = 0; ii < lstTroop.Count; ii++)
                        tmpTroop.Add(Convert.ToInt32(lstTroop[ii]));
                    // Finished quests keep their troop but have both times set to 0.
                    bsPaiqieRunData pd = bsPaiqieRunData.createQuestRunData(iId, (int)GameConstant.questState.isDone, tmpTroop, 0, 0);
                    if (pd != null)
                    {
                        pd.key = iKey;
                        paiqieQuestList.Add(pd);
                    }
                } 
            }
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_update_paiqieQuest"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_update_paiqieQuest"];
            if (npicb != null)
                npicb((int)GameConstant.NetReturnCode.OK, null, null);
        }
    }
    
    /// <summary>
    /// Rebuilds the daily, mainline and achievement lists and works out typeEx, a flag telling the
    /// callback which lists changed. A change means a listed id is missing from the old list, an
    /// entry's progress, required amount or status (and phase for achievements) differs, or the
    /// count of entries differs. Daily changes set typeEx to 1; mainline changes give type_Track
    /// and achievement changes give type_Achieve, each becoming type_All when typeEx is already
    /// nonzero. Example: unchanged daily, changed mainline and changed achievements move typeEx
    /// from 0 to type_Track to type_All. With null input the callback receives 0.
    /// </summary>
    public void do_update_quest(object netData)
    {
        IDictionary d = netData as IDictionary;
        int typeEx = 0;
        if (d != null)
        {
            IDictionary daily = d["daily"] as IDictionary;
            IDictionary mainline = d["mainline"] as IDictionary;
            IDictionary achieve = d["achieve"] as IDictionary;
            if (daily != null)
            {
                bool dailyNeedUpdate = false;
                List<object> list = daily["list"] as List<object>;
                if (list != null)
                {
                    List<bsQuestRunData> temp = new List<bsQuestRunData>(0);
                    // Read once so every daily entry is filtered against the same level.
                    int playerLv = iAccLevel;
                    int enterCount = 0;
                    for (int i = 0; i < list.Count; ++i)
                    {
                        IDictionary o = list[i] as IDictionary;
                        if (o != null)
                        {
                            int nId = Convert.ToInt32(o["id"]);
                            int nProgress = Convert.ToInt32(o["progress"]);
                            int nRequired = Convert.ToInt32(o["required"]);
                            int nStatus = Convert.ToInt32(o["status"]);
                            bsQuestData questTpl = bsIdBuildingMan.getQuestDataTplList(nId, (int)GameConstant.questType.daily);
                            // Quests without a template, or above the player's level, are skipped
                            // before enterCount is incremented, so they never count as a change.
                            if (questTpl == null || playerLv < questTpl.level_d)
                                continue;
                            ++enterCount;
                            bsQuestRunData questRunData = null;
                            if (nId > 0)
                            {
                                // Once one difference is found the scan of the old list is skipped
                                // for the remaining entries; the new list is still built in full.
                                if (!dailyNeedUpdate)
                                {
                                    bool idExist = false;
                                    for (int ii = 0; ii < this.normalQuest.Count; ++ii)
                                    {
                                        questRunData = this.normalQuest[ii];
                                        if (questRunData.id_d == nId)
                                        {
                                            idExist = true;
                                            if (questRunData.progress_d != nProgress || questRunData.requiredProgress != nRequired || questRunData.status_d != nStatus)
                                            {
                                                dailyNeedUpdate = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!idExist)
                                        dailyNeedUpdate = true;
                                }
                                // Daily quests are always rebuilt with phase 1.
                                questRunData = bsQuestRunData.createQuestRunData(nId, 1, nProgress, nRequired, nStatus, (int)GameConstant.questType.daily);
                                if (questRunData != null)
                                {
                                    temp.Add(questRunData);
                                }
                            }
                        }
                    }
                    // Catches removals. Example: four old quests and three new entries that all
                    // match still differ in count, so the update is flagged.
                    if (enterCount != this.normalQuest.Count)
                        dailyNeedUpdate = true;
                    if (dailyNeedUpdate)
                    {
                        typeEx = 1;
                    }
                    // The old list object is emptied and then dropped for temp, so any other
                    // holder of the old reference now sees an empty list.
                    this.normalQuest.Clear();
                    this.normalQuest = temp;
                }
            }
            if (mainline != null)
            {
                bool mainLineNeedUpdate = false;
                List<object> list = mainline["list"] as List<object>;
                if (list != null)
                {
                    List<bsQuestRunData> temp = new List<bsQuestRunData>(0);
                    for (int i = 0; i < list.Count; ++i)
                    {
                        IDictionary o = list[i] as IDictionary;
                        if (o != null)
                        {
                            int nId = Convert.ToInt32(o["id"]);
                            int nProgress = Convert.ToInt32(o["progress"]);
                            int nRequired = Convert.ToInt32(o["required"]);
                            int nStatus = Convert.ToInt32(o["status"]);
                            bsQuestRunData questRunData = null;
                            if (nId > 0)
                            {
                                // Mainline and achievement compare the raw packet count, including
                                // null or non-positive ids, with the old list size, and do so
                                // inside the loop.
                                if (list.Count != trackQuest.Count)
                                    mainLineNeedUpdate = true;
                                if (!mainLineNeedUpdate)
                                {
                                    bool idExist = false;
                                    for (int ii = 0; ii < this.trackQuest.Count; ++ii)
                                    {
                                        questRunData = this.trackQuest[ii];
                                        if (questRunData.id_d == nId)
                                        {
                                            idExist = true;
                                            if (questRunData.progress_d != nProgress || questRunData.requiredProgress != nRequired || questRunData.status_d != nStatus)
                                            {
                                                mainLineNeedUpdate = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!idExist)
                                        mainLineNeedUpdate = true;
                                }
                                questRunData = bsQuestRunData.createQuestRunData(nId, 1, nProgress, nRequired, nStatus, (int)GameConstant.questType.mainline);
                                if (questRunData != null)
                                {
                                    temp.Add(questRunData);
                                }
                            }
                        }
                    }
                    // Mainline changes give type_Track, or type_All when the daily block already
                    // set typeEx.
                    if (mainLineNeedUpdate)
                    {
                        if (typeEx != 0)
                            typeEx = (int)GameConstant.netUpdateQuestType.type_All;
                        else
                            typeEx = (int)GameConstant.netUpdateQuestType.type_Track;
                    }
                    this.trackQuest.Clear();
                    this.trackQuest = temp;
                }
            }
            if (achieve != null)
            {
                bool achieveNeedUpdate = false;
                List<object> list = achieve["list"] as List<object>;
                if (list != null)
                {
                    
                    List<bsQuestRunData> temp = new List<bsQuestRunData>(0);
                    for (int i = 0; i < list.Count; ++i)
                    {
                        IDictionary o = list[i] as IDictionary;
                        if (o != null)
                        {
                            int nId = Convert.ToInt32(o["id"]);
                            int nProgress = Convert.ToInt32(o["progress"]);
                            int nRequired = Convert.ToInt32(o["required"]);
                            int nStatus = Convert.ToInt32(o["status"]);
                            // Only achievements carry a phase; it takes part in change detection
                            // and is passed to the new run data.
                            int nPhase = Convert.ToInt32(o["phase"]);
                            bsQuestRunData questRunData = null;
                            if (nId > 0)
                            {
                                if (list.Count != achievementQuest.Count)
                                    achieveNeedUpdate = true;
                                if (!achieveNeedUpdate)
                                {
                                    bool idExist = false;
                                    for (int ii = 0; ii < this.achievementQuest.Count; ++ii)
                                    {
                                        questRunData = this.achievementQuest[ii];
                                        if (questRunData.id_d == nId)
                                        {
                                            idExist = true;
                                            if (questRunData.progress_d != nProgress || questRunData.requiredProgress != nRequired || questRunData.status_d != nStatus || questRunData.phase_d != nPhase)
                                            {
                                                achieveNeedUpdate = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!idExist)
                                        achieveNeedUpdate = true;
                                }
                                questRunData = bsQuestRunData.createQuestRunData(nId, nPhase, nProgress, nRequired, nStatus, (int)GameConstant.questType.achievement);
                                if (questRunData != null)
                                {
                                    temp.Add(questRunData);
                                }
                            }
                        }
                    }
                    // Achievement changes give type_Achieve, or type_All when typeEx is already
                    // nonzero from an earlier block.
                    if (achieveNeedUpdate)
                    {
                        if (typeEx != 0)
                            typeEx = (int)GameConstant.netUpdateQuestType.type_All;
                        else
                            typeEx = (int)GameConstant.netUpdateQuestType.type_Achieve;
                    }
                    this.achievementQuest.Clear();
                    this.achievementQuest = temp;
                }
            }
        }
        // The callback receives typeEx instead of a return code.
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_update_quest"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_update_quest"];
            if (npicb != null)
                npicb(typeEx, null, null);
        }
    }

    /// <summary>
    /// Takes a snapshot of the previous rank, star and ranking position into netRewardInfo, then
    /// overwrites the ranking fields from the packet. The snapshot is read from
    /// gameServerLinker.Ins.curPlayerInfo, while the new values are written to this instance.
    /// </summary>
    public void do_update_battleInfo(object netData)
    {
        IDictionary d = netData as IDictionary;
        if (d != null)
        {
            bsPlayerAccountInfo bai = gameServerLinker.Ins.curPlayerInfo;
            bai.netRewardInfo.pvpRank = bai.battleDuanLv;
            bai.netRewardInfo.pvpStar = bai.battleDuanStar;
            bai.netRewardInfo.pvpPaiming = bai.battlePaimingLv;
            // Packet keys map as rank to battleDuanLv, star to battleDuanStar, maxRank to the
            // history best, score to battlePaimingScore and scoreRank to battlePaimingLv.
            battleDuanLv = Convert.ToInt32(d["rank"]);
            battleDuanStar = Convert.ToInt32(d["star"]);
            battleHistoryBestDuanLv = Convert.ToInt32(d["maxRank"]);
            battlePaimingScore = Convert.ToInt32(d["score"]);
            battlePaimingLv = Convert.ToInt32(d["scoreRank"]);
            battleWinTimes = Convert.ToInt32(d["win"]);
            battleFailedTimes = Convert.ToInt32(d["lose"]);
            battleStopStartTime = Convert.ToInt32(d["stop_btime"]);
            battleStopEndTime = Convert.ToInt32(d["stop_etime"]);
        }
    }
    //公会信息数据网络包返回方法
    public void do_update_playerUnionData(object netData)
    { 
        // Maps the server's union keys onto the guild fields; non-dictionary input leaves all of
        // them unchanged.
        IDictionary d = netData as IDictionary;
        if (d != null)
        {
            this.guildId = Convert.ToInt32(d["union_id"]);
            
            this.presentLv = Convert.ToInt32(d["ulevel"]);
            this.presentExp = Convert.ToInt32(d["uexp"]);
            this.guildCareer = Convert.ToInt32(d["job"]);
            this.guildScore = Convert.ToInt32(d["union_score"]);
            this.guildApplyTimes = Convert.ToInt32(d["applyTimes"]);
            this.guildGiveSoulTimes = Convert.ToInt32(d["giveSoulTimes"]);
            this.guildRequestSoulTime = Convert.ToInt32(d["requestSoulTime"]);
        }
    }
    /// <summary>
    /// Overwrites nine fields of myGuildData in place. Its member, log, present and chat lists are
    /// not touched here, and non-dictionary input changes nothing.
    /// </summary>
    public void do_update_UnionData(object netData)
    {
        IDictionary data = netData as IDictionary;
        if (data != null)
        {
            this.myGuildData.id = Convert.ToInt32(data["id"]);
            this.myGuildData.name = Convert.ToString(data["name"]);
            this.myGuildData.iconId = Convert.ToInt32(data["icon"]);
            this.myGuildData.joinType = Convert.ToInt32(data["type"]);
            this.myGuildData.joinMinLv = Convert.ToInt32(data["minLv"]);
            this.myGuildData.joinMaxPeopleNum = Convert.ToInt32(data["maxCount"]);
            this.myGuildData.currentPeopleNum = Convert.ToInt32(data["currentCount"]);
            this.myGuildData.guildAnnoucement = Convert.ToString(data["notice"]);
            this.myGuildData.totalDonate = Convert.ToInt32(data["totalDonate"]);
        }
    }

    /// <summary>
    /// Rebuilds the member list in server order and then sorts it. The list is cleared before the
    /// input is cast, and the cast result is used without a null check.
    /// </summary>
    public void do_update_UnionMemberData(object netData)
    {
        //清除数据
        this.myGuildData.listGuildMember.Clear();
        
        List<object> list = netData as List<object>;
        for (int i = 0; i < list.Count; ++i)
        {
            IDictionary data = list[i] as IDictionary;
            bsGuildMemberData gMemberData = new bsGuildMemberData();
            gMemberData.name = Convert.ToString(data["name"]);
            gMemberData.iconId = Convert.ToInt32(data["avatar_id"]);
            gMemberData.worldId = Convert.ToInt32(data["world_id"]);
            gMemberData.level = Convert.ToInt32(data["level"]);
            gMemberData.updateTime = Convert.ToInt32(data["updateTime"]);
            
            gMemberData.uLevel = Convert.ToInt32(data["ulevel"]);
            gMemberData.uExp = Convert.ToInt32(data["uexp"]);
            gMemberData.career = Convert.ToInt32(data["job"]);
            gMemberData.guildScore = Convert.ToInt32(data["union_score"]);

            this.myGuildData.listGuildMember.Add(gMemberData);
        }
        // Guild master first, then deputies, then everyone else. Within the same rank the order is
        // higher level, then higher guild level, then higher guild exp, then newer updateTime.
        // Example: a deputy at level 30 sorts above an ordinary member at level 50, and two
        // ordinary members at 40 and 35 sort 40 first. List.Sort is not stable, so members equal
        // on every key may come in any order.
        this.myGuildData.listGuildMember.Sort(delegate(bsGuildMemberData left, bsGuildMemberData right)
        {
            //比较职位 
            if (left.career == (int)GameConstant.CareerEnum.GuildMaster && right.career != (int)GameConstant.CareerEnum.GuildMaster)
                return -1;
            else if(left.career != (int)GameConstant.CareerEnum.GuildMaster && right.career == (int)GameConstant.CareerEnum.GuildMaster)
                return 1;
            else if (left.career == (int)GameConstant.CareerEnum.DeputyMaster && right.career != (int)GameConstant.CareerEnum.DeputyMaster)
                return -1;
            else if (left.career != (int)GameConstant.CareerEnum.DeputyMaster && right.career == (int)GameConstant.CareerEnum.DeputyMaster)
                return 1;
            //比较等级
            if (left.level > right.level)
                return -1;
            else if (left.level < right.level)
                return 1;
            //比较公会等级
            if (left.uLevel > right.uLevel)
                return -1;
            else if (left.uLevel < right.uLevel)
                return 1;
            //比较公会经验
            if (left.uExp > right.uExp)
                return -1;
            else if (left.uExp < right.uExp)
                return 1;
            //比较更新时间
            if (left.updateTime > right.updateTime)
                return -1;
            else if (left.updateTime < right.updateTime)
                return 1;
            
            return 0;
        });
    }

    /// <summary>
    /// Clears the last recommendations and rebuilds them from d["canJoin"]; both the dictionary and
    /// that list are used without a null check.
    /// </summary>
    public void do_update_recommend_UnionData(object netData)
    {
        //清除上次的数据
        this.recommendGuildData.Clear();
        
        IDictionary data = netData as IDictionary;
        List<object> canJoinList = data["canJoin"] as List<object>;
        for (int i = 0; i < canJoinList.Count; ++i)
        {
            bsGuildData guildData = new bsGuildData();
            IDictionary info = canJoinList[i] as IDictionary;
            guildData.id = Convert.ToInt32(info["id"]);
            guildData.name = Convert.ToString(info["name"]);
            guildData.iconId = Convert.ToInt32(info["icon"]);
            guildData.joinType = Convert.ToInt32(info["type"]);
            guildData.joinMinLv = Convert.ToInt32(info["minLv"]);
            guildData.joinMaxPeopleNum = Convert.ToInt32(info["maxCount"]);
            guildData.currentPeopleNum = Convert.ToInt32(info["currentCount"]);
            guildData.guildAnnoucement = Convert.ToString(info["notice"]);
            this.recommendGuildData.Add(guildData);
        }
    }

    /// <summary>
    /// Cleared before the type check, so non-list input leaves the guild log empty.
    /// </summary>
    public void do_update_log_UnionData(object netData)
    {
        //清除数据
        this.myGuildData.listGuildLog.Clear();
        
        List<object> list = netData as List<object>;
        if (list == null)
            return;
        for (int i = 0; i < list.Count; ++i)
        {
            IDictionary data = list[i] as IDictionary;
            bsGuildLogData glData = new bsGuildLogData();
            glData.msg = Convert.ToString(data["content"]);
            glData.time = Convert.ToInt32(data["time"]);
            
            this.myGuildData.listGuildLog.Add(glData);
        }
    }

    /// <summary>
    /// Forwards the response unchanged to the listener registered as "do_init_UnionData"; no local
    /// state changes.
    /// </summary>
    public void do_init_UnionData(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_init_UnionData"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_init_UnionData"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    /// <summary>
    /// Forwards the response unchanged to the listener registered as "do_recommend_UnionData".
    /// </summary>
    public void do_recommend_UnionData(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_recommend_UnionData"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_recommend_UnionData"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }

    #region "公会相关处理包"
    /// <summary>
    /// Rebuilds the applicant list with the same fields the member list uses, kept in server order;
    /// non-list input leaves it empty.
    /// </summary>
    public void do_update_apply_guildMember(object netData)
    {
        //清除数据
        this.myGuildData.listApplyMember.Clear();
        List<object> gDataList = netData as List<object>;
        if (gDataList == null)
            return;
        for (int i = 0; i < gDataList.Count; ++i)
        {
            IDictionary gUIData = gDataList[i] as IDictionary;
            bsGuildMemberData guildMemeberData = new bsGuildMemberData();
            guildMemeberData.name = Convert.ToString(gUIData["name"]);
            guildMemeberData.iconId = Convert.ToInt32(gUIData["avatar_id"]);
            guildMemeberData.worldId = Convert.ToInt32(gUIData["world_id"]);
            guildMemeberData.level = Convert.ToInt32(gUIData["level"]);
            guildMemeberData.updateTime = Convert.ToInt32(gUIData["updateTime"]);
            
            guildMemeberData.uLevel = Convert.ToInt32(gUIData["ulevel"]);
            guildMemeberData.uExp = Convert.ToInt32(gUIData["uexp"]);
            guildMemeberData.career = Convert.ToInt32(gUIData["job"]);
            guildMemeberData.guildScore = Convert.ToInt32(gUIData["union_score"]);

            this.myGuildData.listApplyMember.Add(guildMemeberData);
        }
    }
    
    /// <summary>
    /// Forwards the apply response unchanged to its registered listener.
    /// </summary>
    public void do_Apply_GuildMember(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_Apply_GuildMember"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_Apply_GuildMember"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    /// <summary>
    /// Forwards the settings-change response unchanged to its registered listener.
    /// </summary>
    public void do_ModifyGuildSetting(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_ModifyGuildSetting"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_ModifyGuildSetting"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    /// <summary>
    /// Forwards the applicant-handling response unchanged to its registered listener.
    /// </summary>
    public void do_DealApplyMember(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_DealApplyMember"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_DealApplyMember"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    /// <summary>
    /// Replaces queriedFirstRole with a role built from the packet. Non-dictionary input becomes
    /// null and is passed on as it is.
    /// </summary>
    public void do_update_guildMember_firstHero(object netData)
    {
        IDictionary d = netData as IDictionary;
        queriedFirstRole = bsRoleRunData.create_role_form_net_msg_SB(d);
    }

    /// <summary>
    /// Forwards the response unchanged to the listener registered as "do_GuildMemberFristHero".
    /// </summary>
    public void do_GuildMemberFristHero(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_GuildMemberFristHero"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_GuildMemberFristHero"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    
    /// <summary>
    /// Forwards the response unchanged to its registered listener.
    /// </summary>
    public void do_GuildHumanResource(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_GuildHumanResource"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_GuildHumanResource"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    
    /// <summary>
    /// Forwards the kick-out response unchanged to its registered listener.
    /// </summary>
    public void do_GuildKickOut(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_GuildKickOut"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_GuildKickOut"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
        
    }

    /// <summary>
    /// Forwards the quit response unchanged to its registered listener.
    /// </summary>
    public void do_GuildQuit(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_GuildQuit"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_GuildQuit"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
        
    }
    
    /// <summary>
    /// Forwards the response unchanged to its registered listener.
    /// </summary>
    public void do_GuildGetPresent(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_GuildGetPresent"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_GuildGetPresent"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    
    /// <summary>
    /// On OK, merges every entry of d["troop"] into the team manager: a troop already known by
    /// realId is updated in place, otherwise a new role is created and appended to myTroopTemplet.
    /// The callback fires whatever the return code.
    /// </summary>
    public void do_GuildGivePresent(int returnCode, IDictionary d, packItem pack)
    {
        //取出忍者数据，更新
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            IDictionary troopData = d["troop"] as IDictionary;
            foreach (IDictionary troopInfo in troopData.Values)
            {
                int realId = Convert.ToInt32(troopInfo["realId"]);
                int count = 0;
                bsRoleRunData troop = bsTeamMgr.Ins.get_baby_by_realid_SB(realId, ref count);
                bsRoleRunData babyRoleData = null;
                if (troop != null)
                {
                    babyRoleData = bsRoleRunData.update_role_form_net_msg_SB(troopInfo, troop);
                }
                else
                {
                    babyRoleData = bsRoleRunData.create_role_form_net_msg_SB(troopInfo);
                    if (babyRoleData != null)
                    {
                        bsTeamMgr.Ins.myTroopTemplet.Add(babyRoleData);
                    }
                }
            }
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_GuildGivePresent"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_GuildGivePresent"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }

    public void do_GuildSendMessage(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_GuildSendMessage"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_GuildSendMessage"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }

    /// <summary>
    /// Rebuilds the request list, sorts it newest updateTime first, then moves the player's own
    /// request to index 0. Example: times 100, 300 and 200 with the own entry at 200 sort to [300,
    /// 200, 100] and end as [200 (own), 300, 100]. Non-list input leaves the list empty.
    /// </summary>
    public void do_update_getGuildPresentList(object netData)
    {
        //清除数据
        this.myGuildData.listPresent.Clear();

        List<object> gDataList = netData as List<object>;
        if (gDataList == null)
            return;
        for (int i = 0; i < gDataList.Count; ++i)
        {
            IDictionary gUIData = gDataList[i] as IDictionary;
            bsGuildPresentData guildPresentData = new bsGuildPresentData();
            guildPresentData.name = Convert.ToString(gUIData["name"]);
            guildPresentData.teamIconId = Convert.ToInt32(gUIData["avatar_id"]);
            guildPresentData.worldId = Convert.ToInt32(gUIData["world_id"]);
            guildPresentData.level = Convert.ToInt32(gUIData["level"]);
            guildPresentData.updateTime = Convert.ToInt32(gUIData["updateTime"]);
            guildPresentData.realId = Convert.ToInt32(gUIData["realId"]);
            guildPresentData.ulevel = Convert.ToInt32(gUIData["ulevel"]);
            guildPresentData.career = Convert.ToInt32(gUIData["job"]);
            guildPresentData.requestNum = Convert.ToInt32(gUIData["requestNum"]);
            guildPresentData.getNum = Convert.ToInt32(gUIData["giveNum"]);
            guildPresentData.status = Convert.ToInt32(gUIData["status"]);
            this.myGuildData.listPresent.Add(guildPresentData);
        }
        this.myGuildData.listPresent.Sort(compareList);

        for(int i=0; i<myGuildData.listPresent.Count;i++)
        {
            if(myGuildData.listPresent[i].worldId == this.world_id)
            {
                bsGuildPresentData guildPresentData = myGuildData.listPresent[i];
                // Removing and reinserting at 0 keeps the relative order of every other entry; the
                // break stops the scan after the first own entry.
                myGuildData.listPresent.Remove(guildPresentData);                 // 从列表中移除
                myGuildData.listPresent.Insert(0, guildPresentData); 
                break;
            }
        } 
    }

    /// <summary>
    /// Orders guild present requests newest first by updateTime. It returns 0 on equal times, and
    /// List.Sort is not stable, so such entries may swap.
    /// </summary>
    public int compareList(bsGuildPresentData left, bsGuildPresentData right)
    {
        //比较更新时间
        if (left.updateTime > right.updateTime)
            return -1;
        else if (left.updateTime < right.updateTime)
            return 1;
        
        return 0;
    }

    /// <summary>
    /// Rebuilds the present log in server order; non-list input leaves it empty.
    /// </summary>
    public void do_update_getGuildPresentLogList(object netData)
    {
        //清除数据
        this.myGuildData.listPresentLog.Clear();
        
        List<object> gDataList = netData as List<object>;
        if (gDataList == null)
            return;
        for (int i = 0; i < gDataList.Count; ++i)
        {
            IDictionary gUIData = gDataList[i] as IDictionary;
            bsGuildLogData glData = new bsGuildLogData();
            glData.msg = Convert.ToString(gUIData["content"]);
            glData.time = Convert.ToInt32(gUIData["time"]);
            this.myGuildData.listPresentLog.Add(glData);
        }
    }
    
    /// <summary>
    /// Rebuilds guild chat in server order with no sorting; "time" is stored as updateTime.
    /// </summary>
    public void do_update_getGuildChatList(object netData)
    {
        //清除数据
        this.myGuildData.listGuildChat.Clear();

        List<object> gDataList = netData as List<object>;
        if (gDataList == null)
            return;
        for (int i = 0; i < gDataList.Count; ++i)
        {
            IDictionary gUIData = gDataList[i] as IDictionary;
            bsGuildChatData gChatData = new bsGuildChatData();
            gChatData.name = Convert.ToString(gUIData["name"]);
            gChatData.worldId = Convert.ToInt32(gUIData["world_id"]);
            gChatData.teamIconId = Convert.ToInt32(gUIData["avatar_id"]);
            gChatData.msgContent = Convert.ToString(gUIData["content"]);
            gChatData.updateTime = Convert.ToInt32(gUIData["time"]);
            gChatData.level = Convert.ToInt32(gUIData["level"]);

            this.myGuildData.listGuildChat.Add(gChatData);
        }
    }
    
    /// <summary>
    /// Rebuilds the list of given presents; non-list input leaves it empty.
    /// </summary>
    public void do_update_getGuildGivePresentList(object netData)
    {
        myGuildData.listGuildGivePresent.Clear();
        List<object> gDataList = netData as List<object>;
        if (gDataList == null)
            return;
        for (int i = 0; i < gDataList.Count; ++i)
        {
            IDictionary gUIData = gDataList[i] as IDictionary;
            bsGuildGivePresentData guildGivePresentData = new bsGuildGivePresentData();
            guildGivePresentData.name = Convert.ToString(gUIData["name"]);
            guildGivePresentData.realId = Convert.ToInt32(gUIData["realId"]);
            guildGivePresentData.num = Convert.ToInt32(gUIData["num"]);
            myGuildData.listGuildGivePresent.Add(guildGivePresentData);
        }
    }
    
    #endregion
    
    /// <summary>
    /// Forwards the create response unchanged to its registered listener.
    /// </summary>
    public void do_create_UnionData(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_create_UnionData"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_create_UnionData"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    
    /// <summary>
    /// Resets searchGuildData to null, then builds a new one only when d["union"] is a dictionary,
    /// so a search without a result leaves null. d is indexed without a null check, so it must be
    /// non-null even on failure codes. The callback always fires.
    /// </summary>
    public void do_search_UnionData(int returnCode, IDictionary d, packItem pack)
    {
        this.searchGuildData = null;
        IDictionary unoinData = d["union"] as IDictionary;
        if (unoinData != null)
        {
            this.searchGuildData = new bsGuildData();
            this.searchGuildData.id = Convert.ToInt32(unoinData["id"]);
            this.searchGuildData.name = Convert.ToString(unoinData["name"]);
            this.searchGuildData.iconId = Convert.ToInt32(unoinData["icon"]);
            this.searchGuildData.joinType = Convert.ToInt32(unoinData["type"]);
            this.searchGuildData.joinMinLv = Convert.ToInt32(unoinData["minLv"]);
            this.searchGuildData.joinMaxPeopleNum = Convert.ToInt32(unoinData["maxCount"]);
            this.searchGuildData.currentPeopleNum = Convert.ToInt32(unoinData["currentCount"]);
            this.searchGuildData.guildAnnoucement = Convert.ToString(unoinData["notice"]);
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_search_UnionData"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_search_UnionData"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    
    /// <summary>
    /// Forwards the join response unchanged to its registered listener.
    /// </summary>
    public void do_join_UnionData(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_join_UnionData"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_join_UnionData"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    
    /// <summary>
    /// Writes absolute counts: the indexer adds unknown ids and overwrites known ones. Example:
    /// role_item[5] = 3 and a packet entry {id: 5, qtt: 7} leave 7, not 10.
    /// </summary>
    public void do_update_item_normal(object netData)
    {
        List<object> lstObjs = netData as List<object>;
        if (lstObjs != null)
        {
            for (int i = 0, s = lstObjs.Count; i < s; i++)
            {
                IDictionary d = (IDictionary)lstObjs[i];
                int item_id = Convert.ToInt32(d["id"]);
                int item_count = Convert.ToInt32(d["qtt"]);
                this.role_item[item_id] = item_count;
            }
        }
    }
    /// <summary>
    /// Same absolute overwrite as do_update_item_normal, followed by the "do_update_item_resources"
    /// modify callback with OK. Non-list input does nothing and fires no callback.
    /// </summary>
    public void do_update_item_resources(object netData)
    {
        List<object> lstObjs = netData as List<object>;
        if (lstObjs != null)
        {
            for (int i = 0, s = lstObjs.Count; i < s; i++)
            {
                IDictionary d = (IDictionary)lstObjs[i];
                int item_id = Convert.ToInt32(d["id"]);
                int item_count = Convert.ToInt32(d["qtt"]);
                this.role_item[item_id] = item_count;
            }
            if (gameServerLinker.Ins.modifyItemCallBackList.ContainsKey("do_update_item_resources"))
            {
                modifyItemCallback mi = gameServerLinker.Ins.modifyItemCallBackList["do_update_item_resources"];
                mi((int)GameConstant.NetReturnCode.OK, string.Empty);
            }
        }
    }


    /// <summary>
    /// Walks a copy of the current pairs so the loop can write into role_fight_soul while
    /// iterating. Each soul id is looked up in msg by its decimal string, so soul 12 reads
    /// msg["12"]. A non-generic IDictionary returns null for a missing key, and
    /// Convert.ToInt32(null) is 0, so souls absent from msg drop to 0. Keys present only in msg are
    /// ignored.
    /// </summary>
    public void do_update_soul_form_net_msg(IDictionary msg)
    {
        foreach (KeyValuePair<int, int> kv in new List<KeyValuePair<int, int>>(this.role_fight_soul))
        {
            string key = kv.Key.ToString();
            int iVal = Convert.ToInt32(msg[key]);
            this.role_fight_soul[kv.Key] = iVal;
        }
    }
    
    /// <summary>
    /// Overwrites the core profile from the player-info packet and then propagates it: currencies
    /// into role_item, the guide step to bsInDaoLogicMgr, the whole packet to the shop manager, and
    /// the main role when one exists. The listener registered as "net_update_playerInfo" is then
    /// called with code 0. The packet is indexed without a null check.
    /// </summary>
    public void net_update_playerInfo(object netData)
    {
        IDictionary data = netData as IDictionary;

        this.name = data["name"].ToString();
        this.world_id = Convert.ToInt32(data["world_id"]);
        this.exp = Convert.ToInt32(data["exp"].ToString());
        this.coin = Convert.ToInt32(data["coin"].ToString());
        this.iconNameId = Convert.ToInt32(data["avatar_id"]);
        this.sta = Convert.ToInt32(data["sta"]);
        this.diamond = Convert.ToInt32(data["diamond"].ToString());
        this.merit = Convert.ToInt32(data["merit"].ToString());
        this.repute = Convert.ToInt32(data["repute"].ToString());
        this.curGameRoleCreatTime = Convert.ToInt32(data["create_time"]);

        this.food = Convert.ToInt32(data["food"].ToString());
        this.firstCharge = Convert.ToInt32(data["firstRecharge"].ToString());
        this.today_firstLogin = Convert.ToInt32(data["firstLogin"].ToString());
        this.renameNum = Convert.ToInt32(data["renameNum"].ToString());
        this.guide_step = data["guide"].ToString();
        this.lastStaUpdateTime = data["sta_update_time"].ToString();
        
        // _preLevel moves only when the level actually changes. Example: _preLevel 9 and level 10;
        // a packet with level 10 restores _preLevel to 9, while a packet with level 11 leaves
        // _preLevel at 10.
        int _preLevel = this._preLevel;
        this._preLevel = level;
        this.level = Convert.ToInt32(data["level"].ToString());
        this.vip_level = 1;
        if (this.level == this._preLevel)
            this._preLevel = _preLevel;
        
        SDKMSG.Instance.updateHtPlayerPay();
        
        // Mirrors the just-read currencies into role_item; food is keyed by attrResType.food, the
        // others by bsItemDefine ids.
        role_item[(int)bsItemDefine.item_type_id.ii_coin] = this.coin;
        role_item[(int)bsItemDefine.item_type_id.ii_merit] = this.merit;
        role_item[(int)attrResType.food] = this.food;
        role_item[(int)bsItemDefine.item_type_id.ii_diamond] = this.diamond;
        role_item[(int)bsItemDefine.item_type_id.ii_sta] = this.sta;
        role_item[(int)bsItemDefine.item_type_id.ii_repute] = this.repute;

        bsInDaoLogicMgr.Ins.updateGuideStep(this.guide_step);

        bsShangchengMgr.Ins.update_Shangcheng(netData);

        // The main role is refreshed from the same packet only when the team manager has one.
        if (bsTeamMgr.Ins.playerMain != null)
            bsRoleRunData.update_role_form_net_msg_SB(data, bsTeamMgr.Ins.playerMain);
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("net_update_playerInfo"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["net_update_playerInfo"];
            if (npicb != null)
                npicb(0, null, null);
        }
    }

    /// <summary>
    /// Applies a new avatar only on OK and only when the returned id is positive; the callback
    /// fires either way.
    /// </summary>
    public void do_setAccIcon(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            int iVal = Convert.ToInt32(d["avatar_id"]);
            if (iVal > 0)
                iconNameId = iVal;
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_setAccIcon"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_setAccIcon"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }

    /// <summary>
    /// Applies the new name only on OK; the callback fires either way.
    /// </summary>
    public void do_setAccName(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            this.name = Convert.ToString(d["name"]);
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_setAccName"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_setAccName"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }

    /// <summary>
    /// On OK, clears the locally stored usebattleItem entry and saves local storage; the callback
    /// fires either way.
    /// </summary>
    public void do_cleanBattleItem(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            LocalDoc.instance.SetInts(LocalDoc.enKey.usebattleItem, null);
            LocalDoc.instance.save();
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_cleanBattleItem"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_cleanBattleItem"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    
    /// <summary>
    /// Changes no local state and always reports OK with null data to its listener, whatever
    /// returnCode arrived.
    /// </summary>
    public void do_Refresh_paiqieQuest(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_Refresh_paiqieQuest"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_Refresh_paiqieQuest"];
            if (npicb != null)
                npicb((int)GameConstant.NetReturnCode.OK, null, null);
        }
    }

    /// <summary>
    /// On OK, finds the entries whose key equals the packet key, marks them done, zeroes their
    /// times, reapplies the template through runThisData with the packet id and appends the
    /// finishing troop ids to troopList as it stands. The listener always receives OK with null
    /// data.
    /// </summary>
    public void do_Done_paiqieQuest(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            IDictionary finish = d["finish"] as IDictionary;
            if (finish != null)
            {
                int iId = Convert.ToInt32(finish["id"]);
                int iKey = Convert.ToInt32(finish["key"]);
                List<int> troop = new List<int>(0);
                List<object> lstTroop = finish["troop"] as List<object>;
                for (int i = 0; i < lstTroop.Count; i++)
                    troop.Add(Convert.ToInt32(lstTroop[i]));
                for (int i = 0; i < this.paiqieQuestList.Count; i++)
                {
                    bsPaiqieRunData pd = this.paiqieQuestList[i];
                    if (pd.key == iKey)
                    {
                        pd.key = iKey;
                        pd.questState = (int)GameConstant.questState.isDone;
                        pd.beginTime = 0;
                        pd.endTime = 0;
                        pd.runThisData(iId);
                        for (int ii = 0; ii < troop.Count; ii++)
                            pd.troopList.Add(troop[ii]);
                    }
                }
            }
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_Done_paiqieQuest"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_Done_paiqieQuest"];
            if (npicb != null)
                npicb((int)GameConstant.NetReturnCode.OK, null, null);
        }
    }

    /// <summary>
    /// Reverses addExp from the current level and exp to find where the team stood before a gain.
    /// While exp is too small it spends it, drops one level and refills exp from that level's
    /// player_exp. Example: level 5, exp 30, addExp 100, with level 4 needing 120: 30 is spent
    /// leaving 70, level becomes 4 with exp 120, then 120 - 70 gives (4, 50). At stageMinLevel it
    /// stops with exp 0; if the lower level has no template it returns the state reached so far.
    /// </summary>
    public bsRoleLevelExpData getOriginalTeamExpData(int addExp)
    {
        bsRoleLevelExpData lvExp = new bsRoleLevelExpData();
        lvExp.level = this.level;
        lvExp.exp = this.exp;
        while (addExp > 0)
        {
            if (lvExp.exp >= addExp)
            {
                lvExp.exp -= addExp;
                addExp = 0;
            }
            else
            {
                if (lvExp.level > (int)GameConstant.stageMinLevel)
                {
                    addExp -= lvExp.exp;
                    lvExp.level--;
                    bsRoleExpData exp = bsIdBuildingMan.getRoleExpInLevel(lvExp.level);
                    if (exp == null)
                        return lvExp;
                    else
                        lvExp.exp = exp.player_exp;
                }
                else//减为1级最后一点经验时，停止计算
                {
                    lvExp.exp = 0;
                    addExp = 0;
                }
            }
        }
        return lvExp;
    }

    /// <summary>
    /// Level before the most recent level change; written by AddTeamExp and net_update_playerInfo.
    /// </summary>
    private int _preLevel;
    public int preLevel { get { return _preLevel; } }

    /// <summary>
    /// Adds exp and levels up while it exceeds the current level's player_exp, carrying the
    /// remainder. The recursive call with 0 handles several levels in one gain, and exp exactly
    /// equal to the threshold does not level up. Example: level 3 needing 100, exp 80, add 150: 230
    /// becomes level 4 with 130; at 120 needed that becomes level 5 with 10, and _preLevel ends as
    /// 4. With no template for the next level, exp is capped at threshold - 1.
    /// </summary>
    public void AddTeamExp(int teamExp)
    {
        bsRoleExpData exp = bsIdBuildingMan.getRoleExpInLevel(this.level);
        this.exp += teamExp;
        if (exp != null)
        {//升级
            if (this.exp > exp.player_exp)
            {
                bsRoleExpData nextLvEp = bsIdBuildingMan.getRoleExpInLevel(this.level + 1);
                if (nextLvEp != null)
                {
                    this.exp -= exp.player_exp;

                    _preLevel = this.level;
                    this.level = this.level + 1;
                    AddTeamExp(0);
                    SDKMSG.Instance.updateHtPlayerPay();
                }
                else
                {
                    this.exp = exp.player_exp - 1;
                }
            }
        }
        else
        {
            Debuger.LogError("bsPlayerAccountInfo AddTeamExp");
        }
    }

    /// <summary>
    /// Returns the troop exp of the last dispatch reward stored in netRewardInfo.
    /// </summary>
    public int getPaiqieTroopExp()
    {
        return this.netRewardInfo.troopExpReward;
    }

    /// <summary>
    /// Clears netRewardInfo and, on OK, fills it from the reward packet. It records the
    /// before-state of the team and of each rewarded troop member, adds items as deltas, puts runes
    /// and artifacts into the bag unless they went to mail, and removes the rewarded quest. The
    /// callback receives the packet's "status" (0 when returnCode is not OK) instead of returnCode.
    /// </summary>
    public void do_Reward_paiqieQuest(int returnCode, IDictionary d, packItem pack)
    {
        this.netRewardInfo.Clear();
        int itemState = 0;
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            int iKey = Convert.ToInt32(d["key"]);
            bsPaiqieRunData pd = null;
            for (int i = 0; i < paiqieQuestList.Count; i++)
            {
                // Only an entry that is already done and carries the packet key counts; otherwise
                // pd stays null and the template exp defaults below stay 0.
                if (paiqieQuestList[i].key == iKey && paiqieQuestList[i].questState == (int)GameConstant.questState.isDone)
                {
                    pd = paiqieQuestList[i];
                    break;
                }
            }
            itemState = Convert.ToInt32(d["status"]);
            int iDefTroopExp = 0;
            int iDefTeamExp = 0;
            if (pd != null)
            {
                iDefTroopExp = pd.tplData.troop_exp_d;
                iDefTeamExp = pd.tplData.team_exp_d;
            }
            int team_exp = Convert.ToInt32(d["exp"]);
            int troop_exp = Convert.ToInt32(d["troopExp"]);
            // The shown team exp excludes the template's base team_exp. Example: a packet exp of
            // 150 and a template team_exp of 100 give 50; without a matching quest the full 150 is
            // shown.
            this.netRewardInfo.expReward = team_exp - iDefTeamExp;
            this.netRewardInfo.troopExpReward = troop_exp;
            this.netRewardInfo.goldReward = Convert.ToInt32(d["coin"]);
            this.netRewardInfo.meritReward = Convert.ToInt32(d["merit"]);
            this.netRewardInfo.foodReward = Convert.ToInt32(d["food"]);
            this.netRewardInfo.diamondReward = Convert.ToInt32(d["diamond"]);
            int oldTeamLv = Convert.ToInt32(d["oldLv"]);
            // Rebuilds the team's level and exp from before the template exp was added by walking
            // it back through getOriginalTeamExpData.
            bsRoleLevelExpData old = this.getOriginalTeamExpData(iDefTeamExp);

            // When the server's oldLv disagrees with the rebuilt level, the server level wins and
            // exp is shown from 0. Key -1 marks the team entry, while troop members use their
            // realId.
            if (oldTeamLv != old.level)
            {
                old.level = oldTeamLv;
                old.exp = 0;
                this.netRewardInfo.oldRoleExpList.Add((int)(-1), old);
            }
            else
            {
                this.netRewardInfo.oldRoleExpList.Add((int)(-1), old);
            }

            IDictionary tempList = d["troop"] as IDictionary;
            if (tempList != null)
            {
                foreach (IDictionary item in tempList.Values)
                {
                    bsRoleLevelExpData b_old = new bsRoleLevelExpData();
                    int realId = Convert.ToInt32(item["realId"]);
                    int b_lv = Convert.ToInt32(item["level"]);
                    int b_exp = Convert.ToInt32(item["exp"]);
                    // The member's current level and exp are copied before setRoleToSmLevel and
                    // the exp assignment overwrite them, so the list holds the before values.
                    bsRoleRunData baby = bsTeamMgr.Ins.get_baby_by_realid_SB(realId);
                    if (baby != null)
                    {
                        b_old.level = baby.level;
                        b_old.exp = baby.exp;
                        this.netRewardInfo.oldRoleExpList.Add((int)(realId), b_old);

                        baby.setRoleToSmLevel(b_lv);
                        baby.exp = b_exp;
                    }
                }
            }

            // "item" and "itemResource" entries are both added as deltas to role_item and listed
            // in itemRewardList; unknown ids are inserted with the rewarded count.
            List<object> items = d["item"] as List<object>;
            if (items != null)
            {
                for (int i = 0; i < items.Count; ++i)
                {
                    IDictionary item = items[i] as IDictionary;
                    if (item != null)
                    {
                        bsItemCountData chit = new bsItemCountData();
                        netRewardInfo.itemRewardList.Add(chit);
                        chit.item_id = Convert.ToInt32(item["id"]);
                        chit.item_count = Convert.ToInt32(item["qtt"]);
                        if (this.role_item.ContainsKey(chit.item_id))
                        {
                            this.role_item[chit.item_id] += chit.item_count;
                        }
                        else
                        {
                            this.role_item.Add(chit.item_id, chit.item_count);
                        }
                    }
                }
            }
            
            List<object> itemsEx = d["itemResource"] as List<object>;
            if (itemsEx != null)
            {
                for (int i = 0; i < itemsEx.Count; ++i)
                {
                    IDictionary item = itemsEx[i] as IDictionary;
                    if (item != null)
                    {
                        bsItemCountData chit = new bsItemCountData();
                        netRewardInfo.itemRewardList.Add(chit);
                        chit.item_id = Convert.ToInt32(item["id"]);
                        chit.item_count = Convert.ToInt32(item["qtt"]);
                        if (this.role_item.ContainsKey(chit.item_id))
                        {
                            this.role_item[chit.item_id] += chit.item_count;
                        }
                        else
                        {
                            this.role_item.Add(chit.item_id, chit.item_count);
                        }
                    }
                }
            }

            List<object> rune = d["rune"] as List<object>;
            if (rune != null)
            {
                for (int i = 0; i < rune.Count; ++i)
                {
                    IDictionary r = rune[i] as IDictionary;
                    int id_d = Convert.ToInt32(r["id"]);
                    int level = Convert.ToInt32(r["level"]);
                    int pre = Convert.ToInt32(r["pre"]);
                    string uuid = Convert.ToString(r["uuid"]);
                    int mail = Convert.ToInt32(r["mail"]);
                    bsFuWenRunData fwrd = bsFuWenRunData.createFuWenRunData(id_d, pre, level, uuid);
                    if (fwrd != null)
                    {
                        // mail == 0 puts the rune straight into the bag; any other value leaves it
                        // out of the bag, but it is still listed among the rewards.
                        if (mail == 0)
                        {
                            this.myPag.addFuWenToPag(fwrd);
                        }
                        this.netRewardInfo.fuwenRewardList.Add(fwrd);
                    }
                }
            }
            List<object> artifact = d["artifact"] as List<object>;
            if (artifact != null)
            {
                for (int i = 0; i < artifact.Count; ++i)
                {
                    IDictionary a = artifact[i] as IDictionary;
                    string uuid = Convert.ToString(a["uuid"]);
                    int id_d = Convert.ToInt32(a["id"]);
                    int ent = Convert.ToInt32(a["ent"]);
                    int pos = Convert.ToInt32(a["pos"]);
                    int mail = Convert.ToInt32(a["mail"]);
                    bsRoleEquitmentRunData ed = bsRoleEquitmentRunData.createEquitmentRunData(id_d, ent, pos, uuid);
                    if (ed != null)
                    {
                        if (mail == 0)
                        {
                            this.myPag.addShengqiToPag(ed);
                        }
                        this.netRewardInfo.shengqiRewardList.Add(ed);
                    }
                }
            }
            
            // Removal runs after all rewards are applied, and only when a done entry with the key
            // was found.
            if (pd != null)
            {
                this.paiqieQuestList.Remove(pd);
            }
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_Reward_paiqieQuest"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_Reward_paiqieQuest"];
            if (npicb != null)
                npicb(itemState, null, null);
        }
    }

    /// <summary>
    /// On OK, moves the entries with the packet key to the doing state with the new begin and end
    /// times and appends the troop ids. It then adds the replacement "new" quest, if any, and
    /// refreshes paiqianNum. The callback receives the real returnCode.
    /// </summary>
    public void do_Begin_paiqieQuest(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            IDictionary going = d["going"] as IDictionary;
            if (going != null)
            {
                int iId = Convert.ToInt32(going["id"]);
                int iKey = Convert.ToInt32(going["key"]);
                long iBegin = Convert.ToInt64(going["begin"]);
                long iEnd = Convert.ToInt64(going["end"]);
                List<int> troop = new List<int>(0);
                List<object> lstTroop = going["troop"] as List<object>;
                for (int i = 0; i < lstTroop.Count; i++)
                    troop.Add(Convert.ToInt32(lstTroop[i]));
                for (int i = 0; i < this.paiqieQuestList.Count; i++)
                {
                    bsPaiqieRunData pd = this.paiqieQuestList[i];
                    if (pd.key == iKey)
                    {
                        pd.key = iKey;
                        pd.questState = (int)GameConstant.questState.isDoing;
                        pd.beginTime = iBegin;
                        pd.endTime = iEnd;
                        pd.runThisData(iId);
                        for (int ii = 0; ii < troop.Count; ii++)
                            pd.troopList.Add(troop[ii]);
                    }
                }
            }
            IDictionary nw = d["new"] as IDictionary;
            if (nw != null)
            {
                int iId = Convert.ToInt32(nw["id"]);
                int iKey = Convert.ToInt32(nw["key"]);
                int iDruation = Convert.ToInt32(nw["duration"]);
                bsPaiqieRunData pd = bsPaiqieRunData.createQuestRunData(iId, (int)GameConstant.questState.isNew, null, 0, iDruation);
                if (pd != null)
                {
                    pd.key = iKey;
                    paiqieQuestList.Add(pd);
                }
            }
            IDictionary log = d["log"] as IDictionary;
            if (log != null)
                paiqianNum = Convert.ToInt32(log["times"]);
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_Begin_paiqieQuest"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_Begin_paiqieQuest"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }

    /// <summary>
    /// Clears netRewardInfo and, on OK, applies crafted output. "itemResource" entries go into
    /// itemRewardList and "item" entries into resRewardList, both added to role_item as deltas.
    /// Artifacts with mail == 0 go into the bag, and every created artifact is listed in
    /// shengqiRewardList.
    /// </summary>
    public void do_workshop_Make(int returnCode, IDictionary d, packItem pack)
    {
        this.netRewardInfo.Clear();
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            List<object> itemsEx = d["itemResource"] as List<object>;
            if (itemsEx != null)
            {
                for (int i = 0; i < itemsEx.Count; ++i)
                {
                    IDictionary item = itemsEx[i] as IDictionary;
                    if (item != null)
                    {
                        bsItemCountData chit = new bsItemCountData();
                        netRewardInfo.itemRewardList.Add(chit);
                        chit.item_id = Convert.ToInt32(item["id"]);
                        chit.item_count = Convert.ToInt32(item["qtt"]);
                        if (this.role_item.ContainsKey(chit.item_id))
                        {
                            this.role_item[chit.item_id] += Convert.ToInt32(item["qtt"]);
                        }
                        else
                        {
                            this.role_item.Add(chit.item_id, chit.item_count);
                        }
                    }
                }
            }
            List<object> rune = d["item"] as List<object>;
            if (rune != null)
            {
                for (int i = 0; i < rune.Count; ++i)
                {
                    IDictionary item = rune[i] as IDictionary;
                    if (item != null)
                    {
                        bsItemCountData chit = new bsItemCountData();
                        netRewardInfo.resRewardList.Add(chit);
                        chit.item_id = Convert.ToInt32(item["id"]);
                        chit.item_count = Convert.ToInt32(item["qtt"]);
                        if (this.role_item.ContainsKey(chit.item_id))
                        {
                            this.role_item[chit.item_id] += Convert.ToInt32(item["qtt"]);
                        }
                        else
                        {
                            this.role_item.Add(chit.item_id, chit.item_count);
                        }
                    }
                }
            }
            List<object> artifact = d["artifact"] as List<object>;
            if (artifact != null)
            {
                for (int i = 0; i < artifact.Count; ++i)
                {
                    IDictionary a = artifact[i] as IDictionary;
                    string uuid = Convert.ToString(a["uuid"]);
                    int id_d = Convert.ToInt32(a["id"]);
                    int ent = Convert.ToInt32(a["ent"]);
                    int pos = Convert.ToInt32(a["pos"]);
                    int mail = Convert.ToInt32(a["mail"]);
                    bsRoleEquitmentRunData ed = bsRoleEquitmentRunData.createEquitmentRunData(id_d, ent, pos, uuid);
                    if (ed != null)
                    {
                        if (mail == 0)
                        {
                            this.myPag.addShengqiToPag(ed);
                        }
                        this.netRewardInfo.shengqiRewardList.Add(ed);
                    }
                }
            }
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_workshop_Make"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_workshop_Make"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    /// <summary>
    /// Applies the same item deltas and bag additions as do_workshop_Make but records nothing in
    /// netRewardInfo and calls no listener.
    /// </summary>
    public void do_OnSale_Finish(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            List<object> itemsEx = d["itemResource"] as List<object>;
            if (itemsEx != null)
            {
                for (int i = 0; i < itemsEx.Count; ++i)
                {
                    IDictionary item = itemsEx[i] as IDictionary;
                    if (item != null)
                    {
                        bsItemCountData chit = new bsItemCountData();
                        chit.item_id = Convert.ToInt32(item["id"]);
                        chit.item_count = Convert.ToInt32(item["qtt"]);
                        if (this.role_item.ContainsKey(chit.item_id))
                        {
                            this.role_item[chit.item_id] += Convert.ToInt32(item["qtt"]);
                        }
                        else
                        {
                            this.role_item.Add(chit.item_id, chit.item_count);
                        }
                    }
                }
            }
            List<object> rune = d["item"] as List<object>;
            if (rune != null)
            {
                for (int i = 0; i < rune.Count; ++i)
                {
                    IDictionary item = rune[i] as IDictionary;
                    if (item != null)
                    {
                        bsItemCountData chit = new bsItemCountData();
                        chit.item_id = Convert.ToInt32(item["id"]);
                        chit.item_count = Convert.ToInt32(item["qtt"]);
                        if (this.role_item.ContainsKey(chit.item_id))
                        {
                            this.role_item[chit.item_id] += Convert.ToInt32(item["qtt"]);
                        }
                        else
                        {
                            this.role_item.Add(chit.item_id, chit.item_count);
                        }
                    }
                }
            }
            List<object> artifact = d["artifact"] as List<object>;
            if (artifact != null)
            {
                for (int i = 0; i < artifact.Count; ++i)
                {
                    IDictionary a = artifact[i] as IDictionary;
                    string uuid = Convert.ToString(a["uuid"]);
                    int id_d = Convert.ToInt32(a["id"]);
                    int ent = Convert.ToInt32(a["ent"]);
                    int pos = Convert.ToInt32(a["pos"]);
                    int mail = Convert.ToInt32(a["mail"]);
                    bsRoleEquitmentRunData ed = bsRoleEquitmentRunData.createEquitmentRunData(id_d, ent, pos, uuid);
                    if (ed != null)
                    {
                        if (mail == 0)
                        {
                            this.myPag.addShengqiToPag(ed);
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// On OK, adds each "itemResouce" entry, using that exact key, as a delta to the current
    /// player's role_item, reached through gameServerLinker.Ins.curPlayerInfo. curMsynth is
    /// replaced on each pass and ends holding the last entry. The callback fires either way.
    /// </summary>
    public void do_workshop_msynth(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            List<object> arr = d["itemResouce"] as List<object>;
            foreach(object o in arr)
            {
                IDictionary data = o as IDictionary;
                int id = Convert.ToInt32(data["id"]);
                int count = Convert.ToInt32(data["qtt"]);
                this.curMsynth = new bsItemCountData();
                this.curMsynth.item_id = id;
                this.curMsynth.item_count = count;
                // Each entry adds qtt to the item count; an id not yet in role_item is added.
                if (gameServerLinker.Ins.curPlayerInfo.role_item.ContainsKey(id))
                    gameServerLinker.Ins.curPlayerInfo.role_item[id] += count;
                else
                    gameServerLinker.Ins.curPlayerInfo.role_item.Add(id, count);
            }
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_workshop_msynth"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_workshop_msynth"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
        
    }

    /// <summary>
    /// On OK, makes sure the studied recipe id is in haveForgeList and marks a matching
    /// needStudyForgeList entry as study_done; that entry stays in the list. The callback fires
    /// either way.
    /// </summary>
    public void do_workshop_Study(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            int iId = Convert.ToInt32(d["id"]);
            bsForgeRunData fd = null;
            for (int i = 0; i < haveForgeList.Count; ++i)
            {
                if (haveForgeList[i].tplData.id_d == iId)
                {
                    fd = haveForgeList[i];
                    break;
                }
            }
            if (fd == null)
            {
                fd = bsForgeRunData.createForgeRunData(iId, (int)GUITypeId.study_doing);
                if (fd != null)
                {
                    haveForgeList.Add(fd);
                }
            }
            fd = null;
            for (int i = 0; i < needStudyForgeList.Count; ++i)
            {
                if (needStudyForgeList[i].tplData.id_d == iId)
                {
                    fd = needStudyForgeList[i];
                    fd.useStudyStatus = (int)GUITypeId.study_done;
                    break;
                }
            }
        }
        
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_workshop_Study"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_workshop_Study"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }

    /// <summary>
    /// Works like do_workshop_Make and then removes the smelted equipment named in "param", a
    /// '|'-separated list of ids. Example: "a|b" calls removeEquip("a") and then removeEquip("b").
    /// </summary>
    public void do_workshop_smelt(int returnCode, IDictionary d, packItem pack)
    {
        this.netRewardInfo.Clear();
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            List<object> itemsEx = d["itemResource"] as List<object>;
            if (itemsEx != null)
            {
                for (int i = 0; i < itemsEx.Count; ++i)
                {
                    IDictionary item = itemsEx[i] as IDictionary;
                    if (item != null)
                    {
                        bsItemCountData chit = new bsItemCountData();
                        netRewardInfo.itemRewardList.Add(chit);
                        chit.item_id = Convert.ToInt32(item["id"]);
                        chit.item_count = Convert.ToInt32(item["qtt"]);
                        if (this.role_item.ContainsKey(chit.item_id))
                        {
                            this.role_item[chit.item_id] += Convert.ToInt32(item["qtt"]);
                        }
                        else
                        {
                            this.role_item.Add(chit.item_id, chit.item_count);
                        }
                    }
                }
            }
            List<object> rune = d["item"] as List<object>;
            if (rune != null)
            {
                for (int i = 0; i < rune.Count; ++i)
                {
                    IDictionary item = rune[i] as IDictionary;
                    if (item != null)
                    {
                        bsItemCountData chit = new bsItemCountData();
                        netRewardInfo.resRewardList.Add(chit);
                        chit.item_id = Convert.ToInt32(item["id"]);
                        chit.item_count = Convert.ToInt32(item["qtt"]);
                        if (this.role_item.ContainsKey(chit.item_id))
                        {
                            this.role_item[chit.item_id] += Convert.ToInt32(item["qtt"]);
                        }
                        else
                        {
                            this.role_item.Add(chit.item_id, chit.item_count);
                        }
                    }
                }
            }
            List<object> artifact = d["artifact"] as List<object>;
            if (artifact != null)
            {
                for (int i = 0; i < artifact.Count; ++i)
                {
                    IDictionary a = artifact[i] as IDictionary;
                    string uuid = Convert.ToString(a["uuid"]);
                    int id_d = Convert.ToInt32(a["id"]);
                    int ent = Convert.ToInt32(a["ent"]);
                    int pos = Convert.ToInt32(a["pos"]);
                    int mail = Convert.ToInt32(a["mail"]);
                    bsRoleEquitmentRunData ed = bsRoleEquitmentRunData.createEquitmentRunData(id_d, ent, pos, uuid);
                    if (ed != null)
                    {
                        if (mail == 0)
                        {
                            this.myPag.addShengqiToPag(ed);
                        }
                        this.netRewardInfo.shengqiRewardList.Add(ed);
                    }
                }
            }
            string param = Convert.ToString(d["param"]);
            if (param != null)
            {
                string[] paramsArr = param.Split('|');
                if (paramsArr != null)
                {
                    for (int i = 0; i < paramsArr.Length; i++)
                    {
                        this.myPag.removeEquip(paramsArr[i]);
                    }
                }
            }
            
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_workshop_smelt"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_workshop_smelt"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }

    /// <summary>
    /// On OK, asks speakSys to request its gate; otherwise it logs the code. The listener is called
    /// in both cases.
    /// </summary>
    public void net_get_playerInfo(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            speakSys.Ins.ask_speak_gate();
        }
        else
        {
            Debuger.LogError("请求角色信息返回错误r: " + returnCode);
        }
        
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("net_get_playerInfo"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["net_get_playerInfo"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }

    /// <summary>
    /// Logs any code other than OK and always forwards the response to its listener.
    /// </summary>
    public void do_create_avatar(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode != (int)GameConstant.NetReturnCode.OK)
        {
            Debuger.LogError("创建角色返回错误r: " + returnCode);
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_create_avatar"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_create_avatar"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }

    /// <summary>
    /// Clears both ranking lists first, so a failed request leaves them empty, then rebuilds them
    /// from "rank" and "lastWeek". Each player's "troopStatus" is read twice: once into the
    /// parallel roleIdList, roleLvList and roleStarList, and once into full role objects in heros.
    /// Index i refers to the same hero in all four lists. The icon name stays unset when the avatar
    /// template is not found.
    /// </summary>
    public void do_battle_view_scoreRange(int returnCode, IDictionary d, packItem pack)
    {
        //清除数据
        this.battleRangeList.Clear();
        this.lastBattleRangeList.Clear();
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            IList<object> rankData = d["rank"] as IList<object>;
            IList<object> lastWeekData = d["lastWeek"] as IList<object>;
            if (rankData != null)
            {
                for (int i = 0; i < rankData.Count; ++i)
                {
                    IDictionary one = rankData[i] as IDictionary;
                    bsBattleRangeData rangeData = new bsBattleRangeData();
                    this.battleRangeList.Add(rangeData);
                    rangeData.playerId = Convert.ToInt32(one["id"]);
                    rangeData.rank = Convert.ToInt32(one["rank"]);
                    rangeData.lv = Convert.ToInt32(one["level"]);
                    rangeData.playerName = Convert.ToString(one["name"]);
                    bsPlayerIconData iconData = bsIdBuildingMan.getPlayerIconDataTpl(Convert.ToInt32(one["avatar_id"]));
                    if (iconData != null)
                    {
                        rangeData.playerIconName = iconData.icon_name_d;
                    }
                    
                    IList<object> troopStatus = one["troopStatus"] as IList<object>;
                    if (troopStatus != null)
                    {
                        for (int ai = 0; ai < troopStatus.Count; ++ai)
                        {
                            IDictionary heroStatus = troopStatus[ai] as IDictionary;
                            
                            rangeData.roleIdList.Add(Convert.ToInt32(heroStatus["realId"]));
                            rangeData.roleLvList.Add(Convert.ToInt32(heroStatus["level"]));
                            rangeData.roleStarList.Add(Convert.ToInt32(heroStatus["star"]));
                        }
                    }
                    
                    rangeData.heros = new List<bsRoleRunData>();
                    if (troopStatus != null)
                    {
                        for (int ai = 0; ai < troopStatus.Count; ++ai)
                        {
                            IDictionary heroStatus = troopStatus[ai] as IDictionary;
                            
                            bsRoleRunData rd = bsRoleRunData.create_role_form_net_msg_SB(heroStatus);
                            rangeData.heros.Add(rd);
                        }
                    }
                }
            }
            if (lastWeekData != null)
            {
                
                for (int i = 0; i < lastWeekData.Count; ++i)
                {
                    IDictionary one = lastWeekData[i] as IDictionary;
                    bsBattleRangeData rangeData = new bsBattleRangeData();
                    this.lastBattleRangeList.Add(rangeData);
                    rangeData.playerId = Convert.ToInt32(one["id"]);
                    rangeData.rank = Convert.ToInt32(one["rank"]);
                    rangeData.lv = Convert.ToInt32(one["level"]);
                    rangeData.playerName = Convert.ToString(one["name"]);
                    bsPlayerIconData iconData = bsIdBuildingMan.getPlayerIconDataTpl(Convert.ToInt32(one["avatar_id"]));
                    if (iconData != null)
                    {
                        rangeData.playerIconName = iconData.icon_name_d;
                    }
                    IList<object> troopStatus = one["troopStatus"] as IList<object>;
                    if (troopStatus != null)
                    {
                        for (int ai = 0; ai < troopStatus.Count; ++ai)
                        {
                            IDictionary heroStatus = troopStatus[ai] as IDictionary;
                            
                            rangeData.roleIdList.Add(Convert.ToInt32(heroStatus["realId"]));
                            rangeData.roleLvList.Add(Convert.ToInt32(heroStatus["level"]));
                            rangeData.roleStarList.Add(Convert.ToInt32(heroStatus["star"]));
                        }
                    }

                    rangeData.heros = new List<bsRoleRunData>();
                    if (troopStatus != null)
                    {
                        for (int ai = 0; ai < troopStatus.Count; ++ai)
                        {
                            IDictionary heroStatus = troopStatus[ai] as IDictionary;
                            
                            bsRoleRunData rd = bsRoleRunData.create_role_form_net_msg_SB(heroStatus);
                            rangeData.heros.Add(rd);
                        }
                    }
                }
            }
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_battle_view_scoreRange"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_battle_view_scoreRange"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    
    /// <summary>
    /// Forwards the response unchanged to its registered listener.
    /// </summary>
    public void do_pvp_init(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_pvp_init"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_pvp_init"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }

    /// <summary>
    /// Forwards the response unchanged to its registered listener.
    /// </summary>
    public void do_welfare_init(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_welfare_init"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_welfare_init"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    
    /// <summary>
    /// On OK, hands the packet to bsMailMgr.getHuowu. The listener is looked up under
    /// "do_welfare_receive", which is spelled differently from this method's name.
    /// </summary>
    public void do_welfare_reveive(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            bsMailMgr.Ins.getHuowu(d);
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_welfare_receive"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_welfare_receive"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
    
    /// <summary>
    /// On OK, hands the packet to bsMailMgr.getHuowu, then forwards the response to the listener
    /// registered as "do_reward_receive".
    /// </summary>
    public void do_reward_receive(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)GameConstant.NetReturnCode.OK)
        {
            bsMailMgr.Ins.getHuowu(d);
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_reward_receive"))
        {
            packItemCallback npicb = gameServerLinker.Ins.netPackItemCallBackList["do_reward_receive"];
            if (npicb != null)
                npicb(returnCode, d, pack);
        }
    }
}
