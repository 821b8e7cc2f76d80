/*
 * Heals the owner by a share of the damage value passed in by the trigger, scaled up by the
 * owner's healing bonus, and delivers it as a self-inflicted Heal hit.
 */
using LitJson;
using UnityEngine;

/// <summary> 暗影学者等技能 
/// 3场景：【暗影青蚀】
/// </summary>
public class SkillAnYingQingShi : SkillBase
{
    float _fPercent;
    protected override void Init(string justForOverride)
    {
        _fPercent = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;
    }
    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo,TriggerPoint triggerPoint)
    {
        DamageInfo di = DamageInfo.Template();
        di.m_iSkillID = mSkillRunData.id_od;
        di.mDmgJudgeType = DamageJudgeType.Normal;
        di.mDmgType = DamageType.Heal;
        di.mValue = damageInfo.mValue * _fPercent;
        float add = m_Role.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
        // For example, 100 damage with a param of "25" and rpHealedAddition of 0.2 gives 100 *
        // 0.25 * 1.2 = 30 healing.
        di.mValue *= 1 + add;
        m_Role.notifyHitMe(di, m_Role, this);
    }
}
