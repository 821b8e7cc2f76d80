/*
 * When launched, plays an animation and shows a ground warning marker. After _iAlertTime seconds
 * it runs the base launch, but only if the skill is still Launched. The marker is hidden by
 * whichever comes first: trigger, break or the over check. Each non-heal hit landed by this skill
 * applies extra group 1 to the caster.
 */
using System;
using UnityEngine;

using ZendaVo.Util;

public class SkillSiShenLianDao : SkillBase {
    protected override void Init(string justForOverride) {
        this._iAlertTime = Int32.Parse(this.mSkillRunData.tplData.customParam_od[0]);
    }

    public override void Launch() {
        State = SkillState.Launched;
        m_Role.PlayRoleAnimation("skill04", true);

        gbShow = Scene3DUI.Instance.ShowAlertUI(GetEffectAoeRange(1), m_Role.footMan.transform.position);

        // The timer is held by a handle; base.Launch only runs if the skill is still launched.
        this._alertTimer.Cancel();
        vp_Timer.In(this._iAlertTime, delegate() {
            if(State != SkillState.Launched)
                return;
            base.Launch();
        }, this._alertTimer);

    }

    /// <summary>
    /// This reports the skill as over at every check, hiding the marker first if it is still shown.
    /// </summary>
    protected override bool IsSkillOver() {
        if(gbShow != null) {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }

        return true;
    }

    protected override void SkillBreaked(string justForOverride) {
        base.SkillBreaked(justForOverride);
        if(gbShow != null) {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }
    }

    protected override void SkillTriggered(string justForOverride) {
        base.SkillTriggered(justForOverride);

        if(gbShow != null) {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }

    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill) {
        // Only hits carrying this exact skill instance count, and heals are ignored.
        if(skill == null || skill != this)
            return;

        if(damageInfo.mDmgType == DamageType.Heal)
            return;

        ActivateExtraEffects(1, m_Role);
    }


    private GameObject gbShow;
    int _iAlertTime;
    private vp_Timer.Handle _alertTimer = new vp_Timer.Handle();
}
