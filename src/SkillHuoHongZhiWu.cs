/*
 * Makes a guided area skill that affects non-hostile roles in a circle around the target point at
 * a fixed interval. SkillBeginGuide replaces any previous ground effect with a new one at the
 * target point and resets the interval timer. While the skill is guiding, DoUpdate adds frame time
 * to the timer and calls do_quyunei_shanghai each time it reaches the interval. When the skill is
 * in any other state, and on break or over, the ground effect is closed.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillHuoHongZhiWu : SkillBase
{
    public float jiangeTime;
    public float jiangeAge;
    public float shifaRange;
    private Fx myfx;

    protected override void Init(string justForOverride)
    {
        // The interval is shortened by 0.002 seconds, so a configured 1 becomes 0.998 and a tick
        // that lands exactly on the boundary still fires.
        jiangeTime = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) - 0.002f;
        // The circle radius is the first value of effect-range entry [0][0].
        shifaRange = mSkillRunData.skillEffectRangeParam_od[0][0][0];
    }

    private void do_quyunei_shanghai()
    {
        // Resetting here restarts the interval after every application.
        jiangeAge = 0;
        List<RoleLogic> rs = GameWorld.Instance.RoleList;
        for (int i = 0; i < rs.Count; i++)
        {
            RoleLogic r = rs[i];
            bool bbb = SkillBase.isInCycle(r, SkillTargetPoint, shifaRange);
            if (bbb)
            {
                // Roles not hostile to the caster, inside the battle area and not flagged to
                // ignore skills receive group 1. Group 2 is added only when the caster is awake.
                if (r.CheckTargetRelation(m_Role) != CampState.Against
                    && r.m_bIsInBattleArea == true
                    && r.m_iFlagSkillIgnor < 1)
                {
                    ActivateExtraEffects(1,r);
                    if (this.m_Role.mRoleRunData.bAwake == true)
                    {
                        ActivateExtraEffects(2,r);
                    } 
                }
            }
        }
    }

    protected override void SkillBeginGuide(string justForOverride)
    {
        base.SkillBeginGuide(justForOverride);
        if (myfx != null)
        {
            myfx.BeginClose();
            myfx = null;
        }

        myfx = Fx.CreateFxAndPlay("Terbf_EF_Npc79_cc_zhiliao_A", null, SkillTargetPoint, Vector3.one, Quaternion.identity, true);
        myfx.Play();
        jiangeAge = 0;
    }

    public override void DoUpdate()
    {
        
        if(TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }

        // The interval accumulates only while the skill is guiding. In any other state, a leftover
        // ground effect is closed.
        if (State == SkillState.Guiding)
        {
            jiangeAge+=GameDriver.Instance.deltaTime;
            if (jiangeAge>=jiangeTime)
            {
                do_quyunei_shanghai();
            }
        }
        else
        {
            if (myfx != null)
            {
                myfx.BeginClose();
                myfx = null;
            }
        }
        base.DoUpdate();
    }

    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);
        if (myfx != null)
        {
            myfx.BeginClose();
            myfx = null;
        }
    }

    protected override void SkillOver(string justForOverride)
    {
        if (myfx != null)
        {
            myfx.BeginClose();
            myfx = null;
        }
    }
}
