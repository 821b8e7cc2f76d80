/*
 * A channelled area skill. While the skill is guiding and the scene AI is in state 4, time
 * accumulates, and every jiangeTime seconds extra effect 1 is applied to each hostile role within
 * shifaRange of the target point. If the role also owns SkillJisulengdong, Init copies that
 * skill's range values into this one, and SkillBeginGuide uses that skill's radius and the B
 * variant of the effect. Roles carrying buff 1033031 stacked at least 5 times then also get extra
 * effect 2. The visual effect closes whenever guiding stops, is broken or ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/*===============================================
 * 功能描述：暴风雪SkillBaofengxue
 * ==============================================*/


public class SkillBaofengxue : SkillBase
{
    /// <summary>
    /// The tick interval, parsed in Init.
    /// </summary>
    public float jiangeTime;//间隔时间

    public float jiangeAge = 0f;

    /// <summary>
    /// Set at each guide start from this skill's or SkillJisulengdong's first range value.
    /// </summary>
    public float shifaRange;//施法范围

    public bool youdazhao;//有大招

    Fx myfx;

    public SkillBaofengxue()
    {
    }

    protected override void Init(String justForOverride)
    {
        // Parses the first custom parameter with invariant culture and lowers it by 0.002. For
        // example, "1" gives 0.998 seconds.
        jiangeTime = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) - 0.002f;
        for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
        {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillJisulengdong")
            {
                // Overwrites, in place, the first two values of every entry in this skill's first
                // range group with the other skill's first entry.
                List<float> tmpList = m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[0][0];
                for (int j = 0; j < mSkillRunData.skillEffectRangeParam_od[0].Count; j++)
                {
                    List<float> paramList = mSkillRunData.skillEffectRangeParam_od[0][j];
                    paramList[0] = tmpList[0];
                    paramList[1] = tmpList[1];
                }
                break;
            }
        }
    }

    private void do_quyunei_shanghai()
    {
        // Resetting here drops any time beyond the interval.
        jiangeAge = 0f;

        List<RoleLogic> roles = GameWorld.Instance.RoleList;
        for (Int32 i = 0; i < roles.Count; ++i)
        {
            RoleLogic r = roles[i];

            // Excludes the caster, roles outside the radius, non-hostile roles, roles outside the
            // battle area, and roles flagged to ignore skills.
            if (r != m_Role && isInCycle(r, SkillTargetPoint, shifaRange) 
                 && r.CheckTargetRelation(m_Role) == CampState.Against && r.m_bIsInBattleArea && r.m_iFlagSkillIgnor < 1)
            {
                ActivateExtraEffects(1, r);
                if (youdazhao)
                {
                    for (Int32 j = 0; j < r.mAllBufferList.Count; j++)
                    {
                        RoleBuff item = r.mAllBufferList[j];
                        // Effect 2 fires once for each matching buff entry on the role.
                        if(item.mControlType == ControlType.st_stack && item.m_iBuffStackCount >=5  && item.mBuffRunData.id_od==1033031)
			            {
                            ActivateExtraEffects(2, r);
			            }
                    }
                }
            }
        }
    }

    protected override void SkillBeginGuide(String justForOverride)
    {
        base.SkillBeginGuide(justForOverride);

        // Closes an effect left over from a previous guide before a new one is created.
        if (myfx != null)
        {
            myfx.BeginClose();
            myfx = null;
        }

        String fxname = "EF_Npc04_baofengxue_A";

        // This is the default radius. The loop below has no break, so the last SkillJisulengdong
        // found supplies the final radius.
        shifaRange = mSkillRunData.skillEffectRangeParam_od[0][0][0];

        for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
        {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillJisulengdong")
            {
                youdazhao = true;
                shifaRange = m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[0][0][0];
                fxname = "EF_Npc04_baofengxue_B";
            }
        }

        myfx = Fx.CreateFxAndPlay(fxname, null, SkillTargetPoint, Vector3.one, Quaternion.identity, true);
        myfx.Play(true);
        jiangeAge = 0f;
    }

    public override void DoUpdate()
    {
        // Outside state 4 neither the timer nor base.DoUpdate advances.
        if ((TollgateAI.Instance.mCurrentSceneAI == null) || (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4))
        {
            return;
        }
        if (State == SkillState.Guiding)
        {
            jiangeAge += GameDriver.Instance.deltaTime;
            if (jiangeAge >= jiangeTime)
            {
                do_quyunei_shanghai();
            }
        
        }
        else
        {
            // Any state other than guiding closes the effect on the next update.
            if (myfx != null)
            {
                myfx.BeginClose();
                myfx = null;
            }
        }

        base.DoUpdate();
    }


    protected override void SkillBreaked(String justForOverride)
    {
        base.SkillBreaked(justForOverride);

        if (myfx != null)
        {
            myfx.BeginClose();
            myfx = null;
        }
    }

    protected override void SkillOver(String justForOverride)
    {
        if (myfx != null)
        {
            myfx.BeginClose();
            myfx = null;
        }
    }
}
