/*
 * Extra idle state that plays the root3 animation on entry and advances the role's animation each
 * update. On exit it records the game time in the blackboard's m_fPlayExRootTime.
 */
using UnityEngine;

/// <summary>
/// 空闲状态
/// </summary>
public class StateRoleExIdle : StateBase<RoleLogic>
{
    public StateRoleExIdle(int iStateID)
        : base(iStateID)
    {   }
    /// <summary>
    /// 增加状态时执行。
    /// 或者从其他状态切到该状态时执行
    /// </summary>
    /// <param name="iFromStateID"></param>
    public override void OnActive(int iFromStateID, params object[] param)
    {
        base.OnActive(iFromStateID, param);

        mAgent.PlayRoleAnimation("root3", true);
    }


    public override void OnExit(int iToStateID)
    {
        // Overrides OnExit without calling the base version.
        mAgent.mBlackBoard.m_fPlayExRootTime = GameDriver.Instance.time;
       
    }

    public override void Update()
    {
        mAgent.UpdateRoleAnimation();

       
    }

   
}
