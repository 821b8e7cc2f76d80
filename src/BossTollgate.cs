/*
 * Runs a boss fight. DoWhenSceneInit places the player's team, spawns the initial monster waves
 * and divides every role into camps, while ProcessEnemyDead watches for the role with
 * sm_iBossRoleID. When the boss dies, the other enemies and the living partners are frozen, the UI
 * is hidden and a slow-motion ramp starts. DoUpdateWhenFight then drives the time scale, waits for
 * the boss's death animation to finish plus a two-second delay, and moves to the end story or to
 * game over. Deaths of ordinary wave monsters are counted too, and reaching the scene total ends
 * the scene through its state machine.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;
using BehaviorTree;

/// <summary>
/// Boss副本类
/// </summary>
public class BossTollgate : ITollgate
{
    /// <summary>
    /// Set together with bossDead in ProcessEnemyDead. DoUpdateWhenFight reads this role's
    /// animation only while bossDead is true.
    /// </summary>
    private RoleLogic deadRoleBoss = null;//boss死啦保存一下
    private bool bossDead = false;

    private int _iDeadEnemyNum = 0;//场景中被打死的敌人数量
    private int _refreshEnemyNum = 0;//总共刷新出来的敌人数量

    //减速游戏
    float speedShark = 3.7f;
    /// <summary>
    /// speedShark is how much Time.timeScale drops per unit of GameDriver deltaTime while slowing;
    /// speedSharkUp is how much it rises per unit while recovering.
    /// </summary>
    float speedSharkUp = 4.7f;
    bool slowShark = false;
    /// <summary>
    /// Only DoUpdateWhenFight advances this, after playSlowShark sets it to 1. It stops at 4, and
    /// nothing in this class sets it back to 0.
    /// </summary>
    int slowSharkState = 0;
    /** < 0没有发生, 1减速时间开始中, 2减速持续时间中, */
    /**  3恢复速度中 4恢复完毕 */
    float speedSharkAge = 0f;
    /// <summary>
    /// Counted down only after the boss's death animation has no time left. ProcessEnemyDead sets
    /// it to 2.0.
    /// </summary>
    float afterDeadAge = 0f;

    //启动静态镜头
    public void playSlowShark()
    {
        // Setting state 1 starts the ramp in DoUpdateWhenFight. The rest of the method turns off
        // touch input and acceleration, hides the scene and touch UI, clears the skill-cast
        // panel's role and net flag, and hides all health bars.
        slowSharkState = 1;

        TouchControl.Instance.CloseTouch();
        SystemSwitch.StopAccelerate();
        //关闭界面显示
        Scene3DUI.Instance.HideAll();
        TouchControl.Instance.HideAll();

        Panel_CastSkill.getInst().useSkillRole = null;
        Panel_CastSkill.getInst().netCastSkill = false;
        LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");

        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, false, true);
        
        LinkObject.SRFC("Panel_RoleIcon", "EnterNormalMode");
        LinkObject.SRFC(RFCGroup.UIHide);

        GameWorld.Instance.showAllRoleHealth(false);
        UIManager.Instance.uiHideState = 2;
    }

    /// <summary>
    /// 战斗中更新的特殊处理
    /// </summary>
    public void DoUpdateWhenFight()
    {
        //减速游戏
        if (slowSharkState > 0)
        {
            if (slowSharkState == 1)
            {
                // With speedShark 3.7 the scale falls from 1 to the 0.2 floor after about 0.8 /
                // 3.7 ≈ 0.22 of summed deltaTime. It is then clamped to 0.2 and held for 0.15.
                Time.timeScale -= speedShark * GameDriver.Instance.deltaTime;

                if (Time.timeScale < 0.2f)
                {
                    Time.timeScale = 0.2f;
                    slowSharkState = 2;
                    speedSharkAge = 0.15f;
                }
            }
            else if (slowSharkState == 2)
            {

                speedSharkAge -= GameDriver.Instance.deltaTime;
                if (speedSharkAge < 0)
                {
                    slowSharkState = 3;
                    speedSharkAge = 0;
                }

            }
            else if (slowSharkState == 3)
            {
                // Recovery at 4.7 takes about 0.8 / 4.7 ≈ 0.17 of summed deltaTime. The scale is
                // then clamped to exactly 1 and the phase ends at 4.
                Time.timeScale += speedSharkUp * GameDriver.Instance.deltaTime;

                if (Time.timeScale > 1)
                {
                    Time.timeScale = 1;
                    slowSharkState = 4;
                }
            }
        }

        if (bossDead)
        {
            // While the boss is not showing "death", that animation is started again each frame.
            // Once it is playing and under 0.001 remains, afterDeadAge counts down from 2.0.
            if (deadRoleBoss.m_strCurrentAnimationName == "death")
            {
                if (deadRoleBoss.m_fCurrentAnimationRemainTime < 0.001f)
                {
                    afterDeadAge -= GameDriver.Instance.deltaTime;
                    if (afterDeadAge < 0)
                    {

                        // A tollgate not yet passed that has end-story ids goes to ENDSTORY;
                        // otherwise NewGameOver(1) is called. Clearing bossDead afterwards makes
                        // this ending run only once.
                        if (TollgateAI.Instance.mCurrentSceneAI.mEndStoryIDList.Count > 0 && !TollgateAI.Instance.m_bIsTollgatePassed)
                        {
                            TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.ENDSTORY);
                        }
                        else
                        {
                            TollgateAI.Instance.NewGameOver(1);
                        }
                        bossDead = false;
                    }
                }
            }
            else
            {
                deadRoleBoss.PlayRoleAnimation("death", true);
            }
        }

        // The slow-motion ramp and the boss-death sequence above still run in PVP; only wave
        // spawning is skipped.
        if (TollgateAI.sm_iPVP == 1)
        {
            return;
        }

        //动态刷兵
        for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.Count; i++)
        {

            // Only CreateType 1 entries are handled. Each one fires once m_fFightTime exceeds its
            // parsed CreateParam, and the monster count of that wave is added to _refreshEnemyNum.
            if (TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateType == 1)//定时刷怪
            {
                //判断时间
                if (TollgateAI.Instance.mCurrentSceneAI.m_fFightTime > float.Parse(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateParam, System.Globalization.CultureInfo.InvariantCulture))
                {
                    //刷新怪物
                    MonsterWaveCreator.Instance.CreateOneWaveMonsters(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);
                    _refreshEnemyNum += TollgateAI.Instance.GetMonsterNum(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);

                    //从信息列表中去除
                    TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.RemoveAt(i);
                    // Stepping back after RemoveAt keeps the next entry from being skipped, and
                    // the removal means each entry spawns at most once.
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// 处理怪物死亡
    /// </summary>
    public int ProcessEnemyDead(RoleLogic role)
    {
        // The boss branch needs a non-friendly role whose m_iRoleID equals sm_iBossRoleID, so any
        // such enemy with that id is treated as the boss.
        if (!role.IsFriend(RoleLogic.sm_MainRole) && role.m_iRoleID == TollgateAI.sm_iBossRoleID)
        {
            // Pending timers are cancelled first. Then every enemy without the boss id is
            // force-closed, has its FSM closed and its blackboard events cleared, stops walking
            // and is set to the "root" animation.
            vp_Timer.CancelAll();
            //清理所有怪
            foreach (KeyValuePair<int, RoleLogic> pair in GameWorld.Instance.Enemies)
            {
                if (pair.Value.m_iRoleID == TollgateAI.sm_iBossRoleID)
                {
                    continue;
                }


                pair.Value.SetForceClose(true);
                pair.Value.CloseFSM(false);
                pair.Value.mBlackBoard.ResetEvent();
                pair.Value.SetStopWalk(true);
                pair.Value.PlayRoleAnimation("root", true);
            }

            //清理所有伙伴
            foreach (KeyValuePair<int, RoleLogic> pair in GameWorld.Instance.Partners)
            {
                // Partners are frozen the same way, except those with the boss id, those already
                // dead and any Role_PVPTower.
                Role_PVPTower pvpT = pair.Value as Role_PVPTower;
                if (pair.Value.m_iRoleID == TollgateAI.sm_iBossRoleID || pair.Value.IsRoleDead() || pvpT != null)
                {
                    continue;
                }

                pair.Value.SetForceClose(true);
                pair.Value.CloseFSM(false);
                pair.Value.mBlackBoard.ResetEvent();
                pair.Value.SetStopWalk(true);
                pair.Value.PlayRoleAnimation("root", true);
            }
            // These fields hand the rest of the ending to DoUpdateWhenFight. Returning 1 reports
            // that this death ended the fight.
            bossDead = true;
            deadRoleBoss = role;
            afterDeadAge = 2.0f;

            playSlowShark();

            return 1;
        }
        else if (!role.IsFriend(RoleLogic.sm_MainRole) && role.m_iWaveID != 0 && !role.m_bIsSummonedRole)//不是主角队友或召唤物
        {
            // Only wave monsters (m_iWaveID not 0) that are neither friendly nor summoned are
            // counted. The boss branch above takes precedence and never adds to this count.
            _iDeadEnemyNum++;
            //怪物总数和死亡数相等,杀死所有怪物,进入结束状态
            if (_iDeadEnemyNum == TollgateAI.Instance.mCurrentSceneAI.m_iTotalMonsterNum)
            {
                // Reaching the exact scene total changes the scene state instead of calling
                // NewGameOver: ENDSTORY when end-story ids exist and the tollgate is not passed,
                // EXIT otherwise.
                vp_Timer.CancelAll();
                if (TollgateAI.Instance.mCurrentSceneAI.mEndStoryIDList.Count > 0 && !TollgateAI.Instance.m_bIsTollgatePassed)
                {
                    TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.ENDSTORY);
                }
                else
                {
                    TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.EXIT);
                }
                return 1;
            }
        }
        return 0;

    }

    /// <summary>
    /// 获取死亡敌人数
    /// </summary>
    public int GetDeadEnemyNum()
    {
        return _iDeadEnemyNum;
    }

    /// <summary>
    /// 获取总共刷新出来的敌人数
    /// </summary>
    public int GetRefreshEnemyNum()
    {
        // Counts monsters from both the initial waves in DoWhenSceneInit and the timed waves. It
        // is not reset anywhere in this class.
        return _refreshEnemyNum;
    }

    /// <summary>
    /// 重置场景中被打死的敌人数
    /// </summary>
    public void ResetDeadEnemyNum()
    {
        _iDeadEnemyNum = 0;
    }

    /// <summary>
    /// 场景加载时执行的方法
    /// </summary>
    public void DoWhenSceneInit()
    {
        // Only bossDead is reset on load; the slow-motion state and the counters keep whatever
        // values this instance already holds.
        bossDead = false;
        
        // BigBoss scenes switch the skill panel to vertical and disable bsCameraRunPosition. Their
        // team also uses born ids 200 + i + 1 instead of 100 + i + 1.
        if (TollgateAI.Instance.mCurrentSceneAI.mSceneType == SceneType.BigBoss)
        {
            LinkObject.SRFC("Panel_Skill", "SwitchToVertical");
            bsCameraRunPosition.inst.enabled = false;
        }

        //创建角色
        //主角和队友
        for (int i = TollgateAI.Instance.mRoleRunDataList.Count - 1; i > -1; i--)
        {
            // The list is walked from the end down to index 0. Stored roles are reused: dead ones
            // are skipped, and the others are reset to IDLE with their blackboard events cleared.
            // Missing roles are created in the partner camp with current health set to base
            // health.
            RoleLogic roleTmp = null;
            if (RoleDataContainer.Instance.GetRoleData(TollgateAI.Instance.mRoleRunDataList[i].id_od) != null)
            {
                roleTmp = RoleDataContainer.Instance.GetRoleData(TollgateAI.Instance.mRoleRunDataList[i].id_od).mRole;
                if (roleTmp.IsRoleDead())
                {
                    continue;
                }
                roleTmp.ChangeState(FSMRole.StateEnum.IDLE);
                roleTmp.mBlackBoard.ResetEvent();
            }
            else
            {
                roleTmp = RoleCreator.Instance.CreateRole(TollgateAI.Instance.mRoleRunDataList[i].id_od, TollgateAI.Instance.mPartnerCamp);
                //设置血量
                float fValue = roleTmp.mPropIO.GetBaseProp(RolePropID.rpHealth);
                roleTmp.mPropIO.SetAgeProp(RolePropID.rpHealth, fValue);//重置为基础值

                //设置足底层级
                roleTmp.footMan.SetLayer(LayerMask.NameToLayer("Partner"));
            }

            //获得位置
            string posString = string.Empty;
            if (TollgateAI.Instance.mCurrentSceneAI.mSceneType == SceneType.BigBoss)
            {
                // For BigBoss, index 0 reads entry 201; otherwise it reads 101. After
                // invariant-culture parsing, x is shifted by -15.
                posString = TollgateAI.Instance.mBornPositionList.Find(data => data.id == 200 + i + 1).po;
            }
            else
            {
                posString = TollgateAI.Instance.mBornPositionList.Find(data => data.id == 100 + i + 1).po;
            }
            string[] posList = posString.Split(',');
            roleTmp.SetRolePosition(new Vector3(float.Parse(posList[0], System.Globalization.CultureInfo.InvariantCulture) - 15, float.Parse(posList[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(posList[2], System.Globalization.CultureInfo.InvariantCulture)));

            // Battle-area membership is tested at the grid cell given by the role's minimum
            // blocked-grid indices. Only roles starting inside the area get EnterBattleField.
            Grid startGrid = AIGridPathFind.Instance.grids[roleTmp.MyZoneObject.m_iBlockedGridsXIndexMin, roleTmp.MyZoneObject.m_iBlockedGridsZIndexMin];
            if (AIGridPathFind.Instance.IsGridInBattleArea(startGrid, roleTmp.MyZoneObject))//起始点在战斗区域内
            {
                roleTmp.m_bIsInBattleArea = true;
                EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, roleTmp);
                Debuger.Log("进入战斗区域");
            }
            else
            {
                roleTmp.m_bIsInBattleArea = false;
            }

            roleTmp.SetRoleFaceDirectly(Vector3.right);
            roleTmp.CloseAI(false);

            //触发角色创建完成的消息
            EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleCreated, roleTmp);
            //被选为激活技能的技能加载完成时触发的消息
            EventDispatcher.TriggerEvent<SkillBase>(Events.SkillEvents.SkillLoaded, roleTmp.mActiveSkill);

            //PVP
            if (TollgateAI.sm_iPVP == 1)
            {
                // In PVP each team member gets an rpAttack modifier of 0.25, applied after its
                // creation events have been sent.
                roleTmp.mPropIO.SetPropModify(RolePropID.rpAttack, 0.25f);
            }
        }

        //设置主角角色
        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
        {
            if (pair.Value is RoleLogic)
            {
                RoleLogic role = (pair.Value as RoleLogic);
                // The first role whose m_iRoleID matches real_id_od of run-data entry 0 becomes
                // both main role and controlled role.
                if (role.m_iRoleID == TollgateAI.Instance.mRoleRunDataList[0].real_id_od)
                {
                    role.SetAsMainRole();
                    role.SetAsControlledRole();
                    break;
                }
            }
        }

        //初始刷怪
        for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mInitCreateInfoList.Count; i++)
        {
            //刷新怪物
            MonsterWaveCreator.Instance.CreateOneWaveMonsters(TollgateAI.Instance.mCurrentSceneAI.mInitCreateInfoList[i].WaveId);
            // All initial waves are spawned before the camp division below, so their monsters are
            // included when DivideIntoCamp runs.
            _refreshEnemyNum += TollgateAI.Instance.GetMonsterNum(TollgateAI.Instance.mCurrentSceneAI.mInitCreateInfoList[i].WaveId);
        }

        //阵营划分
        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
        {
            if (pair.Value is RoleLogic)
            {
                RoleLogic role = (RoleLogic)pair.Value;
                role.DivideIntoCamp();
            }
        }

        // The partner AI is chosen by AutoPlay and replaces whatever AI the role had before.
        foreach (var pair in GameWorld.Instance.Partners)
        {
            if (SystemSwitch.AutoPlay)
            {
                pair.Value.m_AI = new BT_Auto();
            }
            else
            {
                pair.Value.m_AI = new BT_Manual();
            }
        }

        //skip AI
        TollgateAI.Instance.doPartnerSkillCDReduce();
    }
}
