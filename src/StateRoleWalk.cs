/*
 * A role state that moves a role in one of three modes, chosen on activation from a command string
 * and a target position: normal pathfinding, forced movement at a fixed speed, or turning in
 * place. In PVP boss mode the role is put on alert, only turns toward a given position, and plays
 * the root animation. Each frame, Update re-aims at the target on an interval, advances
 * pathfinding, movement and rotation, and tracks whether the role's grid is in the battle area,
 * moving a stray role to the nearest grid SearchNearestArea finds. OnExit zeroes the move distance
 * and returns the role to the root animation.
 */
using System;
using UnityEngine;
using ZendaVo.Util;
public class StateRoleWalk : StateBase<RoleLogic>
{
    /// <summary>
    /// OnActive sets this and Update reads it each frame; JustRotate makes Update do nothing but
    /// rotate.
    /// </summary>
    private WalkType _walkType;

    public StateRoleWalk(int iStateID)
        : base(iStateID)
    {

    }

    public override void OnActive(int iFromStateID, params object[] param)
    {
        base.OnActive(iFromStateID, param);

        if (mAgent.isOnPvpBossMode())
        {
            mAgent.m_bIsAlerting = true;
            // The parameters are the command string and a position; here the command is ignored
            // and the role only stops and turns.
            if (param.Length == 2)
            {
                Vector3 oTargetPosition = Vector3.zero;
                // The position may come as a MyVector3, which is converted, or as a boxed Vector3,
                // which is unboxed.
                if (param[1] is MyVector3)
                {
                    oTargetPosition = (Vector3)((MyVector3)param[1]);
                }
                else
                {
                    oTargetPosition = (Vector3)param[1];
                }
                mAgent.m_bForceMoving = false;
                mAgent.SetStopWalk(true, true);
                Vector3 oFromPositionToTarget = oTargetPosition -
                               mAgent.footMan.transform.position;
                mAgent.SetRoleFace(oFromPositionToTarget);
            }
            _walkType = WalkType.JustRotate;
            mAgent.PlayRoleAnimation("root", true);
            Update();
            return;
        }
        // This stores the game driver's clock time as the start of the chase.
        if (mAgent.Target != null)
        {
            mAgent.m_fChaseTime = GameDriver.Instance.time;
        }

        if (mAgent.m_bIsAlerting)
        {
            mAgent.m_bIsAlerting = false;
        }
        if (param.Length == 2)
        {
            string walkCmd = (string) param[0];
            Vector3 oTargetPosition = Vector3.zero;

            if (param[1] is MyVector3)
            {
                oTargetPosition = (Vector3)((MyVector3)param[1]);
            }
            else
            {
                oTargetPosition = (Vector3)param[1];
            }

            // An unrecognised command leaves _walkType as it was at the previous activation.
            if (walkCmd == "Move")
            {
                mAgent.m_bForceMoving = false;
                mAgent.SetRoleWalk(oTargetPosition, false);
                LoggerHelper.m_logWriter.WriteLog(string.Format("角色寻路1：角色ID：{0}, 当前位置：({1:#.000}, {2:#.000}, {3:#.000}), 目标位置：({4:#.000}, {5:#.000}, {6:#.000}), 当前游戏帧数{7}。"
                            , mAgent.m_iBattleID
                            , mAgent.mRootGameObject.transform.position.x
                            , mAgent.mRootGameObject.transform.position.y
                            , mAgent.mRootGameObject.transform.position.z
                            , oTargetPosition.x
                            , oTargetPosition.y
                            , oTargetPosition.z
                            , GameDriver.sm_iValidGameFrameCount)
                    , LogLevel.INFO, true);
                _walkType = WalkType.NormalMove;
            }
            else if (walkCmd == "ForceMove")
            {
                // Forced movement sets the path with the force flag, clears any wait for a
                // blocker, and resets the search state so the move starts fresh.
                mAgent.m_bForceMoving = true;
                mAgent.SetRoleWalk(oTargetPosition, true);
                mAgent.ClearWaitBlockGone();
                mAgent.mSearchApply.Reset();
                _walkType = WalkType.ForceMove;
            }
            else if (walkCmd == "Rotate")
            {
                mAgent.m_bForceMoving = false;
                mAgent.SetStopWalk(true, true);
                Vector3 oFromPositionToTarget = oTargetPosition -
                               mAgent.footMan.transform.position;
                // Facing ignores height: the direction is flattened to y = 0 and normalised, e.g.
                // a target 3 to the right and 4 ahead gives (0.6, 0, 0.8).
                oFromPositionToTarget.y = 0.0f;
                oFromPositionToTarget.Normalize();
                mAgent.SetRoleFace(oFromPositionToTarget);
                _walkType = WalkType.JustRotate;
            }
        }
        else
        {
            // Without exactly two parameters, no new destination is set and the walk is treated as
            // normal.
            mAgent.m_bForceMoving = false;
            _walkType = WalkType.NormalMove;
        }

        // Forced moves use a fixed speed of 7; the other modes use the role's final walk-speed
        // property.
        if (_walkType == WalkType.ForceMove)
        {
            mAgent.setRoleWalkSpeed(7.0f);
        }
        else
        {
            mAgent.setRoleWalkSpeed(mAgent.mPropIO.GetFinalProp(RolePropID.rpWalkSpeed));
        }

        // One update runs right away so the first step happens on activation rather than on the
        // next frame.
        Update();
    }

