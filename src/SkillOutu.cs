/*
 * Shows a sector alert facing out from the role and runs the base launch after a delay taken from
 * the first custom parameter. The delay is held in _delayHandle so that a break can cancel it. The
 * sector is hidden by whichever of IsSkillOver, SkillBreaked or SkillTriggered runs first, and
 * IsSkillOver always reports that the skill is done.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 能量射线攻击技能
/// </summary>
public class SkillOutu : SkillBase
{
    /// <summary>
    /// 提前多少秒告诉客户端红圈
    /// </summary>
    private float _iAlertTime;


    GameObject gbShow = null;

    vp_Timer.Handle _delayHandle = new vp_Timer.Handle();

    public SkillOutu()
    {
    }

    protected override void Init(string justForOverride)
    {
        // The value is parsed as an int and then widened, so "3" becomes 3f and "2.5" throws a
        // FormatException.
        this._iAlertTime = int.Parse(mSkillRunData.tplData.customParam_od[0]);
    }

    public override void Launch()
    {
        State = SkillState.Launched;
        List<float> param = mSkillRunData.skillEffectRangeParam_od[0][0];
        // The second range value is cut down to an int before it is passed on; for example, 90.7
        // becomes 90.
        gbShow = Scene3DUI.Instance.ShowOrientSectorUI(m_Role, true, param[0], (int)param[1], 2);

        vp_Timer.In(_iAlertTime, delegate()
        {
            base.Launch();
        },_delayHandle);
    }
    protected override bool IsSkillOver()
    {
        if (gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
          
        }
        return true;
    }
    /// <summary>
    /// base.SkillBreaked is not called here. The method only hides the sector and stops any launch
    /// that is still waiting.
    /// </summary>
    protected override void SkillBreaked(string justForOverride)
    {
        if (gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;

        }
        if (_delayHandle.Active)
        {
            _delayHandle.Cancel();
        }
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        if (gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }
    }
}
