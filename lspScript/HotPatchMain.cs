// Hot-patch script (lspScript): HotPatchMain, the object AppInst creates at start; it signs in and enters the game server, and takes the newbie-guide calls.
using UnityEngine;

public class HotPatchMain
{
	public HotPatchMain()
	{
	}

	public void Init(AppInst appInst, bool first)
	{
		Debuger.Log("HotPatchMain.Init(" + first + "): waiting for the SDK sign-in");
	}

	// Signs in with the SDK's parameters; the callbacks then fetch the server list, select the server and enter it.
	public void SdkLoginStart(string acc)
	{
		Debuger.Log("HotPatchMain.SdkLoginStart " + acc);
		gameServerLinker linker = gameServerLinker.Ins;
		linker.addACallBackMsg("do_email_signin", new bsRequestCallback(OnSignin));
		linker.addACallBackMsg("get_server_list_call_back", new bsRequestCallback(OnServerList));
		linker.addACallBackMsg("do_me_enter_gameServer", new bsRequestCallback(OnEnterGameServer));
		linker.addACallBackMsg("net_get_playerInfo", new packItemCallback(OnPlayerInfo));
		linker.addACallBackMsg("do_mission_start", new packItemCallback(OnStageStart));
		linker.addACallBackMsg("do_activity_mission_start", new packItemCallback(OnStageStart));
		linker.addACallBackMsg("do_mineActivityMission_start", new packItemCallback(OnStageStart));
		linker.addACallBackMsg("do_ore_mission_start", new packItemCallback(OnStageStart));
		linker.addACallBackMsg("do_PataBattleStart", new packItemCallback(OnStageStart));
		linker.addACallBackMsg("do_battleMission_start", new packItemCallback(OnStageStart));
		linker.addACallBackMsg("do_mission_over", new packItemCallback(OnStageOver));
		linker.addACallBackMsg("do_ore_mission_over", new packItemCallback(OnStageOver));
		linker.addACallBackMsg("do_PataBattleOver", new packItemCallback(OnStageOver));
		linker.addACallBackMsg("do_battle_mission_Over", new packItemCallback(OnStageOver));
		TcpManager.instance().addACallBackMsg("DoReqReadyPVP", new modifyItemCallback(OnReadyPVP));
		TcpManager.instance().addACallBackMsg("DoReqPVPOver", new modifyItemCallback(OnPVPOver));
		TcpManager.instance().addACallBackMsg("RankDoReqReadyPVP", new modifyItemCallback(OnRankReadyPVP));
		TcpManager.instance().addACallBackMsg("RankDoReqPVPOver", new modifyItemCallback(OnRankPVPOver));
		linker.ask_email_signin(acc, SDKMSG.Instance.LoginSussParams[0]);
	}

	void OnSignin(string str, int returnID, string error)
	{
		if (returnID != net_msg_id_define.NM_OK)
		{
			Debuger.LogError("HotPatchMain: sign-in failed " + returnID + " " + error);
			return;
		}
		serverListMgr.Ins.ask_net_svrDir();
	}

	void OnServerList(string str, int returnID, string error)
	{
		if (returnID != net_msg_id_define.NM_OK || gameServerLinker.Ins.selectServer(serverListMgr.Ins.curServerID) != 0)
		{
			Debuger.LogError("HotPatchMain: no server to enter " + returnID + " " + error);
			return;
		}
		gameServerLinker.Ins.ask_me_enter_gameServer();
	}

	void OnEnterGameServer(string str, int returnCode, string error)
	{
		if (returnCode != 0)
			Debuger.LogError("HotPatchMain: entering the game server failed " + returnCode);
		else
			Debuger.Log("HotPatchMain: entered game server " + gameServerLinker.Ins.curGameChooseServer);
	}

	// Player/init has answered: the player is loaded, as the main menu shows it.
	void OnPlayerInfo(int returnCode, System.Collections.IDictionary d, packItem pack)
	{
		bsPlayerAccountInfo player = gameServerLinker.Ins.curPlayerInfo;
		LocalDoc.instance.load(player.player_id.ToString()); // the player's local settings file
		Debuger.Log("HotPatchMain: player " + player.name + ", level " + player.level + (returnCode == 0 ? "" : ", init failed " + returnCode));
	}

