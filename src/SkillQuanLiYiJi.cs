/*
 * Shows a rectangle alert in front of the role and runs the base launch after a delay taken from
 * the first custom parameter, unless stopLaunch is 1 or more. The base trigger runs with the
 * role's base crit rate set to 10, and the saved value is put back afterward. The rectangle is
 * hidden by whichever of IsSkillOver, SkillBreaked or SkillTriggered runs first. A break also
 * cancels a launch that is still waiting.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 能量炮攻击技能
/// </summary>
public class SkillQuanLiYiJi : SkillBase
{
    /// <summary>
    /// 提前多少秒告诉客户端红圈
    /// </summary>
    private float _iAlertTime;

    GameObject gbShow = null;

    public int stopLaunch = 0;

    public vp_Timer.Handle _delayHandle = new vp_Timer.Handle();

    public SkillQuanLiYiJi()
    {
    }

    protected override void Init(string justForOverride)
    {
        _iAlertTime = int.Parse(mSkillRunData.tplData.customParam_od[0]);
    }

    public override void Launch()
    {
        State = SkillState.Launched;
        // A repeated launch reuses a rectangle that is already showing instead of creating a
        // second one.
        if (gbShow == null)
        {
            List<float> param = mSkillRunData.skillEffectRangeParam_od[0][0];
            gbShow = Scene3DUI.Instance.ShowOrientRectUI(m_Role, true, param[0], (int)param[1], 2);
        }
        // When stopLaunch is 1 or more, the state is still set to Launched and the rectangle still
        // shows, but base.Launch never runs.
        if (stopLaunch < 1)
        {
            vp_Timer.In(_iAlertTime, delegate()
            {
                base.Launch();
            }, _delayHandle);
        }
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
    /// base.SkillBreaked is not called.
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
        // The crit rate is saved and put back around base.SkillTriggered, so only the work done
        // inside that call sees the value 10.
        float _flag = m_Role.mPropIO.GetBaseProp(RolePropID.rpCritRate);
        m_Role.mPropIO.SetBaseProp(RolePropID.rpCritRate,10);
        
        base.SkillTriggered(justForOverride);
        m_Role.mPropIO.SetBaseProp(RolePropID.rpCritRate, _flag);

        if (gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }
    }

   
}
