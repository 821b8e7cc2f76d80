/*
 * Parses one JSON config string into battle reward tiers, win and kill reward boxes, weekly
 * practice and season opening slots, revive and price parameters, and a death penalty. init
 * deserializes config once and fills each section in turn. When a section is missing it is skipped
 * and its fields keep their defaults, except the death penalty, which then reads as 0. Tiers
 * resolve their reward IDs through bsRewardContentData.getRewardContentData, so the reward
 * template pool must be loaded before init runs. get_rule then searches the filled tier list by
 * ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class battleRewardRule
{
    public int id;
    public int minLevel;
    public int maxLevel;
    public bsRewardContentData reward;
}

public class battleRewardCfg : bsBaseConfig
{
    public class RewardBox
    {
        public int itemId;
        public int unlockTime;
    }
    public class openTimeDayData
    {
        public int weekday;
        public int startTime;
        public int duration;
        /// <summary>
        /// Integer division drops any remainder: startTime 20 with duration 90 gives 20 + 1 = 21,
        /// and any duration under 60 leaves endTime equal to startTime.
        /// </summary>
        public int endTime { get { return startTime + (int)(duration / 60); } }
    }

    public int battleBoxId;
    public int battleBoxKillNum;
    public int deathPunish;
    public int normal_revive;
    public int fatigue_revive;
    public int revive_times;
    public int fatigue_Hurt_Role;
    /// <summary>
    /// Win boxes in file order, each holding its item ID and the boxtime value as unlockTime.
    /// </summary>
    public List<RewardBox> listReardBox = new List<RewardBox>();
    public List<battleRewardRule> list_cfg = new List<battleRewardRule>();
    /// <summary>
    /// Practice slots keyed by weekday, at most one per day, filled only from the first opentime
    /// entry.
    /// </summary>
    public Dictionary<int, openTimeDayData> practiceOpenTimeDic = new Dictionary<int, openTimeDayData>();
    /// <summary>
    /// Season slots under keys 1 to 7, each a list so one day can hold several windows, filled only
    /// from the second opentime entry.
    /// </summary>
    public Dictionary<int, List<openTimeDayData>> seasonOpenTimeDic = new Dictionary<int, List<openTimeDayData>>();
    /// <summary>
    /// Keeps 1 only when the battle section is absent; a battle section without price sets it to 0.
    /// </summary>
    public int battleDiamondParam = 1;

    public battleRewardCfg()
        : base()
    { }

    public override void init()
    {
        // config must parse to a JSON object, or the first lookup throws. A key missing from that
        // object reads as null, and Convert.ToInt32(null) yields 0, so absent numeric fields
        // become 0 rather than throwing.
        IDictionary data = Json.Deserialize(config) as IDictionary;

        #region battle reward
        List<object> rewardList = data["battleReward"] as List<object>;
        if (rewardList != null)
        {
            for (int i = 0; i < rewardList.Count; i++)
            {
                IDictionary itemdata = rewardList[i] as IDictionary;

                battleRewardRule rule = new battleRewardRule();

                rule.id = Convert.ToInt32(itemdata["id"]);
                rule.minLevel = Convert.ToInt32(itemdata["min"]);
                rule.maxLevel = Convert.ToInt32(itemdata["max"]);
                // This is the pool's shared template object, or null (with a logged error) when
                // the reward ID is not found; the tier is kept either way.
                rule.reward = bsRewardContentData.getRewardContentData(Convert.ToInt32(itemdata["rewardId"]));

                // Tiers are appended in file order; get_rule finds them by id, not by level range.
                list_cfg.Add(rule);
            }
        }
        #endregion

        #region battle box reward
        List<object> boxList = data["win_box"] as List<object>;
        if (boxList != null)
        {
            for (int i = 0; i < boxList.Count; i++)
            {
                IDictionary itemdata = boxList[i] as IDictionary;

                RewardBox rewardBox = new RewardBox();
                rewardBox.itemId = Convert.ToInt32(itemdata["id"]);
                rewardBox.unlockTime = Convert.ToInt32(itemdata["boxtime"]);

                listReardBox.Add(rewardBox);
            }
        }
        #endregion

        #region kill box reward
        // Only one kill box is read; both fields stay 0 when the section is missing.
        IDictionary boxdata = data["kill_box"] as IDictionary;
        if (boxdata != null)
        {
            battleBoxId = Convert.ToInt32(boxdata["id"]);
            battleBoxKillNum = Convert.ToInt32(boxdata["kill_num"]);
        }
        #endregion

        #region 每周开启时间
        List<object> openTimeList = data["opentime"] as List<object>;
        seasonOpenTimeDic.Clear();
        if (openTimeList != null)
        {
            List<openTimeDayData> monOpendataList = new List<openTimeDayData>();
            List<openTimeDayData> tesOpendataList = new List<openTimeDayData>();
            List<openTimeDayData> wedOpendataList = new List<openTimeDayData>();
            List<openTimeDayData> thrOpendataList = new List<openTimeDayData>();
            List<openTimeDayData> friOpendataList = new List<openTimeDayData>();
            List<openTimeDayData> satOpendataList = new List<openTimeDayData>();
            List<openTimeDayData> sunOpendataList = new List<openTimeDayData>();


            // Position decides the mode: entry 0 is practice, entry 1 is season, and any later
            // entry is parsed but stored nowhere. Each entry must carry a time array, since its
            // Count is read without a null check.
            for (int i = 0; i < openTimeList.Count; i++)
            {
                IDictionary itemdata = openTimeList[i] as IDictionary;
                List<object> durationList = itemdata["time"] as List<object>;
                for (int j = 0; j < durationList.Count; j++)
                {
                    IDictionary durationData = durationList[j] as IDictionary;
                    openTimeDayData dayData = new openTimeDayData();
                    dayData.weekday = Convert.ToInt32(durationData["weekday"]);
                    dayData.startTime = Convert.ToInt32(durationData["startTime"]);
                    dayData.duration = Convert.ToInt32(durationData["duration"]);

                    if (i == 1)
                    {//season 
                        // Weekdays outside 1 to 7 match no case and are dropped. Example: season
                        // slots for weekday 3 starting at 10 and at 18 both land in the Wednesday
                        // list.
                        switch (dayData.weekday)
                        {
                            case 1://mon
                                monOpendataList.Add(dayData);
                                break;
                            case 2://tes
                                tesOpendataList.Add(dayData);
                                break;
                            case 3://wed
                                wedOpendataList.Add(dayData);
                                break;
                            case 4://thr
                                thrOpendataList.Add(dayData);
                                break;
                            case 5://fri
                                friOpendataList.Add(dayData);
                                break;
                            case 6://sat
                                satOpendataList.Add(dayData);
                                break;
                            case 7://sun
                                sunOpendataList.Add(dayData);
                                break;
                        }
                    }
                    else if (i == 0)
                    {//practice
                        // Add throws on a repeated key, so each weekday may appear at most once in
                        // the practice entry.
                        practiceOpenTimeDic.Add(dayData.weekday, dayData);
                    }
                }
            }

            // All seven keys are added even when a day has no slots, so whenever opentime was
            // present a lookup of 1 to 7 finds a list, possibly empty.
            seasonOpenTimeDic.Add(1, monOpendataList);
            seasonOpenTimeDic.Add(2, tesOpendataList);
            seasonOpenTimeDic.Add(3, wedOpendataList);
            seasonOpenTimeDic.Add(4, thrOpendataList);
            seasonOpenTimeDic.Add(5, friOpendataList);
            seasonOpenTimeDic.Add(6, satOpendataList);
            seasonOpenTimeDic.Add(7, sunOpendataList);
        }
        #endregion

        #region 战场参数
        IDictionary boxParamData = data["battle"] as IDictionary;
        if (boxParamData != null)
        {
            battleDiamondParam = Convert.ToInt32(boxParamData["price"]);
            normal_revive = Convert.ToInt32(boxParamData["normal_revive"]);
            fatigue_revive = Convert.ToInt32(boxParamData["fatigue_revive"]);
            revive_times = Convert.ToInt32(boxParamData["revive_times"]);
            fatigue_Hurt_Role = Convert.ToInt32(boxParamData["fatigue_Hurt_Role"]);
        }
        #endregion

        // Read outside any null check; a missing deathpunish key gives 0.
        deathPunish = Convert.ToInt32(data["deathpunish"]);
    }

    public battleRewardRule get_rule(int id)
    {
        // Linear scan that returns the first tier with a matching id, or null when none matches.
        for (int i = list_cfg.Count, j = 0; j < i; j++)
        {
            battleRewardRule element = list_cfg[j];
            if (element.id == id)
                return element;
        }

        return null;
    }

}
