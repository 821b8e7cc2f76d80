/*
 * Passes the trigger on to the base skill only when the incoming damage was judged critical; other
 * triggers are ignored.
 */
using UnityEngine;

// 激怒技能—造成暴击后触发
public class SkillJiNu : SkillBase
{
    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
        if (damageInfo.mDmgJudgeType == DamageJudgeType.Critical)
        {
            base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);
        }
    }
}
