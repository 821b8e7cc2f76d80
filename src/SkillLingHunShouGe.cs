/*
 * A shot skill. Each trigger creates an ammo between the victim and the owner. When the ammo hits,
 * the hit effect plays at the ammo's last position and the skill's effects are activated on the
 * owner. A critical heal that this skill gives its owner is turned into a normal heal at half
 * value.
 */
using UnityEngine;

public class SkillLingHunShouGe : SkillCommonShoot
{
    public SkillLingHunShouGe()
        : base()
    {
    }

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
		// A dead owner fires nothing.
		if(m_Role.IsRoleDead())
			return;
		AmmoManager.Instance.CreateAmmo(victim,
		                                m_Role,
		                                this,
		                                shoot.name, null, flySpeed, flyHeight, new Ammo.notifyAmmoHitMeHandle(AmmoHit));
    }

    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx)
    {
        Fx.CreateFxAndPlay(hitFx.name, null, hitAmmo.lastPos, Vector3.one, Quaternion.identity);
        // Effects are activated on the owner, not on the victim.
        ActivateEffects(m_Role);
    }

    //将灵魂收割的治疗效果变为非暴击
    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill == this
            && victim != null
            && victim == m_Role
            && damageInfo.mDmgType == DamageType.Heal
            && damageInfo.mDmgJudgeType == DamageJudgeType.Critical)
        {
            damageInfo.mDmgJudgeType = DamageJudgeType.Normal;
            // For example, a critical heal of 400 becomes a normal heal of 200.
            damageInfo.mValue *= 0.5f;
        }
    }
}
