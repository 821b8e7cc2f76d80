/*
 * Turns the role into a self-targeting stance that lasts until a particular buff goes away. Awake
 * subscribes to the global buff-disappear event and OnDestroy unsubscribes. Casting points the
 * role's target at itself and drops any followed target. IsSkillOver never reports completion, so
 * the stance ends only when OnBuffDisappear sees buff 1008021 and calls SkillOver.
 */
using System;
using UnityEngine;
using Events;
using ZendaVo.Util;

public class SkillGeDangZiTai : SkillBase
{
    protected override void Awake()
    {
        base.Awake();

        // The subscription must be paired with the removal in OnDestroy. Otherwise a destroyed
        // skill would keep receiving buff events.
        EventDispatcher.AddEventListener<RoleBuff>(BuffEvents.BuffDisappear, new
            Action<RoleBuff>(OnBuffDisappear));
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        EventDispatcher.RemoveEventListener<RoleBuff>(BuffEvents.BuffDisappear, new
            Action<RoleBuff>(OnBuffDisappear));
    }

    protected override void SkillBeginCast(string justForOverride)
    {
        base.SkillBeginCast(justForOverride);
        // The role targets itself and follows nothing, so the stance is not aimed at any other
        // role.
        this.m_Role.Target = m_Role;

        this.m_Role.SetFollowedTarget(null);
    }

    /// <summary>
    /// Always returning false leaves ending the skill to OnBuffDisappear alone.
    /// </summary>
    protected override bool IsSkillOver()
    {
        return false;
    }

    /// <summary>
    /// Only the buff id is checked, so any dispatched RoleBuff with id 1008021 ends this skill.
    /// </summary>
    private void OnBuffDisappear(RoleBuff buff)
    {
        if (buff.m_iID == 1008021)
        {
            this.SkillOver();
        }
    }
}
