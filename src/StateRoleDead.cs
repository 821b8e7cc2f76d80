/*
 * Death state for a role. OnActive marks the zone object as not alive and removes selection
 * effects, UI, buffs and the role's grid blocking. It passes control to a living partner if
 * needed, fires the dead events and plays the death animation unless the reborn prop is at least
 * 1. Update waits for the current animation to end. A positive reborn prop then fires the reborn
 * event and freezes the state. Otherwise, after a short sink interval, it closes the FSM and hides
 * or recycles the role by tollgate type, boss status and side.
 */
using UnityEngine; 

/// <summary>
/// 死亡状态
/// </summary>
public class StateRoleDead : StateBase<RoleLogic>
{
    float _fDeadTime;
    /// <summary>
    /// True from the end of the death animation until the sink interval has passed.
    /// </summary>
    bool _bIsSanking;
    float _fSankTime;


    /// <summary>
    /// Game time that must pass after the animation ends before cleanup runs.
    /// </summary>
    float _fSankInterval = 0.1f; 

    /// <summary>
    /// Once set, Update does nothing more; only the next OnActive clears it.
    /// </summary>
    bool _bIsReborning;

    public StateRoleDead(int iStateID)
        : base(iStateID)
    { 
        
    }
    /// <summary>
    /// 增加状态时执行。
    /// 或者从其他状态切到该状态时执行
    /// </summary>
    /// <param name="iFromStateID"></param>
    public override void OnActive(int iFromStateID, params object[] param)
    {
        base.OnActive(iFromStateID, param);

        mAgent.MyZoneObject.m_bIsAlive = false; 

        //死亡以后要将自己的影子隐藏掉
        mAgent.footMan.GetChild("Shadow").gameObject.SetActive(false); 

        if (null != mAgent.roleSelectFx)
        {
            mAgent.roleSelectFx.Close();
            mAgent.roleSelectFx = null; 
        }

        Scene3DUI.Instance.hideJiHuoSign();
        Scene3DUI.Instance.HideSelectArrow(mAgent);

        //强制退出，主要针对于SNF脏数据
        mAgent.SetForceClose(true);
        //假死时清除 附近跟本人形成技能区域触发的人
        mAgent.RemoveRolesInSkillRange();
        mAgent.PlaySelectSkillFx(false);

        mAgent.OpenFSM();

         // Updates the path grid for the cells starting at the role's stored minimum X and Z grid
         // indices, passing false as the blocked flag.
         AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(mAgent.MyZoneObject, mAgent.MyZoneObject.m_iBlockedGridsXIndexMin, mAgent.MyZoneObject.m_iBlockedGridsZIndexMin, false);


        // The first living partner in Partners' iteration order becomes the controlled role. If
        // none is alive, no role takes control, but the green circle and touch input are still
        // cleared.
        if (true == mAgent.IsControlledRole)
        {
            RoleLogic newControlRole = null;//首先尝试改变控制角色到其他英雄
            foreach (var item in GameWorld.Instance.Partners)
            {
                if (item.Value.MyZoneObject.m_bIsAlive)
                {
                    newControlRole = item.Value; 
                    newControlRole.SetAsControlledRole();
                    break;
                }
            }

            Scene3DUI.Instance.ShowGreenSelectedCircle(null, false, 0f, Vector3.zero);
            TouchControl.Instance.CancelTouch();
        }

        //取消施法面板
        if (Panel_CastSkill.getInst().gameObject.activeInHierarchy
            && Panel_CastSkill.getInst().SkillInfo.activeInHierarchy
            && mAgent == Panel_CastSkill.getInst().useSkillRole)
        {
            Panel_CastSkill.getInst().useSkillRole = mAgent;
            LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");
        }


        //按照原先的逻辑修改，只有当倒地的物件为玩家控制的角色并且角色的CurrentSkill不为空
        //并且当前技能施放状态为选中或选择目标状态下执行相应的逻辑；后续要替换为判断当前角色
        //倒地不可以使用任何的技能，即如果倒地，看看技能数据结构中是否保存相应的技能，如果
        //保存有相应的技能，取消技能选择状态
        if (mAgent.IsFriend(RoleLogic.sm_MainRole))
        {
            if (mAgent.CurrentSkill != null)
            {
                if (mAgent.CurrentSkill.State == SkillState.Selected || mAgent.CurrentSkill.State == SkillState.SelectingTarget)
                {
                    mAgent.CurrentSkill.SkillSelectedCancel();
                    mAgent.PlaySelectSkillFx(false);
                    Scene3DUI.Instance.HideSelectArrow();
                    Scene3DUI.Instance.ShowCastRangeCircle(mAgent, false, 0f, Vector3.zero);
                    Scene3DUI.Instance.ShowGroundAoeRangeCircle(mAgent, mAgent.IsControlledRole, false, 0f, Vector3.zero);
                    TouchControl.Instance.ExitSelectSkillTarget();
                }
            }
        }

        //移除身上所有的BUFF and 骨骼链接
        mAgent.RemoveAllBuff();
        mAgent.mOverHeadUI.SetHealthActive(false);

      


        mAgent.MyZoneObject.BoxCollider.enabled = false; 

        //让倒地te设置为不可选
        mAgent.SetCannotBeSelected(true);
        ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.CannotBeSelected, mAgent);

