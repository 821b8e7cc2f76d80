using System.Reflection;
using UnityEngine;

// Unity's part of the arena: the PVP loader scene and the prefabs and panels the PVP battle looks up by name, built
// in code as placeholders on top of the battle's content.
public static class PvpContent
{
	public static void Register()
	{
		// The PVP loader: the battle's kept objects with the skill bar and the main battle panel, and the touch input
		// that ticks TimerHeap, on which it loads the map.
		UnityHost.RegisterScene("PVPBeforeGame", () =>
		{
			GameObject ui = BattleContent.At(BattleContent.BuildLoader(), "UI Root");
			BattleContent.SkillBar(ui);
			Panel_Main main = Bound<Panel_Main>(BattleContent.At(ui, "Panel_Main"));
			main.UI_battle_shixue_quanping_A.AddComponent<ParticleSystem>();
			new GameObject("Loader");
			new GameObject("TouchControl").AddComponent<TouchControl>();
		});
		// A role's button on the skill bar.
		UnityHost.RegisterPrefab("Btn_Skill", () => Button(new GameObject("Btn_Skill")));
		// The banner tower: its logic, the collider PVPManager switches, and the "TowerBody" it turns.
		UnityHost.RegisterPrefab("pvp_tower", () =>
		{
			GameObject tower = BattleContent.RoleModel(false);
			BattleContent.At(tower, "TowerBody");
			GameObject lbi = BattleContent.At(tower, "lbi");
			lbi.AddComponent<Role_PVPTower>();
			lbi.AddComponent<BoxCollider>();
			return tower;
		});
	}

	// A skill button with its role and skill icons and their masks.
	public static GameObject Button(GameObject go)
	{
		SkillButton button = Bound<SkillButton>(go);
		BattleContent.At(button.RoleIcon, "Spr_RoleIcon").AddComponent<UITexture>();
		BattleContent.At(button.SkillIcon, "Spr_SkillIcon").AddComponent<UITexture>();
		BattleContent.At(button.RoleIcon, "Spr_ForbidMask");
		BattleContent.At(button.SkillIcon, "Spr_ForbidMask");
		button.Spr_Light.gameObject.AddComponent<TweenAlpha>();
		return go;
	}

	// The component on go with each of its public object and widget fields bound to a child of that name (buttons
	// with their click listener and collider).
	public static T Bound<T>(GameObject go) where T : Component
	{
		T item = go.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(GameObject))
			{
				GameObject child = BattleContent.At(go, field.Name);
				child.AddComponent<UIEventListener>();
				child.AddComponent<BoxCollider>();
				field.SetValue(item, child);
			}
			else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
			{
				field.SetValue(item, BattleContent.At(go, field.Name).AddComponent(field.FieldType));
			}
		}
		go.AddComponent<BoxCollider>();
		return item;
	}

	// The versus test panel (Panel_Login): the four partner fields ("id,level,star"), the room number, the connect
	// button and the error label.
	public static Panel_Login RoomPanel()
	{
		Panel_Login panel = Bound<Panel_Login>(new GameObject("Panel_Login"));
		panel.RoomID.AddComponent<UIInput>();
		for (int i = 1; i <= 4; i++)
		{
			BattleContent.At(panel.Partners, "Partner" + i).AddComponent<UIInput>();
		}
		return panel;
	}

	// The room list panel (RoomPanel): the room name field and four room buttons in its grid, which the room list fills.
	public static RoomPanel RoomListPanel()
	{
		RoomPanel panel = Bound<RoomPanel>(new GameObject("RoomPanel"));
		panel.btnRoomArray = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			panel.btnRoomArray[i] = BattleContent.At(panel.grid, "Room" + (i + 1));
		}
		return panel;
	}

	// The player's tap on practice in the arena menu, its auto-battle switch on: the team's heroes go to Arena/begin.
	public static void Practice()
	{
		gameServerLinker.Ins.ask_battle_pvp_practice(Team());
	}

	// The tap on the season (ranked) match: as practice, to the season's Arena/begin.
	public static void Season()
	{
		gameServerLinker.Ins.ask_battle_pvp_season(Team());
	}

	// The arena's auto-battle switch on, and the team's heroes "id;id;...".
	static string Team()
	{
		PVPManager.g_bPVPAutoBattle = true;
		string team = string.Empty;
		foreach (bsRoleRunData role in bsTeamMgr.Ins.getTeamInfoByIndex(bsTeamMgr.Ins.cur_team_id).myTroop)
		{
			if (role != null)
			{
				team += (team.Length > 0 ? ";" : "") + role.realId;
			}
		}
		return team;
	}

	// The tap on matching: TcpManager's own link to the gateway (platform login, zone, gateway login), then, once
	// logged in (at most ten seconds), the matching ask with the player's fields and its stop.
	public static void Match()
	{
		TcpManager.instance().connect();
		for (int i = 0; i < 300 && !TcpManager.instance().bFirstConnect; i++)
		{
			UnityHost.Run(1);
		}
		bsPlayerAccountInfo player = gameServerLinker.Ins.curPlayerInfo;
		TcpManager.instance().DoAskMatchingPVP(new TcpMsg.AskMatchingPVP { worldId = player.world_id, teamIconId = player.iconNameId,
			level = player.level, name = player.name, rankLevel = player.battleDuanLv, legendLevel = player.battlePaimingLv });
		TcpManager.instance().DoAskStopMatchingPVP(new TcpMsg.AskStopMatchingPVP { worldId = player.world_id });
	}
}
