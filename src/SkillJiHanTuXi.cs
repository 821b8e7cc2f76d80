/*
 * Makes a delayed sector attack. Launch marks the skill launched, shows an oriented sector warning
 * built from effect-range entry [0][0], plays the alert animation and two effects at mount points
 * 0 and 2. It then delays the real launch by a whole number of seconds. The warning UI is hidden
 * when the skill triggers, when the base asks whether the skill is over, or when it breaks. A
 * break also cancels a launch that is still pending.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillJiHanTuXi : SkillBase
{
    int _iAlertTime;
    GameObject gbShow;
    vp_Timer.Handle _delayHandle = new vp_Timer.Handle();	
	protected override void Init(string justForOverride)
	{
        _iAlertTime = int.Parse(mSkillRunData.tplData.customParam_od[0]);		
	}

    public override void Launch()
    {
        State = SkillState.Launched;
        List<float> skillEffectRange = this.mSkillRunData.skillEffectRangeParam_od[0][0];
        // The first range value is passed as a float and the second is truncated to an int before
        // being passed.
        this.gbShow = Scene3DUI.Instance.ShowOrientSectorUI(
            this.m_Role, true, skillEffectRange[0], (int)skillEffectRange[1], 
            (int)OrientSectorMask.MountPoint2);

        m_Role.PlayRoleAnimation("alert2", true);

            Fx fx = Fx.CreateFxAndPlay("EF_Npc49_paoxiao_B", null, m_Role.GetMountPoint(0).transform.position, Vector3.one, Quaternion.identity);
        fx.Play();     

            fx = Fx.CreateFxAndPlay("EF_Npc49_paoxiao_C", null, m_Role.GetMountPoint(2).transform.position, Vector3.one, Quaternion.identity);
        fx.Play();
        // Keeping _delayHandle lets SkillBreaked cancel the deferred base.Launch during the
        // warning.
        vp_Timer.In(_iAlertTime, delegate{
            base.Launch();
        }, _delayHandle);    
    }

    /// <summary>
    /// This always returns true, so the skill ends whenever the base checks for completion, and the
    /// warning is cleared at that point.
    /// </summary>
    protected override bool IsSkillOver()
    {
        if (this.gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(this.gbShow);
            this.gbShow = null;
        }		
        return true;
    }

    protected override void SkillBreaked(string justForOverride)
    {
        if (this.gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(this.gbShow);
            this.gbShow = null;
        }

        if (_delayHandle.Active)
        {
            _delayHandle.Cancel();
        }
    }

    /// <summary>
    /// override
    /// </summary>
    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        if (this.gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(this.gbShow);
            this.gbShow = null;
        }       
    }
}
