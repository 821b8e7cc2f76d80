/*
 * Reflects a percentage of melee auto-attack damage taken by the owner back to the attacker as
 * real damage. Init reads the percentage from custom parameter 0. The shifang flag stops a second
 * reflection from starting while one is already being delivered.
 */
using UnityEngine;

//被动技能 反丝
public class SkillJincipifu : SkillBase
{
    bool shifang;
    float ThornsPercent;
    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);
        // The percentage is divided by 100. For example, 30 gives 0.3.
        ThornsPercent = float.Parse(this.mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) / 100f;
        this.shifang = false;
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        // This applies only to hits on the owner from another, living role whose damaging skill is
        // of Auto type and whose attack type is Short.
        if (!this.shifang && attacker != this.m_Role && victim == this.m_Role && !attacker.IsRoleDead() && 
            skill != null &&skill.mSkillRunData.skillType_od == SkillType.Auto && attacker.mAttackType == AttackType.Short)
        {
            // The flag is raised around notifyHitMe, so if the reflected hit leads back into this
            // method, it does not reflect again.
            this.shifang = true;
            DamageInfo di = DamageInfo.Template();
            di.m_iSkillID = this.mSkillRunData.id_od;
            di.mDmgJudgeType = DamageJudgeType.Normal;
            di.mDmgType = DamageType.Real;
            // The reflection is a fraction of the original hit. For example, 200 damage at 0.3
            // returns 60 real damage to the attacker.
            di.mValue = damageInfo.mValue * this.ThornsPercent;
            attacker.notifyHitMe(di, this.m_Role, this);
            this.shifang = false;
        }
    }
}
