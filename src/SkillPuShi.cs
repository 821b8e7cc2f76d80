/*
 * A pounce on the skill target. When the skill triggers, the role chases its target and the
 * effects are activated. While the skill is Triggered, the animation is paused at the halfway
 * point unless the movement effect has already ended. When this skill's MoveEffectOver event
 * arrives, the animation resumes, the trigger effects play, a dead role is given its death
 * animation, and extra effect group 1 is activated. The listener lives from Awake to OnDestroy.
 * SkillOver resets the flags.
 */
using UnityEngine;
using ZendaVo.Util;



/// <summary>
/// 扑食
/// </summary>
public class SkillPuShi : SkillBase
{
    private bool _bIsPaused;

    private bool _bMoveOver;

    public SkillPuShi()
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
    /// base.SkillTriggered is not called here.
    /// </summary>
    protected override void SkillTriggered(string justForOverride)
    {
        _bMoveOver = false;
        //设置角色朝向
        m_Role.ChaseTarget(SkillTarget);
        ActivateEffects();
    }

    public override void DoUpdate()
    {
        base.DoUpdate();
        if (State == SkillState.Triggered)
        {
            // For example, a length of 1.2 with 0.5 remaining gives per ≈ 0.58, so the role
            // pauses.
            float per = 1f - m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength;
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
        // MoveEffectOver is sent to every subscriber, so events for other skills are ignored.
        if (skill != this)
            return;

        _bMoveOver = true;
        m_Role.ResumeRoleAnimation();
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
        // This check runs after the animation resumes, so the death animation replaces the resumed
        // one.
        if (m_Role.IsRoleDead())
        {
            m_Role.PlayRoleAnimation(RoleAnimationEnum.Death);
        }

        // The extra effects come last, after the effects and the death check.
        ActivateExtraEffects(1);
    }
}
