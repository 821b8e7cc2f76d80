/*
 * Launches only when at least one enemy is within range 3 of the caster; otherwise it ends at
 * once. Ending only notifies the AI with this skill's id, and the base SkillOver never runs.
 */
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;

/// <summary> 暗影学者等技能 
/// 1场景：【戴斯小队1】摔飞
/// cast 特效出手抖一下 然后技能结束
/// </summary>
public class SkillShuaiFei : SkillBase
{

    public override void Launch()
    {
        List<RoleLogic> roles = m_Role.GetEnemyRolesInRange(3);
        if (roles.Count >= 1)
        {
            base.Launch();          
        }
        else
        {
            SkillOver();
        }
    }

    protected override void SkillOver(string justForOverride)
    {
        EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.SkillEvents.SkillOverToAI, Events.SkillEvents.SkillOverToAI, m_Role, new object[] { mSkillRunData.id_od });
    }
}
