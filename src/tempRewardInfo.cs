/*
 * Gathers reward amounts, PVP figures, old role experience data and reward lists into one mutable
 * object that can be reused, since Clear resets the counters and empties all six collections in
 * place.
 */
using System.Collections.Generic;
using UnityEngine;

public class tempRewardInfo
{
    public int staReward;
    public int diamondReward;
    public int meritReward;
    public int foodReward;
    public int troopExpReward;
    public int expReward;
    public int goldReward;
    public int pvpRank;
    public int pvpStar;
    public int pvpPaiming;
    public bsMapActivityChapterData mapActivityChapterData;
    /// <summary>
    /// The capacity of 0 here and on the reward lists only sets the starting allocation, and they
    /// still grow as entries are added.
    /// </summary>
    public Dictionary<int, bsRoleLevelExpData> oldRoleExpList = new Dictionary<int, bsRoleLevelExpData>(0);
    public List<bsRoleRunData> roleList = new List<bsRoleRunData>();
    public List<bsItemCountData> itemRewardList = new List<bsItemCountData>(0);
    public List<bsItemCountData> resRewardList = new List<bsItemCountData>(0);
    public List<bsFuWenRunData> fuwenRewardList = new List<bsFuWenRunData>(0);
    public List<bsRoleEquitmentRunData> shengqiRewardList = new List<bsRoleEquitmentRunData>(0);
    public tempRewardInfo()
    {
    }
    /// <summary>
    /// Sets the seven reward counters to zero and mapActivityChapterData to null, while pvpRank,
    /// pvpStar and pvpPaiming keep their values.
    /// </summary>
    public void Clear()
    {
        staReward = 0;
        diamondReward = 0;
        meritReward = 0;
        foodReward = 0;
        troopExpReward = 0;
        expReward = 0;
        goldReward = 0;
        mapActivityChapterData = null;
        // Collections are emptied rather than replaced, so code holding a reference to one sees it
        // become empty.
        roleList.Clear();
        oldRoleExpList.Clear();
        itemRewardList.Clear();
        resRewardList.Clear();
        fuwenRewardList.Clear();
        shengqiRewardList.Clear();
    }
}
