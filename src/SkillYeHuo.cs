/*
 * A fire skill that is upgraded when the role also owns a SkillHuoshanbaofa skill. Its effect
 * range takes that skill's first range values, its first trigger effect is swapped for the dazhao
 * settings, and hits on living enemies gain extra effect group 1. The public dazhao fields hold
 * the replacement effect and are carried over by onCopyData.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;
using Events;

public class SkillYeHuo : SkillBase
{
    public GameObject dazhaoFxObject = null;
    public int dazhaoFxParam = 0;
    bool dazhao = false;
    public FxTarget dazhaoFxTarget = FxTarget.Self;
    public Coordinate dazhaoFxCoordinate = Coordinate.World;
    public override void onCopyData(SkillBase cpSkb)
    {
        base.onCopyData(cpSkb);

        // The source must be a SkillYeHuo or the cast throws.
        SkillYeHuo skillt = (SkillYeHuo)cpSkb;
        dazhaoFxObject = skillt.dazhaoFxObject;
        dazhaoFxParam = skillt.dazhaoFxParam;
        dazhaoFxTarget = skillt.dazhaoFxTarget;
        dazhaoFxCoordinate = skillt.dazhaoFxCoordinate;
    }
    protected override void Init(string justForOverride)
    {
        for (int i = 0; i < m_Role.mAllSkillList.Count; i++) {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillHuoshanbaofa")
            {
                dazhao = true;
                // Only the first two values of the other skill's first range entry are copied.
                // They go into every entry of this skill's first range group, written into the
                // lists held in this skill's run data.
                List<float> vec = m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[0][0];
                for(int j=0;j< mSkillRunData.skillEffectRangeParam_od[0].Count; j++)
                {
                    List<float> vec2 = mSkillRunData.skillEffectRangeParam_od[0][j];
                    vec2[0] = vec[0];
                    vec2[1] = vec[1];
                }



                // Slot 0 is replaced only if a trigger effect exists.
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
        if (skill != this) { return; }
        // Self-hits are skipped.
        if (victim != attacker)
        {
            if (dazhao && !victim.IsRoleDead())
            {
                ActivateExtraEffects(1, victim);
            }
        }
    }



    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
    }
}
