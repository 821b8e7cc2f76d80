/*
 * Makes an aura that reflects melee auto-attack damage for any victim carrying buff 1060041, with
 * the owner as the source of the reflected damage. bDIYAllTarget limits the skill's targets to
 * living friends of the owner. Init reads the reflected percentage from custom parameter 0.
 */
using UnityEngine;

//神普被动
public class SkillJingJiGuangHuan : SkillBase
{
    float ThornsPercent;
    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);
        // The value is divided by 100. For example, 50 reflects half of each qualifying hit.
        ThornsPercent = float.Parse(this.mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) / 100f;
    }

    public override bool bDIYAllTarget(RoleLogic role)
    {
        if (!role.IsRoleDead() && this.m_Role.IsFriend(role))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The victim is not required to be the owner; any hit role holding buff 1060041 qualifies.
    /// </summary>
    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        bool hujia = false;
        for (int i = 0; i < victim.mAllBufferList.Count; i++)
        {
            if (victim.mAllBufferList[i].m_iID == 1060041)
            {
                hujia = true;
                break;
            }
        }
        // As with the single-target version, only a living attacker using an Auto-type skill with
        // a Short attack type is hit back.
        if (hujia && !attacker.IsRoleDead() &&
            skill != null && skill.mSkillRunData.skillType_od == SkillType.Auto && attacker.mAttackType == AttackType.Short)
        {
            DamageInfo di = DamageInfo.Template();
            di.m_iSkillID = this.mSkillRunData.id_od;
            di.mDmgJudgeType = DamageJudgeType.Normal;
            di.mDmgType = DamageType.Real;
            di.mValue = damageInfo.mValue * this.ThornsPercent;
            // The owner, not the victim, is passed as the source of the reflected damage.
            attacker.notifyHitMe(di, this.m_Role, this);
        }
    }
}
