/*
 * Attack state. On entry it plays the root animation and logs the role's position and the frame.
 * Each update first sends the role after any living taunt source, then advances the attack, faces
 * the target, and updates rotation and animation. On exit it breaks an automatic skill that is
 * casting, guiding or charging, then cancels the attack.
 */
using UnityEngine; 

/// <summary>
/// 攻击状态
/// </summary>
public class StateRoleAttack : StateBase<RoleLogic>
{
    public StateRoleAttack(int iStateID)
        : base(iStateID)
    { }
    /// <summary>
    /// 增加状态时执行。
    /// 或者从其他状态切到该状态时执行
    /// </summary>
    /// <param name="iFromStateID"></param>
    public override void OnActive(int iFromStateID, params object[] param)
    {
        base.OnActive(iFromStateID, param);
       
        mAgent.PlayRoleAnimation(RoleAnimationEnum.Root) ;  
      
        ZendaVo.Util.LoggerHelper.m_logWriter.WriteLog(string.Format("角色进入攻击状态：角色ID：{0}, 当前位置：({1:#.000}, {2:#.000}, {3:#.000}), 当前游戏帧数{4}。",
        mAgent.m_iBattleID,
        mAgent.mRootGameObject.transform.position.x,
        mAgent.mRootGameObject.transform.position.y, 
        mAgent.mRootGameObject.transform.position.z,
        GameDriver.sm_iValidGameFrameCount), ZendaVo.Util.LogLevel.INFO, true);
    
    }


    public override void OnExit(int iToStateID)
    {
        base.OnExit(iToStateID);

        // Exit does nothing more without an agent or an automatic skill, so CancelAttack then does
        // not run either.
        if (mAgent == null)
        {
            return; 
        }
        if (mAgent.mAutoSkill == null)
        {
            return;
        }
        if (mAgent.mAutoSkill.State == SkillState.Casting || mAgent.mAutoSkill.State == SkillState.Guiding || mAgent.mAutoSkill.State == SkillState.Charging)
        {
            mAgent.mAutoSkill.SkillBreaked();
        }
        
        mAgent.CancelAttack();
        
    }

    /// <summary>
    /// 每帧更新
    /// </summary>
    public override void Update()
    {
        // i advances only in the else branch, so after a taunt is handled the loop rechecks
        // position i, relying on SetDestroy to take that buff out of mAllBufferList.
        for (int i = 0; i < mAgent.mAllBufferList.Count; )
        {
            RoleBuff buff = mAgent.mAllBufferList[i];
            // Acts only on a taunt whose giver is alive and is not already the target.
            if (buff.mControlType == ControlType.Taunt && buff.mGiveRole != null
                && !buff.mGiveRole.IsRoleDead() && mAgent.Target != buff.mGiveRole)
            {
                mAgent.CancelAttack();

                // Plays root only when the current clip has no time left, so a running clip is not
                // cut off.
                if (mAgent.m_fCurrentAnimationRemainTime <= 0)
                {
                    mAgent.PlayRoleAnimation(RoleAnimationEnum.Root);
                }

                mAgent.ChaseTarget(buff.mGiveRole);
                buff.SetDestroy();
            }
            else
            {
                ++i;
            }
        }


        // Online, attacking waits until the ready-go time is over. Offline replay drives the
        // attack through ExecuteAttackAction instead of UpdateAttacking.
        if (SystemSwitch.IsNetWork)
        {
            if (TollgateAI.Instance.isInReadyGoTime() == false)
            {
                mAgent.UpdateAttacking();
            }
        }
        else
        {
            if (GameWorld.Instance.m_bIsReplayMode)
            {
                mAgent.ExecuteAttackAction();
            }
            else
            {
                mAgent.UpdateAttacking();
            }
        }


        // Reads Target's position directly, so Target must be set while this state runs.
        mAgent.SetRoleFace(mAgent.Target.footMan.transform.position - mAgent.footMan.transform.position);

        mAgent.UpdateRotation(); 

        mAgent.UpdateRoleAnimation(); 

        ZendaVo.Util.LoggerHelper.m_logWriter.WriteMsgLog2(string.Format("角色动作时间：角色ID：{0}, 动作剩余时间{1:#.000}, 当前游戏帧数{2}。",
            mAgent.m_iBattleID, mAgent.m_fCurrentAnimationRemainTime, GameDriver.sm_iValidGameFrameCount), ZendaVo.Util.LogLevel.INFO, true);

    }

}
