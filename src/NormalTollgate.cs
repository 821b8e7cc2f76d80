/*
 * Runs a normal stage's fight for the ITollgate interface: it places the player's party when a
 * scene starts, spawns monster waves, and decides what follows each enemy death. DoWhenSceneInit
 * places roles and spawns the first waves. DoUpdateWhenFight runs once per fight frame and drives
 * the slow-motion finish, the jieshu countdown and the time-based waves. ProcessEnemyDead runs on
 * each death, counts kills, spawns waves triggered by clears, and moves the scene on. The
 * dead-enemy and spawned-enemy counters are shared by these methods, and only ResetDeadEnemyNum
 * clears them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;
using Events;
using BehaviorTree;

public class NormalTollgate : ITollgate
{
    /// <summary>
    /// Counts deaths of enemies that belong to a wave (m_iWaveID non-zero) and were not summoned.
    /// ProcessEnemyDead compares it with the scene total and with _refreshEnemyNum.
    /// </summary>
    private int _iDeadEnemyNum;

	public NormalTollgate()
	{
        jieshu = false;
	}

	/// <summary>
	/// Set when the last scene is cleared. While it is true, DoUpdateWhenFight counts jieshuAge
	/// down and then ends the stage.
	/// </summary>
	bool jieshu;
	float  jieshuAge;
	
    /// <summary>
    /// Running total of monsters in every wave this class has spawned. When it equals
    /// _iDeadEnemyNum and no enemy is alive, ProcessEnemyDead treats the field as empty.
    /// </summary>
    private int _refreshEnemyNum;
    private bool slowShark;
    /// <summary>
    /// Slow-motion phase read by DoUpdateWhenFight: 0 idle, 1 slowing down, 2 holding, 3 speeding
    /// back up, 4 finished.
    /// </summary>
    private int slowSharkState;
    private float speedSharkAge;
    private float afterDeadAge;

    /// <summary>
    /// Rates at which Time.timeScale changes per unit of deltaTime. Falling from 1 to 0.2 takes
    /// about 0.8 / 3.7 ≈ 0.22 of summed deltaTime, and rising back takes about 0.8 / 4.7 ≈ 0.17.
    /// </summary>
    private float speedShark = 3.7f;
    private float speedSharkUp = 4.7f;

    /// <summary>
    /// Starts the end-of-stage slow motion by entering phase 1. It locks touch input and hides the
    /// battle UI so nothing can be used during it. It repeats the steps of overBeforeSet and also
    /// puts the role icon panel into normal mode.
    /// </summary>
    public void playSlowShark()
    {
        slowSharkState = 1;
        TouchControl.Instance.CloseTouch();
        SystemSwitch.StopAccelerate(false);   
        Scene3DUI.Instance.HideAll();
        TouchControl.Instance.HideAll();
        Panel_CastSkill.getInst().useSkillRole = null;
        Panel_CastSkill.getInst().netCastSkill = false;
        LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");       
        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, new object[] { false, true });
        LinkObject.SRFC("Panel_RoleIcon", "EnterNormalMode"); 
        LinkObject.SRFC(RFCGroup.UIHide);
        GameWorld.Instance.showAllRoleHealth(false);
        UIManager.Instance.uiHideState = 2;
    }

    public void DoUpdateWhenFight()
    {
        if (slowSharkState > 0)
        {
            // The phases advance strictly in order, and Time.timeScale is clamped at each end so
            // it settles exactly at 0.2 and at 1.
            if (slowSharkState == 1)
            {
                Time.timeScale -= speedShark * GameDriver.Instance.deltaTime;
                if (Time.timeScale < 0.2f)
                {
                    Time.timeScale = 0.2f;
                    slowSharkState = 2;
                    // Holds the lowest speed for 0.15 of deltaTime before speeding back up.
                    speedSharkAge = 0.15f;
                }
            }
            else if (slowSharkState == 2)
            {
                speedSharkAge -= GameDriver.Instance.deltaTime;
                if (speedSharkAge < 0)
                {
                    slowSharkState = 3;
                    speedSharkAge = 0f;
                }
            }
            else if (slowSharkState == 3)
            {
                Time.timeScale += speedSharkUp * GameDriver.Instance.deltaTime;
                if (Time.timeScale > 1)
                {
                    Time.timeScale = 1;
                    slowSharkState = 4;
                }
            }
		}
      
		// Ends the stage 2.5 of deltaTime after ProcessEnemyDead clears the last scene. If the
		// scene has an ending story and the stage is not yet marked passed, the story plays;
		// otherwise NewGameOver runs with 1.
		if (jieshu)
		{
			jieshuAge -= GameDriver.Instance.deltaTime;
			if (jieshuAge < 0)
			{
				jieshu = false;
				if (TollgateAI.Instance.mCurrentSceneAI.mEndStoryIDList.Count > 0 && TollgateAI.Instance.m_bIsTollgatePassed == false)
				{
					TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.ENDSTORY);
				}
				else
				{
                    TollgateAI.Instance.NewGameOver(1);
                }
			}
		}
		
        
        // In PVP, wave spawning is skipped, but the slow motion and countdown above still run.
        if (TollgateAI.sm_iPVP == 1)
        {
            return;
        }
        
        //检测是否到时间创建怪物
        for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.Count; i++)
        {
            // CreateType 1 entries are timed: CreateParam holds the fight time after which the
            // wave spawns, parsed with the invariant culture so "12.5" reads the same under any
            // locale. A spawned entry is removed and i steps back, so the entry that moves into
            // slot i is still checked.
            if (TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateType == 1 && TollgateAI.Instance.mCurrentSceneAI.m_fFightTime > float.Parse(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateParam, System.Globalization.CultureInfo.InvariantCulture))
            {
                //创建
                MonsterWaveCreator.Instance.CreateOneWaveMonsters(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);
                // Adds the wave's monster count so the empty-field check in ProcessEnemyDead also
                // waits for these monsters.
                _refreshEnemyNum += TollgateAI.Instance.GetMonsterNum(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);
                //移除
                TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Locks touch input, stops acceleration, cancels any skill being cast, and hides the battle UI
    /// and health bars before the stage ends.
    /// </summary>
    public void overBeforeSet()
    {
        TouchControl.Instance.CloseTouch();
        SystemSwitch.StopAccelerate(false);   
        Scene3DUI.Instance.HideAll();
        TouchControl.Instance.HideAll();
        Panel_CastSkill.getInst().useSkillRole = null;
        Panel_CastSkill.getInst().netCastSkill = false;
        LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");          
        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, new object[] { false, true });
        LinkObject.SRFC(RFCGroup.UIHide);
        GameWorld.Instance.showAllRoleHealth(false);
        UIManager.Instance.uiHideState = 2;
    }

    /// <summary>
    /// Handles one role's death. It returns 1 when it sends the scene straight to its ending story
    /// or exit, and 0 otherwise, including for friendly roles, which are ignored.
    /// </summary>
    public int ProcessEnemyDead(RoleLogic role)
    {
        if (!role.IsFriend(RoleLogic.sm_MainRole))
        {
            int result = 0;

            if(role.m_iWaveID != 0 && !role.m_bIsSummonedRole)
            {
                ++_iDeadEnemyNum;
            }

            bool allMonsterDead = true;
            // Scans a copy of the role table for any living enemy; finding one sets allMonsterDead
            // to false.
            List<RoleLogic> roleLogics = new List<RoleLogic>(GameWorld.Instance.Roles.Values);
            for (int i = 0; i < roleLogics.Count; i++)
            {
                if (!roleLogics[i].IsRoleDead() && !roleLogics[i].IsFriend(RoleLogic.sm_MainRole))
                {
                    allMonsterDead = false;
                    break;
                }
            }

            if (allMonsterDead)
            {
                // The scene counts as cleared only when no enemy is alive and the wave-counted
                // deaths reach the scene total. Pending vp_Timer callbacks are cancelled so none
                // of them fires after the clear.
                if (_iDeadEnemyNum == TollgateAI.Instance.mCurrentSceneAI.m_iTotalMonsterNum)
                {
                    vp_Timer.CancelAll();
                    // A scene index at or past the end of the sequence means this was the last
                    // scene. The stage then ends through the jieshu countdown and slow motion
                    // instead of changing scene.
                    if (TollgateAI.Instance.m_iCurrentSceneIndex >= TollgateAI.Instance.mSceneSequenceList.Count)
                    {
						jieshu = true;
						jieshuAge = 2.5f;
                        #region
                        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
                        {

                            if (pair.Value is RoleLogic)
                            {

                                RoleLogic r = (RoleLogic)pair.Value;

                                // Every living role except the boss is frozen in idle, with its
                                // FSM closed and walking stopped.
                                if (r.m_iRoleID == TollgateAI.sm_iBossRoleID || r.IsRoleDead()) continue;
                                r.SetForceClose(true);
                                r.ChangeState(FSMRole.StateEnum.IDLE);
                                r.CloseFSM();
                                r.mBlackBoard.ResetEvent();
                                r.SetStopWalk(true);
                                r.PlayRoleAnimation("root");
                            }

                        }
                        overBeforeSet();
                        playSlowShark();
                        #endregion
                    }
                    else
                    {
                        // For a scene that is not the last, the first matching case applies: the
                        // ending story if the scene has one and the stage is not marked passed;
                        // otherwise, if m_iWaitSceneTime is over 0.1, the next-stage button is
                        // shown and the exit is delayed by that time; otherwise the scene exits at
                        // once.
                        if (TollgateAI.Instance.mCurrentSceneAI.mEndStoryIDList.Count > 0 && TollgateAI.Instance.m_bIsTollgatePassed == false)
                        {
                            TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.ENDSTORY);
                            result = 1;
                        }
                        else if (TollgateAI.Instance.m_iWaitSceneTime > 0.1f)
                        {
                            Panel_Skill.getInst().btn_Next_stage.SetActive(true);
                            vp_Timer.In(TollgateAI.Instance.m_iWaitSceneTime, new vp_Timer.Callback(delegate()
                            {
                                TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.EXIT);
                            }));
                        }
                        else
                        {
                            TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.EXIT);
                            result = 1;
                        }
                    }
                }
            }
                // Outside PVP, two more wave triggers are checked after each enemy death.
                if(TollgateAI.sm_iPVP == 0)
                {
                    // Empty-field trigger: once every spawned monster is dead, the wave from
                    // GetNextMonsterWaveID spawns. Its create entry is removed so the timed check
                    // cannot spawn it a second time. A wave id of 0 spawns nothing.
                    if (allMonsterDead && _iDeadEnemyNum == _refreshEnemyNum)
                    {
                        int nextWaveindex = TollgateAI.Instance.mCurrentSceneAI.GetNextMonsterWaveID();
                        //创建
                        if(nextWaveindex != 0)
                        {
                            MonsterWaveCreator.Instance.CreateOneWaveMonsters(nextWaveindex);
                            _refreshEnemyNum += TollgateAI.Instance.GetMonsterNum(nextWaveindex);
                        }
                        //移除
                        for(int i = 0;i<TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.Count;++i)
                        {
                            if(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId == nextWaveindex)
                            {
                                TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    
                    // Wave-cleared trigger: the dead role's wave counter drops by one, and at 0
                    // every CreateType 3 entry whose CreateParam names that wave spawns. For
                    // example, if wave 5 has 3 monsters, its third death spawns the entries whose
                    // CreateParam is "5".
                    if (TollgateAI.Instance.mCurrentSceneAI.mWaveMonsterNumDict.ContainsKey(role.m_iWaveID) && TollgateAI.Instance.mCurrentSceneAI.mWaveMonsterNumDict[role.m_iWaveID] > 0)
                    {
                        --TollgateAI.Instance.mCurrentSceneAI.mWaveMonsterNumDict[role.m_iWaveID];
                        
                        if (TollgateAI.Instance.mCurrentSceneAI.mWaveMonsterNumDict[role.m_iWaveID] <= 0)
                        {
                            for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.Count; i++)
                            {
                                if (TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateType == 3 && int.Parse(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateParam) == role.m_iWaveID)
                                {
                                    //创建
                                    MonsterWaveCreator.Instance.CreateOneWaveMonsters(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);
                                    _refreshEnemyNum += TollgateAI.Instance.GetMonsterNum(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);
                                    //移除
                                    TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.RemoveAt(i);
                                    i--;
                                }
                            }
                        }
                    }
                }
            return result;
        }
        return 0;
    }

	
    public int GetDeadEnemyNum()
    {
        return _iDeadEnemyNum;
    }

    public int GetRefreshEnemyNum()
    {
        return _refreshEnemyNum;
    }

    /// <summary>
    /// Clears both counters. DoWhenSceneInit and every wave spawn only add to them, so this reset
    /// is what starts a fresh count.
    /// </summary>
    public void ResetDeadEnemyNum()
    {
        _iDeadEnemyNum = 0;
        _refreshEnemyNum = 0;
    }

    /// <summary>
    /// Prepares a scene in order: places the party, picks the main role, spawns the initial waves,
    /// assigns camps and AI, then applies the partner skill cooldown reduction.
    /// </summary>
    public void DoWhenSceneInit()
    {
        jieshu =false;
        // Walks the run list backwards. A role already held in RoleDataContainer is reused and
        // reset to idle, or skipped if it is dead. A role not held there is created at full health
        // on the Partner layer.
        for (int i = TollgateAI.Instance.mRoleRunDataList.Count - 1; i > -1; i--)
        {
            RoleLogic role = null;
            if (RoleDataContainer.Instance.GetRoleData(TollgateAI.Instance.mRoleRunDataList[i].id_od) != null)
            {
                role = RoleDataContainer.Instance.GetRoleData(TollgateAI.Instance.mRoleRunDataList[i].id_od).mRole;
                if (role.IsRoleDead())
                {
                    continue;
                }
                role.ChangeState(FSMRole.StateEnum.IDLE);
                role.mBlackBoard.ResetEvent();
            }
            else
            {
                role = RoleCreator.Instance.CreateRole(TollgateAI.Instance.mRoleRunDataList[i].id_od, TollgateAI.Instance.mPartnerCamp);

                float maxhealth = role.mPropIO.GetBaseProp(RolePropID.rpHealth);
                role.mPropIO.SetAgeProp(RolePropID.rpHealth, maxhealth);
                role.footMan.SetLayer(LayerMask.NameToLayer("Partner"));
            }

            // Party member i stands at born position id 101 + i (i = 0 uses 101), shifted 15
            // toward negative x. The position string holds three comma-separated numbers.
            BornPosition bornData = TollgateAI.Instance.mBornPositionList.Find((BornPosition data) => data.id == 100 + i + 1);
            string[] pos = bornData.po.Split(',');
            role.SetRolePosition(new Vector3(float.Parse(pos[0], System.Globalization.CultureInfo.InvariantCulture) - 15.0f, float.Parse(pos[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(pos[2], System.Globalization.CultureInfo.InvariantCulture)));
            // The grid cell at the role's minimum blocked-grid index decides whether the role
            // starts inside the battle area; if it does, entry is announced.
            Grid grid = AIGridPathFind.Instance.grids[role.MyZoneObject.m_iBlockedGridsXIndexMin, role.MyZoneObject.m_iBlockedGridsZIndexMin];
            if (AIGridPathFind.Instance.IsGridInBattleArea(grid, role.MyZoneObject))
            {
                role.m_bIsInBattleArea = true;
                EventDispatcher.TriggerEvent<RoleLogic>(RoleEvents.EnterBattleField, role);
                Debuger.Log("进入战斗区域");
            }
            else
            {
                role.m_bIsInBattleArea = false;
            }

            role.SetRoleFaceDirectly(Vector3.right);
            // AI stays closed at this point; partners get a new behavior tree at the end of this
            // method.
            role.CloseAI();

            EventDispatcher.TriggerEvent<RoleLogic>(RoleEvents.RoleCreated, role);
            EventDispatcher.TriggerEvent<SkillBase>(SkillEvents.SkillLoaded, role.mActiveSkill);

            if (TollgateAI.sm_iPVP == 1)//Pvp模式下玩家的攻击收到一定的惩罚
            {
                // In PVP, the party's attack gets a 0.25 modifier.
                role.mPropIO.SetPropModify(RolePropID.rpAttack, 0.25f);
            }
        }

        #region
        // The first role whose id matches the first run entry's real_id_od becomes the main and
        // controlled role.
        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
        {
            if (pair.Value is RoleLogic)
            {
                RoleLogic r = (RoleLogic)pair.Value;

                // 如果没有上过场的，刚开始上的是场上第一个角色
                if(TollgateAI.Instance.mRoleRunDataList.Count > 0 && r.m_iRoleID == TollgateAI.Instance.mRoleRunDataList[0].real_id_od)
                {
                    r.SetAsMainRole();
                    r.SetAsControlledRole();
                    break;
                }
            }
        }
        #endregion

        #region
        //根据配置创建怪物
        //创建第一波
        for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mInitCreateInfoList.Count; i++)
        {
            // Every initial wave spawns at once, and its monster count is added so the empty-field
            // trigger waits for all of them.
            MonsterWaveCreator.Instance.CreateOneWaveMonsters(TollgateAI.Instance.mCurrentSceneAI.mInitCreateInfoList[i].WaveId);
            _refreshEnemyNum += TollgateAI.Instance.GetMonsterNum(TollgateAI.Instance.mCurrentSceneAI.mInitCreateInfoList[i].WaveId);
        }
        #endregion

        // Camps are assigned only after the party and the monsters all exist.
        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
        {
            if (pair.Value is RoleLogic)
            {
                RoleLogic r = (RoleLogic)pair.Value;
                r.DivideIntoCamp();
            }
        }

        // Partners get BT_Auto when auto play is on, otherwise BT_Manual.
        foreach (KeyValuePair<int, RoleLogic> pair in GameWorld.Instance.Partners)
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

        // 这个应该只在这个关卡进入时判断一次
        TollgateAI.Instance.doPartnerSkillCDReduce();
    }
}
