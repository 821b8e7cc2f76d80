/*
 * Lets the skill trigger only once until the caster heals above half health. SkillTriggered sets a
 * flag after the first trigger. OnHealthChanged, added in Awake and removed in OnDestroy, clears
 * the flag and removes static buff 1040031 when the caster's health ratio rises above 0.5.
 */
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;

/// <summary>
/// 遁入虚空：技能触发一次后不再触发
/// 当生命值回升到50%以上时重置，并移除对应的静态buff
/// </summary>
public class SkillDunRuXuKong : SkillBase
{
    bool _bIsTriggerd = false;

    protected override void Awake()
    {
        base.Awake();
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.HealthChanged, OnHealthChanged);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.HealthChanged, OnHealthChanged);
    }
    protected override void SkillTriggered(string justForOverride)
    {
        if (_bIsTriggerd == true)
        {
            return;
        }
        base.SkillTriggered(justForOverride);

        _bIsTriggerd = true;
    }

    void OnHealthChanged(RoleLogic role)
    {
        // The event fires for every role, so role == m_Role limits it to the caster. 600 of 1000
        // health gives 0.6 and resets; 500 does not.
        if ((role.mPropIO.GetAgeHealthProp() / role.mPropIO.GetFinalHealthProp()) > 0.5f && role == m_Role && _bIsTriggerd == true)
        {
            _bIsTriggerd = false;
            for (int i = 0; i < m_Role.mStaticBufferList.Count; i++)
            {
                if (m_Role.mStaticBufferList[i].mBuffRunData.id_od == 1040031)
                {
                    // The buff is removed from both lists. Breaking right after RemoveAt stops the
                    // loop from reading shifted indices.
                    m_Role.mAllBufferList.Remove(m_Role.mStaticBufferList[i]);
                    m_Role.mStaticBufferList.RemoveAt(i);
                    break;
                }
            }
        }
    }
}
