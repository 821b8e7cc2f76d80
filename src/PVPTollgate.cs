/*
 * Runs a two-sided PVP match. DoWhenSceneInit builds both flag towers and virtual roles, spawns
 * every role with the room owner's side on the unmirrored x=0 tower and born points 501–504 on
 * both clients, makes one role per side an enlarged leader on a raised platform, and starts the
 * ready-go sequence. doReadyGo is a state machine that runs one state per call, covering the
 * walk-in, leader reveal, network wait and a countdown before touch input opens. ProcessEnemyDead
 * and setProcessFailed end the match through playSlowShark. DoUpdateWhenFight then drives the
 * time-scale curve, waits for the dead leader's death animation before NewGameOver, and in mode 2
 * strengthens and fires skill 2000000 on a timer.
 */
using System.Collections.Generic;
using UnityEngine;
using ZendaVo;
using ZendaVo.Util;
using Events;
using System;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using BehaviorTree;

public class PVPTollgate : ITollgate {
	/// <summary>
	/// Rate at which Time.timeScale falls per unit of GameDriver deltaTime in slow-motion phase 1.
	/// With deltaTime 0.05 the scale goes 1 → 0.715 → 0.43 → 0.145 → below zero, which is clamped
	/// to the floor, so the drop takes about four calls.
	/// </summary>
	private float speedShark = 5.7f;
	/// <summary>
	/// Recovery rate in slow-motion phase 3. Going from the 0.05 hold value back to 1 takes 0.95 /
	/// 3.1 ≈ 0.31 units of deltaTime.
	/// </summary>
	private float speedSharkUp = 3.1f;
	/// <summary>
	/// Ready-go walk-in tuning: roles are pushed back readyGoMoveDist along their facing and walk
	/// forward at readyGoMoveRoleSpeed. With 15 and 6 that is 2.5 units of deltaTime of walking.
	/// </summary>
	private float readyGoMoveRoleSpeed = 6f;
	private float readyGoMoveDist = 15f;
	/// <summary>
	/// The three countdowns below are used in order: readyGoLeaderFxAge in state 2, readyGoStartAge
	/// in state 3 and readyGoLastWaitAge in state 4. doReadyGo decrements them in place, which is
	/// why DoWhenSceneInit restores them before starting.
	/// </summary>
	private float readyGoStartAge = 1.3f;
	private float readyGoLeaderFxAge = 0.3f;
	private float readyGoLastWaitAge = 0.8f;
	
