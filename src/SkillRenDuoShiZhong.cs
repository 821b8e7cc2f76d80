/*
 * Activates extra effect group 1 when at least N roles, with N taken from the first custom
 * parameter, are in effect range 1. This is checked when the fight begins and when this skill's
 * own role enters the battlefield. When a role dies, the range is counted again. If fewer than N
 * remain, SkillEffectDeActivated is raised for every effect in mAllSkillEffectList. The listeners
 * are added in Awake and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;

//人多势众：没有人质的情况下
public class SkillRenDuoShiZhong : SkillBase
{
    private int triggerPeopleNum;

    public SkillRenDuoShiZhong() : base()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        EventDispatcher.AddEventListener(Events.SceneEvents.FightBegin, OnFightBegin);
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.EnterBattleField, OnEnterBattleField);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventDispatcher.RemoveEventListener(Events.SceneEvents.FightBegin, OnFightBegin);
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.EnterBattleField, OnEnterBattleField);
    }

    protected override void Init(string  justForOverride)
    {
        base.Init(justForOverride);

        this.triggerPeopleNum = int.Parse(mSkillRunData.tplData.customParam_od[0]);
    }

    /// <summary>
    /// The count is redone whichever role died. For example, with N = 3 and three roles in range at
    /// the start of the fight, one death leaves 2, and the deactivation events are raised.
    /// </summary>
    protected override void OnRoleDead(RoleLogic role)
    {
        base.OnRoleDead(role);

        List<RoleLogic> entities = CalculateRolesInEffectRange(1, false);
        if (entities.Count < this.triggerPeopleNum)
        {
            // The deactivation is sent every time the count is below N, even if the effects were
            // never activated.
            for (int i = 0; i < this.mAllSkillEffectList.Count; ++ i )
            {
                EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectDeActivated, this.mAllSkillEffectList[i]);
            }
        }
    }
    
    private void OnFightBegin()
    {
        List<RoleLogic> entities = CalculateRolesInEffectRange(1, false);
        if (entities.Count >= this.triggerPeopleNum)
        {
            ActivateExtraEffects(1);
        }
    }

    private void OnEnterBattleField(RoleLogic role)
    {
        // The event fires for every role that enters, so only this skill's own role is handled.
        if (m_Role == role)
        {
            List<RoleLogic> entities = CalculateRolesInEffectRange(1, false);
            if (entities.Count >= this.triggerPeopleNum)
            {
                ActivateExtraEffects(1);
            }
        }
    }
}
