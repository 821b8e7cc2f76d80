/*
 * Upgrades this shot if the role also owns a skill whose logic class is "SkillChanraosheji". In
 * that case, Init copies that skill's first range value into each entry of this skill's first
 * range and swaps in the dazhao values for the first trigger effect. Every later trigger then also
 * activates extra effect group 1. onCopyData copies the four public dazhao fields; chanraodazhao
 * is worked out again in Init.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 强风射击
/// </summary>
public class SkillQiangFengSheJi : SkillBase
{
    public GameObject dazhaoFxObject;
    public int dazhaoFxParam;
    private bool chanraodazhao = false;
    public FxTarget dazhaoFxTarget = FxTarget.Self;
    public Coordinate dazhaoFxCoordinate = Coordinate.World;

    public SkillQiangFengSheJi() : base()
    {
    }

    public override void onCopyData(SkillBase cpSkb)
    {
        base.onCopyData(cpSkb);

        SkillQiangFengSheJi tmpSkillBase = (SkillQiangFengSheJi)cpSkb;
        this.dazhaoFxObject = tmpSkillBase.dazhaoFxObject;
        this.dazhaoFxParam = tmpSkillBase.dazhaoFxParam;
        this.dazhaoFxTarget = tmpSkillBase.dazhaoFxTarget;
        this.dazhaoFxCoordinate = tmpSkillBase.dazhaoFxCoordinate;
    }

    protected override void Init(string justForOverride)
    {
        // The flag is cleared first so that a role without the other skill does not keep an old
        // true value.
        chanraodazhao = false;
        //带有缠绕技能的人
        for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
        {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillChanraosheji")
            {
                chanraodazhao = true;
                // This value comes from the other skill's first range, first parameter list.
                List<float> paramList = m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[0][0];
                for (int j = 0; j < mSkillRunData.skillEffectRangeParam_od[0].Count; j++)
                {
                    List<float> pList = mSkillRunData.skillEffectRangeParam_od[0][j];
                    // pList is the list held in mSkillRunData, so the run data is changed in
                    // place. For example, if the other skill's value is 6, every first-range entry
                    // of this skill gets 6 at index 0.
                    pList[0] = paramList[0];
                }
                if (TriggerFxList.Count > 0)
                {
                    //替换一下特效参数。
                    TriggerFxList[0] = dazhaoFxObject;
                    TriggerFxParamList[0] = dazhaoFxParam;
                    TriggerFxTargetList[0] = dazhaoFxTarget;
                    TriggerCoordinateList[0] = dazhaoFxCoordinate;
                }
                // Only the first matching skill is used.
                break;
            }
        }

    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        if (chanraodazhao)
        {
            ActivateExtraEffects(1);
        }
    }
}
