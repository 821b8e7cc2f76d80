/*
 * A role state that launches the role's current skill, either the one already set or one picked by
 * ID from the role's skill list. In every launching branch the skill is marked Launched and a
 * launch-begin event fires, then a vp_Timer delay taken from the cast panel runs autoLaunchSkill.
 * Manual-controlled active skills show an overhead notice in PVP modes, and any other skill is
 * first passed to the panel's yusheAutoShiFangSkill. The one _delayHandle is shared by all
 * scheduled launches so OnExit can cancel a pending one before it breaks or ends the skill, clears
 * it and restores target following.
 */
using ZendaVo.Util;
using UnityEngine;

public class StateRoleSkill : StateBase<RoleLogic>
{
    /// <summary>
    /// This is the one handle passed to every vp_Timer.In call below, so OnExit can test Active and
    /// cancel whichever launch is still pending.
    /// </summary>
    public vp_Timer.Handle _delayHandle=new vp_Timer.Handle();

    public StateRoleSkill(int iStateID)
        : base(iStateID)
    {
    }

    /// <summary>
    /// The delayed callbacks call this: it launches the skill on the role, then reports it to the
    /// cast panel. It needs role.CurrentSkill to be non-null, which each callback checks first.
    /// </summary>
    public void autoLaunchSkill(RoleLogic role)
    {
        role.CurrentSkill.Launch();
        Panel_CastSkill.getInst().autoShiFangSkill(role.CurrentSkill);
    }
    public override void OnActive(int iFromStateID, params object[] param)
    {
        base.OnActive(iFromStateID, param);

        // During the ready-go window of a networked match nothing is launched, and the facing step
        // at the end is skipped as well.
        if (SystemSwitch.IsNetWork && TollgateAI.Instance.isInReadyGoTime())
        {
            return;
        }

        if (mAgent.m_bIsAlerting)
        {
            mAgent.m_bIsAlerting = false;
        }

        // With no parameters, the skill already set on the role is used as it is.
        if (param.Length == 0)
        {
            // Manual control with an active skill takes the overhead-notice path; any other mix
            // goes through the panel's yusheAutoShiFangSkill before the delay.
            if (mAgent.m_AI is BT_Manual && mAgent.CurrentSkill.Type == SkillType.Active)
            {
                //将技能置成发射状态
                mAgent.CurrentSkill.State = SkillState.Launched;
                //发送技能发射前的事件
                EventDispatcher.TriggerEvent(Events.SkillEvents.SkillLaunchBegin, mAgent.CurrentSkill);

                if (TollgateAI.Instance.mTollgateType == TollgateType.PVP
                    || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting
                    )
                {
                    mAgent.mOverHeadUI.showSkillFadong(mAgent.CurrentSkill);
                }

                // 给技能释放者的发射技能转向延迟
                vp_Timer.In(Panel_CastSkill.getInst().shifangYanchi_public,
                    delegate(object o)
                    {
                        // The role comes in as the timer argument. The check skips the launch if
                        // the role died or its skill was cleared while the delay ran.
                        RoleLogic rl = o as RoleLogic;
                        if (rl == null || rl.IsRoleDead() || rl.CurrentSkill == null)
                        {
                            Debuger.LogError("人物技能被置为空，延迟事件却没有取消~!");
                            return;
                        }
                        try
                        {
                            autoLaunchSkill(rl);
                        }
                        catch (System.Exception ex)
                        {
                            // This is rethrown with the role's template name so the failure can be
                            // traced to the role; the original exception is kept as the inner one.
                            throw new System.Exception(mAgent.mRoleRunData.tplData.name_od + " 的技能释放出错！", ex);
                        }
                       
                    }, mAgent, _delayHandle
                    );
            }
            else
            {
                //将技能置成发射状态
                mAgent.CurrentSkill.State = SkillState.Launched;
                //发送技能发射前的事件
                EventDispatcher.TriggerEvent(Events.SkillEvents.SkillLaunchBegin, mAgent.CurrentSkill);

                Panel_CastSkill.getInst().yusheAutoShiFangSkill(mAgent.CurrentSkill);
                // 给技能释放者的发射技能转向延迟
                vp_Timer.In(Panel_CastSkill.getInst().shifangYanchi_public,
                    delegate(object o)
                    {
                        RoleLogic rl = o as RoleLogic;
                        if (rl == null || rl.IsRoleDead() || rl.CurrentSkill==null)
                        {
                            Debuger.LogError("人物技能被置为空，延迟事件却没有取消~!");
                            return;
                        }
                        autoLaunchSkill(rl);
                    }, mAgent, _delayHandle
                    );
            }
        }
        else if (param.Length == 1)
        {
            // A single parameter is a skill ID. The first skill in mAllSkillList whose id_od
            // matches becomes current and the loop stops there; if none match, CurrentSkill stays
            // as it was and nothing is launched.
            int iActiveSkillID = (int)param[0];
            for (int i = 0; i < mAgent.mAllSkillList.Count; i++)
            {
                if (mAgent.mAllSkillList[i].mSkillRunData.id_od == iActiveSkillID)
                {
                    mAgent.SetCurrentSkill(mAgent.mAllSkillList[i]);
                    if (mAgent.m_AI is BT_Manual && mAgent.CurrentSkill.Type == SkillType.Active)
                    {
                        //将技能置成发射状态
                        mAgent.CurrentSkill.State = SkillState.Launched;
                        //发送技能发射前的事件
                        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillLaunchBegin, mAgent.CurrentSkill);


                        if (TollgateAI.Instance.mTollgateType == TollgateType.PVP
                            || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting
                            )
                        {
                            mAgent.mOverHeadUI.showSkillFadong(mAgent.CurrentSkill);
                        }

                        // 给技能释放者的发射技能转向延迟
                        vp_Timer.In(Panel_CastSkill.getInst().shifangYanchi_public,
                            delegate(object o)
                            {
                                RoleLogic rl = o as RoleLogic;
                                if (rl == null || rl.IsRoleDead() || rl.CurrentSkill == null)
                                {
                                    Debuger.LogError("人物技能被置为空，延迟事件却没有取消~!");
                                    return;
                                }
                                autoLaunchSkill(rl);
                            }, mAgent, _delayHandle
                            );
                    }
                    else
                    {
                        //将技能置成发射状态
                        mAgent.CurrentSkill.State = SkillState.Launched;
                        //发送技能发射前的事件
                        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillLaunchBegin, mAgent.CurrentSkill);

                        Panel_CastSkill.getInst().yusheAutoShiFangSkill(mAgent.CurrentSkill);
                        // 给技能释放者的发射技能转向延迟
                        vp_Timer.In(Panel_CastSkill.getInst().shifangYanchi_public,
                            delegate(object o)
                            {
                                RoleLogic rl = o as RoleLogic;
                                if (rl == null || rl.IsRoleDead() || rl.CurrentSkill == null)
                                {
                                    Debuger.LogError("人物技能被置为空，延迟事件却没有取消~!");
                                    return;
                                }
                                autoLaunchSkill(rl);
                            }, mAgent, _delayHandle
                            );
                    }
                    break;
                }
            }
        }

        // This turns the role toward a non-zero target point on the horizontal plane only, e.g.
        // target (10,3,5) from foot (4,0,1) gives the face direction (6,0,4). A zero point is
        // skipped.
        if (mAgent.CurrentSkill.SkillTargetPoint != Vector3.zero)
        {
            Vector3 oSkillTargetPoint = mAgent.CurrentSkill.SkillTargetPoint -
                                        mAgent.footMan.transform.position;
            oSkillTargetPoint.y = 0.0f;
            mAgent.SetRoleFace(oSkillTargetPoint);

            Debuger.Log("进入技能状态");
        }
    }

    public override void OnExit(int iToStateID)
    {
        base.OnExit(iToStateID);

        // A skill in the Casting, Guiding, Charging or Launched state is broken off, one in the
        // Triggered state is ended normally, and any other state is left alone.
        if (mAgent.CurrentSkill.State == SkillState.Casting || mAgent.CurrentSkill.State == SkillState.Guiding
            || mAgent.CurrentSkill.State == SkillState.Charging || mAgent.CurrentSkill.State == SkillState.Launched)
        {
            mAgent.CurrentSkill.SkillBreaked();
        }
        else if (mAgent.CurrentSkill.State == SkillState.Triggered)
        {
            mAgent.CurrentSkill.SkillOver();
        }

        

        // This cancels a pending delayed launch so it cannot fire after the state has been left.
        if (_delayHandle.Active)
        {
            _delayHandle.Cancel();
        }

        mAgent.SetCurrentSkill(null);

        // Following is set back to the current target when the two differ.
        if (mAgent.FollowedTarget != mAgent.Target)
        {
            mAgent.SetFollowedTarget(mAgent.Target);
        }
    }

    public override void Update()
    {
        //播放动画
        mAgent.UpdateRoleAnimation();
        LoggerHelper.m_logWriter.WriteMsgLog2(string.Format("角色动作时间：角色ID：{0}, 动作剩余时间{1:#.000}, 当前游戏帧数{2}。", mAgent.m_iBattleID, mAgent.m_fCurrentAnimationRemainTime, GameDriver.sm_iValidGameFrameCount), LogLevel.INFO, true);
        mAgent.UpdateRotation();

        // Once the skill reports Over, the stored state parameters are dropped.
        if (mAgent.CurrentSkill.State == SkillState.Over)
        {
            mParams = null;
        }
    }
}
