/*
 * Works as life steal: whenever this skill instance deals a non-heal hit, the owner is healed by a
 * configured percent of that hit's value, scaled by its healing bonus.
 */
using LitJson;
using UnityEngine;
using ZendaVo.Util;

/// <summary> 暗影学者等技能 
/// 3场景：【暗影收割】
/// </summary>
public class SkillAnYingShouGe : SkillBase
{
    float _fSuckPercent;
    protected override void Init(string justForOverride)
    {
        _fSuckPercent = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo,SkillBase skill)
    {
        // Reacting only to this instance's hits and skipping Heal hits also stops the heal sent
        // below, which carries this skill and the Heal type, from triggering itself again.
        if (skill == null || skill!=this)
            return;
        if (damageInfo.mDmgType == DamageType.Heal)
            return;
        DamageInfo di = DamageInfo.Template();
        di.m_iSkillID = mSkillRunData.id_od;
        di.mDmgJudgeType = DamageJudgeType.Normal;
        di.mDmgType = DamageType.Heal;
        di.mValue = damageInfo.mValue * _fSuckPercent;
        float add = m_Role.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
        di.mValue *= 1 + add;
        m_Role.notifyHitMe(di, m_Role, this);
    }
}
