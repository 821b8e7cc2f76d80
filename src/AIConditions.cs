/*
 * Condition leaves for the role behavior tree. Each Proc inspects the owner or its BlackBoard and
 * returns true or false without entering an FSM state, so sequences use them to gate actions and
 * selectors fall through them. IsAICanActivateSkill writes its chosen id into m_iAIActivateSkillID
 * for later Skill, Walk and ChooseActiveSkillAndChaseSkillTarget nodes. IsTargetInAttackRange may
 * retarget through switchNearlyTarget and turn the role. Range checks compare zone objects through
 * IsWithInDistance against rpAttackView or SkillCastRange, while facing checks flatten the
 * direction to the XZ plane and accept less than 1 degree.
 */
using System.Collections.Generic;
using UnityEngine;
using BehaviorTree;

/// <summary>
/// 检测目标类型
/// </summary>
public class IsHaveTarget : ConditionNode
{
    private int _iTargetType;   //0代表任意目标，1代表同阵营目标，2代表敌对目标

    public IsHaveTarget(int type)
    {
        _iTargetType = type;
    }

    public override bool Proc(RoleLogic theOwner)
    {
        if (theOwner.Target == null)
            return false;

        // The relation comes from CheckTargetRelation. Any other type value, or a relation other
        // than the requested one, ends in false.
        if (_iTargetType == 0)
            return true;
        else if (_iTargetType == 1)
        {
            if (theOwner.CheckTargetRelation(theOwner.Target) == CampState.Alliance)
                return true;
        }
        else if (_iTargetType == 2)
        {
            if (theOwner.CheckTargetRelation(theOwner.Target) == CampState.Against)
                return true;
        }

        return false;
    }
}

public class IsHurted : ConditionNode
{
    public IsHurted()
    {
    }
    public override bool Proc(RoleLogic theOwner)
    { 
        // True only while the current event is Hurted, which the SelfBeHurted event sets.
        return theOwner.mBlackBoard.mCurrentAIEvent == AIEvent.Hurted;
    }
}

/// <summary>
/// 是否触发了指定的AI事件
/// </summary>
public class IsAIEventTriggered : ConditionNode
{
    AIEvent _aiEvent;   //需要去判断的事件

    int _intID; //事件相关的整型数据，例如技能ID

    public IsAIEventTriggered(AIEvent id) 
    { _aiEvent = id; }

    public IsAIEventTriggered(AIEvent id, int intID)
    {
        _aiEvent = id;
        _intID = intID;
    }

    public override bool Proc(RoleLogic theOwner)
    {
        if (_aiEvent == AIEvent.SkillLaunchOver || _aiEvent == AIEvent.BuffDisappear)//技能释放结束回来的时候，要比较是否是指定的技能ID
        {
            // The event must match and its first int payload must equal _intID. With the
            // one-argument constructor, _intID stays 0.
            if (theOwner.mBlackBoard.mCurrentAIEvent == _aiEvent
                && theOwner.mBlackBoard.mAIEventParam.mIntList[0] == _intID)
            {
                return true;
            }
        }
        else
            return theOwner.mBlackBoard.mCurrentAIEvent == _aiEvent;

        return false;
    }
}

//当前默认目标进入攻击范围
public class IsTargetInAttackRange : ConditionNode
{
    private float noMoveTime = 0f;            //已经不移动的时长
    private float noMoveTime2 = 0f;            //已经不移动的时长
    public IsTargetInAttackRange()
    {
         
    }
    public override bool Proc(RoleLogic theOwner)
    {
        if (theOwner == null || theOwner.mAutoSkill == null)
        {
            Debuger.LogError("theOwner为空！！！！！！！");
            return false;
        }

        // For a FacingArea auto skill, being in range means facing the Target within 1 degree on
        // the XZ plane, standing on it, or having m_bNoRoleFace set. Otherwise control falls
        // through to the no-move handling below.
        if (theOwner.mAutoSkill.TargetType == SkillTargetType.FacingArea)
        {
            Vector3 dir = theOwner.Target.mRootGameObject.transform.position - theOwner.footMan.transform.position;
            dir.y = 0;
            if (dir == Vector3.zero || Vector3.Angle(dir, theOwner.RotateGameObject.transform.forward) < 1f
                || theOwner.m_bNoRoleFace)
            {
                return true;
            }
        }
        else
        {
            //pvp bossmode中默认目标的切换
            bool inAttackView = theOwner.IsWithInDistance(theOwner.Target.MyZoneObject,
                                                  theOwner.MyZoneObject,
                                                  theOwner.mPropIO.GetFinalProp(RolePropID.rpAttackView));

            // Outside pvp boss mode, a miss falls through to the no-move handling. In boss mode
            // the owner switches to the nearest target, faces pvpBossModeDefaultDir if still in
            // boss mode, and reports false.
            if (inAttackView)
            {
                return inAttackView;
            }

            if (theOwner.isOnPvpBossMode())
            {
                if(!inAttackView)
                {
                    theOwner.switchNearlyTarget();
                    if (theOwner.isOnPvpBossMode())
                        theOwner.SetRoleFace(theOwner.pvpBossModeDefaultDir);
                }
                return false;
            }
        }

        // Non-partner roles under a no-move buff switch to their nearest target instead. The
        // result is still false either way.
        if (theOwner.mRoleType != RoleType.Partner)
        {
            if (theOwner.isRoleHaveNoMoveBuff())
            {
                theOwner.switchNearlyTarget();
                noMoveTime = -999999;
            }
            else
            {
                noMoveTime = 0;
            }
        }
        return false;
    }
}

