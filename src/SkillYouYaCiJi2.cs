/*
 * A fan-shaped splash: after the base trigger, every valid enemy inside a sector around
 * mAoeTransform, other than the main target, receives extra effect group 1.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;

public class SkillYouYaCiJi2 : SkillBase
{
    int fan_radius = 0;
    int fan_angle = 0;
    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);
        // Radius and angle are read only when at least two params exist; otherwise both stay 0.
        if (mSkillRunData.tplData.customParam_od.Length > 1)
        {
            fan_radius = int.Parse(mSkillRunData.tplData.customParam_od[0]);
            fan_angle = int.Parse(mSkillRunData.tplData.customParam_od[1]);
        }
    }
    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);

        List<int> _enterRolesRuntimeID = new List<int>();
        List<RoleLogic> _enterRoles = new List<RoleLogic>();

        _enterRolesRuntimeID = Utils.GetEntitiesInSector(m_Role.mAoeTransform, fan_radius, fan_angle, 0f, 0f, 0f, 0);
        // The caster may fall inside its own sector, so it is removed.
        if (_enterRolesRuntimeID.Contains(m_Role.m_iInstanceID))
        {
            _enterRolesRuntimeID.Remove(m_Role.m_iInstanceID);
        }
        for (int i = 0; i < _enterRolesRuntimeID.Count; i++)
        {
            EntityBase en = null;
            if (GameWorld.Instance.Entities.ContainsKey(_enterRolesRuntimeID[i]))
            {
                en = GameWorld.Instance.Entities[_enterRolesRuntimeID[i]];
            }
            else
            {
                // Unknown IDs are logged and skipped, since a null entity fails the RoleLogic
                // check.
                Debuger.LogError(string.Format("skill base CalculateRolesInEffectRange error = {0}", _enterRolesRuntimeID[i]));
            }
            if (en is RoleLogic)
            {
                RoleLogic role = (RoleLogic)en;
                // A role is kept only if alive, hostile, still registered in GameWorld.Roles and
                // inside the battle area; the main SkillTarget is excluded.
                if (!role.IsRoleDead() && !m_Role.IsFriend(role) && GameWorld.Instance.Roles.ContainsValue(role) && role.m_bIsInBattleArea)
                {
                    if (role != SkillTarget)
                    {
                        _enterRoles.Add(role);
                    }
                }
            }
        }
        for (int i = 0; i < _enterRoles.Count; i++)
        {
            ActivateExtraEffects(1, _enterRoles[i]);
        }
    }
}
