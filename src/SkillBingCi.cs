/*
 * A melee skill. When the role also owns SkillBinglengqixi, Init copies that skill's range values
 * into this one and swaps in an alternate first trigger effect. After that, each hit by this skill
 * on a living victim other than the attacker applies extra effect 1. onCopyData carries the
 * alternate effect settings between instances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/*==========================================
 * 功能描述:SkillBingCi近战技能的改动
 *      1.有SkillBinglengqixi时，命中目标触发额外效果1
 *======================================*/



public class SkillBingCi : SkillBase
{
    public GameObject dazhaoFxObject;
    public int dazhaoFxParam;
    /// <summary>
    /// Set only in Init, when SkillBinglengqixi is found.
    /// </summary>
    Boolean dazhao = false;
    public FxTarget dazhaoFxTarget = FxTarget.Self;
    public Coordinate dazhaoFxCoordinate = Coordinate.World;

    public SkillBingCi()
    {
    }

    public override void onCopyData(SkillBase cpSkb)
    {
        base.onCopyData(cpSkb);
        SkillBingCi source = (SkillBingCi)cpSkb;
        dazhaoFxObject = source.dazhaoFxObject;
        dazhaoFxParam = source.dazhaoFxParam;
        dazhaoFxTarget = source.dazhaoFxTarget;
        dazhaoFxCoordinate = source.dazhaoFxCoordinate;
    }

    protected override void Init(String justForOverride)
    {
        for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
        {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillBinglengqixi")
            {
                dazhao = true;
                List<float> tmpList = m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[0][0];
                // Overwrites, in place, the first two values of every entry in this skill's first
                // range group.
                for (int j = 0; j < mSkillRunData.skillEffectRangeParam_od[0].Count; j++)
                {
                    List<float> paramList = mSkillRunData.skillEffectRangeParam_od[0][j];
                    paramList[0] = tmpList[0];
                    paramList[1] = tmpList[1];
                }
                // Replaces the first entry of the four parallel trigger-effect lists, but only if
                // one exists.
                if (TriggerFxList.Count > 0)
                {
                    TriggerFxList[0] = dazhaoFxObject;
                    TriggerFxParamList[0] = dazhaoFxParam;
                    TriggerFxTargetList[0] = dazhaoFxTarget;
                    TriggerCoordinateList[0] = dazhaoFxCoordinate;
                }
                break;
            }
        }
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        //1.如果触发的技能非本技能直接返回
        if (skill != this)
        {
            return;
        }
        // Without SkillBinglengqixi, or when the victim is dead or is the attacker, nothing
        // happens.
        if ((victim != attacker) && dazhao&& !victim.IsRoleDead())
        {
            ActivateExtraEffects(1, victim);
        }
    }

    protected override void SkillTriggered(String justForOverride)
    {
        base.SkillTriggered(justForOverride);
    }
}
