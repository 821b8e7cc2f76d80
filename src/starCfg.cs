/*
 * Loads star rules, per-quality evolution cost tables and role exchange prices from one config
 * JSON. init calls the base init first, then fills the evolve map, the star list with its growth
 * modifiers, and the exchange list. The evolve, soul, growth and exchange arrays must all be
 * present. The highest star value read replaces the default max, and GetEvolveData, get_rule and
 * get_exchange_role answer later queries from these collections, returning null when nothing
 * matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class starRule
{
    public int star;
    public int activate;
    public int upgrade;
    public int merge;

    /// <summary>
    /// Filled from growth by list position, not by star value; stays 0 for rules beyond the end of
    /// the growth array.
    /// </summary>
    public float modfiy;
}

public class exchangeRole
{
    public int id = -1;
    public int qlevel = -1;
    public int need_diamond = -1;
    /// <summary>
    /// init overwrites all four defaults, and a missing key there gives 0.
    /// </summary>
    public int huobi_type = 4;
}

/// <summary>
/// 进化等级数据
/// </summary>
public class EvolveData
{
    /// <summary>
    /// 需求将魂数量
    /// </summary>
    public int need_soul;

    /// <summary>
    /// 需求金币
    /// </summary>
    public int need_coin;

    /// <summary>
    /// 提高属性
    /// </summary>
    public int attribute;

    /// <summary>
    /// 当前等级
    /// </summary>
    public int level;
}

public class starCfg : bsBaseConfig
{
    /// <summary>
    /// 进化需求将魂 基础需求
    /// </summary>
    public int evolve_needSoul_base;

    /// <summary>
    /// 进化需求将魂 每级增加n
    /// </summary>
    public int evolve_needSoul_delta;

    /// <summary>
    /// 进化需求金币 基础需求
    /// </summary>
    public int evolve_needCoin_base;

    /// <summary>
    /// 进化需求金币  每级增加n
    /// </summary>
    public int evolve_needCoin_delta;

    /// <summary>
    /// 进化后属性加成
    /// </summary>
    public int evolve_attribute;

    /// <summary>
    /// Replaced in init by the highest star in soul, or by 0 when soul is empty.
    /// </summary>
    public int max = 5;
    public List<starRule> list_cfg = new List<starRule>();

    /// <summary>
    /// 将魂等级categroy ， 将魂等级数据
    /// </summary>
    public Dictionary<int, List<EvolveData>> dicEvolveData = new Dictionary<int, List<EvolveData>>();

    public List<exchangeRole> list_roles_cfg = new List<exchangeRole>();

    public starCfg()
        : base()
    { }

    /// <summary>
    /// Finds the quality's list, then the entry whose level equals the one requested. Levels are
    /// need-array positions, so level 0 is the first entry. An unknown quality and an unknown level
    /// each log their own message and return null.
    /// </summary>
    public EvolveData GetEvolveData(int qua, int level)
    {
        if (dicEvolveData.ContainsKey(qua))
        {
            List<EvolveData> dataList = dicEvolveData[qua];
            foreach (var item in dataList)
            {
                if (item.level == level)
                {
                    return item;
                }
            }
            Debuger.LogError("GetEvolveData level err, level:" + level.ToString() + "," + qua.ToString());
            return null;
        }
        Debuger.LogError("GetEvolveData qua err, level:" + level.ToString() + "," + qua.ToString());
        return null;
    }

    public override void init()
    {
        base.init();
        IDictionary data = Json.Deserialize(config) as IDictionary;

        #region 将魂 进化数据
        List<object> evoList = data["evolve"] as List<object>;
        // Only this map is cleared; list_cfg and list_roles_cfg are appended to.
        this.dicEvolveData.Clear();
        for (int i = 0; i < evoList.Count; i++)
        {
            IDictionary itemdata = evoList[i] as IDictionary;
            int qlt = Convert.ToInt32(itemdata["qlt"]);
            // Every evolve entry must carry a need array, since its Count is read unchecked.
            List<object> needList = itemdata["need"] as List<object>;

            List<EvolveData> dataList = new List<EvolveData>();
            // A repeated quality is skipped; the first entry for that quality is kept.
            if (dicEvolveData.ContainsKey(qlt))
            { continue; }
            dicEvolveData.Add(qlt, dataList);

            for (int j = 0; j < needList.Count; j++)
            {
                IDictionary needData = needList[j] as IDictionary;

                EvolveData data_ = new EvolveData();
                // Level is the array position: a need array of three entries yields levels 0, 1
                // and 2.
                data_.level = j;
                data_.need_soul = Convert.ToInt32(needData["need_soul"]);
                data_.need_coin = Convert.ToInt32(needData["need_coin"]);
                data_.attribute = Convert.ToInt32(needData["attribute"]);
                dataList.Add(data_);
            }
        }
        #endregion

        #region 将魂养成数据
        List<object> prodList = data["soul"] as List<object>;
        int plength = prodList.Count;
        int maxStar = 0;
        for (int i = 0; i < plength; ++i)
        {
            IDictionary itemdata = prodList[i] as IDictionary;
            starRule rule = new starRule();
            rule.star = Convert.ToInt32(itemdata["star"]);
            rule.activate = Convert.ToInt32(itemdata["activate"]);
            rule.upgrade = Convert.ToInt32(itemdata["upgrade"]);
            rule.merge = Convert.ToInt32(itemdata["merge"]);

            list_cfg.Add(rule);                       
            // Keeps the running maximum: stars 1, 3, 2 give max 3.
            if (maxStar <= rule.star)
                maxStar = rule.star;
        }
        this.max = maxStar;
        List<object> growList = data["growth"] as List<object>;
        for (int i = 0, length = growList.Count; i < length; i++)
        {
            IDictionary itemdata = growList[i] as IDictionary;
            // Growth entries pair with star rules by index; when growth is longer than soul, the
            // extra entries are ignored.
            if (i < this.list_cfg.Count)
            {
                starRule element = this.list_cfg[i];
                element.modfiy = Convert.ToSingle(itemdata["per"], System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        #endregion

        #region 将魂召唤
        List<object> prodChageList = data["exchange"] as List<object>;
        for (int i = 0; i < prodChageList.Count; i++)
        {
            IDictionary itemdata = prodChageList[i] as IDictionary;
            exchangeRole er = new exchangeRole();
            
            er.id = Convert.ToInt32(itemdata["id"]);
            er.qlevel = Convert.ToInt32(itemdata["qlevel"]);
            er.need_diamond = Convert.ToInt32(itemdata["need_diamond"]);
            // need_unit replaces the default currency type 4.
            er.huobi_type = Convert.ToInt32(itemdata["need_unit"]);
            
            list_roles_cfg.Add(er);
        }
        #endregion

    }

    /// <summary>
    /// First rule whose star matches, or null.
    /// </summary>
    public starRule get_rule(int star)
    {
        for (int i = 0, length = list_cfg.Count; i < length; i++)
        {
            starRule element = list_cfg[i];
            if (element.star == star)
                return element;
        }

        return null;
    }

    /// <summary>
    /// Linear scan for the first exchange entry with that id, or null.
    /// </summary>
    public exchangeRole get_exchange_role(int roleid)
    {
        for (int i = 0; i < list_roles_cfg.Count; i++)
        {
            if (roleid == list_roles_cfg[i].id)
                return list_roles_cfg[i];
        }
        return null;
    }

    
}