        // Reset on every activation, so a role that dies again starts the sequence over.
        _fDeadTime = GameDriver.Instance.time;
        _bIsSanking = false;
        _fSankTime = 0;
        _bIsReborning = false;
        

        ZendaVo.Util.LoggerHelper.m_logWriter.WriteMsgLog2(string.Format("角色死亡：角色ID：{0}, 当前游戏帧数{1}。",
            mAgent.m_iBattleID,
            GameDriver.sm_iValidGameFrameCount), ZendaVo.Util.LogLevel.INFO, true);

        ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleDead, mAgent);

        // Reborn prop 0.5 plays the death clip and later fires Reborn. At 1 or more no death clip
        // starts here, so Update waits on whatever clip was already playing.
        if (mAgent.mPropIO.GetAgeProp(RolePropID.rpReborn) < 1f)
        {
            mAgent.PlayRoleAnimation("death", true);
        }

        
    }

    /// <summary>
    /// 从该状态切换到另外一个状态执行
    /// </summary>
    /// <param name="iToStateID"></param>
    public override void OnExit(int iToStateID)
    {
        base.OnExit(iToStateID);
    }

    public override void Update()
    {
        
        if (_bIsReborning)
        {
            return; 
        }
       
        if (true == _bIsSanking)
        {
         
          

            _fSankTime += GameDriver.Instance.deltaTime;
            // With a delta of 0.05 s the total passes 0.1 on the third frame, at 0.15.
            if (_fSankTime > _fSankInterval)
            {
                _bIsSanking = false;
                _fSankTime = 0;

                mAgent.CloseFSM(false);
                
                // In these tollgate types the role leaves the battle area. It is hidden and moved
                // to the origin while the process value is below 1, or at any time if it is a
                // summoned role that is not the boss.
                if (TollgateAI.Instance.mTollgateType == TollgateType.PVP || TollgateAI.Instance.mTollgateType == TollgateType.Guide || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
                {
                    mAgent.m_bIsInBattleArea = false; 
                    if (TollgateAI.Instance.getProcessIsEnding() < 1
                        || (mAgent.m_iRoleID != TollgateAI.sm_iBossRoleID
                        && true == mAgent.m_bIsSummonedRole))
                    {
                        mAgent.mRootGameObject.SetActive(false);
                        mAgent.SetRolePosition(Vector3.zero);
                    }
                }
                else
                {
                    // Divides the scale by fbxSize / 100; an fbxSize of 200 halves it.
                    mAgent.mRootGameObject.transform.localScale /= mAgent.mRoleRunData.tplData.fbxSize / 100f;
                    if (mAgent.m_iRoleID != TollgateAI.sm_iBossRoleID)
                    {
                        mAgent.mRootGameObject.SetActive(false);
                        mAgent.SetRolePosition(Vector3.zero);
                    }

                    // Only roles that are not friends of the main role are recycled and removed
                    // from the world's entity, role and enemy collections.
                    if (false == mAgent.IsFriend(RoleLogic.sm_MainRole))
                    {
                        mAgent.m_bRecycleFlag = true;
                        //清理zone内的role数据
                        if (mAgent.mRoleType != RoleType.Boss)
                            mAgent.resetRoleModuleState();
                        AssetCacheMgr.AssetMgr.RecycleInstance(mAgent.mRoleRunData.fbxName_od + ".prefab", mAgent.mRootGameObject);
                        GameWorld.Instance.Entities.Remove(mAgent.m_iInstanceID);
                        GameWorld.Instance.RemoveRole(mAgent);

                        GameWorld.Instance.Enemies.Remove(mAgent.m_iBattleID);

                        //清理脚本
                        MonoBehaviour[] gs = mAgent.MyZoneObject.Lbi.GetComponents<MonoBehaviour>();
                        // For a boss, every script except RoleLogic is destroyed, and RoleLogic is
                        // disabled but kept; Role_RimControl is destroyed without being disabled
                        // first. For other roles every script is destroyed, and for OverHeadUI its
                        // mOverHead object goes first.
                        for (int i = 0; i < gs.Length; i++)
                        {
                            OverHeadUI component = gs[i] as OverHeadUI;
                            if (component != null && component.mOverHead != null)
                            {
                                MonoBehaviour.DestroyImmediate(component.mOverHead);
                            }

                            if (mAgent.mRoleType == RoleType.Boss)
                            {
                                Role_RimControl rimCompenent = gs[i] as Role_RimControl;
                                if (rimCompenent == null)
                                    ((MonoBehaviour)gs[i]).enabled = false;
                                RoleLogic roleCompenent = gs[i] as RoleLogic;
                                if (roleCompenent == null)
                                    MonoBehaviour.DestroyImmediate(gs[i]);
                            }
                            else
                            {
                                MonoBehaviour.DestroyImmediate(gs[i]);
                            }

                        }


                    }
                }
            }
           
            
        }
        else
        {
            
            // Advancing the clip here is what lets IsCurrentAnimationOver eventually end the wait.
            mAgent.UpdateRoleAnimation();
            
            if (mAgent.IsCurrentAnimationOver())
            {
                if (mAgent.mPropIO.GetAgeProp(RolePropID.rpReborn) > 0)
                {
                    //触发复活
                    ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.Reborn, mAgent);
                    _bIsReborning = true;
                }
                else
                {
                    _bIsSanking = true;
                }
            }
        }
    }
}
