using UnityEngine;

// Unity's part of the battle: the scenes and prefabs the battle code looks up by name, built in code as
// placeholders. The loader scene with the objects kept across the battle (tollgate, monster waves, UI), the
// stages' maps, the role models and the battle's marks and bars.
public static class BattleContent
{
	public static void Register()
	{
		UnityHost.RegisterScene("BeforeGame", BuildStageLoader);
		// The test loader schedules its map's load on TimerHeap, which TouchControl ticks.
		UnityHost.RegisterScene("TestBeforeGame", () =>
		{
			BuildStageLoader();
			new GameObject("Loader");
			new GameObject("TouchControl").AddComponent<TouchControl>();
		});
		UnityHost.RegisterPrefab("VirtualRole", () => RoleModel(true));
		foreach (string model in new[] { "hero_1001", "hero_1002", "monster_2001" })
		{
			UnityHost.RegisterPrefab(model, () => RoleModel(false));
		}
		// The tower turns its "TowerBody".
		UnityHost.RegisterPrefab("tower", () =>
		{
			GameObject tower = RoleModel(false);
			At(tower, "TowerBody");
			return tower;
		});
		// The shots (the archer's, the boss's poison shot): the skill's art with its ammo and hit effect.
		UnityHost.RegisterPrefab("SkillCommonShoot", () => Shot<SkillCommonShoot>());
		UnityHost.RegisterPrefab("SkillJuDuPenTu", () => Shot<SkillJuDuPenTu>());
		// The boss's intro: the camera's path and the frame with its skip button, label and streamer.
		UnityHost.RegisterPrefab("BossFeatureCamera", () => new GameObject("BossFeatureCamera").AddComponent<CameraPathAnimator>().gameObject);
		UnityHost.RegisterPrefab("BossFeatureSkip", () =>
		{
			GameObject frame = new GameObject("BossFeatureSkip");
			At(frame, "btnSkip").AddComponent<UIEventListener>();
			At(frame, "Label").AddComponent<TweenAlpha>();
			At(frame, "streamer").AddComponent<UISprite>();
			return frame;
		});
		foreach (string suffix in new[] { "", "_tower", "_NB", "_SB" })
		{
			UnityHost.RegisterPrefab("UI_Overhead" + suffix, () => Overhead(suffix));
		}
		// The marks; the walk marks play as particles (Scene3DUI.SetWalkMark).
		foreach (string mark in new[] { "Par/Bat_Move_A", "Par/Bat_Move_B", "Other/UI_Select_Green", "FX/UI/UI_quan_xuxian_A" })
		{
			UnityHost.RegisterPrefab(mark, () => new GameObject("mark").AddComponent<ParticleSystem>().gameObject);
		}
		foreach (string digit in new[] { "Other/UI_Num_Style_A_Red_0", "Other/UI_Num_Style_Big_Board" })
		{
			UnityHost.RegisterPrefab(digit, () => new GameObject("digit").AddComponent<UISprite>().gameObject);
		}
		// The touch marks show through their first child's renderer.
		foreach (string mark in new[] { "tiao_xs_a", "tiao_xs_b", "UI_Select_dingwei_lvdian_B" })
		{
			UnityHost.RegisterPrefab(mark, () => At(new GameObject(mark), "look", "show").transform.parent.gameObject);
		}
		// The camera shake's settings (CameraShakeManager.DoShake), left at their defaults.
		UnityHost.RegisterAsset("shake", typeof(ThinksquirrelSoftware.Utilities.ShakeData));
		foreach (string map in new[] { "Map_1_1", "Map_1_4" })
		{
			UnityHost.RegisterScene(map, () => BuildStageMap(40));
		}
	}

	// The loader scene: the objects kept across the battle (tollgate, monster waves, replay, UI); returns their root.
	public static GameObject BuildLoader()
	{
		GameObject keep = new GameObject("DontDestroyOnLoad");
		Object.DontDestroyOnLoad(keep);
		keep.AddComponent<TollgateAI>();
		keep.AddComponent<MonsterWaveCreator>();
		keep.AddComponent<GameReplayDataManager>();
		At(keep, "RoleDataContainer").AddComponent<RoleDataContainer>();
		GameObject ui = At(keep, "UI Root");
		At(ui, "GUI");
		GameObject manager = At(ui, "UIManager");
		foreach (string panel in new[] { "Loading", "Panel_Skill", "Panel_Progress", "MoviePlaying" })
		{
			At(manager, panel);
		}
		manager.AddComponent<UIManager>();
		At(ui, "Panel_CastSkill").AddComponent<Panel_CastSkill>();
		At(ui, "Panel_Mask").AddComponent<Panel_Mask>().gameObject.AddComponent<TweenAlpha>();
		return keep;
	}

