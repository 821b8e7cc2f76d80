/*
 * A passive skill: whenever its own role takes ice damage, it applies extra effect 1 with no
 * explicit target.
 */
using UnityEngine;

/*================================
 * 功能描述；SkillBingShuangJieJie自身受到冰属性伤害时触发额外效果
 * ===========================*/


public class SkillBingShuangJieJie : SkillBase
{
    public SkillBingShuangJieJie()
    {
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        // Hits on other roles, or hits of other damage types, are ignored whichever skill caused
        // them.
        if (victim == m_Role && damageInfo.mDmgType == DamageType.Ice)
        {
            ActivateExtraEffects(1, null);
        }
    }
}
