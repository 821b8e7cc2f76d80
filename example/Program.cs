// The program's start: Unity's part and no more. It starts the loopback stand-ins of the servers and of the SDK's
// Java side, builds the databases from the shipped SQL, registers in code the scenes and prefabs the game looks up
// (the scene and prefab files are not in the repository), then runs the Unity stand-in's frame loop.
// Usage: Example <account> [password] [frames] [kind id]
// kind: stage, activity, mine, ore, tower, battlefield, test (the battle test panel's fight, recorded), replay (the
// panel's replay of recording id), arena, season (the ranked arena match), match (the gateway's matching ask and its
// stop), room (the versus panel's connect to the online room of that number), guide (the newbie guide, whose taps
// and drags are then played frame by frame) or lan (id "host", or "join" and the host's address: LAN PVP); once the
// player is loaded, the tap the absent menu turns into that kind's ask is played.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string account = args.Length > 0 ? args[0] : "player";
		string password = args.Length > 1 ? args[1] : "secret";
		int frames = args.Length > 2 ? int.Parse(args[2]) : 300;
		using (Launcher.Start(Path.Combine(Directory.GetCurrentDirectory(), "run"), account, password))
		{
			int ran = 0;
			// A job's tap, played once the player is loaded.
			if (args.Length > 3)
			{
				while (ran < frames && !UnityHost.QuitRequested && !PlayerLoaded())
					ran += UnityHost.Run(1);
				if (PlayerLoaded() && args[3] == "lan")
					LanContent.Tap(args[4], args.Length > 5 ? args[5] : "");
				else if (PlayerLoaded())
					Tap(args[3], args.Length > 4 ? int.Parse(args[4]) : 0);
			}
			string kind = args.Length > 3 ? args[3] : "";
			ran += kind == "guide" ? GuideContent.Run(frames - ran) : kind == "lan" ? LanContent.Run(frames - ran) : UnityHost.Run(frames - ran);
			Debug.Log(string.Format("stopped after {0} frames{1}", ran, UnityHost.QuitRequested ? " (Application.Quit)" : ""));
			UnityHost.Reset(); // Unity destroys every object as the program ends: the battle test's recording is written
		}
		return 0;
	}

	// Player/init has answered: its roster sync turns the heartbeat on.
	public static bool PlayerLoaded()
	{
		return AppInst.Instance != null && gameServerLinker.Ins.heartPackOpen == 1;
	}

	// The tap on a stage of the given kind with the player's team, as the menu turns it into the kind's ask.
	public static void Tap(string kind, int id)
	{
		Debug.Log("tap: " + kind + " " + id);
		gameServerLinker linker = gameServerLinker.Ins;
		List<int> team = new List<int>();
		bsTeamInfo current = bsTeamMgr.Ins.getTeamInfoByIndex(bsTeamMgr.Ins.cur_team_id);
		foreach (bsRoleRunData role in current == null ? new List<bsRoleRunData>() : current.myTroop)
			if (role != null)
				team.Add(role.realId);
		switch (kind)
		{
			case "stage":
				linker.ask_mission_start(id, team);
				break;
			case "activity":
				int chapter = bsIdBuildingMan.getActMapStageDataByInfo(id).dependenceChapter_od;
				linker.ask_activity_mission_start(id, team, bsMapInfoMgr.Ins.activityMapList.Find(a => a.id_Chapter == chapter), 0, 0);
				break;
			case "mine":
				int activity = bsDataTempletPool.Inst.mineActStageDataTplList.Find(s => s.id_od == id).dependenceChapter_od;
				linker.ask_mineActivityMission_start(bsMapInfoMgr.Ins.mineActivityMapList.Find(a => a.id == activity).key, id, team, 0, 0);
				break;
			case "ore":
				linker.ask_ore_mission_start(id, team, 0);
				break;
			case "tower":
				linker.ask_PataBattleStart(id, team, 0, 0);
				break;
			case "battlefield":
				linker.ask_battleStart(id, team);
				break;
			case "test":
			case "replay":
				Panel_BattleTest panel = BattleContent.TestPanel();
				UnityHost.Step(); // the panel's Start fills its partner and enemy fields
				panel.ReplayID.value = id.ToString();
				panel.OnItemClick(kind == "test" ? panel.Btn_BattleStart : panel.Btn_Replay);
				break;
			case "arena":
				PvpContent.Practice();
				break;
			case "season":
				PvpContent.Season();
				break;
			case "match":
				PvpContent.Match();
				break;
			case "room":
				Panel_Login login = PvpContent.RoomPanel();
				UnityHost.Step(); // the panel's Start fills its partner fields
				login.RoomID.GetComponent<UIInput>().value = id.ToString();
				login.OnItemClick(login.Btn_LinkServer);
				break;
			case "guide":
				GuideContent.Enter();
				break;
			default:
				Debug.LogError("unknown kind " + kind);
				break;
		}
	}
}
