using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using ZendaVo.Util;

// The battle: a normal stage entered as the game enters one, its monster wave, the heroes' skills and
// the end of the fight.
public class BattleTests
{
	// The two scenes of a normal stage as far as the battle code looks objects up by name: the loader
	// scene with the objects kept across the battle (tollgate, monster waves, UI), and the stage's map.
	static void RegisterStageScenes()
	{
		UnityHost.RegisterScene("BeforeGame", () =>
		{
			GameObject keep = new GameObject("DontDestroyOnLoad");
			UnityEngine.Object.DontDestroyOnLoad(keep);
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
		});
		UnityHost.RegisterPrefab("VirtualRole", () => RoleModel(true));
		UnityHost.RegisterPrefab("hero_1001", () => RoleModel(false));
		UnityHost.RegisterPrefab("monster_2001", () => RoleModel(false));
		foreach (string suffix in new[] { "", "_tower", "_NB", "_SB" })
		{
			UnityHost.RegisterPrefab("UI_Overhead" + suffix, () => Overhead(suffix));
		}
		foreach (string mark in new[] { "Par/Bat_Move_A", "Par/Bat_Move_B", "Other/UI_Select_Green", "FX/UI/UI_quan_xuxian_A" })
		{
			UnityHost.RegisterPrefab(mark, () => new GameObject("mark"));
		}
		foreach (string digit in new[] { "Other/UI_Num_Style_A_Red_0", "Other/UI_Num_Style_Big_Board" })
		{
			UnityHost.RegisterPrefab(digit, () => new GameObject("digit").AddComponent<UISprite>().gameObject);
		}
		// The touch marks show through their first child's renderer.
		foreach (string mark in new[] { "tiao_xs_a", "UI_Select_dingwei_lvdian_B" })
		{
			UnityHost.RegisterPrefab(mark, () => At(new GameObject(mark), "look", "show").transform.parent.gameObject);
		}
		UnityHost.RegisterScene("Map_1_1", () =>
		{
			CoreTests.BuildMap(40).AddComponent<AIGridPathFind>();
			GameObject main = new GameObject("Camera_FOV25");
			main.AddComponent<Camera>();
			main.tag = "MainCamera";
			new GameObject("healthUICamera").AddComponent<Camera>();
			new GameObject("SignMarkCamera").AddComponent<Camera>();
			new GameObject("MainCameraBack").AddComponent<Camera>();
			new GameObject("Loader");
			new GameObject("TouchControl").AddComponent<TouchControl>();
			new GameObject("BattleNumberMgr").AddComponent<BattleNumberMgr>();
		});
	}

	// A role's model as RoleCreator and RoleLogic use it: the animated body with its shadow, its
	// rendered "role" part and the "lbi" child the logic lives on.
	static GameObject RoleModel(bool withLogic)
	{
		GameObject model = new GameObject("model");
		Animation animation = model.AddComponent<Animation>();
		foreach (string clip in new[] { "idle", "run", "attack", "skill", "hit", "death" })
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
		if (withLogic)
		{
			lbi.AddComponent<RoleLogic>();
		}
		return model;
	}

	// The child at a "a/b" path under root, made where missing, with an animation holding the clip if
	// one is named.
	static GameObject At(GameObject root, string path, string clip = null)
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

	// Enters stage 1101 with the player's team as the game does: the team and stage in TollgateAI's
	// static fields, then the loader scene, which goes on to the stage's map by itself.
	static void EnterStage()
	{
		DataTests.FreshTables();
		GameDataFiles.Build(Path.Combine(AppContext.BaseDirectory, "Data"), Application.streamingAssetsPath, "LocalConfig");
		UnityHost.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		GameWorld.Instance.Destroy();
		Utils.GamePause(false);
		SystemSwitch.AutoPlay = true;
		RegisterStageScenes();
		// The game's object made at start, which the server linker and the audio live on.
		GameObject app = new GameObject("AppInst(Clone)");
		UnityEngine.Object.DontDestroyOnLoad(app);
		AppInst.Instance = app.AddComponent<AppInst>();

		// The player's team, and the stage chosen to fight with it.
		bsTeamInfo team = new bsTeamInfo();
		team.initEmptyTeam(1);
		team.addTeamr(bsRoleRunData.createRoleRunData(1001, 10, 1, string.Empty), 1);
		bsTeamMgr.Ins.curTeamInfo = team;
		TollgateAI.sm_iType = (int)TollgateType.Normal;
		TollgateAI.sm_iTollgateID = 1101;
		TollgateAI.sm_lMyRoles = bsTeamMgr.Ins.curTeamInfo.myTroop;
		UnityHost.LoadScene("BeforeGame");
	}