	// A stage's loader: the kept objects with the skill bar, the progress panel, the cast panel's parts and the pause
	// controller the cast panel pauses the scene through.
	public static void BuildStageLoader()
	{
		GameObject keep = BuildLoader();
		GameObject ui = At(keep, "UI Root");
		Panel_CastSkill cast = SkillBar(ui);
		PvpContent.Bound<Panel_Progress>(At(ui, "UIManager/Panel_Progress"));
		cast.SkillInfo = At(cast.gameObject, "SkillInfo");
		cast.Tex_SkillIcon = At(cast.gameObject, "Tex_SkillIcon").AddComponent<UITexture>();
		cast.Lab_SkillName = At(cast.gameObject, "Lab_SkillName").AddComponent<UILabel>();
		cast.Lab_CastContent = At(cast.gameObject, "Lab_CastContent").AddComponent<UILabel>();
		At(keep, "PauseController").AddComponent<WelnoVan.PauseController>();
	}

	// The skill bar under the loader's UI root, with its auto button's parts, its background and the item skill's
	// button, and the cast panel's cancel button (with its click listener and collider), which a revive round looks
	// at; returns the cast panel.
	public static Panel_CastSkill SkillBar(GameObject ui)
	{
		Panel_Skill skill = PvpContent.Bound<Panel_Skill>(At(ui, "UIManager/Panel_Skill"));
		foreach (string part in new[] { "locked", "1", "2" })
		{
			At(skill.btn_Auto, "Ani_Auto/Ani_BtnScale/" + part);
		}
		skill.Bg.AddComponent<UISprite>();
		PvpContent.Button(skill.Btn_PropSkill);
		Panel_CastSkill cast = ui.transform.Find("Panel_CastSkill").GetComponent<Panel_CastSkill>();
		cast.Btn_CancelCast = At(cast.gameObject, "Btn_CancelCast");
		cast.Btn_CancelCast.AddComponent<UIEventListener>();
		cast.Btn_CancelCast.AddComponent<BoxCollider>();
		return cast;
	}

	// The battle test panel with its buttons, its four partner and enemy fields, the error label and the replay id.
	public static Panel_BattleTest TestPanel()
	{
		GameObject go = new GameObject("Panel_BattleTest");
		go.SetActive(false);
		Panel_BattleTest panel = go.AddComponent<Panel_BattleTest>();
		panel.Btn_BattleStart = At(go, "Btn_BattleStart");
		panel.Btn_Replay = At(go, "Btn_Replay");
		panel.Partners = At(go, "Partners");
		panel.Enemies = At(go, "Enemies");
		for (int i = 1; i <= 4; i++)
		{
			At(panel.Partners, "Partner" + i).AddComponent<UIInput>();
			At(panel.Enemies, "Enemy" + i).AddComponent<UIInput>();
		}
		panel.Lab_ErrorContent = At(go, "Lab_ErrorContent").AddComponent<UILabel>();
		panel.ReplayID = At(go, "ReplayID").AddComponent<UIInput>();
		go.SetActive(true);
		return panel;
	}

	// A stage's map, size units a side: the walkable ground with its path finder, the cameras (the main one above and
	// in front of the battle line, where the roles stand at height 10 near z 4, looking down on it with a ground of 40
	// in view), the loader and the touch input; returns the ground.
	public static GameObject BuildStageMap(float size)
	{
		GameObject map = Map(size);
		map.AddComponent<AIGridPathFind>();
		GameObject main = new GameObject("Camera_FOV25");
		main.AddComponent<Camera>();
		main.tag = "MainCamera";
		main.transform.position = new Vector3(44, 34, -46);
		main.transform.LookAt(new Vector3(23, 10, 3));
		new GameObject("healthUICamera").AddComponent<Camera>();
		new GameObject("SignMarkCamera").AddComponent<Camera>();
		new GameObject("MainCameraBack").AddComponent<Camera>();
		new GameObject("Loader");
		new GameObject("TouchControl").AddComponent<TouchControl>();
		new GameObject("BattleNumberMgr").AddComponent<BattleNumberMgr>();
		return map;
	}

