/*
 * Shows a rectangle alert in front of the role and runs the base launch only after a delay read
 * from the first custom parameter. The delayed launch is held in _alertTimer so that a break can
 * cancel it. IsSkillOver, SkillTriggered, SkillOver and SkillBreaked each hide the rectangle and
 * set alertObj to null.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;

/// <summary>
/// 能量炮攻击技能
/// </summary>
public class SkillNengLiangPao : SkillBase
{
    /// <summary>
    /// 提前多少秒告诉客户端红圈
    /// </summary>
    private int _iAlertTime;

    private GameObject alertObj;

    private vp_Timer.Handle _alertTimer = new vp_Timer.Handle();

    public SkillNengLiangPao()
    {
    }

    protected override void Init(string justForOverride)
    {
        // This must be a whole number of seconds; int.Parse throws a FormatException on anything
        // else.
        _iAlertTime = int.Parse(mSkillRunData.tplData.customParam_od[0]);
    }

    public override void Launch()
    {
        State = SkillState.Launched;
        List<float> list = mSkillRunData.skillEffectRangeParam_od[0][0];
        // The first two values of the first effect range give the rectangle's size.
        alertObj = Scene3DUI.Instance.ShowOrientRectUI(m_Role, true, list[0], list[1], 2);
        // The handle is kept in _alertTimer so that SkillBreaked can stop a launch that is still
        // waiting.
        vp_Timer.In((float)_iAlertTime, delegate()
        {
            base.Launch();
        }, _alertTimer);
    }

    /// <summary>
    /// Skill end counts as reached at once, and the rectangle is hidden here too. All hide paths
    /// clear alertObj, so only the first one does anything.
    /// </summary>
    protected override bool IsSkillOver()
    {
        // Unity's bool check on the object also treats a destroyed GameObject as false.
        if (alertObj)
        {
            Scene3DUI.Instance.HideAlertUI2(alertObj);
            alertObj = null;
        }
        return true;
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        if (alertObj)
        {
            Scene3DUI.Instance.HideAlertUI2(alertObj);
            alertObj = null;
        }
    }

    protected override void SkillOver(string justForOverride)
    {
        base.SkillOver(justForOverride);
        if (alertObj)
        {
            Scene3DUI.Instance.HideAlertUI2(alertObj);
            alertObj = null;
        }
    }

    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);
        // The pending launch is cancelled before the alert is hidden, so a broken skill cannot
        // launch later.
        _alertTimer.Cancel();
        if (alertObj)
        {
            Scene3DUI.Instance.HideAlertUI2(alertObj);
            alertObj = null;
        }
    }
}