	// A stage's start reply, as the stage screen takes it: the tollgate's kind, stage and team, then the battle's loader scene.
	// The stage comes from the ask (P), whose first fields are "stage", "key,stage" (activities) or "door" (ore).
	void OnStageStart(int returnCode, System.Collections.IDictionary d, packItem pack)
	{
		if (returnCode != 0)
			return;
		string[] p = pack.P.Split(',');
		int first = int.Parse(p[0]);
		TollgateAI.sm_iTollgateID = first;
		bsMapStageData stage = null;
		if (pack.M == "Chapter")
		{
			stage = bsIdBuildingMan.getMapStageDataById(first);
			TollgateAI.sm_iChapterID = stage.dependenceChapter_od;
			TollgateAI.sm_iType = stage.map_type_od == 2 ? (int)TollgateType.Boss : (int)TollgateType.Normal;
		}
		else if (pack.M == "Activity" && pack.A == "start")
		{
			TollgateAI.sm_iTollgateID = int.Parse(p[1]);
			stage = bsIdBuildingMan.getActMapStageDataByInfo(TollgateAI.sm_iTollgateID);
			TollgateAI.sm_iType = stage.map_type_od == 2 ? (int)TollgateType.BossActivity : (int)TollgateType.NormalActivity;
			TollgateAI.sm_activityData = bsMapInfoMgr.Ins.activityMapList.Find(a => a.key == first);
		}
		else if (pack.M == "Activity")
		{
			TollgateAI.sm_iType = (int)TollgateType.MiningAreaActivity;
			TollgateAI.sm_iMineDoorId = first;
			TollgateAI.sm_iTollgateID = int.Parse(p[1]);
		}
		else if (pack.M == "Ore")
		{
			TollgateAI.sm_iType = (int)TollgateType.MiningArea;
			TollgateAI.sm_iMineDoorId = first;
			int area = bsMapInfoMgr.Ins.enemyInfo.mDoor.ascription_d;
			TollgateAI.sm_iTollgateID = bsDataTempletPool.Inst.mineToliteDataTplList.Find(a => a.id_d == area).stageId_d;
		}
		else if (pack.M == "Tower")
			TollgateAI.sm_iType = (int)TollgateType.ClimbTower;
		else
		{
			TollgateAI.sm_iType = (int)TollgateType.BattleField;
			TollgateAI.sm_lRoles = bsMapInfoMgr.Ins.enemyInfo.roleList;
			TollgateAI.sm_iDanLevel = bsMapInfoMgr.Ins.enemyInfo.duanLv;
		}
		TollgateAI.sm_iPVP = TollgateAI.sm_iType == (int)TollgateType.BattleField ? 1 : 0;
		if (stage != null && stage.map_type_od == 2)
			TollgateAI.sm_iBossRoleID = stage.enemyIdInfo_od[0];
		TollgateAI.sm_lMyRoles = bsTeamMgr.Ins.getTeamInfoByIndex(bsTeamMgr.Ins.cur_team_id).myTroop;
		Debuger.Log("HotPatchMain: stage " + TollgateAI.sm_iTollgateID + " (" + (TollgateType)TollgateAI.sm_iType + ")"
			+ (stage != null && stage.map_type_od == 2 ? ", boss " + TollgateAI.sm_iBossRoleID : "") + " starts");
		Application.LoadLevel("BeforeGame");
	}

	// The result reply of a stage, handled: the result screen would show it, and its way out leaves the battle.
	void OnStageOver(int returnCode, System.Collections.IDictionary d, packItem pack)
	{
		Debuger.Log("HotPatchMain: " + pack.M + "/" + pack.A + " " + pack.P + " answered " + returnCode);
		LeaveBattle();
	}

	void LeaveBattle()
	{
		if (TollgateAI.Instance != null)
			TollgateAI.Instance.QuitTollgate();
	}

