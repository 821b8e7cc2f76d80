/*
 * Picks a random enemy, shows a ground warning at its feet and starts the real cast only after a
 * delay. Launch arms a vp_Timer whose handle SkillOver and SkillBreaked cancel, so an ended or
 * interrupted skill does not launch late. SkillTriggered activates the effects on the caster and
 * arms _startMove. Once half of the cast animation has played, DoUpdate calls OnMoveEffectOver.
 * That method plays the trigger effects, fires extra effect groups 1 and 2, shakes the camera and
 * hides the warning.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 大地崩裂：随机选择一个敌方目标并显示预警，预警结束后释放技能，动作过半时播放特效、触发额外效果并震屏
/// </summary>
public class SkillDaDiBengLie : SkillBase
{
    private int _iAlertTime = 0;
    private bool _bIsPaused = false;
    private bool _bMoveOver = false;

    private bool _startMove = false; //开始移动
    private GameObject gbShow;
    private vp_Timer.Handle _alertTimer = new vp_Timer.Handle();
    protected override void Init(string justForOverride)
    {
        // The first custom parameter, parsed as an integer delay for vp_Timer.In.
        _iAlertTime = int.Parse(mSkillRunData.tplData.customParam_od[0]);
    }
	protected override void Awake()
	{
		base.Awake();
        _startMove = false;
	}

	protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Serves as the cleanup step: it hides the warning UI if one is shown. Nulling gbShow makes
    /// later calls do nothing.
    /// </summary>
    protected override bool IsSkillOver()
    {
		if (gbShow != null)
		{
			Scene3DUI.Instance.HideAlertUI2(gbShow);
			gbShow = null;
		}
		return true;
    }

    public override void Launch()
    {
        // State is set before the early return, so an empty enemy list still ends through
        // SkillOver from the launched state.
        State = SkillState.Launched;
        List<RoleLogic> legalRoles = m_Role.GetEnemyRoles(true, true, true, false);
        if (legalRoles.Count == 0)
        {
            SkillOver();
            return;
        }

        // The index is drawn from the game world's random source over the enemy list.
        int index = GameWorld.Instance.Range(0, legalRoles.Count);
        SetSkillTarget(legalRoles[index]);
        gbShow = Scene3DUI.Instance.ShowAlertUI(GetEffectAoeRange(1), SkillTarget.footMan.transform.position);

        // base.Launch runs only after the delay; the handle lets SkillOver and SkillBreaked cancel
        // it.
        vp_Timer.In(_iAlertTime, () => {
            base.Launch();
        }, _alertTimer);
    }

    public override void DoUpdate()
    {
        base.DoUpdate();

        // Fraction of the current animation already played. A length of 2 with 0.8 remaining gives
        // 0.6, which passes the 0.5 check.
        float percent = 1.0f - m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength;
        if (_startMove && percent >= 0.5f)
        {
            m_Role.PauseRoleAnimation();
            OnMoveEffectOver(this);
            // Cleared so the halfway step runs only once per trigger.
            _startMove = false;
        }
    }

    protected override void SkillTriggered(string justForOverride)
    {
        _bMoveOver = false;
        for (int i = 0; i < mEffectList.Count; i++)
        {
            mEffectList[i].Activate(m_Role);
        }
        _startMove = true;
    }

    protected override void SkillOver(string justForOverride)
    {
        _alertTimer.Cancel();
        IsSkillOver();
        _bIsPaused = false;
        _bMoveOver = false;
        _startMove = false;
    }

    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);
        _alertTimer.Cancel();
        IsSkillOver();
        _startMove = false;
    }

    //某个技能效果执行完毕回调
    void OnMoveEffectOver(SkillBase skill)
    {
        // Ignores calls made for any other skill instance.
        if (skill != this)
            return;

        _bIsPaused = true;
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

        ActivateExtraEffects(1);
        ActivateExtraEffects(2);

        //震屏
        CameraShakeManager.Instance.DoShake();
		if (gbShow != null)
		{
			Scene3DUI.Instance.HideAlertUI2(gbShow);
			gbShow = null;
		}


    }
}
