using System.Collections.Generic;
using UnityEngine;

// Unity's part of the newbie guide: the scenes "GuideBeforeScene" and "Map_0_0" and the prefabs the guide's steps
// look up, as placeholders; and the player, who opens the guide from the menu and then taps each target the
// hot-patch script hints at (or drags the hero onto the item on the ground where the hint asks for a drag).
public static class GuideContent
{
	public static void Register()
	{
		// The guide's loader: the battle's kept objects with the skill bar and the progress panel, and the touch input
		// that ticks TimerHeap, on which it loads the map.
		UnityHost.RegisterScene("GuideBeforeScene", () =>
		{
			BattleContent.BuildLoader();
			GameObject manager = GameObject.Find("UIManager");
			Panel_Skill skill = PvpContent.Bound<Panel_Skill>(BattleContent.At(manager, "Panel_Skill"));
			foreach (string part in new[] { "locked", "1", "2" })
			{
				BattleContent.At(skill.btn_Auto, "Ani_Auto/Ani_BtnScale/" + part);
			}
			skill.Bg.AddComponent<UISprite>();
			PvpContent.Button(skill.Btn_PropSkill);
			PvpContent.Bound<Panel_Progress>(BattleContent.At(manager, "Panel_Progress"));
			new GameObject("Loader");
			new GameObject("TouchControl").AddComponent<TouchControl>();
		});
		// The guide's map, a stage's map 60 a side with its ground at height 10, seen by the main camera from where the
		// guide puts it back after its cut scene.
		UnityHost.RegisterScene("Map_0_0", () =>
		{
			GameObject ground = BattleContent.At(BattleContent.BuildStageMap(60), "ground");
			ground.transform.position = new Vector3(30, 10, 30);
			ground.AddComponent<BoxCollider>().size = new Vector3(60, 0, 60);
			Camera.main.transform.position = new Vector3(50, 34, 26);
			Camera.main.transform.LookAt(new Vector3(45, 10, 50));
		});
		// The camera paths of the boss's two cut scenes.
		foreach (string path in new[] { "cameraPath0", "CameraPath00" })
		{
			UnityHost.RegisterPrefab(path, () => new GameObject(path).AddComponent<CameraPathAnimator>().gameObject);
		}
		// The guide's roles, touched through their collider, with the clips its monsters come in by.
		UnityHost.RegisterPrefab("guide_role", () =>
		{
			GameObject role = BattleContent.RoleModel(false);
			foreach (string clip in new[] { "enter", "root" })
			{
				role.GetComponent<Animation>().AddClip(new AnimationClip { length = 1 }, clip);
			}
			BattleContent.At(role, "lbi").AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
			return role;
		});
	}

	// Runs the frames as UnityHost.Run does, playing the player's part in the guide after each; returns the number
	// of frames run.
	public static int Run(int frames)
	{
		int ran = 0;
		while (ran < frames && !UnityHost.QuitRequested)
		{
			ran += UnityHost.Run(1);
			Play();
		}
		return ran;
	}

	// The player's tap on the guide in the menu, once Player/init has loaded the player.
	public static void Enter()
	{
		GuideManager.Instance.EnterScene();
	}

	// The player's answer to the script's hint, if one shows: the tap on the hint over the target, or, where the hint
	// asks for a drag, the drag of the hero onto the item on the ground (pressed on the hero, moved, let go, a frame
	// each).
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
		GameObject hint = AppInst.Instance == null ? null : AppInst.Instance.NewbieGuideBlocker;
		if (hint == null || !hint.activeSelf)
		{
			return;
		}
		if (hint.GetComponent<UIEventListener>().onClick != null)
		{
			hint.SendMessage("OnClick");
			return;
		}
		RoleLogic hero = RoleLogic.sm_CurrentControlledRole;
		List<Ammo> items = bsBattleItemBuilder.inst.itemSaveList;
		if (items.Count > 0 && hero != null && hero.IsMoveCompleted())
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(hero.transform.position);
			Input.SetKey(KeyCode.Mouse0, true);
			s_DragTo = Camera.main.WorldToScreenPoint(items[0].mAmmoObject.transform.position);
		}
	}

	static Vector3? s_DragTo;
}
