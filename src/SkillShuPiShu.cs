/*
 * Reduces non-heal damage taken by the caster, with separate reductions for attackers whose attack
 * type is Short and those whose type is Long.
 */
using System;

using ZendaVo.Util;

public class SkillShuPiShu : SkillBase {
    private float JinZhanJianShang;
    private float YuanChengJianShang;

    protected override void Init(string justForOverride) {
        base.Init(justForOverride);
        // The reductions are stored as multipliers: a parameter of 20 gives 1 - 20/100 = 0.8, so
        // 100 damage becomes 80.
        this.JinZhanJianShang = 1 - Single.Parse(this.mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture)/100f;
        this.YuanChengJianShang = 1 - Single.Parse(this.mSkillRunData.tplData.customParam_od[1], System.Globalization.CultureInfo.InvariantCulture)/100f;
    }

    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill) {
        if(victim != this.m_Role)
            return;

        if(damageInfo.mDmgType != DamageType.Heal) {
            // Damage from attackers of any other attack type passes through unchanged.
            if(attacker.mRoleRunData.shootAttack_od == AttackType.Short)
                damageInfo.mValue *= this.JinZhanJianShang;
            else if(attacker.mRoleRunData.shootAttack_od == AttackType.Long)
                damageInfo.mValue *= this.YuanChengJianShang;
        }
    }
}
