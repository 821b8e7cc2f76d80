/*
 * Per-role AI scratch state shared between event handling and the behavior tree. HandleAIEvent
 * turns an incoming event into an AIEvent value plus typed parameter lists, which tree nodes then
 * read. Each accepted event first wipes the previous parameters and the pending AI skill id, and
 * ResetEvent returns the board to None.
 */
using System.Collections.Generic;
using UnityEngine;
using BehaviorTree;

public class AIEventParam
{
    public List<Vector3> mVector3List = new List<Vector3>();
    public List<RoleLogic> mRoleList = new List<RoleLogic>();
    public List<int> mIntList = new List<int>();
    public List<int> mBuffList = new List<int>();

    public AIEventParam() { }
    public void Reset()
    {
        mVector3List.Clear();
        mRoleList.Clear();
        mIntList.Clear();
        mBuffList.Clear();
    }
}

public class BlackBoard
{
    public RoleLogic theOwner;

    /// <summary>
    /// 当前触发的外部事件
    /// </summary>
    public AIEvent mCurrentAIEvent;

    /// <summary>
    /// 当前触发的外部事件的参数列表
    /// </summary>
    public AIEventParam mAIEventParam = new AIEventParam();

    /// <summary>
    /// Compared against GameDriver time by IsPlayExRootInternalGreaterThan5.
    /// </summary>
    public float m_fPlayExRootTime;

    /// <summary>
    /// Skill id chosen by IsAICanActivateSkill, with 0 meaning none. The Skill node clears it after
    /// use.
    /// </summary>
    public int m_iAIActivateSkillID;

    public BlackBoard(RoleLogic owner)
    {
        theOwner = owner;
    }

    public void ResetEvent()
    {
        mCurrentAIEvent = AIEvent.None;
        mAIEventParam.Reset();
    }

    public void HandleAIEvent(string type, RoleLogic fromWho, object[] param)
    {

        // Ignores events addressed to other roles, and roles without an AI tree, leaving their
        // current event untouched.
        if (fromWho != theOwner)
            return;

        if (theOwner.m_AI == null)
            return;

        mAIEventParam.Reset();
        m_iAIActivateSkillID = 0;

        if (type == Events.RoleAIEvents.PlayerMove)
        {
            mCurrentAIEvent = AIEvent.PlayerMove;

            // Destinations may arrive as Vector3 or MyVector3, and the latter is converted to
            // Vector3 on insertion. Any other payload leaves mVector3List empty.
            if (param[0] is Vector3)
                mAIEventParam.mVector3List.Add((Vector3)param[0]);
            else if (param[0] is MyVector3)
                mAIEventParam.mVector3List.Add((MyVector3)param[0]);
        }
        else if (type == Events.SceneEvents.EnterSceneMove)
        {
            mCurrentAIEvent = AIEvent.EnterSceneMove;

            if (param[0] is Vector3)
                mAIEventParam.mVector3List.Add((Vector3)param[0]);
            else if (param[0] is MyVector3)
                mAIEventParam.mVector3List.Add((MyVector3)param[0]);
        }
        else if (type == Events.SceneEvents.ExitSceneMove)
        {
            mCurrentAIEvent = AIEvent.ExitSceneMove;

            if (param[0] is Vector3)
                mAIEventParam.mVector3List.Add((Vector3)param[0]);
            else if (param[0] is MyVector3)
                mAIEventParam.mVector3List.Add((MyVector3)param[0]);
        }
        else if (type == Events.RoleAIEvents.PlayerUseSkill)
        {
            mCurrentAIEvent = AIEvent.PlayerUseSkill;
        }
        else if (type == Events.RoleAIEvents.ChaseTarget)
        {
            mCurrentAIEvent = AIEvent.ChaseTarget;
            // The role payload becomes mRoleList[0], which the ChaseTarget and ChaseAttacker nodes
            // read.
            mAIEventParam.mRoleList.Add((RoleLogic)(param[0]));
        }
        else if (type == Events.SkillEvents.SkillOverToAI)
        {
            mCurrentAIEvent = AIEvent.SkillLaunchOver;
            // The int payload becomes mIntList[0], which IsAIEventTriggered compares with its
            // configured id.
            mAIEventParam.mIntList.Add((int)(param[0]));
        }
        else if (type == Events.RoleAIEvents.SelfBeHurted)
        {
            mCurrentAIEvent = AIEvent.Hurted;
            mAIEventParam.mRoleList.Add((RoleLogic)(param[0]));
        }
        else if (type == Events.RoleAIEvents.BuffDisappear)
        {
            mCurrentAIEvent = AIEvent.BuffDisappear;
            mAIEventParam.mIntList.Add((int)(param[0]));
        }
    }
}