	/// <summary>
	/// Accumulates the monster count of each time-triggered wave created at the end of
	/// DoUpdateWhenFight.
	/// </summary>
	private int _refreshEnemyNum;
	public int GetDeadEnemyNum () {
		return 0;
	}
	public void ResetDeadEnemyNum () {
		
	}
	public int GetRefreshEnemyNum () {
		return 0;
	}
	/// <summary>
	/// Set by ProcessEnemyDead when either leader dies. While it is true, DoUpdateWhenFight waits
	/// on deadRoleBoss's death animation instead of running the mode-2 timers. It is cleared once
	/// NewGameOver is called, and by setProcessFailed.
	/// </summary>
	public bool bossDead;
	/// <summary>
	/// Slow-motion phase read by DoUpdateWhenFight: 0 idle, 1 slowing down, 2 holding, 3 speeding
	/// back up, 4 finished. playSlowShark sets it to 1.
	/// </summary>
	private int slowSharkState;
	/// <summary>
	/// Result passed to NewGameOver after the death wait. It is 0 when our own leader died and 1
	/// when the opponent's leader died.
	/// </summary>
	private int deadState;
	/// <summary>
	/// Extra delay, counted after the death animation ends, before NewGameOver is called.
	/// ProcessEnemyDead sets it to 2.2.
	/// </summary>
	private float afterDeadAge;
	private bool slowShark;
	/// <summary>
	/// Timer for the slow-motion hold in phase 2. It starts at 1 and counts down with deltaTime.
	/// </summary>
	private float speedSharkAge;
	/// <summary>
	/// Leader whose death ends the match. DoUpdateWhenFight dereferences it every call while
	/// bossDead is true, so it must be set whenever bossDead is.
	/// </summary>
	private RoleLogic deadRoleBoss;
	/// <summary>
	/// Ready-go phase, 0 through 7. State 7 has no case in doReadyGo, so reaching it ends the
	/// sequence.
	/// </summary>
	private int readyGoState;
	/// <summary>
	/// Builds run data for the tower template at the given team level, takes its final health and
	/// raises it by life_od[2] percent per team level. For example, base 10000 with life_od[2] = 5
	/// at level 10 gives 10000 × (1 + 5 × 0.01 × 10) = 15000. The result also becomes the leader's
	/// rpPvpBossHealth in getPvpBoss.
	/// </summary>
	public float getHuzhaoHealth (int towerId, int teamLevel) {
		float mainHealth = 0;
		bsRoleRunData data = bsRoleRunData.createRoleRunData (towerId, teamLevel, 1, string.Empty, null);
		mainHealth = data.getFinalRunData (RolePropID.rpHealth);
		mainHealth *= (1 + data.tplData.life_od [2] * 0.01f * teamLevel);
		return mainHealth;
	}
	/// <summary>
	/// Creates one PVP role and decides whether it is its side's leader. numberLeader is the role's
	/// 1-based spawn order within its side. A side with more than 3 roles makes the fourth spawned
	/// role the leader; otherwise the first one is. For example, with 4 roles numberLeader 4 is the
	/// leader, and with 2 roles numberLeader 1 is. The leader gets boss health equal to its side's
	/// tower health, a 1.2× body, a larger zone footprint, and is registered in PVPManager by
	/// battle ID.
	/// </summary>
	public RoleLogic getPvpBoss (bsRoleRunData roleRunData, Camp camp, int numberLeader, float myTowerHealth) {
		bool isLeader = false;
		// The size of the list for the role's own camp decides which spawn order marks the leader.
		if (camp == TollgateAI.Instance.mPartnerCamp) {
			if (PVPManager.Instance.mMyRoleDataList.Count > 3) {
				if (numberLeader == 4) {
					isLeader = true;
				}
			} else {
				if (numberLeader == 1) {
					isLeader = true;
				}
			}
		} else {
			if (PVPManager.Instance.mOpponentRoleDataList.Count > 3) {
				if (numberLeader == 4) {
					isLeader = true;
				}
			} else {
				if (numberLeader == 1) {
					isLeader = true;
				}
			}
		}
		RoleLogic role = RoleCreator.Instance.CreateRole (roleRunData, camp, true);
		// Sets current health to the base value so the role starts at full health.
		float orgHealth = role.mPropIO.GetBaseProp (RolePropID.rpHealth);
		role.mPropIO.SetAgeProp (RolePropID.rpHealth, orgHealth);
		role.pvpDeadCount = 0;
		if (isLeader) {
			// The leader's separate boss health pool equals its own side's flag-tower health.
			role.mPropIO.SetBaseProp (RolePropID.rpPvpBossHealth, myTowerHealth * 1.0f);
			role.mPropIO.SetAgeProp (RolePropID.rpPvpBossHealth, myTowerHealth * 1.0f);
			role.m_iFlagPvpBoss = 1;
			role.FootManScale = 1.2f;
			role.userFootManScale = 1.2f;
			// Only the x component of the existing scale is multiplied, and it is then applied to
			// all three axes. Any non-uniform scale therefore becomes uniform at 1.2 times the old
			// x.
			Vector3 org = role.footMan.transform.localScale;
			org.x *= 1.2f;
			role.footMan.transform.localScale = new Vector3 (org.x, org.x, org.x);
			// Re-registers the role in its zone using the larger body size of 3.
			role.m_iBodySize = 3;
			role.JoinZone (string.Empty, role.m_iBodySize);
			// ProcessEnemyDead compares dead roles against these stored battle IDs. doReadyGo
			// dereferences mMyLeader and mOpponentLeader unconditionally, so each side must
			// produce a leader here.
			if (camp == TollgateAI.Instance.mPartnerCamp) {
				PVPManager.Instance.mMyPvpBossBattleID = role.m_iBattleID;
				PVPManager.Instance.mMyLeader = role;
				// Default leader direction: the room owner's own leader faces right unless
				// mirrored, and the non-owner's own leader faces left unless mirrored. The
				// opponent branch below is the exact inverse, so the two leaders face each other.
				if (PVPManager.Instance.IsRoomOwner) {
					role.pvpBossModeDefaultDir = !PVPManager.Instance.mMyMirrorFlag ? Vector3.right : Vector3.left;
				} else {
					role.pvpBossModeDefaultDir = !PVPManager.Instance.mMyMirrorFlag ? Vector3.left : Vector3.right;
				}
			} else {
				PVPManager.Instance.mOpponentPvpBossBattleID = role.m_iBattleID;
				PVPManager.Instance.mOpponentLeader = role;
				if (PVPManager.Instance.IsRoomOwner) {
					role.pvpBossModeDefaultDir = !PVPManager.Instance.mOpponentMirrorFlag ? Vector3.left : Vector3.right;
				} else {
					role.pvpBossModeDefaultDir = !PVPManager.Instance.mOpponentMirrorFlag ? Vector3.right : Vector3.left;
				}
			}
		}
		return role; 
	}
	/// <summary>
	/// Sets up the whole match in a fixed order: UI and auto-play, both towers and virtual roles,
	/// every fighter, camp division, the shared skill 2000000, and finally the first ready-go step.
	/// </summary>
	public void DoWhenSceneInit () {
		PVPManager.Instance.m_iPVPType = TollgateAI.sm_iPVPType;
		LinkObject.SRFC ("Panel_RoleIcon", "Init", PVPManager.Instance.m_iPVPType);
		SystemSwitch.AutoPlay = PVPManager.g_bPVPAutoBattle;
		LinkObject.SRFC ("Panel_Skill", "SetAllSkillButtonActive", false); // 按钮隐藏
		// 创建圣普旗
		float myTowerHealth = 0;
		float opponentTowerHealth = 0;
		// Both branches build the same two towers but in swapped order and on swapped sides. The
		// room owner's tower is always placed at (0,10,50) and the other player's at (100,10,50),
		// before mirroring, on both clients. In the same way, MYVR_BATTLE_ID always belongs to the
		// room owner's virtual role.
		if (PVPManager.Instance.IsRoomOwner) {
			// The tower's health is replaced in both base and current values with the scaled value
			// from getHuzhaoHealth.
			myTowerHealth = getHuzhaoHealth(2000001, PVPManager.Instance.mMyInfo.m_iTeamLevel);
			RoleLogic myTower = RoleCreator.Instance.CreateTower (2000001, PVPManager.Instance.mMyInfo.m_iTeamLevel, TollgateAI.Instance.mPartnerCamp);
			myTower.mPropIO.SetBaseProp (RolePropID.rpHealth, myTowerHealth);
			myTower.mPropIO.SetAgeProp (RolePropID.rpHealth, myTowerHealth);
			Debuger.LogError ("当前我方旗子血量为!__" + myTowerHealth);
			GameWorld.Instance.AddRole (myTower);
			// When the mirror flag is set, the spawn point is reflected in x about
			// PVPManager.MIRROR_CENTER.
			myTower.SetRolePosition (PVPManager.Instance.mMyMirrorFlag ? Utils.mirrorVectorX (PVPManager.MIRROR_CENTER, new Vector3 (0, 10, 50)) : new Vector3 (0, 10, 50));
			myTower.mRootGameObject.transform.forward = Vector3.right;
			myTower.SetRoleFaceDirectly (Vector3.right);
			myTower.m_AI = new BT_Tower ();
			// Registers the tower in the Partners dictionary under its battle ID, which must
			// already be final at this point.
			GameWorld.Instance.Partners[myTower.m_iBattleID] = myTower;
			myTower.mRootGameObject.SetLayer (LayerMask.NameToLayer ("Partner"));
			EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.RoleCreated, myTower);
			myTower.m_bIsInBattleArea = true;
			EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.EnterBattleField, myTower);
			myTower.SetForceClose (true);
			PVPManager.Instance.mMyTower = myTower;
			PVPManager.Instance.myTowerActive (false);
			(myTower as Role_PVPTower).OnTowerRead ();
			GameDriver.Instance.createMirrorData (0, myTower.footMan);
			// The own-camp virtual role is also stored as TollgateAI.mVirtualRole.
			// DoUpdateWhenFight searches that role for skill 2000000.
			RoleLogic myVR = TollgateAI.Instance.CreateVirtualRole (TollgateAI.Instance.mPartnerCamp, PVPManager.Instance.mMyInfo.m_iTeamLevel, "myVR");
			TollgateAI.Instance.mVirtualRole = myVR;
			PVPManager.Instance.mMyVirtualRole = myVR;
			PVPManager.Instance.mMyVirtualRole.m_iBattleID = PVPManager.MYVR_BATTLE_ID;
			
