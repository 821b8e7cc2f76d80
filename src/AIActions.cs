/*
 * Action leaves for the role behavior tree. Each Proc either drives the owner's FSM through AIProc
 * or retargets it through ChaseTarget or SetFollowedTarget. It returns true to report success, so
 * an enclosing sequence continues, or false, so a selector tries its next child. Walk, Skill,
 * ChaseTarget, ChaseAttacker and ChooseActiveSkillAndChaseSkillTarget read the owner's BlackBoard:
 * the current AI event, its parameter lists and the pending m_iAIActivateSkillID, which
 * BlackBoard.HandleAIEvent and condition nodes fill beforehand. The dungeon nodes cast the owner
 * directly to a concrete boss role, so they belong only in trees owned by that role type.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using BehaviorTree;
using ZendaVo.Util;

/// <summary>
/// 行走
/// </summary>
public class Walk : ActionNode
{
    /// <summary>
    /// Selects the walk mode. A value of 1 runs the auto-skill approach branch at the top of Proc;
    /// any other value, including the default 0 from the parameterless constructor, runs the
    /// event-driven branch.
    /// </summary>
    int _iWalkToken = 0;

    public Walk()
    {

    }

    public Walk(int token)
    {
        _iWalkToken = token;
    }

    public override bool Proc(RoleLogic theOwner)
    {
        // Token 1 path approaches using mAutoSkill instead of the blackboard event. It reports
        // success even when no enemy could be found to follow.
        if (_iWalkToken == 1)
        {
            // A FacingArea auto skill only needs the role turned toward its Target, so the role
            // rotates in place instead of moving. Target is dereferenced directly here.
            if (theOwner.mAutoSkill.TargetType == SkillTargetType.FacingArea)
            {
                theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "Rotate", theOwner.Target.mRootGameObject.transform.position });
            }
            else
            {
                if (theOwner.FollowedTarget != null)
                    theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "Move" });
                else
                {
                    // With no followed target yet, one is picked by GameWorld.findNearlyEnemy, and
                    // the role moves only if a role came back.
                    theOwner.FollowedTarget = GameWorld.Instance.findNearlyEnemy(theOwner);
                    if (theOwner.FollowedTarget != null)
                    {
                        theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "Move" });
                    }
                }
            }
            
            LoggerHelper.m_logWriter.WriteMsgLog("WALK1：角色ID:" + theOwner.m_iBattleID + ", 帧数：" + GameDriver.sm_iValidGameFrameCount, LogLevel.INFO, true);
            return true;
        }

        // Event-driven path, where the blackboard event chooses the WALK sub-command. PlayerMove
        // and the scene move events carry their destination as the first entry of mVector3List,
        // which HandleAIEvent filled.
        if (theOwner.mBlackBoard.mCurrentAIEvent == AIEvent.PlayerMove)
        {
            theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "Move", theOwner.mBlackBoard.mAIEventParam.mVector3List[0] });
        }
        else if (theOwner.mBlackBoard.mCurrentAIEvent == AIEvent.EnterSceneMove ||
            theOwner.mBlackBoard.mCurrentAIEvent == AIEvent.ExitSceneMove)
        {
            // Scene enter and exit moves use the ForceMove sub-command instead of Move.
            theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "ForceMove", theOwner.mBlackBoard.mAIEventParam.mVector3List[0] });
        }
        else if (theOwner.mBlackBoard.mCurrentAIEvent == AIEvent.PlayerUseSkill ||
                 theOwner.mBlackBoard.m_iAIActivateSkillID != 0)
        {
            // A pending skill, whether player-issued or picked into m_iAIActivateSkillID, with no
            // CurrentSkill falls back to following FollowedTarget. ResetEvent clears the current
            // event and its parameters before that move, while m_iAIActivateSkillID is left as it
            // is.
            if (theOwner.CurrentSkill == null)
            {
                Debuger.LogError("[" + (theOwner.IsFriend(RoleLogic.sm_MainRole) ? "友方" : "敌方") + "]  " + theOwner.mRoleRunData.tplData.name_od + "技能为空:");
                if (theOwner.FollowedTarget)
                {
                    theOwner.mBlackBoard.ResetEvent();
                    theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "Move" });
                }
                else
                    return false;
            }
            else if (theOwner.CurrentSkill.TargetType == SkillTargetType.GroundArea)
            {
                // GroundArea skills walk to the chosen ground point, while target-type skills walk
                // to the target object's current position.
                theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "Move", theOwner.CurrentSkill.SkillTargetPoint });
            }
            else if (theOwner.CurrentSkill.TargetType == SkillTargetType.FriendTarget ||
                     theOwner.CurrentSkill.TargetType == SkillTargetType.EnemyTarget || theOwner.CurrentSkill.TargetType == SkillTargetType.DIYSingleTarget)
            {
                theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "Move", theOwner.CurrentSkill.SkillTargetObj.transform.position });
            }
            else if (theOwner.CurrentSkill.TargetType == SkillTargetType.FacingArea)
            {
                // Manual control only turns toward the FacingArea point. AI control first closes
                // the distance and then rotates.
                if (theOwner.m_AI is BT_Manual)
                {
                    theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "Rotate", theOwner.CurrentSkill.SkillTargetPoint });
                }
                else
                {
                    // Flattens the offset to the XZ plane so height does not count toward range or
                    // angle. Example: a point 3 ahead and 2 up with SkillCastRange 3 gives
                    // magnitude 3, which is not above range, so the role rotates instead of
                    // moving.
                    Vector3 dir = theOwner.CurrentSkill.SkillTargetPoint - theOwner.footMan.transform.position;
                    dir.y = 0;
                    if (dir.magnitude > theOwner.CurrentSkill.SkillCastRange)
                    {
                        theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "Move", theOwner.CurrentSkill.SkillTargetPoint });
                    }
                    else
                    {
                        dir.Normalize();
                        float fAngle = Vector3.Angle(dir, theOwner.footMan.transform.forward);
                        // Already within 1 degree of the point, there is nothing to do, so the
                        // node fails. IsTargetInSkillRange treats the same angle as in range.
                        if (fAngle < 1f)
                        {
                            return false;
                        }

                        theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "Rotate", theOwner.CurrentSkill.SkillTargetPoint });
                    }
                }
            }
        }
        else if (theOwner.FollowedTarget)
        {
            // With no relevant event, the role keeps following an existing FollowedTarget;
            // otherwise the node fails so a sibling node can act.
            theOwner.AIProc(FSMRole.StateEnum.WALK, new object[] { "Move" });
        }
        else
            return false;

        LoggerHelper.m_logWriter.WriteMsgLog("WALK2：角色ID:" + theOwner.m_iBattleID + ", 帧数：" + GameDriver.sm_iValidGameFrameCount, LogLevel.INFO, true);
        return true;
    }
}

/// <summary>
/// 普通攻击
/// </summary>
public class Attack : ActionNode
{
    public Attack() { }
    public override bool Proc(RoleLogic theOwner)
    {
        // Performs no target or range check itself and always succeeds, so the gating has to come
        // from earlier condition nodes.
        theOwner.AIProc(FSMRole.StateEnum.ATTACK);
        LoggerHelper.m_logWriter.WriteMsgLog("ATTACK：角色ID:" + theOwner.m_iBattleID + ", 帧数：" + GameDriver.sm_iValidGameFrameCount, LogLevel.INFO, true);
        return true;
    }
}

/// <summary>
/// 使用技能
/// </summary>
public class Skill : ActionNode
{
    /// <summary>
    /// Fixed skill id set at construction. A value of 0, from the parameterless constructor, means
    /// whatever skill the blackboard or the SKILL state selects.
    /// </summary>
    int _iSkillID;

    public Skill() { }

    public Skill(int id)
    {
        _iSkillID = id;
    }

    public override bool Proc(RoleLogic theOwner)
    {
        if (_iSkillID != 0)
        {
            // A fixed id the owner does not have in mAllSkillList makes the node fail instead of
            // entering SKILL.
            if (theOwner.mAllSkillList.Find(data => data.mSkillRunData.id_od == _iSkillID) == null)
            {
                return false;
            }
        }

        if (_iSkillID == 0)
        {
            // Consumes the pending id: it is handed to the SKILL state and then cleared, so a
            // later tick does not cast it again. With nothing pending, SKILL is entered without an
            // id.
            if (theOwner.mBlackBoard.m_iAIActivateSkillID != 0)
            {
                theOwner.AIProc(FSMRole.StateEnum.SKILL, theOwner.mBlackBoard.m_iAIActivateSkillID);
                theOwner.mBlackBoard.m_iAIActivateSkillID = 0;
            }
            else
                theOwner.AIProc(FSMRole.StateEnum.SKILL);
        }
        else
        {
            theOwner.AIProc(FSMRole.StateEnum.SKILL, _iSkillID);
        }

        LoggerHelper.m_logWriter.WriteMsgLog("SKILL：角色ID:" + theOwner.m_iBattleID + ", 帧数：" + GameDriver.sm_iValidGameFrameCount, LogLevel.INFO, true);
        return true;
    }
}

/// <summary>
/// 在整个战场找最近的可选中目标
/// </summary>
public class ChaseClosestEnemyInWorld : ActionNode
{
    public ChaseClosestEnemyInWorld() { }
    public override bool Proc(RoleLogic theOwner)
    {
        // The starting distance acts as infinity, so any enemy nearer than 1e8 units replaces it.
        float fDis = 100000000;

        RoleLogic closest = null;

        List<RoleLogic> GetEnemyRoles = theOwner.GetEnemyRoles(true, false, false, false);
        for (int i = 0; i < GetEnemyRoles.Count; i++)
        {
            // Skips enemies outside the battle area and enemies with m_iFlagCannotBeSelected above
            // 0.
            if (!GetEnemyRoles[i].m_bIsInBattleArea || GetEnemyRoles[i].m_iFlagCannotBeSelected > 0)
                continue;

            // Measures 3D distance from the enemy's transform to the owner's footMan. Ties keep
            // the earlier list entry because the comparison is strict.
            float fTempDis = (GetEnemyRoles[i].transform.position - theOwner.footMan.transform.position).magnitude;
            if (fTempDis < fDis)
            {
                fDis = fTempDis;
                closest = GetEnemyRoles[i];
            }
        }

        // Fails without acting when no enemy qualifies, for example when the list is empty.
        if (closest != null)
        {
            theOwner.ChaseTarget(closest);
            LoggerHelper.m_logWriter.WriteMsgLog("ChaseClosestEnemyInWorld：角色ID:" + theOwner.m_iBattleID + ", 帧数：" + GameDriver.sm_iValidGameFrameCount, LogLevel.INFO, true);
            return true;
        }

        return false;
    }
}

/// <summary>
/// 在攻击范围内找最近的可选中目标
/// </summary>
public class ChaseClosestEnemy : ActionNode
{
    public ChaseClosestEnemy()
    {
    }

    public override bool Proc(RoleLogic theOwner)
    {
        float fDis = 100000000;

        RoleLogic closest = null;

        List<RoleLogic> GetEnemyRoles = theOwner.GetEnemyRoles(true, false, false, false);
        for (int i = 0; i < GetEnemyRoles.Count; i++)
        {
            if (!GetEnemyRoles[i].m_bIsInBattleArea || GetEnemyRoles[i].m_iFlagCannotBeSelected > 0)
                continue;

            // Same search as ChaseClosestEnemyInWorld, except that enemies whose zone object is
            // beyond the owner's final rpAttackView are also skipped.
            if (!theOwner.IsWithInDistance(GetEnemyRoles[i].MyZoneObject, theOwner.MyZoneObject, theOwner.mPropIO.GetFinalProp(RolePropID.rpAttackView)))
                continue;

            float fTempDis = (GetEnemyRoles[i].transform.position - theOwner.footMan.transform.position).magnitude;
            if (fTempDis < fDis)
            {
                fDis = fTempDis;
                closest = GetEnemyRoles[i];
            }
        }

        if (closest != null)
        {
            theOwner.ChaseTarget(closest);
            LoggerHelper.m_logWriter.WriteMsgLog("ChaseClosestEnemy：角色ID:" + theOwner.m_iBattleID + ", 帧数：" + GameDriver.sm_iValidGameFrameCount, LogLevel.INFO, true);
            return true;
        }

        return false;
    }
}

// 追逐攻击我的人
public class ChaseTarget : ActionNode
{
    public ChaseTarget()
    { }

    public override bool Proc(RoleLogic theOwner)
    {
        // The role to chase is mRoleList[0], filled by the ChaseTarget or SelfBeHurted events, and
        // indexing throws if the list is empty. If the owner currently targets someone else, it is
        // dropped to IDLE before the switch.
        if (theOwner.Target != null && theOwner.Target != theOwner.mBlackBoard.mAIEventParam.mRoleList[0])
        {
            theOwner.ChangeState(FSMRole.StateEnum.IDLE);
        }

        theOwner.ChaseTarget(theOwner.mBlackBoard.mAIEventParam.mRoleList[0]);
        LoggerHelper.m_logWriter.WriteMsgLog("ChaseTarget：角色ID" + theOwner.m_iBattleID + ", 帧数：" + GameDriver.sm_iValidGameFrameCount, LogLevel.INFO, true);
        return true;
    }
}

public class FaceTargetDirectly : ActionNode
{
    public FaceTargetDirectly() { }
    public override bool Proc(RoleLogic theOwner)
    {
        // Faces along the vector from the owner's foot to the target's foot, and requires a
        // non-null Target.
        theOwner.SetRoleFaceDirectly(theOwner.Target.footMan.transform.position - theOwner.footMan.transform.position);
        LoggerHelper.m_logWriter.WriteMsgLog("FaceTargetDirectly：角色ID" + theOwner.m_iBattleID + ", 帧数：" + GameDriver.sm_iValidGameFrameCount, LogLevel.INFO, true);
        return true;
    }
}
    
/// <summary>
/// 设置使用的技能状态，追着目标和选取的技能目标后使用
/// </summary>
public class ChooseActiveSkillAndChaseSkillTarget : ActionNode
{
    public ChooseActiveSkillAndChaseSkillTarget()
    {
    }

    public override bool Proc(RoleLogic theOwner)
    {
        // Finds the skill whose id equals the pending m_iAIActivateSkillID. The node fails when no
        // skill matches.
        for (int i = 0; i < theOwner.mAllSkillList.Count; i++)
        {
            if (theOwner.mAllSkillList[i].mSkillRunData.id_od == theOwner.mBlackBoard.m_iAIActivateSkillID)
            {
                //设置这个技能为当前技能
                theOwner.SetCurrentSkill(theOwner.mAllSkillList[i]);
                // The template's skillChangeTargetType decides how SkillTarget is adopted. 0 only
                // sets it as FollowedTarget, 1 chases it, and 2 chases it when within rpAttackView
                // and otherwise only follows it. Other values change no target but still succeed.
                if (theOwner.CurrentSkill.mSkillRunData.tplData.skillChangeTargetType == 0)
                    theOwner.SetFollowedTarget(theOwner.CurrentSkill.SkillTarget);
                else if (theOwner.CurrentSkill.mSkillRunData.tplData.skillChangeTargetType == 1)
                    theOwner.ChaseTarget(theOwner.CurrentSkill.SkillTarget);
                else if (theOwner.CurrentSkill.mSkillRunData.tplData.skillChangeTargetType == 2)
                {
                    if (theOwner.IsWithInDistance(theOwner.CurrentSkill.SkillTarget.MyZoneObject, theOwner.MyZoneObject, theOwner.mPropIO.GetFinalProp(RolePropID.rpAttackView)))
                        theOwner.ChaseTarget(theOwner.CurrentSkill.SkillTarget);
                    else
                        theOwner.SetFollowedTarget(theOwner.CurrentSkill.SkillTarget);
                }

                LoggerHelper.m_logWriter.WriteMsgLog("ChooseActiveSkillAndChaseSkillTarget：角色ID:" + theOwner.m_iBattleID + ", 帧数：" + GameDriver.sm_iValidGameFrameCount, LogLevel.INFO, true);
                return true;
            }
        }

        return false;
    }
}

// 副本：蜘蛛巢穴
public class EnterAirPhase : ActionNode
{
    public EnterAirPhase()
    {

    }

    public override bool Proc(RoleLogic theOwner)
    {
        // Direct cast, so an owner that is not Role_KBBZZ throws InvalidCastException; the same
        // holds for the sibling spider nodes below.
        Role_KBBZZ theRole = (Role_KBBZZ)(theOwner);

        theRole.EnterAirPhase();

        return true;
    }
}

public class EnterGroundPhase : ActionNode
{
    public EnterGroundPhase()
    {

    }

    public override bool Proc(RoleLogic theOwner)
    {
        Role_KBBZZ theRole = (Role_KBBZZ)(theOwner);

        theRole.EnterGroundPhase();

        return true;
    }
}

public class CallBigSpiders : ActionNode
{
    public CallBigSpiders()
    {

    }

    public override bool Proc(RoleLogic theOwner)
    {
        Role_KBBZZ theRole = (Role_KBBZZ)(theOwner);

        theRole.CallBigSpiders();

        return true;
    }
}

public class CallSmallSpiders : ActionNode
{
    public CallSmallSpiders()
    {

    }

    public override bool Proc(RoleLogic theOwner)
    {
        Role_KBBZZ theRole = (Role_KBBZZ)(theOwner);

        theRole.CallSmallSpiders();

        return true;
    }
}

// 副本：不可名状的调戏
public class EnterPhase_YGFYJZ : ActionNode
{
    Role_YGFYJZ.PhaseID _phaseID;

    public EnterPhase_YGFYJZ(Role_YGFYJZ.PhaseID phaseID)
    {
        _phaseID = phaseID;
    }

    public override bool Proc(RoleLogic theOwner)
    {
        // Hands the phase fixed at construction to the boss. The cast throws for any owner that is
        // not Role_YGFYJZ.
        Role_YGFYJZ theRole = (Role_YGFYJZ)(theOwner);

        theRole.EnterPhase(_phaseID);

        return true;
    }
}

// 副本：邪眼魔神
public class EnterPhase_SYKM : ActionNode
{
    Role_SYKM.PhaseID _phaseID;

    public EnterPhase_SYKM(Role_SYKM.PhaseID phaseID)
    {
        _phaseID = phaseID;
    }

    public override bool Proc(RoleLogic theOwner)
    {
        // Same pattern as EnterPhase_YGFYJZ, requiring a Role_SYKM owner.
        Role_SYKM theRole = (Role_SYKM)(theOwner);

        theRole.EnterPhase(_phaseID);

        return true;
    }
}

public class ChaseAttacker : ActionNode
{
    public ChaseAttacker()
    {
    }

    public override bool Proc(RoleLogic theOwner)
    {
        // Chases mRoleList[0] directly, without the IDLE reset that ChaseTarget applies when the
        // current target differs.
        theOwner.ChaseTarget(theOwner.mBlackBoard.mAIEventParam.mRoleList[0]);

        return true;
    }
}
