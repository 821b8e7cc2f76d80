/*
 * Turns into an empowered version when the owning role also has a skill whose logic class is
 * SkillShangguzhili. In that case Init copies that skill's first two range values into every range
 * entry of this skill's first range group, and puts the inspector's dazhao effect into trigger
 * effect slot 0. While empowered, each hit this skill lands on a living role other than its owner
 * runs extra effect group 1 on the victim. onCopyData carries the four dazhao effect fields over
 * when one instance is filled from another.
 */
using UnityEngine;

public class SkillJuShiDaJi : SkillBase
{
    public FxTarget dazhaoFxTarget = FxTarget.Self;
    public UnityEngine.GameObject dazhaoFxObject;
    public int dazhaoFxParam;
    public Coordinate dazhaoFxCoordinate = Coordinate.World;

    /// <summary>
    /// True only after Init found the SkillShangguzhili skill; OnRoleHitted requires it.
    /// </summary>
    private bool dazhao;
    /// <summary>
    /// Re-entry guard: it is false only while extra effect group 1 is being activated.
    /// </summary>
    private bool dazhaoHit = true;

    //赋值
    public override void onCopyData(SkillBase cpSkb)
    {
        base.onCopyData(cpSkb);
        // cpSkb must be a SkillJuShiDaJi, or this cast throws InvalidCastException.
        SkillJuShiDaJi skd = (SkillJuShiDaJi)cpSkb;
        dazhaoFxObject = skd.dazhaoFxObject;
        dazhaoFxParam = skd.dazhaoFxParam;
        dazhaoFxTarget = skd.dazhaoFxTarget;
        dazhaoFxCoordinate = skd.dazhaoFxCoordinate;
    }

    protected override void Init(string justForOverride)
    {
        for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
        {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillShangguzhili")
            {
                dazhao = true;
                // Only elements 0 and 1 of this entry are read, so it must hold at least two
                // values.
                var tempArr = m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[0][0];
                for (int j = 0; j < mSkillRunData.skillEffectRangeParam_od[0].Count; ++j)
                {
                    var rangeParam = mSkillRunData.skillEffectRangeParam_od[0][j];
                    rangeParam[0] = tempArr[0];
                    rangeParam[1] = tempArr[1];
                }
                // The three parallel lists are also written at index 0, so each must have an entry
                // whenever TriggerFxList does.
                if (TriggerFxList.Count > 0)
                {
                    TriggerFxList[0] = dazhaoFxObject;
                    TriggerFxParamList[0] = dazhaoFxParam;
                    TriggerFxTargetList[0] = dazhaoFxTarget;
                    TriggerCoordinateList[0] = dazhaoFxCoordinate;
                }
                // Stops at the first match, so a second SkillShangguzhili entry cannot overwrite
                // these values.
                break;
            }
        }
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        // Hit events are shared by all skills; only hits from this instance go on.
        if (skill != this)
        {
            return;
        }
        if (dazhaoHit &&
            attacker == m_Role
            && victim != attacker
            && dazhao
            && !victim.IsRoleDead())
        {
            // If ActivateExtraEffects causes another hit by this skill during the call, the false
            // flag stops it from firing the bonus again in a chain; the flag is restored
            // afterwards.
            dazhaoHit = false;
            ActivateExtraEffects(1, victim);
            dazhaoHit = true;
        }
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
    }
}
