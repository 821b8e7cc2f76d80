/*
 * Fires extra effect 1 each time the owning role takes Shadow-type damage, whatever the attacker
 * or skill.
 */
using LitJson;
using UnityEngine;

/// <summary> 暗影学者等技能 
/// 3场景：【暗影亲和】
/// </summary>
public class SkillAnYingQinHe: SkillBase
{
    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (victim == m_Role && damageInfo.mDmgType == DamageType.Shadow)
        {
            ActivateExtraEffects(1);
        }
    }
}