	// Arena/begin has answered: unless it was refused, the match (practice, type 1) starts in the PVP loader scene, which goes on to the map.
	void OnReadyPVP(int returnCode, string str)
	{
		if (returnCode != 0)
			return;
		TollgateAI.sm_iPVPType = 1;
		StartPVP();
	}

	// The season (ranked) Arena/begin has answered: the match is of type 2, whose end goes to the season's Arena/end.
	void OnRankReadyPVP(int returnCode, string str)
	{
		if (returnCode != 0)
			return;
		TollgateAI.sm_iPVPType = 2;
		StartPVP();
	}

	void StartPVP()
	{
		PVPManager.Instance.InitData();
		TollgateAI.sm_iType = (int)TollgateType.PVP;
		TollgateAI.sm_iPVP = 0;
		Application.LoadLevel("PVPBeforeGame");
	}

	// Arena/end has answered; PVPManager.PVPOver has shown the result, whose way out leaves the battle.
	void OnPVPOver(int returnCode, string str)
	{
		Debuger.Log("HotPatchMain: arena over " + returnCode + ", honour " + PVPManager.Instance.m_iHonor);
		LeaveBattle();
	}

	// The season's Arena/end has answered with the season record as well.
	void OnRankPVPOver(int returnCode, string str)
	{
		bsPlayerAccountInfo player = gameServerLinker.Ins.curPlayerInfo;
		Debuger.Log("HotPatchMain: season over " + returnCode + ", honour " + PVPManager.Instance.m_iHonor + ", won " + player.battleWinTimes + ", lost " + player.battleFailedTimes);
		LeaveBattle();
	}

	// The guide's hint: the blocker over the screen, with the hand, pointed at the target; a tap on the hint leads to
	// the step of its turn. GuideManager goes on by itself from Step8, Step11, Step13 and Step16, and by the pickups
	// of the items Step2's hints ask the warrior to be dragged onto.
	int guideTaps;
	static readonly GuideStep[] GuideTapSteps = { GuideStep.Step2, GuideStep.Step3, GuideStep.Step4, GuideStep.Step5,
		GuideStep.Step6, GuideStep.Step7, GuideStep.Step8, GuideStep.Step10, GuideStep.Step11, GuideStep.Step13,
		GuideStep.Step15, GuideStep.Step16 };

	// Points the hint at the target (a hero, a skill button, a monster) and waits for the player's tap on it.
	public void NewbieGuide_NextStep(GameObject target)
	{
		PointGuideAt(target, OnGuideTap);
	}

	void OnGuideTap(GameObject target)
	{
		EndGuideHint();
		GuideManager.Instance.GotoStep(GuideTapSteps[guideTaps++]);
	}

	// The 1-1 fight's hint at the monster; the tap gives the fight back that EnterFightScene_1_1 paused.
	public void NewbieGuide_NextStep_1_1(GameObject target)
	{
		PointGuideAt(target, OnGuideTap_1_1);
	}

	void OnGuideTap_1_1(GameObject target)
	{
		EndGuideHint();
		ZendaVo.Util.Utils.GamePause(false);
		TouchControl.Instance.OpenTouch();
	}

	// Shows or hides the hand. A hint the hand goes with asks for a drag, which the blocker lets through, not a tap.
	public void NewbieGuide_showhand(bool show)
	{
		GameObject blocker = AppInst.Instance.NewbieGuideBlocker;
		blocker.transform.Find("hand").gameObject.SetActive(show);
		UIEventListener.Get(blocker).onClick = null;
	}

	// The guide's last call: the hint goes and the guide is over.
	public void NewbieGuide_OpenningTrailer()
	{
		EndGuideHint();
		guideTaps = 0;
		Debuger.Log("HotPatchMain: the guide is over");
	}

	void PointGuideAt(GameObject target, UIEventListener.VoidDelegate onTap)
	{
		GameObject blocker = AppInst.Instance.NewbieGuideBlocker;
		blocker.transform.position = target.transform.position;
		UIEventListener.Get(blocker).onClick = onTap;
		blocker.SetActive(true);
		Debuger.Log("HotPatchMain: guide hint on " + target.name);
	}

	void EndGuideHint()
	{
		AppInst.Instance.NewbieGuideBlocker.SetActive(false);
	}
}
