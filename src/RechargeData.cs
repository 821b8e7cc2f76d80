/*
 * Keeps recharge product and purchase records, the item and battle soul template registries, and
 * the handlers for item sell and use replies. bsRechargeMgr and bsResourceAndItem are lazily
 * created singletons reached through Ins. Each server update rebuilds the recharge list by pairing
 * every entry with its template from bsIdBuildingMan. Item templates are added one at a time and
 * found by linear search. bsItemData.initTable decodes the icon string and the numeric sources
 * list into sprite names and GetWay entries, and item use replies fill the shared rewardBuff
 * before the callback registered under the same name on gameServerLinker is invoked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 充值数据   GoogleDataBase
/// </summary>
public class bsRechargeData
{
    public int id;
    public int type;
    public int amount;
    public float price;
    public string image_name = string.Empty;
    public string description = string.Empty;
    public string name = string.Empty;
    public string productID = string.Empty;

    public float ratio;
    public int realCount;
    public int first_recharge_bonus;
    public string first_recharge_description = string.Empty;
}

/// <summary>
/// 充值运行数据 10-17
/// </summary>
public class bsRechargeRunData
{
    public int _id;
    public int _buyTimes;
    public int _lastBuyTime;

    /// <summary>
    /// The template this purchase record belongs to. do_update_rechargeData never stores a record
    /// whose template lookup failed, so this is non-null for every record built there.
    /// </summary>
    public bsRechargeData _data;
}
/// <summary>
/// 充值记录
/// </summary>
public class bsRechargeMgr
{
    private static bsRechargeMgr _ins = null;

    /// <summary>
    /// Holds only records that found a template, and each update rebuilds it in full.
    /// </summary>
    public List<bsRechargeRunData> rechargeList = new List<bsRechargeRunData>(0);

    /// <summary>
    /// The first read builds the manager and runs init, which empties the list; later reads return
    /// that same object.
    /// </summary>
    public static bsRechargeMgr Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new bsRechargeMgr();
                _ins.init();
            }
            return _ins;
        }
    }
    public void init()
    {
        rechargeList.Clear();
    }
    public void clearAll()
    {
        rechargeList.Clear();
    }
    /// <summary>
    /// Replaces the whole list with the server's snapshot. The list is cleared before the null
    /// check, so a netData that is not a List&lt;object&gt; leaves the list empty. Each element is
    /// read as a dictionary with id, buyTimes and lastBuyTime keys.
    /// </summary>
    public void do_update_rechargeData(object netData)
    {
        List<object> data = netData as List<object>;
        rechargeList.Clear();
        if (data != null)
        {
            for (int i = 0; i < data.Count; i++)
            {
                IDictionary rechargeData = data[i] as IDictionary;

                int id = Convert.ToInt32(rechargeData["id"]);
                bsRechargeData tpl = bsIdBuildingMan.getRechargeTplList(id);
                // Entries whose id has no recharge template are dropped without any log, so the
                // list can end up shorter than the server data.
                if (tpl == null)
                    continue;
                bsRechargeRunData runData = new bsRechargeRunData();
                runData._id = id;
                runData._buyTimes = Convert.ToInt32(rechargeData["buyTimes"]);
                runData._lastBuyTime = Convert.ToInt32(rechargeData["lastBuyTime"]);
                runData._data = tpl;

                rechargeList.Add(runData);
            }
        }
    }
}

public class bsItemDefine
{
    public enum item_type_id
    {
        ii_none = 0,

        ii_coin = 1,
        ii_repute = 2,
        ii_merit = 3,
        ii_diamond = 4,
        ii_sta = 5,
        ii_soul = 6,
        ii_jnd=7,

        ii_union_coin=8,
        ii_yz_coin=9,
        ii_unionScore=10,

        item_resource_begin_id = 5000,
        ii_ore_2 = 5001,        ii_ore_3 = 5002,           ii_ore_4 = 5003,
        ii_ore_5 = 5004,       

        ii_scroll_1 = 5005,    ii_scroll_2 = 5006,        ii_scroll_3 = 5007,      ii_scroll_4 = 5008,    ii_scroll_5 = 5009,
        ii_resource_rune_begin = 5010,  
        ii_resource_rune_end   = 5100,
        ii_resource_soul_id_begin = 6000,
        ii_resource_soul_id_end   = 6100,
    }

    public enum item_category
    {
        ic_ore=1,
        ic_rune=2,
        ic_scroll=3 ,
        /// <summary>
        /// The values skip 4, so casting 4 to item_category gives an unnamed value rather than a
        /// listed member.
        /// </summary>
        ic_spirit=5,
        ic_essence=6,
        ic_fushi=7,
        ic_huizhang=8
    }

    public enum item_target_type
    {
        itt_none = 0,
        itt_theMe = 1,
        itt_baby = 2
    }

    public enum item_use_condition
    {
        iuc_none = 0,
        iuc_me_lvl = 1,
        iuc_me_baby_lvl = 2,
        iuc_skill_lvl = 3,
        iuc_power = 4,
        iuc_renown = 5,
        iuc_exploit = 6,
        iuc_diamond = 7,
        iuc_job_ID = 8,
        iuc_user_type = 9,
        icu_baby_type = 10,
    }

    public enum item_using_type
    {
        iut_none = 0,
        iut_bigGift = 1,
        iut_diamand = 2,
        iut_coin = 3,
        iut_power = 4,
        iut_exp_card = 5,
        iut_exp_ball = 6,
        iut_hero_token = 7,
        iut_merit = 8,
        iut_skill_book = 9,
        iut_scroll = 10,
        iut_ore = 11,
        iut_qkl=12,
        iut_zdhj = 13,
        iut_zawu = 14,
        iut_jnd = 15,
        iut_zhd=16,
        iut_xlb=17
    }
}

public class bsBattleSoul
{
    public int shopId;

    public int roldId;

    public int soul;

    public int soul_id;

    public int can_use_comSoul;

}

public class bsItemCountData
{
    public int item_id;
    public int item_count;
    /// <summary>
    /// Neither constructor sets max, so it stays 0 unless it is assigned afterwards.
    /// </summary>
    public int max;

    public bsItemCountData()
    {

    }
    public bsItemCountData(int id,int count)
    {
        item_id = id;
        item_count = count;
    }
}

public class bsItemData
{
    public int id;
    public string icon;
    public string name;
    public int quality;
    public int using_type;
    public string propType;
    public int typeItemOrRes;
    public float using_param;
    public bsItemDefine.item_use_condition condition_type;
    public float limit_param;
    public string describe;
    public bool is_visible;
    public int price;
    public int type;
    public int limit;
    public int reward_id;
    public int is_can_use;
    public int can_sale;
    public int number;
    public int rune_type;

    public string using_param2=string.Empty;
    /// <summary>
    /// Starts at 20 unless it is overwritten after construction.
    /// </summary>
    public int layer_count=20;
    public string sources = string.Empty;

    public int[] sources_od;
    public List<int> list_productin = new List<int>();
    public string icon_atlas=string.Empty;
    public string icon_spriteName =string.Empty;
    public string icon_spriteName_small =string.Empty;
    public List<bsRoleEquitmentData.GetWay> listGetWay;

    /// <summary>
    /// Must be called after icon and sources are filled. It builds listGetWay anew on each call, so
    /// calling it again replaces the entries rather than appending to them.
    /// </summary>
    public void initTable()
    {
        string[] rewardList = bsStrAnsy.strTrans_Dot_String(icon,',');
        
        // Same layout rules as the quest icon string. For example, "atlasA,smallB" sets the atlas
        // and the small sprite and leaves icon_spriteName empty, while a three-part string puts
        // the large sprite name last.
        switch (rewardList.Length)
		{
			case 1 :
                icon_spriteName = rewardList[0];
                icon_atlas = string.Empty;
                icon_spriteName_small = string.Empty;
				break;
			case 2 :
                icon_spriteName = string.Empty;
                icon_atlas = rewardList[0];
                icon_spriteName_small = rewardList[1];
				break;
			case 3 :
                icon_spriteName = rewardList[2];
                icon_atlas = rewardList[0];
                icon_spriteName_small = rewardList[1];
				break;
			default :
                icon_spriteName = string.Empty;
                icon_atlas = string.Empty;
                icon_spriteName_small = string.Empty;
				break;
		}
        // sources holds comma-separated integer codes, and each code yields at most one GetWay.
        sources_od = bsStrAnsy.strTrans_Dot_Int(sources, ',');

        listGetWay = new List<bsRoleEquitmentData.GetWay>();
        for (int i=0;i<sources_od.Length;i++ )
        {
            // Integer division sends codes from 10000 to 19999 to a battle way whose parameter is
            // the remainder, so 10205 gives e_battle with 205. Codes outside that band go through
            // the switch below and always use parameter 0.
            int type = sources_od[i] / 10000;
            if (type == 1)
            {
                bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_battle, sources_od[i] % 10000);
                listGetWay.Add(way);
            }
            else
            {
                // Each listed code maps to exactly one eForm. Both 20050 and 20051 map to e_store,
                // and 3000 adds an e_none entry. An unlisted code adds nothing, so listGetWay can
                // be shorter than sources_od.
                switch (sources_od[i])
                {
                    case 20000:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_BattleMap0, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20001:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_BattleMap1, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20002:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_BattleMap2, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20003:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_BattleMap3, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20011:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_altarCall, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20012:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_altarMake, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20021:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_factory, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20022:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_factory_sm, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20023:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_factory_fo, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20030:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_mine, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20050:
                    case 20051:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_store, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20052:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_store_honor, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20053:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_store_pre, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20060:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_activity, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20040:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_tower, 0);
                            listGetWay.Add(way);
                        }
                        break;

                    case 20031:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_mine_clollect, 0);
                            listGetWay.Add(way);
                        }
                        break;

                    case 20061:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_activity_role, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20062:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_activity_die, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20063:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_activity_boss, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20064:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_activity_Gob, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20101:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_Synthesis, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20071:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_builetin, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20081:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_Guild_info, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20082:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_Guild_pres, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20083:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_Guild_mess, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20091:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_pvp_normal, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20092:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_pvp_season, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20110:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_friends, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20121:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_attend_info, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20122:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_attend_awake, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 20123:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_attdnd_evolve, 0);
                            listGetWay.Add(way);
                        }
                        break;
                    case 3000:
                        {
                            bsRoleEquitmentData.GetWay way = new bsRoleEquitmentData.GetWay(bsRoleEquitmentData.GetWay.eForm.e_none, 0);
                            listGetWay.Add(way);
                        }
                        break;

                    default:
                        break;
                }
            }
        }
    }
}

public class bsResourceAndItem
{
    private static bsResourceAndItem _ins = null;
    /// <summary>
    /// Scratch holder for the rewards from the latest item use. do_use_item clears it on every
    /// call, so readers must take its contents before the next reply arrives.
    /// </summary>
    public tempRewardInfo rewardBuff = new tempRewardInfo();
    public List<bsBattleSoul> battleSoulTplList = new List<bsBattleSoul>(0);
    public List<bsItemData> itemDataTplList = new List<bsItemData>(0);

    /// <summary>
    /// Lazily created on first read; unlike bsRechargeMgr, no init step runs here.
    /// </summary>
    public static bsResourceAndItem Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new bsResourceAndItem();
            }
            return _ins;
        }
    }
    /// <summary>
    /// There is no duplicate check. Adding two templates with the same id keeps both, and the
    /// lookups below return the one added first.
    /// </summary>
    public void addItemResource(bsItemData item)
    {
        itemDataTplList.Add(item);
    }
    /// <summary>
    /// A linear scan that returns the first template whose using_type matches, or null if none
    /// does.
    /// </summary>
    public bsItemData getItemByUsingtype(int usingtype)
    {
        for (int i = 0; i < itemDataTplList.Count; ++i)
        {
            if (usingtype == itemDataTplList[i].using_type)
                return itemDataTplList[i];
        }
        return null;
    }
    public bsItemData getItemResourceTpl(int itemId)
    {
        for (int i = 0; i < itemDataTplList.Count; ++i)
        {
            if (itemId == itemDataTplList[i].id)
                return itemDataTplList[i];
        }
        return null;
    }
    //根据物品的类型获取当前物品列表
    public List<bsItemData> GetSpecifiedItem(int type)
    {
        List<bsItemData> list = new List<bsItemData>();
        // Iterates the list of the shared instance through Ins, not this object's own list; the
        // two are the same when called on Ins. Returns a new list, which is empty when no item has
        // the type.
        foreach (bsItemData item in Ins.itemDataTplList)
        {
            if (item.type == type)
                list.Add(item);
        }
        return list;
    }
    //根据item.using_type = role.id获取图物品
    public bsItemData GetResItemByRoleId(int id)
    {
        // Same match as getItemByUsingtype: returns the first template whose using_type equals the
        // given id, or null, and reads from the Ins instance.
        foreach (bsItemData item in Ins.itemDataTplList)
        {
            if (item.using_type == id)
                return item;
        }
        return null;
    }
    
    public void addBattleSoulTpl(bsBattleSoul bs)
    {
        battleSoulTplList.Add(bs);
    }
    /// <summary>
    /// Matches on soul_id, not on shopId or roldId; the first match wins.
    /// </summary>
    public bsBattleSoul getBattleSoulTpl(int soulId)
    {
        for (int i = 0; i < battleSoulTplList.Count; ++i)
        {
            if (soulId == battleSoulTplList[i].soul_id)
                return battleSoulTplList[i];
        }
        return null;
    }

    /// <summary>
    /// Does no processing of its own. It forwards the reply to the callback registered under
    /// "do_sell_item" and drops the reply if none is registered.
    /// </summary>
    public void do_sell_item(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_sell_item"))
        {
            packItemCallback back = gameServerLinker.Ins.netPackItemCallBackList["do_sell_item"];
            back(returnCode, d, pack);
        }
    }

    public void do_use_item(int returnCode, IDictionary d, packItem pack)
    {
        // Cleared before returnCode is checked, so a failed use leaves the buffer empty rather
        // than holding earlier rewards.
        rewardBuff.Clear();
        // Rewards are parsed only for the ok code with a non-null reply, but the callback below
        // still runs for every code.
        if (returnCode == (int)GameConstDefine.do_use_item.do_use_item_ok) 
        {
            if (d != null)
            {
                // artifact must be a List<object> of dictionaries; any other type, or a null
                // value, skips this block.
                List<object> shenqiList = d["artifact"] as List<object>;
                if (shenqiList != null)
                {
                    for (int i = 0; i < shenqiList.Count; ++i)
                    {
                        IDictionary shenqiData = shenqiList[i] as IDictionary;
                        string uuid = Convert.ToString(shenqiData["uuid"]);
                        int id = Convert.ToInt32(shenqiData["id"]);
                        int entity = Convert.ToInt32(shenqiData["ent"]);
                        int position = Convert.ToInt32(shenqiData["pos"]);
                        int mail = Convert.ToInt32(shenqiData["mail"]);

                        // Each artifact becomes an equipment run instance. An entry for which
                        // createEquitmentRunData returns null is skipped entirely and is neither
                        // added to the bag nor recorded.
                        bsRoleEquitmentRunData shenqiRun = bsRoleEquitmentRunData.createEquitmentRunData(id, entity, position, uuid);
                        if (shenqiRun != null)
                        {
                            // When mail is 0 the artifact is also added to the player's bag; with
                            // any other value it is only recorded in rewardBuff.
                            if (mail == 0)
                            {
                                gameServerLinker.Ins.curPlayerInfo.myPag.addShengqiToPag(shenqiRun);
                            }
                            rewardBuff.shengqiRewardList.Add(shenqiRun);
                        }
                    }
                }

                // Read as IList<object>, so an object array is accepted here as well as a
                // List<object>. Each entry supplies an id and a quantity under the qtt key.
                IList<object> resourceList = d["itemResource"] as IList<object>;
                if (resourceList != null)
                {
                    for (int i = 0; i < resourceList.Count; ++i)
                    {
                        IDictionary resourceData = resourceList[i] as IDictionary;

                        int resId = Convert.ToInt32(resourceData["id"]);
                        int resCount = Convert.ToInt32(resourceData["qtt"]);

                        bsItemCountData resIc = new bsItemCountData();
                        resIc.item_id = resId;
                        resIc.item_count = resCount;
                        rewardBuff.resRewardList.Add(resIc);
                    }
                }
            }
        }
        
        // Runs after rewardBuff is filled, so the callback can read the parsed rewards. It is
        // skipped when nothing is registered under "do_use_item".
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_use_item"))
        {
            packItemCallback back = gameServerLinker.Ins.netPackItemCallBackList["do_use_item"];
            back(returnCode, d, pack);
        }
    }
}