			opponentTowerHealth = getHuzhaoHealth(2000002, PVPManager.Instance.mOpponentInfo.m_iTeamLevel);
			RoleLogic bossTower = RoleCreator.Instance.CreateTower (2000002, PVPManager.Instance.mOpponentInfo.m_iTeamLevel, TollgateAI.Instance.mEnemyCamp);
			bossTower.mPropIO.SetBaseProp (RolePropID.rpHealth, opponentTowerHealth);
			bossTower.mPropIO.SetAgeProp (RolePropID.rpHealth, opponentTowerHealth);
			Debuger.LogError ("当前敌方旗子血量为!__" + opponentTowerHealth);
			GameWorld.Instance.AddRole (bossTower);
			bossTower.SetRolePosition (PVPManager.Instance.mOpponentMirrorFlag ? Utils.mirrorVectorX (PVPManager.MIRROR_CENTER, new Vector3 (100, 10, 50)) : new Vector3 (100, 10, 50));
			bossTower.mRootGameObject.transform.forward = Vector3.left;
			bossTower.SetRoleFaceDirectly (Vector3.left);
			bossTower.m_AI = new BT_Tower ();
			GameWorld.Instance.Enemies[bossTower.m_iBattleID] = bossTower;
			bossTower.mRootGameObject.SetLayer (LayerMask.NameToLayer ("Enemy"));
			EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.RoleCreated, bossTower);
			bossTower.m_bIsInBattleArea = true;
			EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.EnterBattleField, bossTower);
			bossTower.SetForceClose (true);
			PVPManager.Instance.mOpponentTower = bossTower;
			(bossTower as Role_PVPTower).OnTowerRead ();
			GameDriver.Instance.createMirrorData (0, bossTower.footMan);
			PVPManager.Instance.mOpponentVirtualRole = TollgateAI.Instance.CreateVirtualRole (TollgateAI.Instance.mEnemyCamp, PVPManager.Instance.mOpponentInfo.m_iTeamLevel, "enemyVR");
			PVPManager.Instance.mOpponentVirtualRole.m_iBattleID = PVPManager.OPPONENT_BATTLE_ID;
		} else {
			opponentTowerHealth = getHuzhaoHealth(2000002, PVPManager.Instance.mOpponentInfo.m_iTeamLevel);
			RoleLogic bossTower = RoleCreator.Instance.CreateTower (2000002, PVPManager.Instance.mOpponentInfo.m_iTeamLevel, TollgateAI.Instance.mEnemyCamp);
			bossTower.mPropIO.SetBaseProp (RolePropID.rpHealth, opponentTowerHealth);
			bossTower.mPropIO.SetAgeProp (RolePropID.rpHealth, opponentTowerHealth);
			Debuger.LogError ("当前敌方旗子血量为!__" + opponentTowerHealth);
			bossTower.m_iBattleID = 2000001236;
			GameWorld.Instance.AddRole (bossTower);
			bossTower.SetRolePosition (PVPManager.Instance.mOpponentMirrorFlag ? Utils.mirrorVectorX (PVPManager.MIRROR_CENTER, new Vector3 (0, 10, 50)) : new Vector3 (0, 10, 50));
			bossTower.mRootGameObject.transform.forward = Vector3.right;
			bossTower.SetRoleFaceDirectly (Vector3.right);
			bossTower.m_AI = new BT_Tower ();
			GameWorld.Instance.Enemies[bossTower.m_iBattleID] = bossTower;
			bossTower.mRootGameObject.SetLayer (LayerMask.NameToLayer ("Enemy"));
			EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.RoleCreated, bossTower);
			bossTower.m_bIsInBattleArea = true;
			EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.EnterBattleField, bossTower);
			bossTower.SetForceClose (true);
			PVPManager.Instance.mOpponentTower = bossTower;
			(bossTower as Role_PVPTower).OnTowerRead ();
			GameDriver.Instance.createMirrorData (0, bossTower.footMan);
			PVPManager.Instance.mOpponentVirtualRole = TollgateAI.Instance.CreateVirtualRole (TollgateAI.Instance.mEnemyCamp, PVPManager.Instance.mOpponentInfo.m_iTeamLevel, "enemyVR");
			// Here the opponent's virtual role is the room owner's, so it receives MYVR_BATTLE_ID.
			PVPManager.Instance.mOpponentVirtualRole.m_iBattleID = PVPManager.MYVR_BATTLE_ID;
			myTowerHealth = getHuzhaoHealth(2000001, PVPManager.Instance.mMyInfo.m_iTeamLevel);
			RoleLogic myTower = RoleCreator.Instance.CreateTower (2000001, PVPManager.Instance.mMyInfo.m_iTeamLevel, TollgateAI.Instance.mPartnerCamp);
			myTower.mPropIO.SetBaseProp (RolePropID.rpHealth, myTowerHealth);
			myTower.mPropIO.SetAgeProp (RolePropID.rpHealth, myTowerHealth);
			Debuger.LogError ("当前我方旗子血量为!__" + myTowerHealth);
			myTower.m_iBattleID = 2000002236;
			GameWorld.Instance.AddRole (myTower);
			myTower.SetRolePosition (PVPManager.Instance.mMyMirrorFlag ? Utils.mirrorVectorX (PVPManager.MIRROR_CENTER, new Vector3 (100, 10, 50)) : new Vector3 (100, 10, 50));
			myTower.mRootGameObject.transform.forward = Vector3.left;
			myTower.SetRoleFaceDirectly (Vector3.left);
			myTower.m_AI = new BT_Tower ();
			GameWorld.Instance.Partners[myTower.m_iBattleID] = myTower;
			myTower.mRootGameObject.SetLayer (LayerMask.NameToLayer ("Partner"));
			EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.RoleCreated, myTower);
			myTower.m_bIsInBattleArea = true;
			EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.EnterBattleField, myTower);
			myTower.SetForceClose (true);
			PVPManager.Instance.mMyTower = myTower;
			PVPManager.Instance.myTowerActive (false);
			(myTower as Role_PVPTower).OnTowerRead ();
			GameDriver.Instance.createMirrorData (0, myTower.footMan);
			RoleLogic myVR = TollgateAI.Instance.CreateVirtualRole (TollgateAI.Instance.mPartnerCamp, PVPManager.Instance.mMyInfo.m_iTeamLevel, "myVR");
			TollgateAI.Instance.mVirtualRole = myVR;
			PVPManager.Instance.mMyVirtualRole = myVR;
			// The non-owner's own virtual role takes OPPONENT_BATTLE_ID, mirroring the owner
			// client's numbering.
			PVPManager.Instance.mMyVirtualRole.m_iBattleID = PVPManager.OPPONENT_BATTLE_ID;
		}
		// 创建pvpboss
		List<bsRoleRunData> resList = new List<bsRoleRunData> ();
		// The room owner's roles come first in resList on both clients, so spawn order and born
		// points line up.
		if (!PVPManager.Instance.IsRoomOwner) {
			resList.AddRange (PVPManager.Instance.mOpponentRoleDataList);
			resList.AddRange (PVPManager.Instance.mMyRoleDataList);
		} else if (PVPManager.Instance.IsRoomOwner) {
			resList.AddRange (PVPManager.Instance.mMyRoleDataList);
			resList.AddRange (PVPManager.Instance.mOpponentRoleDataList);
		}
		// Spawn counters: myLeaderIndex starts at 1 and opponentLeaderIndex at 5. Each spawn uses
		// born-position id 500 + counter, so the room owner's side takes 501–504 and the other
		// side 505–508. Subtracting 4 from the second counter turns 5–8 back into the 1–4 spawn
		// order that getPvpBoss expects.
		int myLeaderIndex = 1; // 出生点记录
		int opponentLeaderIndex = 5; // 出生点记录
		for (int i = 0; i < resList.Count; i++) {
			if (PVPManager.Instance.IsRoomOwner) {
				if (PVPManager.Instance.mMyRoleDataList.Contains (resList [i])) {
					RoleLogic pvpRole = getPvpBoss (resList [i], TollgateAI.Instance.mPartnerCamp, myLeaderIndex, myTowerHealth);
					pvpRole.footMan.SetLayer (LayerMask.NameToLayer ("Partner"));
					int pIndex = 500 + myLeaderIndex;// 出生点记录
					myLeaderIndex ++;// 出生点记录
					// Find returns null when no born position has this id, and .po then throws.
					// mBornPositionList must therefore contain every id a spawned role can reach.
					// Each entry is an "x,y,z" string parsed with the invariant culture.
					string bornPositionStr = TollgateAI.Instance.mBornPositionList.Find (data => data.id == pIndex).po;
					string[] po = bornPositionStr.Split (',');
					pvpRole.m_iBornPositionIndex = pIndex;// 出生点记录
					// A non-leader is placed on its born point, reflected about x = 50 when its
					// side is mirrored. pvpBossOrgPos records that point, and doReadyGo snaps the
					// role back to it at the end of the walk-in.
					if (pvpRole.m_iFlagPvpBoss < 1) {
						pvpRole.SetRolePosition (PVPManager.Instance.mMyMirrorFlag ? Utils.mirrorVectorX (50f, new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture))) : new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture)));
						pvpRole.pvpBossOrgPos = pvpRole.footMan.transform.position;
					} else {
						bornPositionStr = TollgateAI.Instance.mBornPositionList.Find (data => data.id == 504).po;
						po = bornPositionStr.Split (',');
						pvpRole.SetRolePosition (PVPManager.Instance.mMyMirrorFlag ? Utils.mirrorVectorX (50f, new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture))) : new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture)));
						pvpRole.pvpBossOrgPos = pvpRole.footMan.transform.position;
						Vector3 orgPos3 = pvpRole.footMan.transform.position;
						orgPos3.y += RoleLogic.PVPBOSS_DEFAULT_HIGH;
						pvpRole.footMan.transform.position = orgPos3;
						pvpRole.pvpBossTai = Fx.CreateFxAndPlay ("UI_battle_shuijingzhen_A", null, pvpRole.pvpBossOrgPos, Vector3.one, Quaternion.identity, true);
						pvpRole.pvpBossTai.mRootParticle.gameObject.transform.forward = pvpRole.footMan.transform.forward;
						pvpRole.pvpBossTai.Play (true);
					}
					pvpRole.SetRoleFaceDirectly (PVPManager.Instance.mMyMirrorFlag ? Vector3.left : Vector3.right);
					pvpRole.m_AI = new BT_Manual ();
					pvpRole.CloseAI (false);
					EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.RoleCreated, pvpRole);
					// SkillLoaded is raised only for own-side roles; opponent roles skip it.
					EventDispatcher.TriggerEvent<SkillBase> (SkillEvents.SkillLoaded, pvpRole.mActiveSkill);
					// Battle-area membership is tested on the grid cell at the minimum corner of
					// the role's blocked zone. EnterBattleField fires only when that cell is
					// inside the area.
					Grid grid = AIGridPathFind.Instance.grids [pvpRole.MyZoneObject.m_iBlockedGridsXIndexMin, pvpRole.MyZoneObject.m_iBlockedGridsZIndexMin];
					if (AIGridPathFind.Instance.IsGridInBattleArea (grid, pvpRole.MyZoneObject)) {
						pvpRole.m_bIsInBattleArea = true;
						EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.EnterBattleField, pvpRole);
					} else {
						pvpRole.m_bIsInBattleArea = false;
					}
					// The first entry of our own role list becomes the main and player-controlled
					// role.
					if (resList [i] == PVPManager.Instance.mMyRoleDataList [0]) {
						pvpRole.SetAsMainRole ();
						pvpRole.SetAsControlledRole ();
					}
					GameDriver.Instance.createMirrorData (0, pvpRole.footMan);
				} else if (PVPManager.Instance.mOpponentRoleDataList.Contains (resList [i])) {
					// On the owner client the opponent's roles use born points 505–508, with their
					// leader on 508.
					RoleLogic pvpRole = getPvpBoss (resList [i], TollgateAI.Instance.mEnemyCamp, opponentLeaderIndex - 4, opponentTowerHealth);
					pvpRole.footMan.SetLayer (LayerMask.NameToLayer ("Enemy"));
					int pIndex = 500 + opponentLeaderIndex;// 出生点记录
					opponentLeaderIndex ++;// 出生点记录
					string bornPositionStr = TollgateAI.Instance.mBornPositionList.Find (data => data.id == pIndex).po;
					string[] po = bornPositionStr.Split (',');
					pvpRole.m_iBornPositionIndex = pIndex;// 出生点记录
					if (pvpRole.m_iFlagPvpBoss < 1) {
						pvpRole.SetRolePosition (PVPManager.Instance.mOpponentMirrorFlag ? Utils.mirrorVectorX (50f, new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture))) : new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture)));
						pvpRole.pvpBossOrgPos = pvpRole.footMan.transform.position;
					} else {
						bornPositionStr = TollgateAI.Instance.mBornPositionList.Find (data => data.id == 508).po;
						po = bornPositionStr.Split (',');
						pvpRole.SetRolePosition (PVPManager.Instance.mOpponentMirrorFlag ? Utils.mirrorVectorX (50f, new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture))) : new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture)));
						pvpRole.pvpBossOrgPos = pvpRole.footMan.transform.position;
						Vector3 orgPos2 = pvpRole.footMan.transform.position;
						orgPos2.y += RoleLogic.PVPBOSS_DEFAULT_HIGH;
						pvpRole.footMan.transform.position = orgPos2;
						pvpRole.pvpBossTai = Fx.CreateFxAndPlay ("UI_battle_shuijingzhen_A", null, pvpRole.pvpBossOrgPos, Vector3.one, Quaternion.identity, true);
						pvpRole.pvpBossTai.mRootParticle.gameObject.transform.forward = pvpRole.footMan.transform.forward;
						pvpRole.pvpBossTai.Play (true);
					}
					pvpRole.SetRoleFaceDirectly (PVPManager.Instance.mOpponentMirrorFlag ? Vector3.right : Vector3.left);
					// An opponent with UID -1 is driven by BT_Auto; any other opponent uses
					// BT_Manual.
					if (PVPManager.Instance.mOpponentInfo.m_iUID == -1) {
						pvpRole.m_AI = new BT_Auto ();
					} else {
						pvpRole.m_AI = new BT_Manual ();
					}
					pvpRole.CloseAI (false);
					EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.RoleCreated, pvpRole);
					Grid grid = AIGridPathFind.Instance.grids [pvpRole.MyZoneObject.m_iBlockedGridsXIndexMin, pvpRole.MyZoneObject.m_iBlockedGridsZIndexMin];
					if (AIGridPathFind.Instance.IsGridInBattleArea (grid, pvpRole.MyZoneObject)) {
						pvpRole.m_bIsInBattleArea = true;
						EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.EnterBattleField, pvpRole);
					} else {
						pvpRole.m_bIsInBattleArea = false;
					}
					GameDriver.Instance.createMirrorData (0, pvpRole.footMan);
				}
			} else {
				// On the non-owner client our own roles take the 505–508 born points that the
				// owner client gives to its opponent. Their leader goes to 508, and the facing is
				// inverted compared with the owner branch.
				if (PVPManager.Instance.mMyRoleDataList.Contains (resList [i])) {
					RoleLogic pvpRole = getPvpBoss (resList [i], TollgateAI.Instance.mPartnerCamp, opponentLeaderIndex - 4, myTowerHealth);
					pvpRole.footMan.SetLayer (LayerMask.NameToLayer ("Partner"));
					int pIndex = 500 + opponentLeaderIndex;// 出生点记录
					opponentLeaderIndex ++;// 出生点记录
					string bornPositionStr = TollgateAI.Instance.mBornPositionList.Find (data => data.id == pIndex).po;
					string[] po = bornPositionStr.Split (',');
					pvpRole.m_iBornPositionIndex = pIndex;// 出生点记录
					if (pvpRole.m_iFlagPvpBoss < 1) {
						pvpRole.SetRolePosition (PVPManager.Instance.mMyMirrorFlag ? Utils.mirrorVectorX (50f, new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture))) : new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture)));
						pvpRole.pvpBossOrgPos = pvpRole.footMan.transform.position;
					} else {
						bornPositionStr = TollgateAI.Instance.mBornPositionList.Find (data => data.id == 508).po;
						po = bornPositionStr.Split (',');
						pvpRole.SetRolePosition (PVPManager.Instance.mMyMirrorFlag ? Utils.mirrorVectorX (50f, new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture))) : new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture)));
						pvpRole.pvpBossOrgPos = pvpRole.footMan.transform.position;
						Vector3 orgPos1 = pvpRole.footMan.transform.position;
						orgPos1.y += RoleLogic.PVPBOSS_DEFAULT_HIGH;
						pvpRole.footMan.transform.position = orgPos1;
						pvpRole.pvpBossTai = Fx.CreateFxAndPlay ("UI_battle_shuijingzhen_A", null, pvpRole.pvpBossOrgPos, Vector3.one, Quaternion.identity, true);
						pvpRole.pvpBossTai.mRootParticle.gameObject.transform.forward = pvpRole.footMan.transform.forward;
						pvpRole.pvpBossTai.Play (true);
					}
					pvpRole.SetRoleFaceDirectly (PVPManager.Instance.mMyMirrorFlag ? Vector3.right : Vector3.left);
					pvpRole.m_AI = new BT_Manual ();
					pvpRole.CloseAI (false);
					EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.RoleCreated, pvpRole);
					EventDispatcher.TriggerEvent<SkillBase> (SkillEvents.SkillLoaded, pvpRole.mActiveSkill);
					
					Grid grid = AIGridPathFind.Instance.grids [pvpRole.MyZoneObject.m_iBlockedGridsXIndexMin, pvpRole.MyZoneObject.m_iBlockedGridsZIndexMin];
					if (AIGridPathFind.Instance.IsGridInBattleArea (grid, pvpRole.MyZoneObject)) {
						pvpRole.m_bIsInBattleArea = true;
						EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.EnterBattleField, pvpRole);
					} else {
						pvpRole.m_bIsInBattleArea = false;
					}
					if (resList [i] == PVPManager.Instance.mMyRoleDataList [0]) {
						pvpRole.SetAsMainRole ();
						pvpRole.SetAsControlledRole ();
					}
					GameDriver.Instance.createMirrorData (0, pvpRole.footMan);
				} else if (PVPManager.Instance.mOpponentRoleDataList.Contains (resList [i])) {
					// On the non-owner client the opponent is the room owner, so it takes 501–504
					// with its leader on 504.
					RoleLogic pvpRole = getPvpBoss (resList [i], TollgateAI.Instance.mEnemyCamp, myLeaderIndex, opponentTowerHealth);
					pvpRole.footMan.SetLayer (LayerMask.NameToLayer ("Enemy"));
					int pIndex = 500 + myLeaderIndex;// 出生点记录
					myLeaderIndex ++;// 出生点记录
					string bornPositionStr = TollgateAI.Instance.mBornPositionList.Find (data => data.id == pIndex).po;
					string[] po = bornPositionStr.Split (',');
					pvpRole.m_iBornPositionIndex = pIndex;// 出生点记录
					if (pvpRole.m_iFlagPvpBoss < 1) {
						pvpRole.SetRolePosition (PVPManager.Instance.mOpponentMirrorFlag ? Utils.mirrorVectorX (50f, new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture))) : new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture)));
						pvpRole.pvpBossOrgPos = pvpRole.footMan.transform.position;
					} else {
						bornPositionStr = TollgateAI.Instance.mBornPositionList.Find (data => data.id == 504).po;
						po = bornPositionStr.Split (',');
						pvpRole.SetRolePosition (PVPManager.Instance.mOpponentMirrorFlag ? Utils.mirrorVectorX (50f, new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture))) : new Vector3 (float.Parse (po [0], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [1], System.Globalization.CultureInfo.InvariantCulture), float.Parse (po [2], System.Globalization.CultureInfo.InvariantCulture)));
						pvpRole.pvpBossOrgPos = pvpRole.footMan.transform.position;
						Vector3 orgPos = pvpRole.footMan.transform.position;
						orgPos.y += RoleLogic.PVPBOSS_DEFAULT_HIGH;
						pvpRole.footMan.transform.position = orgPos;
						pvpRole.pvpBossTai = Fx.CreateFxAndPlay ("UI_battle_shuijingzhen_A", null, pvpRole.pvpBossOrgPos, Vector3.one, Quaternion.identity, true);
						pvpRole.pvpBossTai.mRootParticle.gameObject.transform.forward = pvpRole.footMan.transform.forward;
						pvpRole.pvpBossTai.Play (true);
					}
					pvpRole.SetRoleFaceDirectly (PVPManager.Instance.mOpponentMirrorFlag ? Vector3.left : Vector3.right);
					pvpRole.m_AI = new BT_Manual ();
					pvpRole.CloseAI (false);
					EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.RoleCreated, pvpRole);
					Grid grid = AIGridPathFind.Instance.grids [pvpRole.MyZoneObject.m_iBlockedGridsXIndexMin, pvpRole.MyZoneObject.m_iBlockedGridsZIndexMin];
					if (AIGridPathFind.Instance.IsGridInBattleArea (grid, pvpRole.MyZoneObject)) {
						pvpRole.m_bIsInBattleArea = true;
						EventDispatcher.TriggerEvent<RoleLogic> (RoleEvents.EnterBattleField, pvpRole);
					} else {
						pvpRole.m_bIsInBattleArea = false;
					}
					GameDriver.Instance.createMirrorData (0, pvpRole.footMan);
				}
			}
		}
		// 分阵
		foreach (KeyValuePair<int, EntityBase> item in GameWorld.Instance.Entities) {
			// Runs for every RoleLogic entity, including towers and virtual roles.
			if (item.Value is RoleLogic) {
				RoleLogic role = item.Value as RoleLogic;
				role.DivideIntoCamp ();
			}
		}
		// 创建2000000黄砂
		TollgateAI.Instance.useLoadSkill (2000000);
		
		// 进入准备阶段光幕
		readyGoState = 0;
		// Restores the tuning values that doReadyGo uses up. Without this, a second scene init
		// would start with spent timers and a zero walk distance.
		readyGoMoveRoleSpeed = 6f;
		readyGoMoveDist = 15f;
		readyGoStartAge = 1.3f;
		readyGoLeaderFxAge = 0.3f;
		readyGoLastWaitAge = 0.8f;
		doReadyGo ();
	}
	/// <summary>
	/// Starts the end-of-match slow motion by setting slowSharkState to 1, and shuts down input, UI
	/// and skill casting. It then freezes roles: each living role not matching sm_iBossRoleID is
	/// forced to idle, has its FSM closed and events reset, stops walking and plays "root". Dead
	/// roles and the boss-ID role are left untouched unless their rpReborn is at least 1.
	/// </summary>
	public void playSlowShark () {
		// Turns off the rim effect on the recorded leader, but only when one has been recorded.
		if (deadRoleBoss != null) {
			Role_RimControl rim = deadRoleBoss.GetComponent<Role_RimControl> ();
			if (rim != null) {
				rim.enabled = false;
			}
		}
		slowSharkState = 1;
		CameraShakeManager.Instance.DoShake ();
		UIManager.Instance.playLoading (false);
		TouchControl.Instance.CloseTouch () ;
		SystemSwitch.StopAccelerate (false);
		Scene3DUI.Instance.HideAll ();
		TouchControl.Instance.HideAll ();
		LinkObject.SRFC ("Panel_RoleIcon", "RedScreen", false);
		Panel_CastSkill.getInst().useSkillRole = null;
    	Panel_CastSkill.getInst().netCastSkill = false;
		LinkObject.SRFC ("Panel_CastSkill", "CancelCastSkill");
		SpySceneManager.instance.changeUI (SpySceneManager.e_spyCode.e_MainGameCoverSetActive, false, true);
		
		LinkObject.SRFC (RFCGroup.UIHide);
		GameWorld.Instance.showAllRoleHealth (false, null);
		UIManager.Instance.uiHideState = 2;
		
		foreach (KeyValuePair<int, EntityBase> item in GameWorld.Instance.Entities) {
			if (item.Value is RoleLogic) {
				RoleLogic role2 = item.Value as RoleLogic;
				if (role2.m_iRoleID == TollgateAI.sm_iBossRoleID || role2.IsRoleDead ()) {
					if (role2.mPropIO.GetAgeProp (RolePropID.rpReborn) < 1) {
						continue;
					}
				}
				role2.SetForceClose (true);
				role2.ChangeState (FSMRole.StateEnum.IDLE);
				role2.CloseFSM (false);
				role2.mBlackBoard.ResetEvent ();
				role2.SetStopWalk (true, true);
				role2.PlayRoleAnimation ("root", true);
			}
		}
	}
	/// <summary>
	/// Ends the match as result 0 without the death-animation wait. Clearing bossDead keeps
	/// DoUpdateWhenFight from waiting on deadRoleBoss, and NewGameOver(0) is called right away
	/// after slow motion starts.
	/// </summary>
	public void setProcessFailed () {
		bossDead = false;
		playSlowShark ();
		TollgateAI.Instance.setProcessIsEnding (1);
		TollgateAI.Instance.NewGameOver (0);
	}
	/// <summary>
	/// Returns 1 when the dead role is either side's leader and 0 otherwise; summoned roles always
	/// return 0. On a leader's death it cancels every vp_Timer, records the leader and result code,
	/// starts slow motion, and switches every other member of that leader's camp to DEAD, so the
	/// whole side falls with its leader.
	/// </summary>
	public int ProcessEnemyDead (RoleLogic role) {
		if (role.m_bIsSummonedRole) {
			return 0;
		}
		if (role.m_iBattleID == PVPManager.Instance.mMyPvpBossBattleID) {
			vp_Timer.CancelAll ();
			deadRoleBoss = PVPManager.Instance.mMyLeader;
			// 打死Boss再结束
			bossDead = true;
			deadState = 0;
			afterDeadAge = 2.2f;
			playSlowShark ();
			// playSlowShark has already frozen these teammates as living roles. They are switched
			// to DEAD only after that, and the leader itself is skipped.
			foreach (KeyValuePair<int, RoleLogic> item in GameWorld.Instance.Partners) {
				if (item.Value.m_iBattleID == role.m_iBattleID) {
					continue;
				}
				item.Value.ChangeState (FSMRole.StateEnum.DEAD);
				Role_RimControl rim = item.Value.GetComponent<Role_RimControl> ();
				if (rim != null) {
					rim.enabled = false;
				}
			}
			return 1;
		}
		if (role.m_iBattleID == PVPManager.Instance.mOpponentPvpBossBattleID) {
			vp_Timer.CancelAll ();
			deadRoleBoss = PVPManager.Instance.mOpponentLeader;
			// 打死Boss再结束
			bossDead = true;
			deadState = 1;
			afterDeadAge = 2.2f;
			playSlowShark ();
			foreach (KeyValuePair<int, RoleLogic> item in GameWorld.Instance.Enemies) {
				if (item.Value.m_iBattleID == role.m_iBattleID) {
					continue;
				}
				item.Value.ChangeState (FSMRole.StateEnum.DEAD);
				Role_RimControl rim = item.Value.GetComponent<Role_RimControl> ();
				if (rim != null) {
					rim.enabled = false;
				}
			}
			return 1;
		}
		return 0;
	}
	/// <summary>
	/// Each call runs only the current state's case. It proceeds only while TollgateAI reports
	/// ready-go time, or once the state is past 3, so states 4–6 keep running after ReadyGoTime is
	/// changed.
	/// </summary>
	public void doReadyGo () {
		if (TollgateAI.Instance.isInReadyGoTime () || readyGoState > 3) {
			switch (readyGoState) {
			// Pushes every real role back readyGoMoveDist against its facing and starts its run
			// animation. Roles in pvp boss mode (the leaders) are hidden instead. Virtual roles
			// are skipped here and in every later state.
			case 0:
				readyGoState = 1;
				TollgateAI.ReadyGoTime = 0;
				Scene3DUI.GreenSelectedCircle.SetActive (false);
				TouchControl.Instance.CloseTouch ();
				for (int i = 0; i < GameWorld.Instance.RoleList.Count; i++) {
					RoleLogic role = GameWorld.Instance.RoleList[i];
					if (role == PVPManager.Instance.mMyVirtualRole || role == PVPManager.Instance.mOpponentVirtualRole) {
						continue;
					}
					role.mOverHeadUI.mOverHead.SetActive (false);
					role.CloseAI (false);
					role.mBlackBoard.ResetEvent ();
					if (role.roleSelectFx != null) {
						role.roleSelectFx.Play (false);
					}
					if (!role.isOnPvpBossMode ()) {
						Vector3 dir = - role.footMan.transform.forward * readyGoMoveDist;
						 role.footMan.transform.position += dir;
						 role.PlayRoleAnimation ("run", true);
					} else {
						 role.footMan.SetActive (false);
					}
					GameDriver.Instance.createMirrorData (0, role.footMan);
				}
				break;
			case 1: {
					// For example, speed 6 and deltaTime 0.05 give a 0.3 step, so the 15 distance
					// takes 50 calls. The last step is clamped to whatever distance remains.
					float moveStep = readyGoMoveRoleSpeed * GameDriver.Instance.deltaTime;
					if (moveStep < readyGoMoveDist) {
						readyGoMoveDist -= moveStep;
					} else {
						readyGoState = 2;
						moveStep = readyGoMoveDist;
						readyGoMoveDist = 0f;
						Scene3DUI.GreenSelectedCircle.SetActive (true);
						PVPManager.Instance.mMyLeader.pvpBossTai3 = Fx.CreateFxAndPlay ("UI_battle_shuijingzhen_kaiqi_A", null, PVPManager.Instance.mMyLeader.pvpBossOrgPos, Vector3.one, Quaternion.identity, false);
						PVPManager.Instance.mOpponentLeader.pvpBossTai3 = Fx.CreateFxAndPlay ("UI_battle_shuijingzhen_kaiqi_A", null, PVPManager.Instance.mOpponentLeader.pvpBossOrgPos, Vector3.one, Quaternion.identity, false);
					}
					for (int i = 0; i < GameWorld.Instance.RoleList.Count; i++) {
						RoleLogic role = GameWorld.Instance.RoleList[i];
						if (role == PVPManager.Instance.mMyVirtualRole || role == PVPManager.Instance.mOpponentVirtualRole) {
							continue;
						}
						if (!role.isOnPvpBossMode ()) {
							if (readyGoState == 2) {
								// Snapping to pvpBossOrgPos puts each role exactly on its spawn
								// point, whatever rounding the summed steps left.
								role.footMan.transform.position = role.pvpBossOrgPos;
								role.PlayRoleAnimation ("root", true);
								if (role.roleSelectFx != null) {
									role.roleSelectFx.Play (true);
								}
							} else {
								role.footMan.transform.position += role.footMan.transform.forward * moveStep;
							}
						}
					}
				}
				break;
			case 2:
				readyGoLeaderFxAge -= GameDriver.Instance.deltaTime;
				// After the 0.3 delay the hidden leaders reappear and play "root2".
				if (readyGoLeaderFxAge < 0) {
					readyGoState = 3;
					for (int i = 0; i < GameWorld.Instance.RoleList.Count; i++) {
						RoleLogic role = GameWorld.Instance.RoleList[i];
						if (role == PVPManager.Instance.mMyVirtualRole || role == PVPManager.Instance.mOpponentVirtualRole) {
							continue;
						}
						if (!role.isOnPvpBossMode ()) {
							continue;
						}

						role.footMan.SetActive (true);
						role.PlayRoleAnimation ("root2", true);
					}
				}
				break;
			case 3:
				readyGoStartAge -= GameDriver.Instance.deltaTime;
				// After a further 1.3, both leaders get the shield effect, stored in pvpBossTai2.
				if (readyGoStartAge < 0) {
					readyGoState = 4;
					PVPManager.Instance.mMyLeader.pvpBossTai2 = PVPManager.Instance.mMyLeader.PlayFx (PVPManager.Instance.mMyLeader, "UI_battle_hudun_duizhang_A", 0, Coordinate.Local, true);
					PVPManager.Instance.mOpponentLeader.pvpBossTai2 = PVPManager.Instance.mOpponentLeader.PlayFx (PVPManager.Instance.mOpponentLeader, "UI_battle_hudun_duizhang_A", 0, Coordinate.Local, true);
				}
				break;
			case 4:
				readyGoLastWaitAge -= GameDriver.Instance.deltaTime;
				// Each leader returns to "root" once its "root2" clip stops playing.
				if (PVPManager.Instance.mMyLeader.m_strCurrentAnimationName == "root2"
				    && !PVPManager.Instance.mMyLeader.footMan.GetComponent<Animation> ().isPlaying) {
					PVPManager.Instance.mMyLeader.PlayRoleAnimation ("root", true);
				}
				if (PVPManager.Instance.mOpponentLeader.m_strCurrentAnimationName == "root2"
				    && !PVPManager.Instance.mOpponentLeader.footMan.GetComponent<Animation> ().isPlaying) {
					PVPManager.Instance.mOpponentLeader.PlayRoleAnimation ("root", true);
				}
				// Moving on needs both leaders out of "root2", the 0.8 wait used up, and at least
				// one network turn ID received. The large ReadyGoTime keeps the following states
				// from being cut short.
				if (PVPManager.Instance.mMyLeader.m_strCurrentAnimationName != "root2"
				    && PVPManager.Instance.mOpponentLeader.m_strCurrentAnimationName != "root2"
				    && readyGoLastWaitAge < 0
				    && GameNetManager.Instance.ReceivedTurnIDList.Count > 0) {
					readyGoState = 5;
					PVPManager.Instance.doNetMsgActionOver ();
					TollgateAI.ReadyGoTime = 999999f;
					TollgateAI.Instance.m_ReadyGoAge = 0;
				}
				break;
			case 5:
				// Waits until both players report a begin-action value of 2. It then re-enables
				// AI, overhead UI and targeting, shows the UI with touch still closed, and
				// restarts the ready-go countdown at 2.4.
				if (PVPManager.Instance.m_MyBeginActionOver == 2 && PVPManager.Instance.m_OpponentBeginActionOver == 2) {
					readyGoState = 6;
					for (int i = 0; i < GameWorld.Instance.RoleList.Count; i++) {
						RoleLogic role = GameWorld.Instance.RoleList[i];
						if (role == PVPManager.Instance.mMyVirtualRole || role == PVPManager.Instance.mOpponentVirtualRole) {
							continue;
						}
						role.mOverHeadUI.mOverHead.SetActive (true);
						role.OpenAI ();
						role.mBlackBoard.ResetEvent ();
						role.switchNearlyTarget();
					}
					SpySceneManager.instance.changeUI (SpySceneManager.e_spyCode.e_MainGameCoverSetActive, true, true);
					
					LinkObject.SRFC (RFCGroup.UIShow);
					LinkObject.SRFC ("Panel_RoleIcon", "EnterNormalMode");
					TouchControl.Instance.CloseTouch ();
					TouchControl.Instance.CancelTouch ();
					Panel_Skill.getInst().enableItemSkill(false);
					SpySceneManager.instance.changeUI (SpySceneManager.e_spyCode.e_MainGameStreamer, string.Empty, 1);
					TollgateAI.ReadyGoTime = 2.4f;
					TollgateAI.Instance.m_ReadyGoAge = 0;
				}
				break;
			case 6:
				// When the 2.4 countdown ends, touch and item skills open and pvp_BeginFight is
				// set to 1. No further state follows 7.
				if (!TollgateAI.Instance.isInReadyGoTime ()) {
					readyGoState = 7;
					TouchControl.Instance.OpenTouch ();
					Panel_Skill.getInst().enableItemSkill(true);
					PVPManager.Instance.pvp_BeginFight = 1;
					Debuger.LogError ("双方都开始了！___" + GameDriver.Instance.i_GameFrameRun +"___:"+GameDriver.Instance.LockStepTurnID);
				}
				break;
			}
		}
	}
	/// <summary>
	/// Called during the fight. It steps the slow-motion curve, then either waits out the leader's
	/// death or runs the mode-2 timers. Wave spawning at the end runs only when sm_iPVP is not 1.
	/// </summary>
	public void DoUpdateWhenFight () {
		if (slowSharkState > 0) {
			if (slowSharkState == 1) {
				float timeScaleVaule = Time.timeScale - speedShark * GameDriver.Instance.deltaTime;
				// A value at or below zero is clamped to 0.01. The check that follows then sets
				// the hold value 0.05 and moves on to phase 2.
				if (timeScaleVaule <= 0f) {
					Time.timeScale = 0.01f;
				} else {
					Time.timeScale = timeScaleVaule;
				}
				if (Time.timeScale <= 0.01f) {
					Time.timeScale = 0.05f;
					slowSharkState = 2;
					speedSharkAge = 1f;
				}
			} else if (slowSharkState == 2) {
				// Holds the slowed scale for 1 unit of deltaTime.
				speedSharkAge -= GameDriver.Instance.deltaTime;
				if (speedSharkAge < 0) {
					slowSharkState = 3;
					speedSharkAge = 0;
				}
			} else if (slowSharkState == 3) {
				Time.timeScale += speedSharkUp * GameDriver.Instance.deltaTime;
				// The scale is clamped at 1 and phase 4 stops all further changes.
				if (Time.timeScale > 1f) {
					Time.timeScale = 1f;
					slowSharkState = 4;
				}
			}
		}

		if (bossDead) {
			// 死的时候，要等动画结束再播要结束
			if (deadRoleBoss.m_strCurrentAnimationName == "death") {
				if (deadRoleBoss.m_fCurrentAnimationRemainTime < 0.001f) {
					afterDeadAge -= GameDriver.Instance.deltaTime;
					if (afterDeadAge < 0f) {
						TollgateAI.Instance.NewGameOver (deadState);
						bossDead = false;
					}
				}
			}
		} else{
			if(PVPManager.Instance.m_iCurrentMode == 2){
				PVPManager.Instance.m_fTiredHurtUpTime -= GameDriver.Instance.deltaTime;
				// When the timer drops below zero and the cap is not yet reached, the interval is
				// added rather than assigned, so any overshoot carries into the next interval.
				// Each step raises spellModfiy_od by HURTUP_PRC on every begin effect of skill
				// 2000000. Once the cap is reached, the timer keeps falling but nothing more
				// happens.
				if(PVPManager.Instance.m_fTiredHurtUpTime<0.0f && PVPManager.Instance.m_iCurrentHurtTimes < PVPManager.MAX_HURTUP_TIMES){
					PVPManager.Instance.m_iCurrentHurtTimes += 1;
					PVPManager.Instance.m_fTiredHurtUpTime += PVPManager.HURTUP_CDTIME_SHORT;
					for(int i=0;i<TollgateAI.Instance.mVirtualRole.mAllSkillList.Count ;i++){
						if(TollgateAI.Instance.mVirtualRole.mAllSkillList[i].mSkillRunData.id_od == 2000000){
							SkillBase mSkill = TollgateAI.Instance.mVirtualRole.mAllSkillList[i];
							for(int j=0;j<mSkill.mSkillRunData.skillEffectBeginId_od.Count;j++){
								mSkill.mSkillRunData.skillEffectBeginId_od[j].spellModfiy_od += PVPManager.HURTUP_PRC;
							}
							break;
						}
					}
				}
				PVPManager.Instance.m_fTiredTime += GameDriver.Instance.deltaTime;
				// Subtracting 3 keeps the remainder, so 3.04 leaves 0.04 toward the next tick.
				// Each tick activates the effects of skill 2000000 once.
				if(PVPManager.Instance.m_fTiredTime > 3f){
					PVPManager.Instance.m_fTiredTime -= 3f;
					Debuger.LogError("进入二阶模式,双方都扣血___"+GameDriver.Instance.i_GameFrameRun);
					LinkObject.SRFC("Panel_RoleIcon","showScreenHit");
					for(int i=0;i<TollgateAI.Instance.mVirtualRole.mAllSkillList.Count ;i++){
						if(TollgateAI.Instance.mVirtualRole.mAllSkillList[i].mSkillRunData.id_od == 2000000){
							TollgateAI.Instance.mVirtualRole.mAllSkillList[i].ActivateEffects();
							break;
						}
					}
				}
			}
		}
		// PVP scenes stop here; the time-triggered waves below run only in other scenes.
		if (TollgateAI.sm_iPVP == 1) {
			return;
		}
		for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.Count; i++) {
			// A CreateType 1 entry fires once fight time passes its CreateParam threshold, which
			// is parsed with the invariant culture on every check. A non-numeric value throws a
			// FormatException.
			if (TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList [i].CreateType == 1
			    && TollgateAI.Instance.mCurrentSceneAI.m_fFightTime > float.Parse (TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList [i].CreateParam, System.Globalization.CultureInfo.InvariantCulture)) {
				MonsterWaveCreator.Instance.CreateOneWaveMonsters (TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList [i].WaveId);
				_refreshEnemyNum += TollgateAI.Instance.GetMonsterNum (TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList [i].WaveId);
				TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.RemoveAt (i);
				// Stepping back after RemoveAt makes the entry that shifted into this index get
				// checked too.
				i--;
			}
		}
	}
}
