/*
 * Builds runtime quest data from a configuration template and estimates a team's chance of
 * success. createQuestRunData fills the timing and state fields, resolves tplData through
 * runThisData and copies the troop ids, returning null when no template exists. getQuestSuccPre
 * then weighs the team members' levels, star and evolve bonuses and trait bonuses against the
 * template's level.
 */
using System.Collections.Generic;
using UnityEngine;

public class bsPaiqieRunData
{
    public int runId = 0;
    public int key = 0;

    public int questState = 0; //指派和做任务时还没存，在runthis处理
    public long beginTime = 0;
    public long endTime = 0;
    public List<int> troopList = new List<int>(0);
    public bsPaiqieData tplData;

    /// <summary>
    /// Clears troopList only when a template is found; createQuestRunData fills it afterwards.
    /// </summary>
    public void runThisData(int id)
    {
        tplData = bsIdBuildingMan.getPaiqieDataTplList(id);
        if (tplData == null)
        {
            return;
        }

        troopList.Clear();
    }


    static public bsPaiqieRunData createQuestRunData(int id, int _questState, List<int> _troopList, long _beginTime, long _endTime)
    {
        bsPaiqieRunData newPaiqieRundata = new bsPaiqieRunData();
        newPaiqieRundata.runId = id;
        newPaiqieRundata.beginTime = _beginTime;
        newPaiqieRundata.endTime = _endTime;
        newPaiqieRundata.questState = _questState;
        newPaiqieRundata.runThisData(id);

        // Troop ids are copied into this object's own list, so later changes to the caller's list
        // do not reach it.
        if (_troopList != null)
        {
            for (int i = 0; i < _troopList.Count; i++)
            {
                newPaiqieRundata.troopList.Add(_troopList[i]);
            }
        }

        if (newPaiqieRundata.tplData == null)
        {
            return null;
        }

        return newPaiqieRundata;
    }
    /// <summary>
    /// Each member's level is scaled by star and evolve modifiers and summed. The sum is divided by
    /// the quest level, scaled by 100, added to successBase plus matching trait bonuses, floored
    /// and capped at 100. Example: one level-10 member with star modfiy 20 and no evolve bonus
    /// scores 1.2 × 10 = 12. With level_d 20 and successBase 5 the result is floor(12 / 20 × 100 +
    /// 5) = 65. An empty team returns 0.
    /// </summary>
    public float getQuestSuccPre(List<int> teamRoleIdList, int questType)
    {
        if (teamRoleIdList.Count == 0)
        {
            return 0;
        }

        //计算得分
        float levelScore = 0;
        float successRate = (float)tplData.successBase;    //额外的成功率x%，取自于技能书
        for (int j = 0; j < teamRoleIdList.Count; j++)
        {
            bsRoleRunData _real_cell_data = bsTeamMgr.Ins.get_baby_by_realid_SB(teamRoleIdList[j]);
            starCfg _starData = (starCfg)bsConfigDB.Ins.getConfig(15);
            EvolveData revlData = _starData.GetEvolveData(_real_cell_data.quality, _real_cell_data.revlQuality);
            int revlModfiy = 0;
            if (revlData != null)
            {
                revlModfiy = revlData.attribute;
            }

            //_level上阵T随从的能力值
            float _starmodify = (_starData.get_rule(_real_cell_data.star).modfiy + 100f + revlModfiy) * 0.01f;

            levelScore += _starmodify * _real_cell_data.level;

            // Only traits with trait_type_d 3 count, and only when their type_d equals questType
            // or is 0, which matches every quest type.
            if (_real_cell_data.skillTrait != null && _real_cell_data.skillTrait.trait_type_d == 3) //委派专长技能  成功率增加
            {
                if (questType == _real_cell_data.skillTrait.type_d || _real_cell_data.skillTrait.type_d == 0)
                {
                    successRate += _real_cell_data.skillTrait.param_d;
                }
            }
        }

        // A quest level of 0 or less is treated as 1, so the division never uses zero.
        float _lvlTask = tplData.level_d > 0 ? (float)tplData.level_d : 1;    //任务等级 T
        float _succRate = Mathf.Floor(levelScore / _lvlTask * 100 + successRate);   //成功率

        if (_succRate > 100)
        {
            _succRate = 100;
        }

        return _succRate;
    }
}