	// The ground "mainMap", size units a side, with the collider touches are cast against at the roles' height 10 and
	// the four corners of its walkable area.
	public static GameObject Map(float size)
	{
		GameObject map = new GameObject("mainMap");
		map.transform.localScale = new Vector3(size, 1, size);
		BoxCollider ground = map.AddComponent<BoxCollider>();
		ground.center = new Vector3(0.5f, 10, 0.5f);
		ground.size = new Vector3(1, 0, 1);
		GameObject walkable = At(map, "Walkable");
		for (int i = 1; i <= 4; i++)
		{
			At(walkable, "point" + i).transform.position = new Vector3(i == 3 || i == 4 ? size : 0, 0, i == 2 || i == 3 ? size : 0);
		}
		return map;
	}

	// A role's model as RoleCreator and RoleLogic use it: the animated body with its shadow, its rendered
	// "role" part and the "lbi" child the logic lives on, with the collider taps hit.
	public static GameObject RoleModel(bool withLogic)
	{
		GameObject model = new GameObject("model");
		Animation animation = model.AddComponent<Animation>();
		foreach (string clip in new[] { "idle", "run", "attack", "skill", "hit", "death", "root" })
		{
			animation.AddClip(new AnimationClip { length = 0.5f }, clip);
		}
		for (int i = 0; i < 20; i++)
		{
			At(model, "mount" + i);
		}
		At(model, "Shadow").AddComponent<MeshRenderer>();
		At(model, "role").AddComponent<MeshRenderer>();
		GameObject lbi = At(model, "lbi");
		lbi.AddComponent<BoxCollider>();
		if (withLogic)
		{
			lbi.AddComponent<RoleLogic>();
		}
		return model;
	}

	// The child at a "a/b" path under root, made where missing, with an animation holding the clip if
	// one is named.
	public static GameObject At(GameObject root, string path, string clip = null)
	{
		foreach (string name in path.Split('/'))
		{
			Transform t = root.transform.Find(name);
			if (t == null)
			{
				t = new GameObject(name).transform;
				t.parent = root.transform;
			}
			root = t.gameObject;
		}
		if (clip != null)
		{
			root.AddComponent<Animation>().AddClip(new AnimationClip(), clip);
			root.AddComponent<MeshRenderer>();
		}
		return root;
	}

	// A shot's art: the skill with its ammo and hit effect.
	static GameObject Shot<T>() where T : SkillCommonShoot
	{
		GameObject art = new GameObject(typeof(T).Name);
		T shot = art.AddComponent<T>();
		shot.shoot = At(art, "Arrow");
		shot.hitFx = At(art, "ArrowHit");
		shot.flySpeed = 20;
		return art;
	}

	// A role's overhead health bar (suffix: the prefab's variant) as OverHeadUI takes it apart.
	static GameObject Overhead(string suffix)
	{
		GameObject bar = new GameObject("UI_Overhead" + suffix);
		bar.AddComponent<CameraFacingBillboard>();
		At(bar, "HpBar/FirstFloor", "uiHpTurnRed" + suffix);
		At(bar, "HpBar/pvpHealthFstFloor", "uiHpTurnRed" + suffix);
		At(bar, "HpBar/SecondFloor", "BloodFade" + suffix);
		At(bar, "HpBar/pvpHealthSecFloor", "BloodFade" + suffix);
		At(bar, "HpBar/Shield", "EF_shield_xs" + suffix);
		At(bar, "HpBar/ThirdFloor").AddComponent<Animator>();
		At(bar, "HpBar/FifthFloor").AddComponent<Animation>();
		At(bar, "TalentIcon/Icon").AddComponent<MeshRenderer>();
		foreach (string part in new[] { "HpBar/ShieldFx", "BuffList", "CastBar" })
		{
			At(bar, part);
		}
		return bar;
	}
}
