/*
 * Casts a sector strike from the caster toward its current skill target and applies extra effect 1
 * to the other enemies caught in that sector. Init reads the sector radius and angle once.
 * SkillTriggered then aims the caster's AoE transform at the target, queries entity ids in the
 * sector and filters them down to living, hostile, registered roles inside the battle area. The
 * caster and the main target are excluded, and the rest are sorted by instance id before effects
 * are applied, so the order does not depend on how the query returned them.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using ZendaVo.Util;

/// <summary> 暗影学者等技能 
/// 3场景：【暗影打击】
/// </summary>
public class SkillAnYingDaJi : SkillBase
{
    private int fan_radius;
    private int fan_angle;
    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);
        // The radius and angle are parsed only when at least two custom params exist; otherwise
        // both stay 0.
        if (this.mSkillRunData.tplData.customParam_od.Length > 1)
        {
            this.fan_radius = int.Parse(this.mSkillRunData.tplData.customParam_od[0]);
            this.fan_angle = int.Parse(this.mSkillRunData.tplData.customParam_od[1]);
        }
    }
    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        List<int> orgList = new List<int>();
        List<RoleLogic> roleList = new List<RoleLogic>();
        roleList.Clear();
        // The sector query reads this transform's facing, so it must be turned toward the target
        // before the query runs.
        m_Role.mAoeTransform.LookAt(this.SkillTarget.footMan.transform.position);
        orgList = Utils.GetEntitiesInSector(m_Role.mAoeTransform, fan_radius, fan_angle);
        if (orgList.Contains(m_Role.m_iInstanceID)) {
            orgList.Remove(m_Role.m_iInstanceID);
        }
        for (int i = 0; i < orgList.Count; i++)
        {
            EntityBase entity = null;
            if (GameWorld.Instance.Entities.ContainsKey(orgList[i]))
            {
                entity = GameWorld.Instance.Entities[orgList[i]];
            }
            else
            {
                // An unknown id leaves entity null, which the RoleLogic type check below then
                // skips.
                Debuger.LogError(string.Format("skill base CalculateRolesInEffectRange error = {0}", orgList[i]));
            }


            if (entity is RoleLogic)
            {
                RoleLogic role = (RoleLogic)entity;
                if (role.IsRoleDead())
                    continue;
                if (m_Role.IsFriend(role))
                    continue;

                if (!GameWorld.Instance.Roles.ContainsValue(role))
                    continue;

                if (!role.m_bIsInBattleArea)
                    continue;

                // The primary target is skipped, so only roles around it receive this extra
                // effect.
                if (role == this.SkillTarget)
                    continue;
                roleList.Add(role);
            }
        }
        roleList.Sort(SortEffectsRoleByInstId);
        for (int j = 0; j < roleList.Count; j++)
        {
            ActivateExtraEffects(1, roleList[j]);
        }
    }
}
