/*
 * A lazily created singleton that holds the state of one PVP match and drives its round timers.
 * InitData resets the counters from the two PVPInfo objects, reads the revive tunables from config
 * 5, seeds the world random and switches to network mode. DoUpdate runs each frame: it drives the
 * active tollgate's ready-go. Once pvp_BeginFight and m_iCurrentMode are both nonzero, it advances
 * the match and revive timers, calls RebornAllDeadRole at the end of each revive cycle and calls
 * EnterTiredMode after GAMETIME. PVPOver shows the result screen and clears network mode, which
 * lets the next InitData run.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ZendaVo.Util;
using ProtoBuf;
using BehaviorTree;

public class PVPManager {
    /// <summary>
    /// Fight length in seconds; after 180 seconds of accumulated fight time in normal mode,
    /// DoUpdate switches to tired mode.
    /// </summary>
    public const int GAMETIME = 180;

    public static int MYVR_BATTLE_ID = -1000000;
    public static int OPPONENT_BATTLE_ID = -2000000;
    /// <summary>
    /// X coordinate that revive positions are mirrored around through Utils.mirrorVectorX when a
    /// side's mirror flag is set.
    /// </summary>
    public static float MIRROR_CENTER = 50; //镜像中心轴

    private static PVPManager _instance = null;

    /// <summary>
    /// Both are expected to be filled before InitData, which reads UID, owner flag and role lists
    /// from them.
    /// </summary>
    public PVPInfo mMyInfo = new PVPInfo();
    public PVPInfo mOpponentInfo = new PVPInfo();

    /// <summary>
    /// Http房间ID
    /// </summary>
    public string mHttpRoom = string.Empty;

    /// <summary>
    /// TCP房间ID
    /// </summary>
    public int mTcpRoom = -1;

    public int m_iRoomID = 0;

    /// <summary>
    /// 1 and 2 choose the practice or rank result screens in PVPOver; any other value shows no
    /// result screen.
    /// </summary>
    public int m_iPVPType = 1;//默认练习赛
    /// <summary>
    /// In InitData, 2 (or an opponent UID below 1) makes openDisConnectWork receive 1 instead of 0.
    /// </summary>
    public int m_iNetBattle = 1; //默认联网


    public int m_iKillNum = 0;
    public int m_iHonor = 0;
    public int m_iBoxId = 0;

    public int mMyPvpBossBattleID = 0;
    public int mOpponentPvpBossBattleID = 0;

    public List<bsRoleRunData> mMyRoleDataList = new List<bsRoleRunData>();
    public List<bsRoleRunData> mOpponentRoleDataList = new List<bsRoleRunData>();

    /// <summary>
    /// All six are set to null by InitData; RebornAllDeadRole reads both virtual roles' skill
    /// lists, so those two must be assigned before the first revive cycle.
    /// </summary>
    public RoleLogic mMyTower = null;
    public RoleLogic mMyLeader = null;
    public RoleLogic mOpponentTower = null;
    public RoleLogic mOpponentLeader = null;
    public RoleLogic mMyVirtualRole = null;
    public RoleLogic mOpponentVirtualRole = null;

    /// <summary>
    /// Pick which side's revived roles get mirrored positions and facing in RebornAllDeadRole.
    /// </summary>
    public bool mMyMirrorFlag = false;
    public bool mOpponentMirrorFlag = false;
    public bool mOpenMirrorFlag = false;

    public bool mOpenMirror2Flag = false;

    public static Vector3 LEFT_UP = new Vector3(46, 10, 57);
    public static Vector3 LEFT_DOWN = new Vector3(46, 10, 44);
    public static Vector3 RIGHT_UP = new Vector3(54, 10, 57);
    public static Vector3 RIGHT_DOWN = new Vector3(54, 10, 44);

    public int m_iUID = 0;
    public int m_iKilledEnemyNum = 0;
    /// <summary>
    /// Both per-cycle kill counters go back to 0 each time DoUpdate finishes a revive cycle.
    /// </summary>
    public int m_iKilledEnemyNumInOnceRebornTime = 0;
    public int m_iKilledMyNumInOnceRebornTime = 0;

    /// <summary>
    /// Set to 1 by doNetMsgActionOver so its begin-action messages go out once per match.
    /// </summary>
    public int m_MyBeginActionOver = 0;
    public int m_OpponentBeginActionOver = 0;

    public float m_fPVPUsedTime = 0.0f;
    public float m_fRebornTime = 0.0f;
    public int m_iRebornCount = 0;

    /// <summary>
    /// InitData overwrites the first three from config 5 at every match start, so these initial
    /// values only hold before that.
    /// </summary>
    public static float REBORN_CDTIME_LONG = 90f;
    public static float REBORN_CDTIME_SHORT = 30f;
    public static float HURTUP_CDTIME_SHORT = 10f;
    public static float HURTUP_PRC = 1f;
    /// <summary>
    /// Health fraction taken off per recorded death when a role is revived.
    /// </summary>
    public static float DEATH_WEAKNESS = 0.1f;

    public static int REBORN_TIMES_LIMIT = 3;
    public static int MAX_HURTUP_TIMES = 40;
    public static int MAD_KILL_NUM = 3;

    /// <summary>
    /// REBORN_CDTIME_LONG in mode 1 and REBORN_CDTIME_SHORT in mode 2; DoUpdate revives when
    /// m_fRebornTime reaches it.
    /// </summary>
    public float m_fCurrentRebornCDTime = 0.0f;
    /// <summary>
    /// 0 until EnterNormalMode, 1 for normal mode, 2 for tired mode; DoUpdate's timers only run
    /// while it is above 0.
    /// </summary>
    public int m_iCurrentMode = 0;
    public int m_iCurrentHurtTimes = 0;


    public float m_fTiredTime = 0.0f;
    public float m_fTiredHurtUpTime = 0.0f;
    public bool m_forbidenReborn = false;

    public int m_OpponentSwitchPlay = 0;

    /// <summary>
    /// Reset to 0 by InitData; the fight timers in DoUpdate stay stopped until it is set above 0.
    /// </summary>
    public int pvp_BeginFight = 0;

    /// <summary>
    /// Must hold the match seed before InitData, which passes it to GameWorld.InitRandom.
    /// </summary>
    public int       iTcpRandomSeed;

	public static bool g_bPVPAutoBattle = false;
    
    /// <summary>
    /// Read by PVPOver: 1 shows success, 2 shows the draw screen, anything else shows failure.
    /// </summary>
    public int m_iResultToken = -1;

    public List<RoleLogic> mTranparentRoleList = new List<RoleLogic>();

    public PVPManager()
    {
        
    }

    /// <summary>
    /// The ?? assignment creates the manager on first access; later calls return that same object.
    /// </summary>
    public static PVPManager Instance
    {
        get
        {
            return _instance ?? ( _instance = new PVPManager() );
        }
    }

    public bool IsRoomOwner { get; set; }

    /// <summary>
    /// fatigue_Hurt_Role from config 5 scaled by 0.01, so a config value of 50 becomes 0.5.
    /// </summary>
    public float m_zhaozipoKouxuePrc = 1f;
    /// <summary>
    /// Starts a match. It returns at once if network mode is already on, so a second call before
    /// PVPOver changes nothing.
    /// </summary>
    public void InitData()
    {
        if (SystemSwitch.IsNetWork)
        {
            Debuger.LogError("SystemSwitch.IsNetWork already done!!---------------------------------------------------------------------------------------------------->>>>>>");
            return;
        }

        m_iUID = mMyInfo.m_iUID;
        IsRoomOwner = mMyInfo.m_bIsRoomOwner;

        // These are plain reference assignments, so the manager and the PVPInfo objects share the
        // same lists.
        mMyRoleDataList = mMyInfo.mRoleDataList;
        mOpponentRoleDataList = mOpponentInfo.mRoleDataList;

        m_fPVPUsedTime = 0.0f;
        m_fRebornTime = 0.0f;
        m_iKilledEnemyNum = 0;
        m_iKilledEnemyNumInOnceRebornTime = 0;
        m_iKilledMyNumInOnceRebornTime = 0;

        m_iResultToken = -1;

        m_iCurrentMode = 0;

        m_fTiredTime = 0.0f;
        m_iCurrentHurtTimes = 0;
        m_fCurrentRebornCDTime = 0.0f;

        m_iRebornCount = 0;
        mMyPvpBossBattleID = 0;
        mOpponentPvpBossBattleID = 0;
        m_forbidenReborn = false;

        m_MyBeginActionOver = 0;
        m_OpponentBeginActionOver = 0;
              
        pvp_BeginFight = 0;

        // Revive times and revive limit come from config 5, read as battleRewardCfg, at every
        // match start.
        REBORN_CDTIME_LONG = ((battleRewardCfg)(bsConfigDB.Ins.getConfig(5))).normal_revive;
        REBORN_CDTIME_SHORT = ((battleRewardCfg)(bsConfigDB.Ins.getConfig(5))).fatigue_revive;
        REBORN_TIMES_LIMIT = ((battleRewardCfg)(bsConfigDB.Ins.getConfig(5))).revive_times;
        // The hurt-up period follows the short revive time.
        HURTUP_CDTIME_SHORT = REBORN_CDTIME_SHORT;
        m_fTiredHurtUpTime = HURTUP_CDTIME_SHORT;

        m_zhaozipoKouxuePrc = ((battleRewardCfg)(bsConfigDB.Ins.getConfig(5))).fatigue_Hurt_Role;
        m_zhaozipoKouxuePrc = m_zhaozipoKouxuePrc * 0.01f;

        mMyTower = null;
        mOpponentTower = null;
        mMyVirtualRole = null;
        mOpponentVirtualRole = null;
        mMyLeader = null;
        mOpponentLeader = null;
        
        mTranparentRoleList.Clear();

        Debuger.LogError("初始化随机种子__" + iTcpRandomSeed);
        GameWorld.Instance.InitRandom(iTcpRandomSeed);

        // Set only after all resets, so the guard at the top blocks repeated setup until PVPOver
        // clears it.
        SystemSwitch.IsNetWork = true;
        GameNetManager.Instance.Reset();
        // Passes 1 for a match with m_iNetBattle 2 or an opponent UID below 1, otherwise 0.
        GameNetManager.Instance.openDisConnectWork(m_iNetBattle == 2 || mOpponentInfo.m_iUID < 1 ? 1 : 0);

        // With mOpenMirrorFlag forced false, the branch below always clears both mirror flags.
        // mOpenMirror2Flag is true for a non-owner unless TollgateAI.sm_iType is 11.
        mOpenMirrorFlag = false;
        if (TollgateAI.sm_iType == 11)
            mOpenMirror2Flag = false;
        else
            mOpenMirror2Flag = !IsRoomOwner;
        
		if ( mOpenMirrorFlag && !IsRoomOwner )
		{
			mMyMirrorFlag = true;
			mOpponentMirrorFlag = true;
		}
		else
		{
			mMyMirrorFlag = false ;
			mOpponentMirrorFlag = false ;
		}
        // Static counters shared across matches are cleared here so values from the last match do
        // not carry over.
        RoleLogic.quanqiubaoji = 0;
        Calculator.JudgeCriticalFailedCount = 0;
    }

    public void DoUpdate()
    {
        // Forwards the ready-go step to the active tollgate if it is a PVPTollgate or a
        // PVPHuntingTollgate.
        if (TollgateAI.Instance.mTollgateHandle != null)
		{
			PVPTollgate pvo = TollgateAI.Instance.mTollgateHandle as PVPTollgate;
			if (pvo != null)
			{
				pvo.doReadyGo();
			}

			PVPHuntingTollgate huting = TollgateAI.Instance.mTollgateHandle as PVPHuntingTollgate;
			if (huting != null)
			{
				huting.doReadyGo();
			}
        }

        // Once the fight has begun, the match time and the revive countdown run: each time the countdown is out the
        // dead come back and a new revive round starts; past GAMETIME the match goes into overtime.
        if (pvp_BeginFight > 0 && m_iCurrentMode > 0)
        {
            m_fPVPUsedTime += GameDriver.Instance.deltaTime;
            m_fRebornTime += GameDriver.Instance.deltaTime;
            // With a 90-second cycle, the revive fires on the first frame where the accumulated
            // time reaches 90. The timer then restarts at 0, so the overshoot of that frame is
            // dropped.
            if (m_fRebornTime >= m_fCurrentRebornCDTime)
            {
                m_fRebornTime = 0.0f;
                m_iKilledEnemyNumInOnceRebornTime = 0;
                m_iKilledMyNumInOnceRebornTime = 0;
                RebornAllDeadRole();
                EventDispatcher.TriggerEvent(Events.SceneEvents.PVPAllReborn);
            }
            // Only checked in mode 1; EnterTiredMode sets mode 2, so the switch happens once.
            if (m_fPVPUsedTime >= GAMETIME && m_iCurrentMode == 1)
            {
                EnterTiredMode();
            }
        }
    }

    /// <summary>
    /// Sends the begin-action message once ready-go time has elapsed. Later calls return at the
    /// first check.
    /// </summary>
    public void doNetMsgActionOver()
    {
        if (m_MyBeginActionOver > 0)
            return;

        if (TollgateAI.Instance.m_ReadyGoAge >= TollgateAI.ReadyGoTime)
        {
            m_MyBeginActionOver = 1;

            BeginActionOverReq beginActionOverReq = new BeginActionOverReq();
            beginActionOverReq.actionOver = 1;
            beginActionOverReq.m_iVirtualRoleID = mMyVirtualRole.m_iBattleID;

            beginActionOverReq.autoPlayMode = SystemSwitch.AutoPlay ? 1 : 0;

            // Auto-play is reported as off when the opponent UID is below 1, whatever
            // SystemSwitch.AutoPlay says.
            if (mOpponentInfo.m_iUID < 1)
                beginActionOverReq.autoPlayMode = 0;

            GameNetManager.Instance.HandleNetMsg(13, XConvert.ToJson(beginActionOverReq));

            // The same request object is reused with the opponent's role ID; the first JSON string
            // was already built, so it keeps the first ID.
            beginActionOverReq.m_iVirtualRoleID = mOpponentVirtualRole.m_iBattleID;
            GameNetManager.Instance.HandleNetMsg(13, XConvert.ToJson(beginActionOverReq));
        }
    }

    /// <summary>
    /// Each entry must be three comma-separated integers, such as "1,2,3", which become the three
    /// numeric arguments of createRoleRunData. An entry with another part count is logged and
    /// skipped, and a non-integer part makes int.Parse throw. A null list yields an empty list.
    /// </summary>
    public List<bsRoleRunData> ParseRoleData( List<string> list )
    {
        List<bsRoleRunData> retList = new List<bsRoleRunData>(0);
        if ( list == null )
            return retList;
        for ( int i = 0; i < list.Count; i++ )
        {
            string[] s = list[i].Split( new char[] { ',' } );
            if ( s.Length != 3 )
            {
                Debuger.LogError( "伙伴信息格式不正确！" );
                continue;
            }
            bsRoleRunData brRd = bsRoleRunData.createRoleRunData( int.Parse( s[0] ), int.Parse( s[1] ), int.Parse( s[2] ), string.Empty, null );
            retList.Add( brRd );
        }
        return retList;
    }

    /// <summary>
    /// Whatever the type, it closes the loading box and clears network mode at the end.
    /// </summary>
    public void PVPOver()
    {
        if (m_iPVPType == 1)
        {
            if (m_iResultToken == 1)
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGamePVPPracticeSuccess, new object[] { PVPManager.Instance.m_iKilledEnemyNum, PVPManager.Instance.m_iHonor, PVPManager.Instance.m_iBoxId });
            else if (m_iResultToken == 2)
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGamePVPPracticeDogfall, new object[] { PVPManager.Instance.m_iKilledEnemyNum });
            else
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGamePVPPracticeFailed, new object[] { PVPManager.Instance.m_iKilledEnemyNum });
        }
        else if (m_iPVPType == 2)
        {
            if (m_iResultToken == 1)
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGamePVPRankSuccess, new object[] { PVPManager.Instance.m_iKilledEnemyNum, PVPManager.Instance.m_iHonor, PVPManager.Instance.m_iBoxId });
            else if (m_iResultToken == 2)
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGamePVPRankDogfall, new object[] { PVPManager.Instance.m_iKilledEnemyNum });
            else
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGamePVPRankFailed, new object[] { PVPManager.Instance.m_iKilledEnemyNum });
        }

        


        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxClose);
        SystemSwitch.IsNetWork = false;
    }

    /// <summary>
    /// Networked, the auto-skill state is queued as message 12 for my virtual role. Offline, it
    /// goes straight to the main panel.
    /// </summary>
    public void autoSkillOpen_msg(bool open)
    {
        if (SystemSwitch.IsNetWork)
        {
            AutoSkillReq autoSkillReq = new AutoSkillReq();
            autoSkillReq.autoSkill = open ? 1 : 0;
            autoSkillReq.m_iTargetID = mMyVirtualRole.m_iBattleID;
            GameNetManager.Instance.AddToTurnPackage(12, autoSkillReq);
        }
        else
        {
            LinkObject.SRFC("Panel_Main", "prmaOpenAuto");
        }
    }

    /// <summary>
    /// Turns the tower's BoxCollider on or off; does nothing while no tower is assigned.
    /// </summary>
    public void myTowerActive( bool _active )
    {        
        if ( Instance.mMyTower == null )
            return;
        ((BoxCollider)Instance.mMyTower.GetComponent( typeof(BoxCollider) )).enabled = _active;
        
    }


    /// <summary>
    /// Together with pvp_BeginFight, mode 1 starts DoUpdate's timers with the long revive cycle.
    /// </summary>
    public void EnterNormalMode()
	{
        m_iCurrentMode = 1;
        m_fCurrentRebornCDTime = REBORN_CDTIME_LONG;
	}

	/// <summary>
	/// Shortens the revive cycle, restarts the tired timer and tells the role icon panel.
	/// </summary>
	public void EnterTiredMode()
	{
		m_iCurrentMode = 2;
        m_fTiredTime = 0.0f;
		m_fCurrentRebornCDTime = REBORN_CDTIME_SHORT;
        LinkObject.SRFC ("Panel_RoleIcon", "EnterTiredMode");
	}


    /// <summary>
    /// Revives every dead role at its born position with reduced health. Tired mode (mode 2)
    /// revives nothing.
    /// </summary>
    public void RebornAllDeadRole()
    {
        if (m_iCurrentMode == 2)
            return;

        // With a limit of 3, calls one and two revive in normal mode. Call three enters tired mode
        // but still revives, because the mode check already passed. Later calls return at the top.
        m_iRebornCount++;
        if (m_iRebornCount >= REBORN_TIMES_LIMIT)
            EnterTiredMode();

        // Without born positions nothing is revived, though the revive count has already gone up.
        if (TollgateAI.Instance.mBornPositionList == null || TollgateAI.Instance.mBornPositionList.Count < 1)
            return;

        SkillBase mySkillBase = null;
        SkillBase opponentSkillBase = null;
        // Looks up the skill whose id_od is 2000006 on each virtual role; its effects are applied
        // to each revived role on that role's side.
        for (int i = 0; i < Instance.mMyVirtualRole.mAllSkillList.Count; i++)
        {
            if (Instance.mMyVirtualRole.mAllSkillList[i].mSkillRunData.id_od == 2000006)
            {
                mySkillBase = Instance.mMyVirtualRole.mAllSkillList[i];
                break;
            }
        }
        for (int i = 0; i < Instance.mOpponentVirtualRole.mAllSkillList.Count; i++)
        {
            if (Instance.mOpponentVirtualRole.mAllSkillList[i].mSkillRunData.id_od == 2000006)
            {
                opponentSkillBase = Instance.mOpponentVirtualRole.mAllSkillList[i];
                break;
            }
        }

        foreach (RoleLogic brLg in GameWorld.Instance.RoleList)
        {
            if (brLg.IsRoleDead() == false)
                continue;
            // Dead leaders stay dead, except in PVPHunting tollgates.
            if ((brLg == Instance.mMyLeader || brLg == Instance.mOpponentLeader) && TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
                continue;

            // pvpPlayer and pvpSelf are saved around ResetInfoForRecycle and written back
            // afterward so the role keeps its side markers.
            bool bol_pvpPlayer = brLg.pvpPlayer;
            bool bol_pvpSelf = brLg.pvpSelf;
            brLg.ResetInfoForRecycle();
            brLg.pvpPlayer = bol_pvpPlayer;
            brLg.pvpSelf = bol_pvpSelf;
            brLg.pvpDeadCount += 1;
            brLg.m_bIsAnimationPaused = TollgateAI.Instance.mCloseUpdate;
            brLg.m_closeUpdate = TollgateAI.Instance.mCloseUpdate;

            // Finds the born entry whose id matches the role's born index; a role without one is
            // skipped.
            BornPosition pos = TollgateAI.Instance.mBornPositionList.Find(delegate (BornPosition data)
            {
                return data.id == brLg.m_iBornPositionIndex;
            });
            if (pos == null)
                continue;
            string bpo = pos.po;
            // The entry's po text holds x,y,z, which are parsed with the invariant culture when
            // the final position is set.
            string[] sa = bpo.Split(new char[] { ',' });
            bool mirrorFlag = false;
            // Roles on my leader's side, and my leader, use my mirror flag; all others use the
            // opponent's.
            if (brLg.IsFriend(Instance.mMyLeader) || brLg == Instance.mMyLeader)
            {
                mirrorFlag = Instance.mMyMirrorFlag;
            }
            else
            {
                mirrorFlag = Instance.mOpponentMirrorFlag;
            }
            
            brLg.SetRolePosition(new Vector3(0, 0, 0));

            // Friendly roles join the Partner layer and become controlled roles; the first one
            // becomes the main role if none exists. Their AI follows the auto-play switch.
            if (brLg.IsFriend(Instance.mMyLeader))
            {
                brLg.footMan.SetLayer(LayerMask.NameToLayer("Partner"));

                if (RoleLogic.sm_MainRole == null)
                {
                    brLg.SetAsMainRole();
                }
                brLg.SetAsControlledRole();
                
                if ( SystemSwitch.AutoPlay )
                    brLg.m_AI = new BT_Auto();
                else
                    brLg.m_AI = new BT_Manual();
            }
            else
            {
                brLg.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));
                // Opponent roles get automatic AI when the opponent UID is -1 or the opponent
                // switched play; otherwise manual.
                if (Instance.mOpponentInfo.m_iUID == -1 || m_OpponentSwitchPlay > 0)
                {
                    brLg.m_AI = new BT_Auto();
                }
                else
                {
                    brLg.m_AI = new BT_Manual();
                }
            }

            // Born indexes above 50 face right and the rest face left; a mirrored side swaps both.
            if (brLg.m_iBornPositionIndex > 50)
            {
                brLg.SetRoleFaceDirectly(mirrorFlag ? Vector3.left : Vector3.right);
            }
            else
            {
                brLg.SetRoleFaceDirectly(mirrorFlag ? Vector3.right : Vector3.left);
            }

            brLg.CloseAI( false );
            brLg.DivideIntoCamp();
            // The grid at the zone's minimum blocked indexes decides whether the role is inside
            // the battle area. If it is not, ForceAdjustPosition runs first. Either way the role
            // is marked in the area and EnterBattleField fires.
            Grid grid = AIGridPathFind.Instance.grids[brLg.MyZoneObject.m_iBlockedGridsXIndexMin, brLg.MyZoneObject.m_iBlockedGridsZIndexMin];
            
            if (AIGridPathFind.Instance.IsGridInBattleArea(grid, brLg.MyZoneObject) == true)
            {
                brLg.m_bIsInBattleArea = true;
                EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, brLg);
            }
            else
            {
                brLg.ForceAdjustPosition();
                brLg.m_bIsInBattleArea = true;
                EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, brLg);
            }

			brLg.SetRolePosition( mirrorFlag ? Utils.mirrorVectorX( MIRROR_CENTER, new Vector3( float.Parse( sa[0] , System.Globalization.CultureInfo.InvariantCulture), float .Parse( sa[1] , System.Globalization.CultureInfo.InvariantCulture), float.Parse( sa[2] , System.Globalization.CultureInfo.InvariantCulture) ) ) : new Vector3( float.Parse( sa[0] , System.Globalization.CultureInfo.InvariantCulture), float .Parse( sa[1] , System.Globalization.CultureInfo.InvariantCulture), float.Parse( sa[2] , System.Globalization.CultureInfo.InvariantCulture) ) );
            if(mMyVirtualRole.IsFriend(brLg))
            {
                mySkillBase.SetSkillTargetNCBS(brLg);
                mySkillBase.ActivateEffects(1, brLg);
            }
            else
            {
                opponentSkillBase.SetSkillTargetNCBS(brLg);
                opponentSkillBase.ActivateEffects(1, brLg);
            }

            EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.Reborn, brLg);            

            brLg.resetRoleModuleState();
            brLg.switchNearlyTarget();
            // Revive health example: an age health of 1000 and pvpDeadCount 2 give 1000 - 1000 * 2
            // * 0.1 = 800. At a count of 10 the result reaches 0.
            float hp2 = brLg.mPropIO.GetAgeProp(RolePropID.rpHealth);

			hp2 = hp2 - hp2 * brLg.pvpDeadCount * PVPManager.DEATH_WEAKNESS;
			
			brLg.mPropIO.SetAgeProp(RolePropID.rpHealth, hp2);

			if(brLg.mOverHeadUI != null && brLg.mOverHeadUI.mOverHead != null)
			{
				brLg.mOverHeadUI.rebornUI();
				// The overhead bar shows the reduced health as a share of the final health
				// property.
				brLg.mOverHeadUI.SetHealthValue(hp2 / brLg.mPropIO.GetFinalProp(RolePropID.rpHealth));
			}
			
			GameDriver.Instance.createMirrorData(0,brLg.footMan);
        }

        // When the cancel-cast button is showing, the controlled role is set to the role using the
        // skill once all revives are done.
        if ( Panel_CastSkill.getInst().Btn_CancelCast.activeInHierarchy)
        {
            RoleLogic.sm_CurrentControlledRole = Panel_CastSkill.getInst().useSkillRole;
        }
    }
}
