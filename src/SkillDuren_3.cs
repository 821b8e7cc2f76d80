/*
 * After the base trigger, applies extra effect group 1 to every living enemy within an integer
 * radius of the caster's feet. Init also zeroes SkillDuren.staticGongji.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 意犹持续，配置范围（米）内的敌方角色触发额外效果，并重置SkillDuren的累积次数
/// </summary>
public class SkillDuren_3 : SkillBase
{
    public int yiquanFanwei = 3;
    protected override void Init(string justForOverride)
    {
        string[] s = mSkillRunData.tplData.customParam.Split(',');
        // The radius is the first comma-separated custom parameter, parsed as an int.
        yiquanFanwei = int.Parse(s[0]);
        SkillDuren.staticGongji = 0;
    }
    public override void Launch()
    {
        base.Launch();
        // After base.Launch, the caster's attack speed is applied to the cast animation. That
        // animation's resulting speed is copied into both the skill's and the role's speed fields.
        m_Role.setRoleAttackSpeedEx(CastSkillAnimName);
        AnimationState tempAni = null;
        tempAni = m_Role.mRootGameObject.GetComponent<Animation>()[CastSkillAnimName];

        skill_fCurrentAnimationSpeed = m_Role.m_fCurrentAnimationSpeed = tempAni.speed;
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);

        List<RoleLogic> rolelist = GameWorld.Instance.RoleList;
        for (int i = 0; i < rolelist.Count; i++)
        {
            RoleLogic role = rolelist[i];

            // Skips non-enemies, roles outside the battle area and roles with a positive
            // skill-ignore flag.
            if (role.CheckTargetRelation(m_Role) != CampState.Against || role.m_bIsInBattleArea == false || role.m_iFlagSkillIgnor > 0)
            {
                continue;
            }
            if (role != m_Role && role.IsRoleDead() == false)
            {

				if (isInCycle(role, m_Role.footMan.transform.position, yiquanFanwei))
                {
                    ActivateExtraEffects(1, role);

                }
            }
        }
    }
}
