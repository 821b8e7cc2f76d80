/*
 * A pounce: effects are activated when the skill triggers. The role's animation is paused halfway
 * through and stays paused until this skill's movement effect reports that it has finished. Awake
 * subscribes to MoveEffectOver and OnDestroy unsubscribes. When the move ends, the animation
 * resumes and the trigger effects play. SkillOver clears both flags for the next cast.
 */
using UnityEngine;
using ZendaVo.Util;



/// <summary>
/// 扑杀
/// </summary>
public class SkillPuSha : SkillBase
{
    private bool _bIsPaused;

    private bool _bMoveOver;

    public SkillPuSha()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        EventDispatcher.AddEventListener<SkillBase>(Events.RoleEvents.MoveEffectOver, OnMoveEffectOver);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventDispatcher.RemoveEventListener<SkillBase>(Events.RoleEvents.MoveEffectOver, OnMoveEffectOver);
    }

    /// <summary>
    /// base.SkillTriggered is not called, so only ActivateEffects runs when the skill triggers.
    /// </summary>
    protected override void SkillTriggered(string justForOverride)
    {
        _bMoveOver = false;
        ActivateEffects();
    }

    public override void DoUpdate()
    {
        base.DoUpdate();
        if (State == SkillState.Triggered)
        {
            // per is the fraction of the animation already played. For example, a length of 2 with
            // 0.8 remaining gives 0.6, which passes the 0.5 check.
            float per = 1f - m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength;
            // _bIsPaused makes the pause happen only once per cast. _bMoveOver stops a pause if
            // the move ended before the halfway point.
            if (per >= 0.5f && !_bIsPaused && !_bMoveOver)
            {
                m_Role.PauseRoleAnimation();
                _bIsPaused = true;
            }
        }
    }

    protected override void SkillOver(string justForOverride)
    {
        _bIsPaused = false;
        _bMoveOver = false;
    }

    private void OnMoveEffectOver(SkillBase skill)
    {
        // Every listener receives the event, so it is ignored unless it belongs to this instance.
        if (skill != this)
            return;

        _bMoveOver = true;
        m_Role.ResumeRoleAnimation();
        // The four trigger-effect lists are read by the same index. The TargetPoint case ignores
        // the parameter and coordinate entries.
        for (int i = 0; i < TriggerFxList.Count; i++)
        {
            if (TriggerFxTargetList[i] == FxTarget.Self)
            {
                m_Role.PlayFx(m_Role, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
            }
            else if (TriggerFxTargetList[i] == FxTarget.Target)
            {
                m_Role.PlayFx(SkillTarget, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
            }
            else if (TriggerFxTargetList[i] == FxTarget.TargetPoint)
            {
                m_Role.PlayFx(TriggerFxList[i].name, SkillTargetPoint);
            }
        }
    }
}