	// Steps frames until the stage reaches the state, for a few seconds at most (the scene's timers run
	// on real time); returns the states passed through.
	static List<FSMScene.StateEnum> StepUntil(FSMScene.StateEnum until)
	{
		List<FSMScene.StateEnum> states = new List<FSMScene.StateEnum>();
		DateTime deadline = DateTime.UtcNow.AddSeconds(10);
		while (DateTime.UtcNow < deadline && (states.Count == 0 || states[states.Count - 1] != until))
		{
			UnityHost.Step();
			FSMScene.StateEnum state = (FSMScene.StateEnum)TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID();
			if (states.Count == 0 || states[states.Count - 1] != state)
			{
				states.Add(state);
			}
		}
		return states;
	}

	[Fact]
	public void NormalStageSpawnsItsWaveAndTheTeamBeatsItToTheEnd()
	{
		List<string> hits = new List<string>();
		HashSet<RoleLogic> hurt = new HashSet<RoleLogic>();
		Action<RoleLogic, RoleLogic, DamageInfo, SkillBase> onHit = (attacker, victim, damage, skill) =>
		{
			hits.Add(attacker.m_iRoleID + ">" + victim.m_iRoleID + ":" + skill.mSkillRunData.id_od + (damage.mValue > 0 ? "" : " no damage"));
			hurt.Add(victim);
		};
		EventDispatcher.AddEventListener(Events.RoleEvents.RoleHitted, onHit);
		EnterStage();
		List<FSMScene.StateEnum> states = StepUntil(FSMScene.StateEnum.Over);
		EventDispatcher.RemoveEventListener(Events.RoleEvents.RoleHitted, onHit);
		// The won stage's result goes to the game server on a timer after the end. No server is here:
		// the request is dropped afterwards so that no later test sends it.
		DateTime deadline = DateTime.UtcNow.AddSeconds(3);
		while (DateTime.UtcNow < deadline && !packMgr.Ins.checkExistPackItem("Chapter", "over"))
		{
			UnityHost.Step();
		}
		bool sent = packMgr.Ins.checkExistPackItem("Chapter", "over");
		packMgr.Ins.clearAll();

		Assert.Equal("Map_1_1", Application.loadedLevelName);
		Assert.Equal(new[] { FSMScene.StateEnum.INIT, FSMScene.StateEnum.ENTER, FSMScene.StateEnum.FIGHT, FSMScene.StateEnum.Over }, states);
		// The wave's two monsters 2001 came, took the hero's normal attack and died, and the stage was won.
		Assert.Equal(2, hurt.Count);
		Assert.All(hurt, monster => Assert.True(monster.IsRoleDead()));
		Assert.Contains("1001>2001:100101", hits);
		Assert.All(hits, hit => Assert.StartsWith("1001>2001:", hit));
		Assert.Equal(2, TollgateAI.Instance.mCurrentSceneAI.m_iTotalMonsterNum);
		Assert.Equal(2, TollgateAI.Instance.mTollgateHandle.GetDeadEnemyNum());
		Assert.False(TollgateAI.Instance.pubFailed);
		Assert.True(sent);
	}

	[Fact]
	public void SlowLastsUntilTheNextHitAndThenGivesTheSpeedBack()
	{
		EnterStage();
		StepUntil(FSMScene.StateEnum.FIGHT);
		RoleLogic hero = RoleLogic.sm_MainRole;
		hero.SetForceClose(true);
		RoleLogic goblin = new List<RoleLogic>(GameWorld.Instance.Enemies.Values)[0];
		float speed = goblin.mPropIO.GetFinalProp(RolePropID.rpWalkSpeed);

		// The slowing strike's buff takes 30 percent off; a one-off buff does not run out with time.
		Assert.True(hero.mActiveSkill.mEffectList[0].Activate(goblin));
		Assert.Equal(speed * 0.7f, goblin.mPropIO.GetFinalProp(RolePropID.rpWalkSpeed), 5);
		float start = GameDriver.Instance.time;
		for (int i = 0; i < 1000 && GameDriver.Instance.time - start < 5f; i++)
		{
			UnityHost.Step();
		}
		Assert.Equal(speed * 0.7f, goblin.mPropIO.GetFinalProp(RolePropID.rpWalkSpeed), 5);

		// The next hit ends it, and the speed is whole again.
		Assert.True(hero.mAutoSkill.mEffectList[0].Activate(goblin));
		UnityHost.Step();
		Assert.Equal(speed, goblin.mPropIO.GetFinalProp(RolePropID.rpWalkSpeed), 5);
		Assert.Empty(goblin.mStaticBufferList);
	}
}