//当前默认目标超出攻击范围
public class IsTargetTooFarTooAttack : ConditionNode
{
    public IsTargetTooFarTooAttack()
    {

    }
    public override bool Proc(RoleLogic theOwner)
    {
       // Shrinks rpAttackView by 0.5, so this check is not just the inverse of
       // IsTargetInAttackRange. With a view of 5, a target about 4.7 away counts both as in range
       // and as too far.
       return  !theOwner.IsWithInDistance(
           theOwner.Target.MyZoneObject,
            theOwner.MyZoneObject, 
            theOwner.mPropIO.GetFinalProp(RolePropID.rpAttackView) - 0.5f);
    }
}

public class IsTargetInSkillRange : ConditionNode
{
    public IsTargetInSkillRange()
    {
    }

    public override bool Proc(RoleLogic theOwner)
    {
        // With no CurrentSkill nothing is in range. AroundArea and Self skills need no approach
        // and always pass.
        if (theOwner.CurrentSkill == null)
            return false;

        if (theOwner.CurrentSkill.TargetType == SkillTargetType.AroundArea
            || theOwner.CurrentSkill.TargetType == SkillTargetType.Self)
        {
            return true;
        }
        else if (theOwner.CurrentSkill.TargetType == SkillTargetType.FacingArea)
        {
            Vector3 dir = theOwner.CurrentSkill.SkillTargetPoint - theOwner.footMan.transform.position;
            dir.y = 0;

            // Manual control checks facing only. AI control also requires the flattened distance
            // to be within SkillCastRange, while m_bNoRoleFace passes either way. Example: an AI
            // role facing a point 4 away with a cast range of 3 fails, so Walk moves it closer.
            if (theOwner.m_AI is BT_Manual)
            {
                if (dir == Vector3.zero || Vector3.Angle(dir, theOwner.footMan.transform.forward) < 1f
                    || theOwner.m_bNoRoleFace)
                {
                    return true;
                }
            }
            else
            {
                if ((dir.magnitude <= theOwner.CurrentSkill.SkillCastRange
                    && (dir == Vector3.zero || Vector3.Angle(dir, theOwner.footMan.transform.forward) < 1f))
                    || theOwner.m_bNoRoleFace)
                {
                    return true;
                }
            }
        }
        else
        {
            if (theOwner.CurrentSkill.TargetType == SkillTargetType.FriendTarget
                || theOwner.CurrentSkill.TargetType == SkillTargetType.EnemyTarget || theOwner.CurrentSkill.TargetType == SkillTargetType.DIYSingleTarget)
            {
                // Target skills compare the zone-object distance to SkillTarget against
                // SkillCastRange, and a missing target fails.
                if (theOwner.CurrentSkill.SkillTarget == null)
                {
                    return false;
                }

                return theOwner.IsWithInDistance(theOwner.CurrentSkill.SkillTarget.MyZoneObject,
                    theOwner.MyZoneObject,
                    theOwner.CurrentSkill.SkillCastRange);
            }
            else if (theOwner.CurrentSkill.TargetType == SkillTargetType.GroundArea)
            {
                // GroundArea ignores facing and height. Example: a point at (3,5,4) from a foot at
                // the origin flattens to (3,0,4), magnitude 5, which is in range when
                // SkillCastRange is 5 or more.
                Vector3 dir = theOwner.CurrentSkill.SkillTargetPoint - theOwner.footMan.transform.position;
                dir.y = 0;
                if (dir.magnitude <= theOwner.CurrentSkill.SkillCastRange)
                {
                    return true;
                }
            }
        }

        return false;
    }
}

