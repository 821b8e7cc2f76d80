/*
 * Every hit this skill's owner lands with it becomes critical, scaled by the victim's
 * rpCritDamageAddPercent read as a percent.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillYingXi : SkillBase
{
    protected override void Init(string justForOverride)
    {
    }

    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill == null ||  skill != this || attacker != m_Role)
        {
            return;
        }
        damageInfo.mDmgJudgeType=DamageJudgeType.Critical;
        // E.g. 50 makes 100 damage into 150.
        damageInfo.mValue*=(1+victim.mPropIO.GetFinalProp(RolePropID.rpCritDamageAddPercent)*0.01f);

    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill != this) { return; }

    }
}
