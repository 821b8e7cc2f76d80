/*
 * An attack that first shows a directional warning rectangle sized from the first effect-range
 * entry, waits the configured time, then runs the normal launch. The warning is removed when the
 * skill triggers or is broken, and breaking also cancels the pending launch.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;
using Events;

public class SkillXiongBuSheXian : SkillBase
{
    int _iAlertTime=0;
	GameObject alertObj;
    vp_Timer.Handle _alertTimer = new vp_Timer.Handle();
    protected override void Init(string justForOverride)
    {
        // Warning time in whole seconds, from the first custom param.
        _iAlertTime = int.Parse(mSkillRunData.tplData.customParam_od[0]);
    }
    public override void Launch()
    {
        State = SkillState.Launched;
		List<float> targetVec=mSkillRunData.skillEffectRangeParam_od[0][0];
        alertObj=Scene3DUI.Instance.ShowOrientRectUI(m_Role, true, targetVec[0], targetVec[1], 2);
        vp_Timer.In(_iAlertTime, delegate()
        {
            base.Launch();
        }, _alertTimer);
    }
	protected override void SkillBreaked(string justForOverride)
	{
		base.SkillBreaked(justForOverride);
		_alertTimer.Cancel();
		if(alertObj)
		{
			Scene3DUI.Instance.HideAlertUI2(alertObj);
			alertObj=null;
		}
	}
	protected override void SkillTriggered (string justForOverride)
	{
		base.SkillTriggered (justForOverride);
		if(alertObj)
		{
			Scene3DUI.Instance.HideAlertUI2(alertObj);
			alertObj=null;
		}
	}
}
