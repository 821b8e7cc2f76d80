/*
 * Switches between a normal attack and a stacked burst based on buff 1035011 on the caster. With 5
 * or more stacks, SkillTriggered plays the hammer effect and destroys the buff. It applies extra
 * effect group 1 to the target and to enemies near the caster. Otherwise it runs the base trigger.
 * The diebudie flag, set in Init across the SkillFuchouzhichui components on the role, decides
 * whether this instance applies extra effect group 2 to the caster. It does so on normal triggers
 * and whenever a skill hits the caster.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 复仇之锤：自身指定buff叠满5层时，对目标及其周围的敌人触发额外效果并清除该buff，否则进行普通攻击
/// </summary>
public class SkillFuchouzhichui : SkillBase
{
    bool diebudie = false;

    bool fivefloor = false;

    float _fPercent = 0;

    public bool get_diebudie()
    {
        return diebudie;
    }

    protected override void Init(string justForOverride)
    {
        string[] paramStringList = mSkillRunData.tplData.customParam.Split(',');
        // Percentage scaled to a fraction: 20 becomes 0.2.
        _fPercent = float.Parse(paramStringList[0], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;

        fivefloor = false;
        // GetComponents includes this instance. diebudie ends true only if none of them already
        // reports true, so a component initialized after one that holds the flag gets false.
        SkillFuchouzhichui[] ski = m_Role.GetComponents<SkillFuchouzhichui>();
        bool tep = true;
        for (int i = 0; i < ski.Length; i++)
        {
            if (ski[i].get_diebudie() == true)
            {
                tep = false;
                break;
            }
        }
        diebudie = tep;
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        // Fires on any skill hit on the living caster, but only when this instance holds diebudie.
        if (victim == m_Role && !m_Role.IsRoleDead() && skill != null && diebudie == true)
        {
            ActivateExtraEffects(2, m_Role);
        }
    }


    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill == null || skill != this || attacker != m_Role)
        {
            return;
        }

        if (victim != SkillTarget)
            return;


    }

    protected override void SkillTriggered(string justForOverride)
    {
        for (int i = 0; i < m_Role.mAllBufferList.Count; i++)
        {
            RoleBuff roleBuff = m_Role.mAllBufferList[i];
            if (roleBuff.mControlType == ControlType.st_stack && roleBuff.mBuffRunData.id_od == 1035011 && roleBuff.m_iBuffStackCount >= 5)
            {
                m_Role.PlayFx(SkillTarget, "EF_Npc02_shenchui_A", 0, Coordinate.Local);

                ActivateExtraEffects(1, SkillTarget);

                // The stack count is zeroed before SetDestroy is called.
                roleBuff.m_iBuffStackCount = 0;
                roleBuff.SetDestroy();
                fivefloor = true;
                break;
            }
        }

        if (fivefloor)
        {
            // Cleared right away, so the next trigger starts again from the buff check.
            fivefloor = false;
            // The splash radius is the first value of the second range parameter group, measured
            // around the caster's feet, not around the target.
            List<float> skillEffectRangePoint = mSkillRunData.skillEffectRangeParam_od[1][0];
            List<RoleLogic> rolelist = GameWorld.Instance.RoleList;
            for (int i = 0; i < rolelist.Count; i++)
            {
                RoleLogic role = rolelist[i];

                // SkillTarget is excluded because it already received group 1 above.
                if (role == SkillTarget || role.CheckTargetRelation(m_Role) != CampState.Against || role.m_bIsInBattleArea == false || role.m_iFlagSkillIgnor > 0)
                {
                    continue;
                }
                if (role != m_Role && role.IsRoleDead() == false)
                {
                    if (isInCycle(role, m_Role.footMan.transform.position, skillEffectRangePoint[0]))
                    {
                        ActivateExtraEffects(1, role);
                    }
                }
            }
        }
        else
        {
            if (diebudie)
            {
                ActivateExtraEffects(2, m_Role);
            }
            base.SkillTriggered(justForOverride);
        }
    }
}
