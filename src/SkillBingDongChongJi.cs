/*
 * When triggered, shows an alert area sized by extra effect 1's range at the target point. After
 * _iAlertTime it runs the base trigger, applies extra effects 1 and 2, plays the xialai effect at
 * the point and hides the alert.
 */
using System;
using UnityEngine;

/*========================================
 * 功能描述；SkillBingDongChongJi先显示警示范围，延时后落下造成效果
 * =====================================*/


public class SkillBingDongChongJi : SkillBase
{
    /// <summary>
    /// Falling effect played at the target point when the delay ends, and copied by onCopyData.
    /// </summary>
    public GameObject xialai ;
    int _iAlertTime;
    GameObject alertObj;
    public SkillBingDongChongJi()
    {
    }

    public override void onCopyData(SkillBase cpSkb)
    {
        base.onCopyData(cpSkb);
        SkillBingDongChongJi source = (SkillBingDongChongJi)cpSkb;
        xialai = source.xialai;
    }

    protected override void Init(String justForOverride)
    {
        // Parsed as an integer. Non-integer text makes Int32.Parse throw a FormatException.
        _iAlertTime = System.Int32.Parse(mSkillRunData.tplData.customParam_od[0]);
    }

    public override void Launch()
    {
        State = SkillState.Launched;

        base.Launch();
    }

    protected override void SkillTriggered(String justForOverride)
    {
        alertObj = Scene3DUI.Instance.ShowAlertUI(GetEffectAoeRange(1), SkillTargetPoint);

        // The delay value is passed to vp_Timer.In, so nothing below runs until the timer fires.
        vp_Timer.In(_iAlertTime, delegate()
        {
            // xi wraps base.SkillTriggered, so the base trigger runs only after the delay.
            xi(justForOverride);

            ActivateExtraEffects(1, null);
            ActivateExtraEffects(2, null);

            Fx fx = Fx.CreateFxAndPlay(xialai.name, null, SkillTargetPoint, Vector3.one, Quaternion.identity, false);

            fx.Play(true);

            // The Unity object check is false for null and for destroyed objects.
            if (alertObj)
            {
                Scene3DUI.Instance.HideAlertUI2(alertObj);
                alertObj = null;
            }
        });
    }

    private void xi(String justForOverride)
    {
        base.SkillTriggered(justForOverride);
    }

}
