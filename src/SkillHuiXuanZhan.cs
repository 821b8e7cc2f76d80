/*
 * Makes a spinning attack that first shows a warning area and then deals damage in a fixed number
 * of evenly spaced pulses while guiding. Launch displays the alert UI at the role's feet and
 * delays the real launch by a configured number of seconds. SkillBeginGuide fires the first pulse
 * and starts the looping effect. DoUpdate fires the remaining pulses on a timer. SkillOver and
 * SkillBreaked hide the alert and close the effect, and the break path also cancels a launch that
 * is still pending.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillHuiXuanZhan : SkillBase
{
	private float _iAlertTime;
    private GameObject gbShow;
    private int hurtNum;
    private float perTime;
    vp_Timer.Handle _delayHandle = new vp_Timer.Handle();

    private bool bOpen;
    private int nowNum;
    private float nowTime;

    private Fx _Fx_huixuan;

    protected override void Init(string justForOverride)
    {
        // Custom parameter 0 is parsed as an integer, so the warning delay is a whole number of
        // seconds.
        _iAlertTime = int.Parse(mSkillRunData.tplData.customParam_od[0]);
		
        hurtNum = int.Parse(mSkillRunData.tplData.customParam_od[1]);
        // This is the spacing between pulses, shortened slightly so the last pulse lands inside
        // the guide time. For example, a guide duration of 3 with 5 hurts gives 0.59 seconds.
        perTime = GuideDuration / hurtNum - 0.01f;
    }

    public override void Launch()
    {
        // The skill is marked launched right away, so it counts as in use during the warning
        // period before base.Launch runs.
        State = SkillState.Launched;
        List<float> skillEffectRange = this.mSkillRunData.skillEffectRangeParam_od[0][0];
        this.gbShow = Scene3DUI.Instance.ShowAlertUI(this.GetEffectAoeRange(1), this.m_Role.footMan.transform.position);
        vp_Timer.In(_iAlertTime, delegate
        {
            // The handle lets SkillBreaked cancel this deferred launch if the skill is interrupted
            // during the warning.
            base.Launch();
        }, _delayHandle);
    }

    protected override void SkillOver(string justForOverride)
    {
        base.SkillOver(justForOverride);
        this.bOpen = false;
        if (this.gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(this.gbShow);
            this.gbShow = null;
        }

        if (_Fx_huixuan != null)
        {
            _Fx_huixuan.BeginClose();
            _Fx_huixuan = null;
        }
    }


    protected override void SkillBreaked(string justForOverride)
    {
        this.bOpen = false;
        if (this.gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(this.gbShow);
            this.gbShow = null;
        }

        if (_delayHandle.Active)
        {
            _delayHandle.Cancel();
        }

        if (_Fx_huixuan != null)
        {
            _Fx_huixuan.BeginClose();
            _Fx_huixuan = null;
        }

    }

    protected override void SkillBeginGuide(string justForOverride)
    {
        base.SkillBeginGuide(justForOverride);
        // The pulse count starts at 1 because the ActivateEffects call below is the first pulse.
        this.nowNum = 1;
        this.nowTime = 0f;
        this.bOpen = true;
        base.ActivateEffects();

        if (bMusicSkillHitDamage == false)
        {
            AudioMgr.Instance.d2EffectPlay(strMusicSkillHit, false);
        }

        // The reference is kept so SkillOver or SkillBreaked can close the looping effect.
        _Fx_huixuan = m_Role.PlayFx(m_Role, TriggerFxList[0].name, TriggerFxParamList[0], TriggerCoordinateList[0], false);
    }

    public override void DoUpdate()
    {
        
        if(TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }

        base.DoUpdate();

        // The base guide-trigger timer is set back to 0 every frame after the base update, so
        // pulse timing comes from nowTime and perTime here.
        _fGuideTriggerTimeAge = 0;
        if (this.State == SkillState.Guiding && !this.m_Role.IsRoleDead())
        {
            if (this.bOpen == false)
            {
                return;
            }
            this.nowTime += GameDriver.Instance.deltaTime;
            // Each pulse increments nowNum, and pulses stop once it reaches hurtNum. With hurtNum
            // 5, this loop adds 4 pulses to the first one, for 5 in total.
            if (this.nowTime > this.perTime)
            {
                base.ActivateEffects();
                this.nowTime = 0f;
                this.nowNum++;
                if (this.nowNum >= this.hurtNum)
                {
                    this.bOpen = false;
                }
            }
        }
    }
}
