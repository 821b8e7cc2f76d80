/*
 * Listens before any hit and runs the AI trigger check with the RoleHitted trigger point, but only
 * when the hit comes from skill id 103901 or 103902.
 */
using LitJson;
using UnityEngine;

/// <summary> 暗影学者等技能 
/// 3场景：【暴燃】
/// 18场景：暗影爆燃
/// </summary>
public class SkillBaoRan : SkillBase {

    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill.mSkillRunData.id_od == 103901 || skill.mSkillRunData.id_od == 103902)
        {
            CheckTriggeredByAI(attacker, victim, damageInfo, skill, TriggerPoint.RoleHitted);
        }
       
    }
}