    public override void OnExit(int iToStateID)
    {
        base.OnExit(iToStateID);
        mAgent.mPlayerMoveDist.x = 0.0f;
        mAgent.mPlayerMoveDist.y = 0.0f;
        mAgent.PlayRoleAnimation(RoleAnimationEnum.Root);
        mAgent.mSearchApply.Reset();

        // Only a change straight to IDLE raises the walk-over event.
        if (iToStateID == (int)FSMRole.StateEnum.IDLE)
        {
            EventDispatcher.TriggerEvent(Events.RoleEvents.WalkOverToIdle, mAgent);
        }
    }

    public override bool CanChange(int iToStateID)
    {
        return true;
    }

    public override void Update()
    {
        if (SystemSwitch.IsNetWork && TollgateAI.Instance.isInReadyGoTime())
        {
            return;
        }

        if (_walkType == WalkType.JustRotate)
        {
            mAgent.UpdateRotation();
            return;
        }

        // Re-aiming happens only when no AI event is pending and the role is not waiting for a
        // blocker. Time builds up by deltaTime and re-targets once it passes
        // m_fFollowTargetInterval; e.g. with an interval of 0.5 and frames of 0.2 s it fires on
        // the third frame (0.6).
        if (mAgent.mBlackBoard.mCurrentAIEvent == AIEvent.None
            && false == mAgent.isWaitBlockGone())
        {
            mAgent.m_fFollowTargetTimeAge += GameDriver.Instance.deltaTime;
            if (mAgent.m_fFollowTargetTimeAge > mAgent.m_fFollowTargetInterval)
            {
                mAgent.m_fFollowTargetTimeAge = 0.0f;
                mAgent.FollowingTarget();
            }
        }

        mAgent.UpdatePathFinding();
        mAgent.UpdateMoving();
        LoggerHelper.m_logWriter.WriteMsgLog2(string.Format("角色ID：{0}, 当前位置：({1:#.000}, {2:#.000}, {3:#.000}), 当前游戏帧数{4}。"
                        , mAgent.m_iBattleID
                        , mAgent.mRootGameObject.transform.position.x
                        , mAgent.mRootGameObject.transform.position.y
                        , mAgent.mRootGameObject.transform.position.z
                        , GameDriver.sm_iValidGameFrameCount)
            , LogLevel.INFO, true);
        mAgent.UpdateRotation();

        // 记录角色在战场格子中的位置，从外面回到战场中区域时触发相应的动作
        if (false == mAgent.m_bIsInBattleArea)
        {
            // The battle-area test uses the grid at the minimum X and Z indices of the role's
            // blocked-grid area.
            Grid oGrid = AIGridPathFind.Instance.grids[mAgent.MyZoneObject.m_iBlockedGridsXIndexMin, mAgent.MyZoneObject.m_iBlockedGridsZIndexMin];
            if (AIGridPathFind.Instance.IsGridInBattleArea(oGrid, mAgent.MyZoneObject))
            {
                mAgent.m_bIsInBattleArea = true;

                EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, mAgent);
            }
        }
        else
        {
            Grid oGrid = AIGridPathFind.Instance.grids[mAgent.MyZoneObject.m_iBlockedGridsXIndexMin, mAgent.MyZoneObject.m_iBlockedGridsZIndexMin];
            // When the role leaves the area during the boss-feature scene state, it is only
            // flagged as outside. Otherwise it is moved to the nearest grid found, raised to y =
            // 10 and sent to IDLE; if no grid is found it stays where it is and remains flagged as
            // inside.
            if (false == AIGridPathFind.Instance.IsGridInBattleArea(oGrid, mAgent.MyZoneObject))
            {
                //因为boss战只有一个大boss，boss移动的范围超过坐标限制空间。
                if (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() == (int)FSMScene.StateEnum.BOSSFEATURE)
                {
                    mAgent.m_bIsInBattleArea = false;
                }
                else
                {
                    Grid oNoBodyGrid = AIGridPathFind.Instance.SearchNearestArea(mAgent.MyZoneObject, mAgent.MyZoneObject);
                    if (oNoBodyGrid != null)
                    {
                        Vector3 oNewPosition = oNoBodyGrid.mWorldCenterPosition;
                        oNewPosition.y = 10.0f;
                        mAgent.SetRolePosition(oNewPosition);
                        mAgent.ChangeState(FSMRole.StateEnum.IDLE);
                    }
                }
            }
        }
    }
}
