/*
 * Loads floor rewards for two alternating sets, odd and even, each holding a normal and a hard
 * list of floor-to-reward pairs. init builds both sets and stores them under keys 1 (odd) and 2
 * (even), and getPataRewardContent returns the set for a key, or null. Reward IDs are resolved
 * against the template pool while loading, so that pool must be filled first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using Mono.Data.Sqlite;

/// <summary>
/// 通天塔奖励
/// </summary>
public class pataReward
{
    public class Reward
    {
        public int floor;
        public bsRewardContentData reward;
    }

    /// <summary>
    /// Entries stay in file order, and nothing here sorts them or checks for repeated floors.
    /// </summary>
    public List<Reward> _normalList = new List<Reward>();
    public List<Reward> _hardlList = new List<Reward>();
}

public class pataRewardCfg : bsBaseConfig
{
    public Dictionary<int, pataReward> dic_cfg = new Dictionary<int, pataReward>();

    public pataRewardCfg()
        : base()
    { }

    public override void init()
    {
        IDictionary data = Json.Deserialize(config) as IDictionary;
        IDictionary odd_data = data["odd"] as IDictionary;
        IDictionary even_data = data["even"] as IDictionary;

        pataReward odd_reward = new pataReward();
        pataReward even_reward = new pataReward();

        // Both sections are required together: if either is missing, init returns before adding
        // anything and dic_cfg stays empty.
        if (odd_data == null || even_data == null)
        { 
            return;
        }
        // Both sections need both the normal and the hard array, since each Count is read without
        // a null check.
        List<object> normalList_odd = odd_data["normal"] as List<object>;
        for (int i = 0; i < normalList_odd.Count; i++)
        {
            IDictionary normalData = normalList_odd[i] as IDictionary;
            pataReward.Reward p = new pataReward.Reward();
            p.floor = Convert.ToInt32(normalData["floor"]);
            // Null when the reward ID is unknown; the entry is kept anyway.
            p.reward = bsRewardContentData.getRewardContentData(Convert.ToInt32(normalData["rewardId"]));
            odd_reward._normalList.Add(p);
        }
        List<object> hardlist_odd = odd_data["hard"] as List<object>;
        for (int i = 0; i < hardlist_odd.Count; i++)
        {
            IDictionary hardData = hardlist_odd[i] as IDictionary;
            pataReward.Reward p = new pataReward.Reward();
            p.floor = Convert.ToInt32(hardData["floor"]);
            p.reward = bsRewardContentData.getRewardContentData(Convert.ToInt32(hardData["rewardId"]));
            odd_reward._hardlList.Add(p);
        }

        List<object> normalList_even = even_data["normal"] as List<object>;
        for (int i = 0; i < normalList_even.Count; i++)
        {
            IDictionary normalData = normalList_even[i] as IDictionary;
            pataReward.Reward p = new pataReward.Reward();
            p.floor = Convert.ToInt32(normalData["floor"]);
            p.reward = bsRewardContentData.getRewardContentData(Convert.ToInt32(normalData["rewardId"]));
            even_reward._normalList.Add(p);
        }
        List<object> hardlist_even = even_data["hard"] as List<object>;
        for (int i = 0; i < hardlist_even.Count; i++)
        {
            IDictionary hardData = hardlist_even[i] as IDictionary;
            pataReward.Reward p = new pataReward.Reward();
            p.floor = Convert.ToInt32(hardData["floor"]);
            p.reward = bsRewardContentData.getRewardContentData(Convert.ToInt32(hardData["rewardId"]));
            even_reward._hardlList.Add(p);
        }

        // Add throws if key 1 or 2 is already present, so dic_cfg must not hold them beforehand.
        dic_cfg.Add(1, odd_reward);
        dic_cfg.Add(2, even_reward);
    }

    /// <summary>
    /// Only keys 1 and 2 are ever stored, so the caller must map its value to 1 or 2 first; any
    /// other value returns null.
    /// </summary>
    public pataReward getPataRewardContent(int monthId)
    {
        if (dic_cfg.ContainsKey(monthId))
        {
            return dic_cfg[monthId];
        }
        return null;
    }

}
