/*
 * Knocks back hostile roles around the skill target. Each live, non-friendly role within tanRange
 * of the target's AOE transform is flagged as out of control. It is then dragged along the ground
 * to a point tanfeiRange from the target, directly away from it. The target itself is excluded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using ZendaVo.Util;

public class SkillTanfei : SkillBase
{
    float tanRange = 5;
    float tanfeiRange = 7;
    protected override void SkillTriggered(string justForOverride)
    {
        List<int> entityids = Utils.GetEntitiesInRange(SkillTarget.mAoeTransform, tanRange, 0, 0, 0, 0);
        if (entityids.Contains(SkillTarget.m_iInstanceID))
            entityids.Remove(SkillTarget.m_iInstanceID);

        List<RoleLogic> roles = new List<RoleLogic>();
        for (int i = 0; i < entityids.Count; i++)
        {
            EntityBase entity = GameWorld.Instance.Entities[entityids[i]];
            if (entity is RoleLogic)
            {
                RoleLogic role = entity as RoleLogic;
                if (!role.IsRoleDead() && GameWorld.Instance.Roles.ContainsValue(role) && role.m_bIsInBattleArea && !m_Role.IsFriend(role) && role.m_iFlagSkillIgnor < 1 )
                {
                    Vector3 dt = role.footMan.transform.position - SkillTarget.footMan.transform.position;
                    dt.y = 0;
                    // For example, a role 2 units east of the target is sent to 7 units east; y is
                    // flattened so that height does not shorten the push.
                    Vector3 dest = SkillTarget.footMan.transform.position + dt.normalized * tanfeiRange;

                    role.SetFlagLoseControl(true);
                    // The arrival callback clears the lose-control flag on the role that was
                    // moved.
                    role.setRoleFlyForward(delegate(ZoneObject hitTarget, ZoneObject whoHitMe)
                    {
                        RoleLogic tgrole = hitTarget.Lbi.GetComponent<RoleLogic>();
                        tgrole.SetFlagLoseControl(false);
                    }, role.MyZoneObject, dest, MoveEffect.Drag, 2.1f);
                }
            }
        }
    }
}
