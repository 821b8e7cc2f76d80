using System.Reflection;
using UnityEngine;

// Unity's part of the newbie guide: the scenes "GuideBeforeScene" and "Map_0_0" and the prefabs the guide's steps
// look up, as placeholders; and the player, who opens the guide from the menu and then taps each target the
// hot-patch script hints at (dragging the hinted hero onto an item's marker where one lies on the ground).
public static class GuideContent
{
	public static void Register()
	{
		UnityHost.RegisterScene("GuideBeforeScene", () =>
		{
			Transform manager = TmpBattle.Keep().transform.Find("UI Root/UIManager");
			Panel_Skill skills = manager.Find("Panel_Skill").gameObject.AddComponent<Panel_Skill>();
			skills.Btn_PropSkill = SkillButton(TmpBattle.At(skills.gameObject, "Btn_PropSkill"));
			Fill(skills, "btn_Auto/Ani_Auto/Ani_BtnScale/locked", "btn_Auto/Ani_Auto/Ani_BtnScale/1", "btn_Auto/Ani_Auto/Ani_BtnScale/2");
			skills.Bg.AddComponent<UIWidget>();
			skills.btn_Auto.AddComponent<UIEventListener>();
			skills.btn_Next_stage.AddComponent<UIEventListener>();
			Fill(manager.Find("Panel_Progress").gameObject.AddComponent<Panel_Progress>());
			new GameObject("Loader");
			new GameObject("TouchControl").AddComponent<TouchControl>();
		});
		// The guide's map, 60 by 60 with its ground at height 10, seen by the main camera from where the guide puts it back
		// after its cut scene.
		UnityHost.RegisterScene("Map_0_0", () =>
		{
			TmpBattle.Map(60);
			GameObject ground = TmpBattle.At(GameObject.Find("mainMap"), "ground");
			ground.transform.position = new Vector3(30, 10, 30);
			ground.AddComponent<BoxCollider>().size = new Vector3(60, 0.01f, 60);
			Camera.main.transform.position = new Vector3(50, 34, 26);
			Camera.main.transform.LookAt(new Vector3(45, 10, 50));
		});
		TmpBattle.RegisterPrefabs();
		UnityHost.RegisterPrefab("Btn_Skill", () => SkillButton(new GameObject("Btn_Skill")));
		UnityHost.RegisterPrefab("SkillCommonShoot", () =>
		{
			SkillCommonShoot shot = new GameObject("SkillCommonShoot").AddComponent<SkillCommonShoot>();
			shot.shoot = new GameObject("arrow");
			shot.hitFx = new GameObject("arrow_hit");
			shot.flySpeed = 20;
			return shot.gameObject;
		});
	}

	static GameObject SkillButton(GameObject button)
	{
		button.AddComponent<BoxCollider>();
		Fill(button.AddComponent<SkillButton>(), "SkillIcon/Spr_SkillIcon", "SkillIcon/Spr_ForbidMask", "RoleIcon/Spr_RoleIcon",
			"RoleIcon/Spr_ForbidMask");
		return button;
	}

	// A placeholder of the component's parts: a child, named as the field, for each part the inspector would set, with
	// the part's component; then the children at the paths given, UITexture on the ones named Spr_*Icon.
	static void Fill(MonoBehaviour item, params string[] paths)
	{
		foreach (FieldInfo field in item.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(item) as Object != null)
			{
				continue;
			}
			if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(item, TmpBattle.At(item.gameObject, field.Name));
			}
			else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
			{
				field.SetValue(item, TmpBattle.At(item.gameObject, field.Name).AddComponent(field.FieldType));
			}
		}
		foreach (string path in paths)
		{
			GameObject part = TmpBattle.At(item.gameObject, path);
			if (part.name.StartsWith("Spr_") && part.name.EndsWith("Icon"))
			{
				part.AddComponent<UITexture>();
			}
		}
	}

	// Runs the frames as UnityHost.Run does, entering the guide once the player is loaded and playing the player's
	// taps; returns the number of frames run.
	public static int Run(int frames)
	{
		bool entered = false;
		int n = 0;
		while (n < frames && !UnityHost.QuitRequested)
		{
			n += UnityHost.Run(1);
			if (!entered && AppInst.Instance != null && gameServerLinker.Ins.curPlayerInfo != null && gameServerLinker.Ins.curPlayerInfo.player_id != 0)
			{
				entered = true;
				Enter();
			}
			Play();
		}
		return n;
	}

	// The player's tap on the guide in the menu, once Player/init has loaded the player.
	public static void Enter()
	{
		GuideManager.Instance.EnterScene();
	}

	// The player's answer to the script's hint, if one shows: the tap on the hinted target, or, while an item lies on
	// the ground, the drag of the hinted hero onto it (pressed on the hero, moved, let go over the item, a frame each).
	public static void Play()
	{
		if (s_DragTo != null)
		{
			Input.mousePosition = s_DragTo.Value;
			s_DragTo = null;
			return;
		}
		if (Input.GetMouseButton(0))
		{
			Input.SetKey(KeyCode.Mouse0, false);
			return;
		}
		if (AppInst.Instance == null || !AppInst.Instance.NewbieGuideBlocker.activeSelf)
		{
			return;
		}
		foreach (UIEventListener listener in Object.FindObjectsOfType<UIEventListener>())
		{
			if (listener.onClick == null || listener.onClick.Method.DeclaringType.Name != "HotPatchMain")
			{
				continue;
			}
			RoleLogic hero = listener.GetComponentInChildren<RoleLogic>();
			if (hero == null || bsBattleItemBuilder.inst.itemSaveList.Count == 0)
			{
				listener.SendMessage("OnClick");
			}
			else if (hero.IsMoveCompleted())
			{
				Input.mousePosition = Camera.main.WorldToScreenPoint(hero.transform.position);
				Input.SetKey(KeyCode.Mouse0, true);
				s_DragTo = Camera.main.WorldToScreenPoint(bsBattleItemBuilder.inst.itemSaveList[0].mAmmoObject.transform.position);
				Vector3 w; bool ok = ZendaVo.Util.Utils.GetClickPointInTerrain(s_DragTo.Value, out w); GameObject co; bool hit = ZendaVo.Util.Utils.CheckClickInLayer(Input.mousePosition, LayerMask.NameToLayer("Partner"), out co);
				Debug.Log("DBG terrain " + ok + " " + w + " walk " + ZendaVo.Util.Utils.GetClickPointInWalkable(s_DragTo.Value, out w) + " hero hit " + hit + " layer " + hero.gameObject.layer + " ui " + ZendaVo.Util.Utils.CheckIfClickUI());
				Debug.Log("DBG zone " + ZoneManager.Instance.TerrainObject.name + " ground " + GameObject.Find("ground").transform.position + " " + GameObject.Find("ground").GetComponent<BoxCollider>().bounds.size + " hits " + Physics.RaycastAll(Camera.main.ScreenPointToRay(s_DragTo.Value)).Length);
				Debug.Log("DBG drag " + Input.mousePosition + " -> " + s_DragTo + " hero " + hero.transform.position + " item " + bsBattleItemBuilder.inst.itemSaveList[0].mAmmoObject.transform.position);
			}
			return;
		}
	}

	static Vector3? s_DragTo;

}
