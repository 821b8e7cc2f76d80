/*
 * Runs a two-player PvP hunting stage: it builds each side's virtual role and two player roles,
 * plays a scripted "ready-go" intro, then drives the fight loop. DoWhenSceneInit creates the roles
 * through CreatePvpRole and CreateRoleLogic, resets the intro fields and makes the first doReadyGo
 * step. doReadyGo is a state machine kept in readyGoState that ends by launching the monster
 * waves. Once fighting, DoUpdateWhenFight ticks the slow-motion effect, the boss-death countdown,
 * the mode-2 damage escalation and the timed waves. ProcessEnemyDead keeps _iDeadEnemyNum and
 * _refreshEnemyNum in step with spawned waves and decides when the scene exits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BehaviorTree;

public class PVPHuntingTollgate : ITollgate
{
    /// <summary>
    /// Count of dead wave monsters, leaving out summoned roles and roles with wave ID 0. It is
    /// compared with both the scene total and _refreshEnemyNum.
    /// </summary>
    private int _iDeadEnemyNum;
    /// <summary>
    /// Running total of monsters spawned by every wave this tollgate has created. When it equals
    /// _iDeadEnemyNum, every spawned monster is dead.
    /// </summary>
    private int _refreshEnemyNum;
    public bool bossDead;
    /// <summary>
    /// Slow-motion phase: 0 is idle, 1 slows time down, 2 holds, 3 speeds back up, and 4 is
    /// finished. playSlowShark sets it to 1.
    /// </summary>
    private int slowSharkState;
    private int deadState;
    private float afterDeadAge;
    private bool slowShark;
    /// <summary>
    /// Hold timer for slow-motion phase 2, set to 1 second when time reaches its floor.
    /// </summary>
    private float speedSharkAge;
    private float speedShark;
    private float speedSharkUp;
    private RoleLogic deadRoleBoss;
    /// <summary>
    /// Intro phase for doReadyGo, running from 0 up to 7. Phase 7 matches no case, so later calls
    /// do nothing.
    /// </summary>
    private int readyGoState;
    private float readyGoMoveRoleSpeed;
    /// <summary>
    /// Distance left to walk in phase 1, used up as roles advance. DoWhenSceneInit resets it and
    /// the age fields below because the intro counts them down.
    /// </summary>
    private float readyGoMoveDist;
    private float readyGoStartAge;
    private float readyGoLeaderFxAge;
    private float readyGoLastWaitAge;

    public PVPHuntingTollgate()
    {
        this.speedShark = 5.7f;
        this.speedSharkUp = 3.1f;
        this.readyGoMoveRoleSpeed = 6f;
        this.readyGoMoveDist = 15f;
        this.readyGoStartAge = 1.3f;
        this.readyGoLeaderFxAge = 0.3f;
        this.readyGoLastWaitAge = 0.8f;
        return;
    }

    public int GetDeadEnemyNum()
    {
        return this._iDeadEnemyNum;
    }

    public int GetRefreshEnemyNum()
    {
        return this._refreshEnemyNum;
    }

    public void ResetDeadEnemyNum()
    {
        this._iDeadEnemyNum = 0;
        this._refreshEnemyNum = 0;
        return;
    }

    /// <summary>
    /// Returns the final health for this tower at this team level, plus life_od[2] percent per
    /// level. For example, life_od[2] = 5 at team level 10 gives a factor of 1 + 0.05 × 10 = 1.5.
    /// </summary>
    public float getHuzhaoHealth(int towerId, int teamLevel)
    {
        float mainHealth = 0f;
        bsRoleRunData data = bsRoleRunData.createRoleRunData(towerId, teamLevel, 1, string.Empty, null);
        mainHealth = data.getFinalRunData(RolePropID.rpHealth);
        mainHealth *= 1f + ((data.tplData.life_od[2] * 0.01f) * ((float) teamLevel));
        return mainHealth;
    }

    /// <summary>
    /// Creates the role with full health (current health set to base health) and stores it as the
    /// leader of its camp. Each call overwrites that leader, so the last role created for a camp
    /// stays its leader.
    /// </summary>
    public RoleLogic CreateRoleLogic(bsRoleRunData roleRunData, int camp)
    {
        RoleLogic logic = RoleCreator.Instance.CreateRole(roleRunData, TollgateAI.Instance.mPartnerCamp, true);
        float baseProp = logic.mPropIO.GetBaseProp(RolePropID.rpHealth);
        logic.mPropIO.SetAgeProp(RolePropID.rpHealth, baseProp);
        logic.pvpDeadCount = 0;
        Vector3 localScale = logic.footMan.transform.localScale;
        logic.pvpBossModeDefaultDir = Vector3.right;
        // Camp 1 is the local player's side. Any other value is treated as the opponent.
        if (camp != 1)
        {
            PVPManager.Instance.mOpponentLeader = logic;
        }
        else
        {
            PVPManager.Instance.mMyLeader = logic;
        }
        return logic;
    }

    public void DoWhenSceneInit()
    {
        // Copies the PvP type before the role icon panel is started with it.
        PVPManager.Instance.m_iPVPType = TollgateAI.sm_iPVPType;
        LinkObject.SRFC("Panel_RoleIcon", "Init", new object[] { PVPManager.Instance.m_iPVPType });
        SystemSwitch.AutoPlay = PVPManager.g_bPVPAutoBattle;
        LinkObject.SRFC("Panel_Skill", "SetAllSkillButtonActive", new object[] { false });
        // The room owner creates its own virtual role first and gives it MYVR_BATTLE_ID. The other
        // client creates the opponent's (the owner's) virtual role first with that same ID. Both
        // clients therefore give the owner's virtual role the same ID and the same creation order.
        if (PVPManager.Instance.IsRoomOwner)
        {
            RoleLogic myVirtualRole = TollgateAI.Instance.CreateVirtualRole(TollgateAI.Instance.mPartnerCamp, PVPManager.Instance.mMyInfo.m_iTeamLevel, "myVR");
            TollgateAI.Instance.mVirtualRole = myVirtualRole;
            PVPManager.Instance.mMyVirtualRole = myVirtualRole;
            PVPManager.Instance.mMyVirtualRole.m_iBattleID = PVPManager.MYVR_BATTLE_ID;
            PVPManager.Instance.mOpponentVirtualRole = TollgateAI.Instance.CreateVirtualRole(TollgateAI.Instance.mEnemyCamp, PVPManager.Instance.mOpponentInfo.m_iTeamLevel, "enemyVR");
            PVPManager.Instance.mOpponentVirtualRole.m_iBattleID = PVPManager.OPPONENT_BATTLE_ID;
        }
        else
        {
            PVPManager.Instance.mOpponentVirtualRole = TollgateAI.Instance.CreateVirtualRole(TollgateAI.Instance.mEnemyCamp, PVPManager.Instance.mOpponentInfo.m_iTeamLevel, "enemyVR");
            PVPManager.Instance.mOpponentVirtualRole.m_iBattleID = PVPManager.MYVR_BATTLE_ID;
            RoleLogic myVirtualRole = TollgateAI.Instance.CreateVirtualRole(TollgateAI.Instance.mPartnerCamp, PVPManager.Instance.mMyInfo.m_iTeamLevel, "myVR");
            TollgateAI.Instance.mVirtualRole = myVirtualRole;
            PVPManager.Instance.mMyVirtualRole = myVirtualRole;
            PVPManager.Instance.mMyVirtualRole.m_iBattleID = PVPManager.OPPONENT_BATTLE_ID;
        }

        // Puts the owner's two roles first on both clients, so roles are created in the same order
        // on each machine.
        List<bsRoleRunData> roleDataList = new List<bsRoleRunData>();
        if (!PVPManager.Instance.IsRoomOwner)
        {
            roleDataList.Add(PVPManager.Instance.mOpponentRoleDataList[0]);
            roleDataList.Add(PVPManager.Instance.mOpponentRoleDataList[1]);
            roleDataList.Add(PVPManager.Instance.mMyRoleDataList[0]);
            roleDataList.Add(PVPManager.Instance.mMyRoleDataList[1]);
        }
        else
        {
            roleDataList.Add(PVPManager.Instance.mMyRoleDataList[0]);
            roleDataList.Add(PVPManager.Instance.mMyRoleDataList[1]);
            roleDataList.Add(PVPManager.Instance.mOpponentRoleDataList[0]);
            roleDataList.Add(PVPManager.Instance.mOpponentRoleDataList[1]);
        }

        // Born points 501–502 are the left side and 503–504 the right side. In both branches the
        // owner's roles take the left points and the other player's roles take the right. For
        // example, on the non-owner client its own roles get 503 and 504.
        int leftBornIndex = 1;
        int rightBornIndex = 3;
        for (int i = 0; i < roleDataList.Count; i++)
        {
            bsRoleRunData runData = roleDataList[i];
            if (PVPManager.Instance.IsRoomOwner)
            {
                if (PVPManager.Instance.mMyRoleDataList.Contains(runData))
                {
                    this.CreatePvpRole(runData, 1, 500 + leftBornIndex, true, false);
                    leftBornIndex++;
                }
                else if (PVPManager.Instance.mOpponentRoleDataList.Contains(runData))
                {
                    // Auto AI is used only on the owner's client, and only when the opponent's UID
                    // is -1. Every other role gets manual AI.
                    this.CreatePvpRole(runData, 2, 500 + rightBornIndex, false, PVPManager.Instance.mOpponentInfo.m_iUID == -1);
                    rightBornIndex++;
                }
            }
            else if (PVPManager.Instance.mMyRoleDataList.Contains(runData))
            {
                this.CreatePvpRole(runData, 1, 500 + rightBornIndex, true, false);
                rightBornIndex++;
            }
            else if (PVPManager.Instance.mOpponentRoleDataList.Contains(runData))
            {
                this.CreatePvpRole(runData, 2, 500 + leftBornIndex, false, false);
                leftBornIndex++;
            }
        }

        // Runs after every role exists, so each role can sort itself into a camp against the full
        // set of roles.
        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
        {
            if (pair.Value is RoleLogic)
            {
                RoleLogic logic = (RoleLogic) pair.Value;
                logic.DivideIntoCamp();
            }
        }
        // Loads skill 2000000. DoUpdateWhenFight later looks up this skill on the virtual role to
        // raise and apply the mode-2 damage.
        TollgateAI.Instance.useLoadSkill(2000000);
        this.readyGoState = 0;
        this.readyGoMoveRoleSpeed = 6f;
        this.readyGoMoveDist = 15f;
        this.readyGoStartAge = 1.3f;
        this.readyGoLeaderFxAge = 0.3f;
        this.readyGoLastWaitAge = 0.8f;
        // Makes the first intro step (phase 0 to 1) straight away.
        this.doReadyGo();
        return;
    }

    /// <summary>
    /// Spawns one player role at the born point whose id matches bornIndex. The point's "x,y,z"
    /// string is parsed with the invariant culture. The resulting position is stored in
    /// pvpBossOrgPos, which is where the intro walk ends.
    /// </summary>
    private void CreatePvpRole(bsRoleRunData runData, int camp, int bornIndex, bool isSelf, bool useAutoAI)
    {
        RoleLogic logic = this.CreateRoleLogic(runData, camp);
        Extensions.SetLayer(logic.footMan, LayerMask.NameToLayer("Partner"));
        string position = TollgateAI.Instance.mBornPositionList.Find(data => data.id == bornIndex).po;
        string[] coords = position.Split(new char[] { ',' });
        logic.m_iBornPositionIndex = bornIndex;
        logic.SetRolePosition(new Vector3(float.Parse(coords[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(coords[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(coords[2], System.Globalization.CultureInfo.InvariantCulture)));
        logic.pvpBossOrgPos = logic.footMan.transform.position;
        logic.pvpSelf = isSelf;
        logic.pvpPlayer = true;
        logic.SetRoleFaceDirectly(Vector3.right);
        if (useAutoAI)
        {
            logic.m_AI = new BT_Auto();
        }
        else
        {
            logic.m_AI = new BT_Manual();
        }
        // The AI is assigned but kept closed. doReadyGo phase 5 opens it once both sides are
        // ready.
        logic.CloseAI(false);
        ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleCreated, logic);
        if (isSelf)
        {
            ZendaVo.Util.EventDispatcher.TriggerEvent<SkillBase>(Events.SkillEvents.SkillLoaded, logic.mActiveSkill);
        }
        // Checks the grid at the role's minimum blocked-grid corner to decide whether the role
        // starts inside the battle area.
        if (AIGridPathFind.Instance.IsGridInBattleArea(AIGridPathFind.Instance.grids[logic.MyZoneObject.m_iBlockedGridsXIndexMin, logic.MyZoneObject.m_iBlockedGridsZIndexMin], logic.MyZoneObject))
        {
            logic.m_bIsInBattleArea = true;
            ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, logic);
        }
        else
        {
            logic.m_bIsInBattleArea = false;
        }
        // Only the first entry of the local role list becomes the main and controlled role.
        if (isSelf && object.ReferenceEquals(runData, PVPManager.Instance.mMyRoleDataList[0]))
        {
            logic.SetAsMainRole();
            logic.SetAsControlledRole();
        }
        GameDriver.Instance.createMirrorData(0, logic.footMan);
        return;
    }

    /// <summary>
    /// True for either side's virtual role. The intro skips these roles because they are never
    /// shown or walked.
    /// </summary>
    private bool IsVirtualRole(RoleLogic logic)
    {
        return (logic == PVPManager.Instance.mMyVirtualRole) || (logic == PVPManager.Instance.mOpponentVirtualRole);
    }

    public void doReadyGo()
    {
        // Phases 0–3 advance only while TollgateAI reports ready-go time. From phase 4 on, steps
        // run regardless.
        if (!TollgateAI.Instance.isInReadyGoTime() && this.readyGoState <= 3)
        {
            return;
        }
        switch (this.readyGoState)
        {
            // Hides the selection circle and touch input, and freezes each visible role. Roles not
            // in boss mode are pushed back 15 units behind their facing and start running.
            // Boss-mode roles are hidden until phase 2 ends.
            case 0:
            {
                this.readyGoState = 1;
                TollgateAI.ReadyGoTime = 0f;
                Scene3DUI.GreenSelectedCircle.SetActive(false);
                TouchControl.Instance.CloseTouch();
                for (int i = 0; i < GameWorld.Instance.RoleList.Count; i++)
                {
                    RoleLogic logic = GameWorld.Instance.RoleList[i];
                    if (this.IsVirtualRole(logic))
                    {
                        continue;
                    }
                    logic.mOverHeadUI.mOverHead.SetActive(false);
                    logic.CloseAI(false);
                    logic.mBlackBoard.ResetEvent();
                    if (logic.roleSelectFx != null)
                    {
                        logic.roleSelectFx.Play(false);
                    }
                    if (!logic.isOnPvpBossMode())
                    {
                        Vector3 offset = -logic.footMan.transform.forward * this.readyGoMoveDist;
                        logic.footMan.transform.position += offset;
                        logic.PlayRoleAnimation("run", true);
                    }
                    else
                    {
                        logic.footMan.SetActive(false);
                    }
                    GameDriver.Instance.createMirrorData(0, logic.footMan);
                }
                break;
            }
            // Advances the walk by speed × deltaTime. At 6 units/s with deltaTime 0.05 that is 0.3
            // per step, so the 15 units take about 2.5 seconds. On the last step the remaining
            // distance is used and the state moves to 2.
            case 1:
            {
                float step = this.readyGoMoveRoleSpeed * GameDriver.Instance.deltaTime;
                if (step < this.readyGoMoveDist)
                {
                    this.readyGoMoveDist -= step;
                }
                else
                {
                    this.readyGoState = 2;
                    step = this.readyGoMoveDist;
                    this.readyGoMoveDist = 0f;
                    Scene3DUI.GreenSelectedCircle.SetActive(true);
                }
                for (int i = 0; i < GameWorld.Instance.RoleList.Count; i++)
                {
                    RoleLogic logic = GameWorld.Instance.RoleList[i];
                    if (this.IsVirtualRole(logic))
                    {
                        continue;
                    }
                    if (!logic.isOnPvpBossMode())
                    {
                        // On arrival the role snaps to pvpBossOrgPos so any rounding from stepwise
                        // moves is discarded.
                        if (this.readyGoState == 2)
                        {
                            logic.footMan.transform.position = logic.pvpBossOrgPos;
                            logic.PlayRoleAnimation("root", true);
                            if (logic.roleSelectFx != null)
                            {
                                logic.roleSelectFx.Play(true);
                            }
                        }
                        else
                        {
                            logic.footMan.transform.position += logic.footMan.transform.forward * step;
                        }
                    }
                }
                break;
            }
            // After a 0.3 s countdown, boss-mode roles reappear and play "root2".
            case 2:
            {
                this.readyGoLeaderFxAge -= GameDriver.Instance.deltaTime;
                if (this.readyGoLeaderFxAge < 0f)
                {
                    this.readyGoState = 3;
                    for (int i = 0; i < GameWorld.Instance.RoleList.Count; i++)
                    {
                        RoleLogic logic = GameWorld.Instance.RoleList[i];
                        if (this.IsVirtualRole(logic) || !logic.isOnPvpBossMode())
                        {
                            continue;
                        }
                        logic.footMan.SetActive(true);
                        logic.PlayRoleAnimation("root2", true);
                    }
                }
                break;
            }
            case 3:
            {
                // Waits readyGoStartAge (1.3 s) before the final sync phase.
                this.readyGoStartAge -= GameDriver.Instance.deltaTime;
                if (this.readyGoStartAge < 0f)
                {
                    this.readyGoState = 4;
                }
                break;
            }
            // Phase 4 waits for four things: the 0.8 s wait has run out, neither leader is still
            // on "root2", and at least one network turn ID has arrived. Each leader whose "root2"
            // clip has stopped is switched back to "root", which lets the second test pass. The
            // large ReadyGoTime keeps the intro window open while waiting.
            case 4:
            {
                this.readyGoLastWaitAge -= GameDriver.Instance.deltaTime;
                if ((PVPManager.Instance.mMyLeader.m_strCurrentAnimationName == "root2") && !PVPManager.Instance.mMyLeader.footMan.GetComponent<Animation>().isPlaying)
                {
                    PVPManager.Instance.mMyLeader.PlayRoleAnimation("root", true);
                }
                if ((PVPManager.Instance.mOpponentLeader.m_strCurrentAnimationName == "root2") && !PVPManager.Instance.mOpponentLeader.footMan.GetComponent<Animation>().isPlaying)
                {
                    PVPManager.Instance.mOpponentLeader.PlayRoleAnimation("root", true);
                }
                if ((PVPManager.Instance.mMyLeader.m_strCurrentAnimationName != "root2") && (PVPManager.Instance.mOpponentLeader.m_strCurrentAnimationName != "root2") && (this.readyGoLastWaitAge < 0f) && (GameNetManager.Instance.ReceivedTurnIDList.Count > 0))
                {
                    this.readyGoState = 5;
                    PVPManager.Instance.doNetMsgActionOver();
                    TollgateAI.ReadyGoTime = 999999f;
                    TollgateAI.Instance.m_ReadyGoAge = 0f;
                }
                break;
            }
            // Waits until both sides report a begin-action value of 2. It then reopens AI and
            // over-head UI for visible roles, restores the UI, and starts a 2.4 s ready-go banner
            // window. Touch stays closed during that window.
            case 5:
            {
                if ((PVPManager.Instance.m_MyBeginActionOver == 2) && (PVPManager.Instance.m_OpponentBeginActionOver == 2))
                {
                    this.readyGoState = 6;
                    for (int i = 0; i < GameWorld.Instance.RoleList.Count; i++)
                    {
                        RoleLogic logic = GameWorld.Instance.RoleList[i];
                        if (this.IsVirtualRole(logic))
                        {
                            continue;
                        }
                        logic.mOverHeadUI.mOverHead.SetActive(true);
                        logic.OpenAI();
                        logic.mBlackBoard.ResetEvent();
                        logic.switchNearlyTarget();
                    }
                    SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, new object[] { true, true });
                    LinkObject.SRFC(RFCGroup.UIShow, new object[0]);
                    LinkObject.SRFC("Panel_RoleIcon", "EnterNormalMode", new object[0]);
                    TouchControl.Instance.CloseTouch();
                    TouchControl.Instance.CancelTouch();
                    Panel_Skill.getInst().enableItemSkill(false);
                    SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameStreamer, new object[] { string.Empty, 1 });
                    TollgateAI.ReadyGoTime = 2.4f;
                    TollgateAI.Instance.m_ReadyGoAge = 0f;
                }
                break;
            }
            // When the 2.4 s window closes, touch and item skills come back, the fight is flagged
            // as begun, and monster waves start.
            case 6:
            {
                if (!TollgateAI.Instance.isInReadyGoTime())
                {
                    this.readyGoState = 7;
                    TouchControl.Instance.OpenTouch();
                    Panel_Skill.getInst().enableItemSkill(true);
                    PVPManager.Instance.pvp_BeginFight = 1;
                    Debuger.LogError("双方都开始了！___" + GameDriver.Instance.i_GameFrameRun + "___:" + GameDriver.Instance.LockStepTurnID);
                    MonsterWaveCreator.Instance.Launch();
                }
                break;
            }
        }
        return;
    }

    public void DoUpdateWhenFight()
    {
        // Each step of phase 1 lowers timeScale by 5.7 × deltaTime. With deltaTime 0.02 that is
        // 0.114 per step. The value is clamped at 0.01, then raised to 0.05 and held. Phase 3
        // raises it by 3.1 × deltaTime (0.062 per step at 0.02) and clamps it at 1.
        if (this.slowSharkState > 0)
        {
            if (this.slowSharkState == 1)
            {
                float timeScale = Time.timeScale - (this.speedShark * GameDriver.Instance.deltaTime);
                if (timeScale <= 0f)
                {
                    Time.timeScale = 0.01f;
                }
                else
                {
                    Time.timeScale = timeScale;
                }
                if (Time.timeScale <= 0.01f)
                {
                    Time.timeScale = 0.05f;
                    this.slowSharkState = 2;
                    this.speedSharkAge = 1f;
                }
            }
            else if (this.slowSharkState == 2)
            {
                this.speedSharkAge -= GameDriver.Instance.deltaTime;
                if (this.speedSharkAge < 0f)
                {
                    this.slowSharkState = 3;
                    this.speedSharkAge = 0f;
                }
            }
            else if (this.slowSharkState == 3)
            {
                Time.timeScale += this.speedSharkUp * GameDriver.Instance.deltaTime;
                if (Time.timeScale > 1f)
                {
                    Time.timeScale = 1f;
                    this.slowSharkState = 4;
                }
            }
        }

        // Needs deadRoleBoss set whenever bossDead is true. The game-over countdown starts only
        // after the boss's "death" clip has under 0.001 s left.
        if (this.bossDead)
        {
            if ((this.deadRoleBoss.m_strCurrentAnimationName == "death") && (this.deadRoleBoss.m_fCurrentAnimationRemainTime < 0.001f))
            {
                this.afterDeadAge -= GameDriver.Instance.deltaTime;
                if (this.afterDeadAge < 0f)
                {
                    TollgateAI.Instance.NewGameOver(this.deadState);
                    // Cleared so NewGameOver is called only once.
                    this.bossDead = false;
                }
            }
        }
        else if (PVPManager.Instance.m_iCurrentMode == 2)
        {
            PVPManager.Instance.m_fTiredHurtUpTime -= GameDriver.Instance.deltaTime;
            if ((PVPManager.Instance.m_fTiredHurtUpTime < 0f) && (PVPManager.Instance.m_iCurrentHurtTimes < PVPManager.MAX_HURTUP_TIMES))
            {
                PVPManager.Instance.m_iCurrentHurtTimes++;
                PVPManager.Instance.m_fTiredHurtUpTime += PVPManager.HURTUP_CDTIME_SHORT;
                for (int i = 0; i < TollgateAI.Instance.mVirtualRole.mAllSkillList.Count; i++)
                {
                    if (TollgateAI.Instance.mVirtualRole.mAllSkillList[i].mSkillRunData.id_od == 2000000)
                    {
                        SkillBase skill = TollgateAI.Instance.mVirtualRole.mAllSkillList[i];
                        for (int j = 0; j < skill.mSkillRunData.skillEffectBeginId_od.Count; j++)
                        {
                            skill.mSkillRunData.skillEffectBeginId_od[j].spellModfiy_od += PVPManager.HURTUP_PRC;
                        }
                        break;
                    }
                }
            }
            // Every 3 seconds of tired time, skill 2000000's effects fire on the virtual role.
            // Subtracting 3 instead of zeroing keeps the leftover time.
            PVPManager.Instance.m_fTiredTime += GameDriver.Instance.deltaTime;
            if (PVPManager.Instance.m_fTiredTime > 3f)
            {
                PVPManager.Instance.m_fTiredTime -= 3f;
                Debuger.LogError("进入二阶模式,双方都扣血___" + GameDriver.Instance.i_GameFrameRun);
                LinkObject.SRFC("Panel_RoleIcon", "showScreenHit", new object[0]);
                for (int i = 0; i < TollgateAI.Instance.mVirtualRole.mAllSkillList.Count; i++)
                {
                    if (TollgateAI.Instance.mVirtualRole.mAllSkillList[i].mSkillRunData.id_od == 2000000)
                    {
                        TollgateAI.Instance.mVirtualRole.mAllSkillList[i].ActivateEffects();
                        break;
                    }
                }
            }
        }

        // CreateType 1 entries spawn once fight time passes the seconds in CreateParam. Each entry
        // is removed after spawning, and i-- keeps the loop from skipping the entry that moves
        // into slot i.
        for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.Count; i++)
        {
            if ((TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateType == 1) && (TollgateAI.Instance.mCurrentSceneAI.m_fFightTime > float.Parse(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateParam, System.Globalization.CultureInfo.InvariantCulture)))
            {
                MonsterWaveCreator.Instance.CreateOneWaveMonsters(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);
                this._refreshEnemyNum += TollgateAI.Instance.GetMonsterNum(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);
                TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.RemoveAt(i);
                i--;
            }
        }
        return;
    }

    /// <summary>
    /// Returns 1 only when the scene exits at once. It returns 0 for a friend of the main role, and
    /// 0 when nothing happens or the exit is delayed. Summoned roles and wave-0 roles do not add to
    /// the dead count.
    /// </summary>
    public int ProcessEnemyDead(RoleLogic role)
    {
        if (role.IsFriend(RoleLogic.sm_MainRole))
        {
            return 0;
        }
        int result = 0;
        if ((role.m_iWaveID != 0) && !role.m_bIsSummonedRole)
        {
            this._iDeadEnemyNum++;
        }
        // A fresh copy of the role values is scanned. If any enemy is still alive, neither the
        // exit branch nor the next-wave branch below runs.
        bool allEnemiesDead = true;
        List<RoleLogic> list = new List<RoleLogic>(GameWorld.Instance.Roles.Values);
        for (int i = 0; i < list.Count; i++)
        {
            if (!list[i].IsRoleDead() && !list[i].IsFriend(RoleLogic.sm_MainRole))
            {
                allEnemiesDead = false;
                break;
            }
        }

        // The scene ends only when no enemy is alive and the dead count equals the scene's full
        // monster total. All pending vp_Timer callbacks are cancelled first.
        if (allEnemiesDead && (this._iDeadEnemyNum == TollgateAI.Instance.mCurrentSceneAI.m_iTotalMonsterNum))
        {
            vp_Timer.CancelAll();
            // A pending end story blocks the exit until the tollgate counts as passed.
            bool waitForStory = (TollgateAI.Instance.mCurrentSceneAI.mEndStoryIDList.Count > 0) && !TollgateAI.Instance.m_bIsTollgatePassed;
            if ((TollgateAI.Instance.m_iCurrentSceneIndex < TollgateAI.Instance.mSceneSequenceList.Count) && !waitForStory)
            {
                // If the wait time is above 0.1 s, the next-stage button is shown and the exit is
                // scheduled on a timer. Otherwise the scene exits now and the method returns 1.
                if (TollgateAI.Instance.m_iWaitSceneTime > 0.1f)
                {
                    Panel_Skill.getInst().btn_Next_stage.SetActive(true);
                    vp_Timer.In(TollgateAI.Instance.m_iWaitSceneTime, new vp_Timer.Callback(() =>
                    {
                        TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.EXIT, new object[0]);
                    }));
                }
                else
                {
                    TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.EXIT, new object[0]);
                    result = 1;
                }
            }
        }

        // When every spawned monster is dead but the scene total is not yet reached, the next wave
        // spawns. Its create-info entry is removed so it will not spawn a second time.
        if (allEnemiesDead && (this._iDeadEnemyNum == this._refreshEnemyNum))
        {
            int nextWaveId = TollgateAI.Instance.mCurrentSceneAI.GetNextMonsterWaveID();
            if (nextWaveId != 0)
            {
                MonsterWaveCreator.Instance.CreateOneWaveMonsters(nextWaveId);
                this._refreshEnemyNum += TollgateAI.Instance.GetMonsterNum(nextWaveId);
            }
            for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.Count; i++)
            {
                if (TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId == nextWaveId)
                {
                    TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.RemoveAt(i);
                    break;
                }
            }
        }

        // Counts down the living monsters of the dead role's wave. When that count reaches zero,
        // every CreateType 3 entry whose CreateParam equals this wave ID spawns its own wave.
        // These chained waves are removed the same way as timed ones.
        if (TollgateAI.Instance.mCurrentSceneAI.mWaveMonsterNumDict.ContainsKey(role.m_iWaveID) && (TollgateAI.Instance.mCurrentSceneAI.mWaveMonsterNumDict[role.m_iWaveID] > 0))
        {
            TollgateAI.Instance.mCurrentSceneAI.mWaveMonsterNumDict[role.m_iWaveID]--;
            if (TollgateAI.Instance.mCurrentSceneAI.mWaveMonsterNumDict[role.m_iWaveID] <= 0)
            {
                for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.Count; i++)
                {
                    if ((TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateType == 3) && (int.Parse(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateParam) == role.m_iWaveID))
                    {
                        MonsterWaveCreator.Instance.CreateOneWaveMonsters(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);
                        this._refreshEnemyNum += TollgateAI.Instance.GetMonsterNum(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);
                        TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.RemoveAt(i);
                        i--;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Begins the slow-motion ending. It disables the boss's rim effect, starts slow-motion phase
    /// 1, shakes the camera, and hides UI, touch and health bars. Casting is cancelled and
    /// acceleration is stopped.
    /// </summary>
    public void playSlowShark()
    {
        if (this.deadRoleBoss != null)
        {
            Role_RimControl rimControl = this.deadRoleBoss.GetComponent<Role_RimControl>();
            if (rimControl != null)
            {
                rimControl.enabled = false;
            }
        }
        this.slowSharkState = 1;
        CameraShakeManager.Instance.DoShake();
        UIManager.Instance.playLoading(false);
        TouchControl.Instance.CloseTouch();
        SystemSwitch.StopAccelerate(false);
        Scene3DUI.Instance.HideAll();
        TouchControl.Instance.HideAll();
        LinkObject.SRFC("Panel_RoleIcon", "RedScreen", new object[] { false });
        Panel_CastSkill.getInst().useSkillRole = null;
        Panel_CastSkill.getInst().netCastSkill = false;
        LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill", new object[0]);
        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, new object[] { false, true });
        LinkObject.SRFC(RFCGroup.UIHide, new object[0]);
        GameWorld.Instance.showAllRoleHealth(false, null);
        UIManager.Instance.uiHideState = 2;
        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
        {
            if (!(pair.Value is RoleLogic))
            {
                continue;
            }
            RoleLogic logic = (RoleLogic) pair.Value;
            // Freezes each living non-boss role and each role with a reborn value of at least 1,
            // even if dead or the boss, in idle with "root". The dead boss is left alone so its
            // death animation can finish.
            if (((logic.m_iRoleID != TollgateAI.sm_iBossRoleID) && !logic.IsRoleDead()) || (logic.mPropIO.GetAgeProp(RolePropID.rpReborn) >= 1f))
            {
                logic.SetForceClose(true);
                logic.ChangeState(FSMRole.StateEnum.IDLE, new object[0]);
                logic.CloseFSM(false);
                logic.mBlackBoard.ResetEvent();
                logic.SetStopWalk(true, true);
                logic.PlayRoleAnimation("root", true);
            }
        }
        return;
    }

    /// <summary>
    /// Ends the stage as a failure. Clearing bossDead keeps DoUpdateWhenFight from starting a
    /// second game over.
    /// </summary>
    public void setProcessFailed()
    {
        this.bossDead = false;
        this.playSlowShark();
        TollgateAI.Instance.setProcessIsEnding(1);
        TollgateAI.Instance.NewGameOver(0);
        return;
    }
}
