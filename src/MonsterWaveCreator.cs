/*
 * Spawns a stage's monsters wave by wave. CreateOneWaveMonsters expands a wave's configuration
 * into MonsterInfo entries, each with a resolved spawn position and an appear time on the running
 * clock. DoUpdate is called from outside each frame. While launched, it advances that clock and
 * turns every due entry into a role, setting scaled stats, camp, layer, behaviour tree and one of
 * three entrance modes; timers finish some of these entrances later. Launch, Pause and Stop
 * control the clock, and Stop also resets the count of created monsters that each finished birth
 * reports to GameWorld.
 */
using System;
using System.Collections.Generic;
using ZendaVo.Util;
using UnityEngine;
using BehaviorTree;

public class MonsterWaveCreator : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the last MonsterWaveCreator to wake and is null before any has.
    /// </summary>
    static MonsterWaveCreator _instance = null;

    public static MonsterWaveCreator Instance
    {
        get { return MonsterWaveCreator._instance; }
    }

    // 存放怪物的信息（当前要出生的和即将出生的怪）
    public List<MonsterInfo> mMonsterInfoList = new List<MonsterInfo>(0);
    /// <summary>
    /// Incremented for every spawned role except camp state 2 ones, and passed to
    /// GameWorld.monsterBornOver with each finished birth.
    /// </summary>
    public int m_iCreatedMonsterNum; // 当前已经创造的怪物数量（为了区分最后一个怪）
    // 是否在怪物出生过程中，这用于检测计时器
    bool _bIsLaunched = false;
    /// <summary>
    /// Seconds summed from GameDriver.deltaTime while launched. Appear times are compared against
    /// this clock, and new wave entries are scheduled relative to it.
    /// </summary>
    float _currentTime = 0;//计算时间流逝
    void Awake()
    {
        MonsterWaveCreator._instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    void OnDestroy()
    {
        // Drops pending entries so nothing more is spawned from this component.
        mMonsterInfoList.Clear();
    }

    public void DoUpdate()
    {
        if (!_bIsLaunched)
        {
            return;
        }

        _currentTime += GameDriver.Instance.deltaTime;

        for (int i = 0; i < mMonsterInfoList.Count; ++i)
        {
            // Every entry already due spawns in the same update, in list order.
            if (_currentTime > mMonsterInfoList[i].m_fAppearTime)
            {
                RoleLogic createdMonster = null;
                // Camp state 1 spawns on the enemy camp, facing left on the Enemy layer. Camp
                // state 2 spawns on the partner camp, facing right on the Partner layer.
                if (mMonsterInfoList[i].m_iCampState == 1)
                {
                    // 生成怪物
                    createdMonster = RoleCreator.Instance.CreateRole(mMonsterInfoList[i].m_iRealID, mMonsterInfoList[i].m_iLevel, mMonsterInfoList[i].m_iStar,
                        TollgateAI.Instance.mEnemyCamp);
                    createdMonster.m_iLifeIntensity = mMonsterInfoList[i].m_iLifeIntensity;
                    createdMonster.m_iAttackIntensity = mMonsterInfoList[i].m_iAttackIntensity;
                    createdMonster.m_iWaveID = mMonsterInfoList[i].m_iWaveID;
                    // 设置强度关卡参数
                    float monsterOldLife = createdMonster.mPropIO.GetBaseProp(RolePropID.rpHealth);
                    // Health is the role's base value scaled by two percentages. With base 1000,
                    // entry intensity 150 and stage intensity 80, the result is 1000 × 1.5 × 0.8 =
                    // 1200. Base and age health receive the same value.
                    createdMonster.mPropIO.SetBaseProp(RolePropID.rpHealth, monsterOldLife * mMonsterInfoList[i].m_iLifeIntensity * 0.01f * TollgateAI.Instance.m_iTollgateLifeIntensity * 0.01f);
                    createdMonster.mPropIO.SetAgeProp(RolePropID.rpHealth, monsterOldLife * mMonsterInfoList[i].m_iLifeIntensity * 0.01f * TollgateAI.Instance.m_iTollgateLifeIntensity * 0.01f);
                    // Attack uses the same two kinds of percentage, but only the base value is
                    // set.
                    float monsterOldAttack = createdMonster.mPropIO.GetBaseProp(RolePropID.rpAttack);
                    createdMonster.mPropIO.SetBaseProp(RolePropID.rpAttack, monsterOldAttack * mMonsterInfoList[i].m_iAttackIntensity * 0.01f * TollgateAI.Instance.m_iTollgateAttackIntensity * 0.01f);
                    createdMonster.SetRolePosition(mMonsterInfoList[i].mPosition);
                    createdMonster.SetRoleFaceDirectly(Vector3.left);

                    createdMonster.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));
                }
                else if (mMonsterInfoList[i].m_iCampState == 2)
                {
                    // 生成岩心（根据岩心等级生成岩心的生命值）
                    createdMonster = RoleCreator.Instance.CreateRole(mMonsterInfoList[i].m_iRealID, mMonsterInfoList[i].m_iLevel, mMonsterInfoList[i].m_iStar,
                        TollgateAI.Instance.mPartnerCamp);
                    createdMonster.m_iLifeIntensity = mMonsterInfoList[i].m_iLifeIntensity;
                    createdMonster.m_iAttackIntensity = mMonsterInfoList[i].m_iAttackIntensity;
                    createdMonster.m_iWaveID = mMonsterInfoList[i].m_iWaveID;

                    float monsterOldLife = createdMonster.mPropIO.GetBaseProp(RolePropID.rpHealth);
                    createdMonster.mPropIO.SetBaseProp(RolePropID.rpHealth, monsterOldLife * mMonsterInfoList[i].m_iLifeIntensity * 0.01f * TollgateAI.Instance.m_iTollgateLifeIntensity * 0.01f);
                    createdMonster.mPropIO.SetAgeProp(RolePropID.rpHealth, monsterOldLife * mMonsterInfoList[i].m_iLifeIntensity * 0.01f * TollgateAI.Instance.m_iTollgateLifeIntensity * 0.01f);
                    float monsterOldAttack = createdMonster.mPropIO.GetBaseProp(RolePropID.rpAttack);
                    createdMonster.mPropIO.SetBaseProp(RolePropID.rpAttack, monsterOldAttack * mMonsterInfoList[i].m_iAttackIntensity * 0.01f * TollgateAI.Instance.m_iTollgateAttackIntensity * 0.01f);
                    createdMonster.SetRolePosition(mMonsterInfoList[i].mPosition);
                    createdMonster.SetRoleFaceDirectly(Vector3.right);

                    createdMonster.footMan.SetLayer(LayerMask.NameToLayer("Partner"));
                }

                if (mMonsterInfoList[i].m_iCampState != 2)
                {
                    m_iCreatedMonsterNum++;
                }

                // Type multipliers apply after intensity scaling. An elite with the 1200 health
                // above ends at 2400, and a scout would end at 1440.
                if (mMonsterInfoList[i].m_iType == 2)
                {
                    createdMonster.mRoleType = RoleType.Elite;
                    float oldHp = createdMonster.mPropIO.GetBaseProp(RolePropID.rpHealth);
                    createdMonster.mPropIO.SetBaseProp(RolePropID.rpHealth, oldHp * 2f);
                    createdMonster.mPropIO.SetAgeProp(RolePropID.rpHealth, oldHp * 2f);
                }
                if (mMonsterInfoList[i].m_iType == 5)
                {
                    createdMonster.mRoleType = RoleType.Scout;
                    float oldHp = createdMonster.mPropIO.GetBaseProp(RolePropID.rpHealth);
                    createdMonster.mPropIO.SetBaseProp(RolePropID.rpHealth, oldHp * 1.2);
                    createdMonster.mPropIO.SetAgeProp(RolePropID.rpHealth, oldHp * 1.2);
                }

                // The Boss type comes from role creation, since this method sets only Elite or
                // Scout.
                if (createdMonster.mRoleType == RoleType.Boss)
                {
                    EventDispatcher.TriggerEvent(Events.RoleEvents.BossAppear, createdMonster);
                }
                
                createdMonster.mDeadBattleItem = mMonsterInfoList[i].m_deadBattleItem;
                createdMonster.DivideIntoCamp();
                // Only AI type 1 gets a behaviour tree here. Roles friendly to the controlled role
                // are replayed or hand-driven, and in replay mode every other role is replayed
                // too. Otherwise the role id picks a dedicated tree, ids 1049–1051 become
                // non-blocking towers, and anything else uses BT_Auto2.
                if (mMonsterInfoList[i].m_iAIType == 1)
                {
                    if (createdMonster.IsFriend(RoleLogic.sm_CurrentControlledRole))
                    {
                        if (GameWorld.Instance.m_bIsReplayMode)
                        {
                            createdMonster.m_AI = new BT_Replay();
                        }
                        else
                        {
                            createdMonster.m_AI = new BT_Manual();
                        }
                    }
                    else if (GameWorld.Instance.m_bIsReplayMode)
                    {
                        createdMonster.m_AI = new BT_Replay();
                    }
                    else if (createdMonster.m_iRoleID == 2001)
                    {
                        createdMonster.m_AI = new BT_KKJS();
                    }
                    else if (createdMonster.m_iRoleID == 2002)
                    {
                        createdMonster.m_AI = new BT_KBBZZ();
                    }
                    else if (createdMonster.m_iRoleID == 2003)
                    {
                        createdMonster.m_AI = new BT_SGZ();
                    }
                    else if (createdMonster.m_iRoleID == 2005)
                    {
                        createdMonster.m_AI = new BT_RYJC();
                    }
                    else if (createdMonster.m_iRoleID == 2006)
                    {
                        createdMonster.m_AI = new BT_YGSHZ();
                    }
                    else if (createdMonster.m_iRoleID == 2007)
                    {
                        createdMonster.m_AI = new BT_YGFYJZ();
                    }
                    else if (createdMonster.m_iRoleID == 2008)
                    {
                        createdMonster.m_AI = new BT_SYKM();
                    }
                    /****档位塔 开始 *****/
                    else if ((createdMonster.m_iRoleID == 1049) ||
                        (createdMonster.m_iRoleID == 1050) ||
                        (createdMonster.m_iRoleID == 1051))
                    {
                        createdMonster.m_AI = new BT_Tower();
                        createdMonster.SetBlockInfo(false);//阻挡变非
                    }//档位塔 结束

                    else if (createdMonster.m_iRoleID == 3079)
                    {
                        createdMonster.m_AI = new BT_SYLZ();
                    }
                    else
                    {
                        createdMonster.m_AI = new BT_Auto2();
                    }
                }
                // stringType类表示怪物的出生模式
                if (mMonsterInfoList[i].m_strAppearType == "1")
                {
                    // Appear type 1 finishes the birth at once: RoleCreated fires, the role's
                    // minimum blocked grid cell is checked against the battle area, then
                    // monsterBornOver is called.
                    createdMonster.m_iEnterType = 1;

                    EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, createdMonster);
                    Grid grid = AIGridPathFind.Instance.grids[createdMonster.MyZoneObject.m_iBlockedGridsXIndexMin,
                        createdMonster.MyZoneObject.m_iBlockedGridsZIndexMin];
                    if (AIGridPathFind.Instance.IsGridInBattleArea(grid, createdMonster.MyZoneObject))
                    {
                        createdMonster.m_bIsInBattleArea = true;
                        EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, createdMonster);
                        Debuger.Log("进入战斗区域");
                    }
                    else
                    {
                        createdMonster.m_bIsInBattleArea = false;
                    }


                    createdMonster.closeAlarmSkill();
                    GameWorld.Instance.monsterBornOver(m_iCreatedMonsterNum, createdMonster);
                }
                else if (mMonsterInfoList[i].m_strAppearType == "2")
                {
                    createdMonster.m_iEnterType = 2;

                    // Spawn ids 2011–2025 get a random offset of up to 2 units on x and z. The
                    // offset is redrawn until the cell under the shifted position lies inside the
                    // battle area.
                    if (mMonsterInfoList[i].m_iCreatePositionID >= 2011 &&
                        mMonsterInfoList[i].m_iCreatePositionID <= 2025)
                    {
                        Vector3 addpos = Vector3.zero;
                        Vector2 v2 = Vector2.zero;
                        do
                        {
                            addpos.x = UnityEngine.Random.Range(-2f, 2f);
                            addpos.z = UnityEngine.Random.Range(-2f, 2f);
                            v2 = AIGridPathFind.Instance.TransWorldPositionToGridIndex(createdMonster.mRootGameObject.transform.position + addpos);
                        } while (!AIGridPathFind.Instance.IsGridInBattleArea(AIGridPathFind.Instance.grids[(int)v2.x, (int)v2.y], createdMonster.MyZoneObject));

                        createdMonster.SetRolePosition(createdMonster.mRootGameObject.transform.position + addpos);
                    }

                    createdMonster.ForceAdjustPosition();

                    // Without an "enter" clip, the birth completes immediately in the same way as
                    // appear type 1, with an error logged.
                    if (createdMonster.mRootGameObject.GetComponent<Animation>()["enter"] == null)
                    {
                        Debuger.LogError("配置了入场动作，但是角色没有入场动作！：" + createdMonster.m_iRoleID);

                        EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, createdMonster);
                        Grid grid = AIGridPathFind.Instance.grids[createdMonster.MyZoneObject.m_iBlockedGridsXIndexMin,
                            createdMonster.MyZoneObject.m_iBlockedGridsZIndexMin];
                        if (AIGridPathFind.Instance.IsGridInBattleArea(grid, createdMonster.MyZoneObject))
                        {
                            createdMonster.m_bIsInBattleArea = true;
                            EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, createdMonster);
                        }
                        else
                        {
                            createdMonster.m_bIsInBattleArea = false;
                        }
                        createdMonster.closeAlarmSkill();

                        createdMonster.resetRoleModuleState();

                        Panel_CastSkill.getInst().refreshRoleHigh();

                        GameWorld.Instance.monsterBornOver(m_iCreatedMonsterNum, createdMonster);
                    }
                    else
                    {
                        Grid grid = AIGridPathFind.Instance.grids[createdMonster.MyZoneObject.m_iBlockedGridsXIndexMin,
                            createdMonster.MyZoneObject.m_iBlockedGridsZIndexMin];
                        if (!AIGridPathFind.Instance.IsGridInBattleArea(grid, createdMonster.MyZoneObject))
                        {
                            Debuger.LogError("配置了入场动作，但是出生点不在屏幕内！：" + createdMonster.m_iRoleID);
                        }
                        // begintime delays the end of the entrance. With an alarm skill it is the
                        // alert time plus 0.1 s; otherwise the enter animation plays and begintime
                        // stays 0. A 1.5 s enter clip after a 2 s alert therefore ends 3.6 s
                        // later.
                        float begintime = 0f;

                        SkillYuJingJi skillyujingji = createdMonster.launchAlarmSkill();
                        if (skillyujingji != null)
                        {
                            begintime = skillyujingji._iAlertTime + 0.1f;
                        }
                        else
                        {
                            createdMonster.PlayRoleAnimation("enter", false);
                        }

                        // During the entrance the role cannot be selected, its grid cells are
                        // freed, it sits in BornRoleList and it ignores input. The callback
                        // restores input, blocking and list membership, but restores selectability
                        // only if the role ends inside the battle area.
                        createdMonster.SetCannotBeSelected(true);
                        AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(createdMonster.MyZoneObject, -1, -1, false);

                        if (!string.IsNullOrEmpty(createdMonster.m_strBornFxName))
                            createdMonster.PlayFx(createdMonster, createdMonster.m_strBornFxName, 0, Coordinate.World);

                        GameWorld.Instance.BornRoleList.Add(createdMonster);
                        GameWorld.Instance.setRoleCanReciveInput(createdMonster, false);

                        // The role is passed as the timer argument, and the timer is tied to the
                        // role's _mRole_delayHandle.
                        vp_Timer.In((createdMonster.footMan.GetComponent<Animation>()["enter"].length + begintime), delegate(object args)
                        {
                            RoleLogic mosntertemp = (RoleLogic)args;
                            GameWorld.Instance.BornRoleList.Remove(mosntertemp);

                            mosntertemp.PlayRoleAnimation("root", true);

                            // If the stage is ending when the entrance finishes, the role is shut
                            // down and none of the birth events fire.
                            if (TollgateAI.Instance.getProcessIsEnding() > 0)
                            {
                                mosntertemp.SetForceClose(true);
                                mosntertemp.CloseFSM(false);
                                mosntertemp.mBlackBoard.ResetEvent();
                                return;
                            }

                            Vector2 v2 = AIGridPathFind.Instance.TransWorldPositionToGridIndex(mosntertemp.transform.position);
                            // Re-blocks the grid at the role's current position, which may differ
                            // from where it spawned.
                            AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(mosntertemp.MyZoneObject, (int)v2.x, (int)v2.y, true);

                            EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, mosntertemp);
                            Grid bornGrid = AIGridPathFind.Instance.grids[mosntertemp.MyZoneObject.m_iBlockedGridsXIndexMin,
                                mosntertemp.MyZoneObject.m_iBlockedGridsZIndexMin];
                            if (AIGridPathFind.Instance.IsGridInBattleArea(bornGrid, mosntertemp.MyZoneObject))
                            {
                                mosntertemp.SetCannotBeSelected(false);
                                mosntertemp.m_bIsInBattleArea = true;
                                EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, mosntertemp);
                            }
                            else
                            {
                                mosntertemp.m_bIsInBattleArea = false;
                            }

                            mosntertemp.resetRoleModuleState();

                            Panel_CastSkill.getInst().refreshRoleHigh();

                            GameWorld.Instance.setRoleCanReciveInput(mosntertemp, true);

                            // m_iCreatedMonsterNum is read when the timer fires, so it includes
                            // roles counted after this one was created.
                            GameWorld.Instance.monsterBornOver(m_iCreatedMonsterNum, mosntertemp);
                        }, createdMonster, createdMonster._mRole_delayHandle);
                    }
                }
                //演出类型生成
                else if (mMonsterInfoList[i].m_strAppearType == "3")
                {
                    // Appear type 3 hides the role for one second behind an effect, then completes
                    // the birth as the other modes do. This callback uses the captured role rather
                    // than the timer argument.
                    createdMonster.m_iEnterType = 3;
                    createdMonster.mRootGameObject.SetActive(false);
                    createdMonster.PlayFx(createdMonster, "UI_battle_chuchang_A", 0, Coordinate.World);
                    GameWorld.Instance.BornRoleList.Add(createdMonster);
                    vp_Timer.In(1, delegate(object args)
                    {
                        GameWorld.Instance.BornRoleList.Remove(createdMonster);
                        createdMonster.mRootGameObject.SetActive(true);
                        EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, createdMonster);
                        Grid grid = AIGridPathFind.Instance.grids[createdMonster.MyZoneObject.m_iBlockedGridsXIndexMin,
                            createdMonster.MyZoneObject.m_iBlockedGridsZIndexMin];
                        if (AIGridPathFind.Instance.IsGridInBattleArea(grid, createdMonster.MyZoneObject))
                        {
                            createdMonster.m_bIsInBattleArea = true;
                            EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, createdMonster);
                            Debuger.Log("进入战斗区域");
                        }
                        else
                        {
                            createdMonster.m_bIsInBattleArea = false;
                        }

                        createdMonster.ForceAdjustPosition();

                        createdMonster.resetRoleModuleState();

                        Panel_CastSkill.getInst().refreshRoleHigh();

                        GameWorld.Instance.monsterBornOver(m_iCreatedMonsterNum, createdMonster);
                    }, createdMonster, createdMonster._mRole_delayHandle);
                }
                // 关闭怪物AI
                createdMonster.CloseAI(false);
                // 从等待出生的怪物单元中删除当前的怪物
                mMonsterInfoList.RemoveAt(i);
                // Steps back after RemoveAt so the entry that slid into index i is still checked
                // in this pass.
                i--;
            }
        }
    }

    public void Launch()
    {
        _bIsLaunched = true;
    }

    /// <summary>
    /// Stops the clock without resetting it, so pending appear times keep their place.
    /// </summary>
    public void Pause()
    {
        _bIsLaunched = false;
    }

    /// <summary>
    /// Resets the clock and the count but keeps pending entries, whose appear times were measured
    /// on the old clock.
    /// </summary>
    public void Stop()
    {
        _currentTime = 0;
        m_iCreatedMonsterNum = 0;
        _bIsLaunched = false;
    }

    // 怪物生成

    // 这是一种生成方式，根据怪物波次来生成
    public void CreateOneWaveMonsters(int waveID)
    {
        // Looks up the wave by id. Each MonstersInWave entry adds Amount entries with the same
        // settings, all sharing the wave's camp state and AI type. The three used-slot lists live
        // for this call only, so spawn slots are kept apart within a wave but may repeat across
        // waves.
        MonsterWaveInfo waveinfo = TollgateAI.Instance.mMonsterWaveInfoList.Find(data => data.WaveId == waveID);

        List<MonstersInWave> monsterslist = waveinfo.RoleList;

        //动态加载2级已出生点位
        List<int> poppos_list_Level2 = new List<int>();
        //动态加载3级已出生点位
        List<int> poppos_list_Level3 = new List<int>();
        //动态加载4级已出生点位
        List<int> poppos_list_Level4 = new List<int>();

        for (int i = 0; i < monsterslist.Count; i++)
        {
            MonstersInWave temonstersinwave = monsterslist[i];

            for (int j = 0; j < temonstersinwave.Amount; j++)
            {
                MonsterInfo monsterinfo = new MonsterInfo();

                monsterinfo.m_iWaveID = waveID;

                monsterinfo.m_iRealID = temonstersinwave.RealId;
                monsterinfo.m_iLevel = temonstersinwave.Level;
                monsterinfo.m_iStar = temonstersinwave.Star;

                monsterinfo.m_iCampState = waveinfo.CampState;
                // Intensity is "life,attack" in percent, such as "150,80". Any other number of
                // parts falls back to 100 and 100.
                string[] tempintensity = temonstersinwave.Intensity.Split(',');
                if (tempintensity.Length != 2)
                {
                    Debuger.LogError("编辑器怪物强度配置格式不正确！");
                    monsterinfo.m_iLifeIntensity = 100;
                    monsterinfo.m_iAttackIntensity = 100;
                }
                else
                {
                    monsterinfo.m_iLifeIntensity = int.Parse(tempintensity[0]);
                    monsterinfo.m_iAttackIntensity = int.Parse(tempintensity[1]);
                }

                monsterinfo.m_iAIType = waveinfo.AttackId;
                monsterinfo.m_iType = temonstersinwave.Type;

                // CreatePos values 2010, 4011 and 4012 name pools that are resolved to a concrete
                // spawn id; any other value is used directly.
                int createPos = int.Parse(temonstersinwave.CreatePos);
                if (createPos == 2010)
                {
                    List<int> temp2010 = new List<int>();
                    for (int kkk = 2011; kkk <= 2025; kkk++)
                    {
                        temp2010.Add(kkk);
                    }
                    // Used ids leave the pool only while fewer have been used than the pool holds,
                    // and a pick is recorded only while the used count is below the shrunken pool.
                    // With this 15-id pool, pick k (from 0) sees 15−k ids and is recorded only for
                    // k ≤ 7. After eight recorded ids, later picks draw from the other seven, with
                    // repeats allowed.
                    if (poppos_list_Level2.Count < temp2010.Count)
                    {
                        for (int kkk = 0; kkk < poppos_list_Level2.Count; kkk++)
                        {
                            if (temp2010.Contains(poppos_list_Level2[kkk]))
                            {
                                temp2010.Remove(poppos_list_Level2[kkk]);
                            }
                        }
                    }

                    createPos = temp2010[GameWorld.Instance.Range(0, temp2010.Count)];

                    if (poppos_list_Level2.Count < temp2010.Count)
                        poppos_list_Level2.Add(createPos);
                }
                else if (createPos == 4011)
                {
                    // An 11-id pool of 2011–2016 and 4001–4005, tracked in its own used list.
                    List<int> temp2010 = new List<int>();
                    for (int kkk = 2011; kkk <= 2016; kkk++)
                    {
                        temp2010.Add(kkk);
                    }
                    for (int kkk = 4001; kkk <= 4005; kkk++)
                    {
                        temp2010.Add(kkk);
                    }
                    if (poppos_list_Level3.Count < temp2010.Count)
                    {
                        for (int kkk = 0; kkk < poppos_list_Level3.Count; kkk++)
                        {
                            if (temp2010.Contains(poppos_list_Level3[kkk]))
                            {
                                temp2010.Remove(poppos_list_Level3[kkk]);
                            }
                        }
                    }

                    createPos = temp2010[GameWorld.Instance.Range(0, temp2010.Count)];

                    if (poppos_list_Level3.Count < temp2010.Count)
                        poppos_list_Level3.Add(createPos);
                }
                else if (createPos == 4012)
                {
                    // An 11-id pool of 2020–2025 and 4006–4010. It overlaps the 2010 pool on
                    // 2020–2025 but keeps a separate used list.
                    List<int> temp2010 = new List<int>();
                    for (int kkk = 2020; kkk <= 2025; kkk++)
                    {
                        temp2010.Add(kkk);
                    }
                    for (int kkk = 4006; kkk <= 4010; kkk++)
                    {
                        temp2010.Add(kkk);
                    }
                    if (poppos_list_Level4.Count < temp2010.Count)
                    {
                        for (int kkk = 0; kkk < poppos_list_Level4.Count; kkk++)
                        {
                            if (temp2010.Contains(poppos_list_Level4[kkk]))
                            {
                                temp2010.Remove(poppos_list_Level4[kkk]);
                            }
                        }
                    }

                    createPos = temp2010[GameWorld.Instance.Range(0, temp2010.Count)];

                    if (poppos_list_Level4.Count < temp2010.Count)
                        poppos_list_Level4.Add(createPos);
                }
                // The position string is "x,y,z" parsed with the invariant culture, such as
                // "1.5,0,-3". Anything else falls back to the origin and logs an error.
                string tempposition = TollgateAI.Instance.mBornPositionList.Find(data => data.id == createPos).po;
                string[] tempToVector = tempposition.Split(',');
                if (tempToVector.Length != 3)
                {
                    Debuger.LogError("怪物生成点位置解析出错！");
                    monsterinfo.mPosition = Vector3.zero;
                }
                else
                {
                    monsterinfo.mPosition = new Vector3(float.Parse(tempToVector[0], System.Globalization.CultureInfo.InvariantCulture),
                        float.Parse(tempToVector[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(tempToVector[2], System.Globalization.CultureInfo.InvariantCulture));
                }

                //可出生位置偏移
                if (createPos > 2010 && createPos < 2026)
                {
                    //动态加载可出生位置
                    Vector3 temp_CreatePostion = monsterinfo.mPosition;
                    // Ids 2011–2025 also shift x by up to 2 units either way here. For appear type
                    // 2, DoUpdate later adds its own x/z offset for the same ids.
                    temp_CreatePostion.x = GameWorld.Instance.Range(temp_CreatePostion.x - 2f, temp_CreatePostion.x + 2f);
                    monsterinfo.mPosition = temp_CreatePostion;
                }


                monsterinfo.m_iCreatePositionID = createPos;
                // Interval is relative to the clock at the time of this call: a clock of 12 s plus
                // an interval of 3 gives an appear time of 15 s.
                monsterinfo.m_fAppearTime = _currentTime + temonstersinwave.Interval;
                // DoUpdate compares CreateMode against the strings "1", "2" and "3".
                monsterinfo.m_strAppearType = temonstersinwave.CreateMode;
                monsterinfo.m_strSkillID = temonstersinwave.SkillId;
                monsterinfo.m_iIsCaptain = temonstersinwave.IsCaptain;
                monsterinfo.m_str = temonstersinwave.AStr;
                monsterinfo.m_deadBattleItem = temonstersinwave.DropType;
                mMonsterInfoList.Add(monsterinfo);
            }


        }
    }
}