public class IsSkillInCD : ConditionNode
{
    public IsSkillInCD()
    { }

    public override bool Proc(RoleLogic theOwner)
    {
        return false;
    }
}

public class IsAnimationExist : ConditionNode
{
    string _strAniName;

    public IsAnimationExist(string name)
    {
        _strAniName = name;
    }

    public override bool Proc(RoleLogic theOwner)
    {
        // Looks up the clip by name on footMan's legacy Animation component, whose indexer gives
        // null for an unknown name.
        return theOwner.footMan.GetComponent<Animation>()[_strAniName] != null;
    }
}

public class IsAutoCastSkill : ConditionNode
{
    public IsAutoCastSkill()
    { }

    public override bool Proc(RoleLogic theOwner)
    {
        return theOwner.m_bAutoCastSkill;
    }
}

public class IsPlayExRootInternalGreaterThan5 : ConditionNode
{
    public IsPlayExRootInternalGreaterThan5()
    { }

    public override bool Proc(RoleLogic theOwner)
    {
        // True once more than 5 seconds of GameDriver time have passed since m_fPlayExRootTime.
        // For example, a stamp of 10.0 is true only after 15.0.
        return (GameDriver.Instance.time - theOwner.mBlackBoard.m_fPlayExRootTime) > 5;
    }
}

/// <summary>
/// 是否有技能准备释放
/// </summary>
public class IsSkillWatingCast : ConditionNode
{
    public IsSkillWatingCast()
    {
    }

    public override bool Proc(RoleLogic theOwner)
    {
        // A skill is waiting when the player issued one or when an AI pick is stored in
        // m_iAIActivateSkillID.
        if (theOwner.mBlackBoard.mCurrentAIEvent == AIEvent.PlayerUseSkill)
        {
            return true;
        }

        if (theOwner.mBlackBoard.m_iAIActivateSkillID != 0)
        {
            return true;
        }

        return false;
    }
}

/// <summary>
/// 这个AI节点可以放入技能ID,如果list为空，将检查角色的全部技能
/// </summary>
public class IsAICanActivateSkill : ConditionNode
{
    /// <summary>
    /// An empty list means CheckSkillAI considers every skill of the owner. AddRange copies the
    /// ids, so later edits to the caller's list have no effect.
    /// </summary>
    List<int> _skillIDList = new List<int>();

    public IsAICanActivateSkill()
    {
        _skillIDList.Clear();
    }

    public IsAICanActivateSkill(List<int> list)
    {
        _skillIDList.Clear();
        _skillIDList.AddRange(list);
    }

    /// <summary>
    /// 当前技能可以释放
    /// </summary>
    public override bool Proc(RoleLogic theOwner)
    {
        int result = 0;

        if (_skillIDList.Count != 0)
        {
            result = theOwner.CheckSkillAI(_skillIDList);
        }
        else
        {
            result = theOwner.CheckSkillAI();
        }

        // A nonzero result is kept on the blackboard as the skill id for Skill or
        // ChooseActiveSkillAndChaseSkillTarget to consume. Zero means nothing can be activated.
        if (result != 0)
        {
            theOwner.mBlackBoard.m_iAIActivateSkillID = result;
            return true;
        }

        return false;
    }
}

/// <summary>
/// 判断技能是否在释放过程中，不包括仇恨技能
/// </summary>
public class IsSkillLaunching : ConditionNode
{
    public IsSkillLaunching()
    {
    }

    public override bool Proc(RoleLogic theOwner)
    {
        // Launching means the FSM is in SKILL with a CurrentSkill that is not Over, or that a move
        // effect is still running after the skill ended.
        if (theOwner.CurrentSkill != null && theOwner.m_fsm.GetCurrentState().StateID == (int)FSMRole.StateEnum.SKILL)//技能状态
        {
            if (theOwner.CurrentSkill.State != SkillState.Over ||
                theOwner.mMoveEffect != MoveEffect.sse_none)
            {
                return true;
            }
        }

        return false;
    }
}



// 我的血量低于百分之X
public class MyHealthBelow : ConditionNode
{
    float _fPercent;

    public MyHealthBelow(RolePropID iPropID, float percent)
    {
        _fPercent = percent;
    }

    public override bool Proc(RoleLogic theOwner)
    {
        // Compares the ratio of current to final health with the fraction. Example: 300 of 1000
        // gives 0.3, which is below a threshold of 0.35.
        if (theOwner.mPropIO.GetAgeHealthProp() / theOwner.mPropIO.GetFinalHealthProp() < _fPercent)
        {
            return true;
        }

        return false;
    }
}
