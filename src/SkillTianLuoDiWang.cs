/*
 * On trigger, runs the base shoot trigger again once for every enemy the caster reports. On each
 * ammo hit, it applies extra group 1 to the hit target if that target is still alive.
 */
using System;
using System.Collections.Generic;

using ZendaVo.Util;

public class SkillTianLuoDiWang : SkillCommonShoot {
	protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint) {
		base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);

        this.NetAllEnemy();
	}

	protected override void SkillBreaked(string justForOverride) {
		base.SkillBreaked(justForOverride);
	}

	protected override void SkillOver(string justForOverride) {
		base.SkillOver(justForOverride);
	}

    private void NetAllEnemy() {

		List<RoleLogic> entenmies = m_Role.GetEnemyRoles(true, false, false, false);

        for(Int32 i = 0;i < entenmies.Count;++i) {
            // SkillTarget is overwritten for each enemy and is left on the last one after the
            // loop.
            this.SetSkillTarget(entenmies[i]);
			base.SkillTriggered(string.Empty);
		}
    }


    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx) {
        base.AmmoHit(hitAmmo, whoHitMe, isPlayFx);

        if(hitAmmo.mTargetRole != null && !hitAmmo.mTargetRole.IsRoleDead()) {
            this.ActivateExtraEffects(1, hitAmmo.mTargetRole);
        }
    }
}
