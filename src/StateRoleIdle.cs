/*
 * Idle state. It plays the root animation on entry and writes a log line with the battle ID and
 * frame count on every update. It does not advance the animation or do anything on exit.
 */
using UnityEngine;

/// <summary>
/// 空闲状态
/// </summary>
public class StateRoleIdle : StateBase<RoleLogic>
{
    public StateRoleIdle(int iStateID)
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

        mAgent.PlayRoleAnimation(RoleAnimationEnum.Root);
       
       


    }


    public override void OnExit(int iToStateID)
    {
        
    }

    public override void Update()
    {
        ZendaVo.Util.LoggerHelper.m_logWriter.WriteMsgLog2(string.Format("角色空闲：角色ID：{0}, 当前游戏帧数{1}。",
        mAgent.m_iBattleID,
        GameDriver.sm_iValidGameFrameCount), ZendaVo.Util.LogLevel.INFO, true);
    }

}
