/*
 * Hit and trigger handlers pass to SkillBase unchanged. Init is empty, so base initialization does
 * not run.
 */
using UnityEngine;

public class SkillLeiTingZhiNu : SkillBase 
{
    public SkillLeiTingZhiNu()
        : base()
    {
    }

    protected override void Init(string justForOverride)
    {
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        base.OnRoleHitted(attacker, victim, damageInfo, skill);
    }

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
        base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);
    }
}
