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
		BattleContent.Register();
		PvpContent.Register(); // the skill bar's button prefab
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

	// What a new game would not hold from an earlier test's battle (never left): its world, the pause at its end, the
	// boss stage's boss and the battle test panel's test and replay modes.
	internal static void LeaveEarlierBattle()
	{
		GameWorld.Instance.Destroy();
		GameWorld.Instance.m_bIsReplayMode = false;
		GameReplayDataManager.sm_iRecordOrReplay = 0;
		SystemSwitch.IsTestMode = false;
		TollgateAI.sm_iBossRoleID = 0;
		Utils.GamePause(false);
	}

	// Signs in through the start, plays the tap of the kind on the stage and runs frames until the stage's result
	// reply is handled, for a few seconds at most. Returns the stage's states and the log.
	static (List<FSMScene.StateEnum> states, string log) PlayToResult(string kind, int id)
	{
		LeaveEarlierBattle();
		using (StartTests.SignIn("battle-" + kind + id))
		{
			try
			{
				return Play(kind, id);
			}
			finally
			{
				LeaveEarlierBattle(); // nor does any later test's
			}
		}
	}

	// Plays the tap of the kind on the stage, in the signed-in program, and runs frames until the stage's result reply
	// is handled, for a few seconds at most. The fight runs unpaced (the battle's clock is the frames'); the rest is
	// paced, as the scenes' TimerHeap timers run on real time. Returns the stage's states and the log.
	internal static (List<FSMScene.StateEnum> states, string log) Play(string kind, int id)
	{
		List<FSMScene.StateEnum> states = new List<FSMScene.StateEnum>();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Program.Tap(kind, id);
			DateTime deadline = DateTime.UtcNow.AddSeconds(20);
			for (int frame = 0; DateTime.UtcNow < deadline && (frame % 30 != 0 || !log.ToString().Contains(" answered ")); frame++)
			{
				if (states.Count > 0 && states[states.Count - 1] == FSMScene.StateEnum.FIGHT)
				{
					UnityHost.Step();
				}
				else
				{
					UnityHost.Run(1);
				}
				if (TollgateAI.Instance != null && TollgateAI.Instance.mCurrentSceneAI != null)
				{
					FSMScene.StateEnum state = (FSMScene.StateEnum)TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID();
					if (states.Count == 0 || states[states.Count - 1] != state)
					{
						states.Add(state);
					}
				}
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		return (states, log.ToString());
	}

	// A finger's tap at the screen point, as EasyTouch takes it from the screen: down for a frame, then up.
	static void TapAt(Vector3 screenPoint)
	{
		Assert.True(new Rect(0, 0, Screen.width, Screen.height).Contains(screenPoint), "off the screen: " + screenPoint);
		Input.mousePosition = screenPoint;
		Input.SetKey(KeyCode.Mouse0, true);
		UnityHost.Step();
		Input.SetKey(KeyCode.Mouse0, false);
		UnityHost.Step();
	}

	[Fact]
	public void TapOnAnEnemySendsTheHeroAtItAndTheCastPanelsCancelEndsTheSkillsSelectionAndItsCastEndsThePause()
	{
		LeaveEarlierBattle();
		List<SkillBase> cancelled = new List<SkillBase>();
		Action<SkillBase> onCancel = skill => cancelled.Add(skill);
		using (StartTests.SignIn("battle-touch"))
		{
			try
			{
				Program.Tap("stage", 1101);
				DateTime deadline = DateTime.UtcNow.AddSeconds(20);
				while (DateTime.UtcNow < deadline && (RoleLogic.sm_MainRole == null || RoleLogic.sm_MainRole.Target == null))
				{
					UnityHost.Run(1);
				}
				RoleLogic hero = RoleLogic.sm_MainRole;
				// The goblin the hero is not after, tapped above its feet, which the other may stand in front of.
				RoleLogic goblin = new List<RoleLogic>(GameWorld.Instance.Enemies.Values).Find(enemy => enemy != hero.Target);
				TapAt(Camera.main.WorldToScreenPoint(goblin.transform.position + Vector3.up * 0.4f));
				Assert.Same(goblin, hero.Target);

				// The hero's skill chosen on its button once it is ready slows the fight; the cast panel's cancel ends it.
				SkillButton button = UnityEngine.Object.FindObjectOfType<SkillButton>();
				for (int i = 0; i < 300 && (!button.mSkill.IsCanLaunch() || hero.IsSkillInCastingTriggeredState()); i++)
				{
					UnityHost.Step();
				}
				UICamera.Notify(button.gameObject, "OnClick", null);
				UnityHost.Step();
				Assert.Equal(0.1f, Time.timeScale);
				EventDispatcher.AddEventListener(Events.SkillEvents.SkillSelectedCancel, onCancel);
				UICamera.Notify(Panel_CastSkill.getInst().Btn_CancelCast, "OnClick", null);
				Assert.Equal(new[] { button.mSkill }, cancelled);
				Assert.Equal(1f, Time.timeScale);

				// With the pause on choosing a skill (Panel_Main's pause button), the skill chosen and cast on an enemy
				// goes off, and the fight goes on: the enemy takes the slowing strike's buff.
				SystemSwitch.UseSkillPause = true;
				UICamera.Notify(button.gameObject, "OnClick", null);
				UnityHost.Step();
				Assert.True(Utils._bIsPause);
				RoleLogic enemy = new List<RoleLogic>(GameWorld.Instance.Enemies.Values).Find(role => !role.IsRoleDead());
				TapAt(Camera.main.WorldToScreenPoint(enemy.transform.position + Vector3.up * 0.4f));
				for (int i = 0; i < 100 && enemy.mStaticBufferList.Count == 0; i++)
				{
					UnityHost.Step();
				}
				Assert.False(Utils._bIsPause);
				Assert.NotEmpty(enemy.mStaticBufferList);
			}
			finally
			{
				SystemSwitch.UseSkillPause = false;
				EventDispatcher.RemoveEventListener(Events.SkillEvents.SkillSelectedCancel, onCancel);
				LeaveEarlierBattle();
			}
		}
	}

	// The loader scene's, then the stage's states.
	static readonly FSMScene.StateEnum[] ToTheEnd = { FSMScene.StateEnum.NULL, FSMScene.StateEnum.INIT, FSMScene.StateEnum.ENTER, FSMScene.StateEnum.FIGHT, FSMScene.StateEnum.Over };

	// The stage's result screen leaves the battle, so the next stage (here the chapter's boss stage) plays in the same
	// program; the won stage, played again, counts as passed in its chapter's progress.
	[Fact]
	public void ChapterStagesAreWonOneAfterTheOtherInOneProgramThroughTheStartAndTheirResultsAnswered()
	{
		LeaveEarlierBattle();
		using (StartTests.SignIn("battle-chapter"))
		{
			try
			{
				var (states, log) = Play("stage", 1101);
				Assert.Contains("HotPatchMain: stage 1101 (Normal) starts", log);
				Assert.Equal(ToTheEnd, states);
				Assert.Contains("HotPatchMain: Chapter/over 1,1101,1001|1,", log);
				Assert.Contains(" answered 0", log);
				Assert.DoesNotContain("Exception", log);
				Assert.Null(TollgateAI.Instance);

				// The boss stage: the boss's intro plays before the stage's states, and the stage ends with the boss's death.
				(states, log) = Play("stage", 1102);
				Assert.Contains("HotPatchMain: stage 1102 (Boss), boss 2001 starts", log);
				Assert.Equal(new[] { FSMScene.StateEnum.NULL, FSMScene.StateEnum.BOSSFEATURE, FSMScene.StateEnum.INIT, FSMScene.StateEnum.ENTER,
					FSMScene.StateEnum.FIGHT, FSMScene.StateEnum.Over }, states);
				Assert.Contains("HotPatchMain: Chapter/over 1,1102,1001|1,", log);
				Assert.DoesNotContain("Exception", log);

				(states, log) = Play("stage", 1101);
				Assert.Equal(ToTheEnd, states);
				Assert.Contains("HotPatchMain: Chapter/over 1,1101,", log);
				Assert.DoesNotContain("没有找到章节进度信息", log);
			}
			finally
			{
				LeaveEarlierBattle();
			}
		}
	}

	[Fact]
	public void ChapterStageTooStrongIsLostAndItsResultAnswered()
	{
		var (states, log) = PlayToResult("stage", 1103);
		Assert.Equal(ToTheEnd, states);
		Assert.Contains("HotPatchMain: Chapter/over 0,1103,1001|0,", log);
		Assert.Contains(" answered 0", log);
	}

	[Fact]
	public void TowerFloorIsFoughtThroughTheStartAndItsResultAnswered()
	{
		var (states, log) = PlayToResult("tower", 5101);
		Assert.Contains("HotPatchMain: stage 5101 (ClimbTower) starts", log);
		Assert.Equal(ToTheEnd, states);
		Assert.Contains("HotPatchMain: Tower/over 1,5101,1001|1,", log);
		Assert.Contains(" answered 0", log);
		Assert.DoesNotContain("Exception", log);
	}

	[Fact]
	public void BattlefieldIsFoughtAgainstTheOpponentsTeamThroughTheStart()
	{
		var (states, log) = PlayToResult("battlefield", 4101);
		Assert.Contains("HotPatchMain: stage 4101 (BattleField) starts", log);
		Assert.Equal(ToTheEnd, states);
		// The opponent is the player's own team when the player is alone: either side may win, the hero alive if it won.
		Assert.Matches(@"HotPatchMain: Battle/battleOver ([01]),4101,1001\|\1,", log);
		Assert.Contains(" answered 0", log);
		Assert.DoesNotContain("Exception", log);
	}

	[Fact]
	public void OreGateIsFoughtAgainstItsTowerThroughTheStart()
	{
		var (states, log) = PlayToResult("ore", 1);
		Assert.Contains("HotPatchMain: stage 2101 (MiningArea) starts", log);
		Assert.Equal(ToTheEnd, states);
		Assert.Contains("HotPatchMain: Ore/oreOver ", log);
		Assert.Contains(" answered 0", log);
		Assert.DoesNotContain("Exception", log);
	}

	[Fact]
	public void ActivityStageIsFoughtThroughTheStart()
	{
		var (states, log) = PlayToResult("activity", 2101);
		Assert.Contains("HotPatchMain: stage 2101 (NormalActivity) starts", log);
		Assert.Equal(ToTheEnd, states);
		Assert.Contains("HotPatchMain: Activity/over 1,", log);
		Assert.DoesNotContain("Exception", log);
	}

	[Fact]
	public void MineActivityStageIsFoughtThroughTheStart()
	{
		var (states, log) = PlayToResult("mine", 3101);
		Assert.Contains("HotPatchMain: stage 3101 (MiningAreaActivity) starts", log);
		Assert.Equal(ToTheEnd, states);
		Assert.Contains("HotPatchMain: Activity/oreOver 1,", log);
		Assert.DoesNotContain("Exception", log);
	}

	// Plays the battle test panel's tap (test: a recorded fight, replay: recording 0) and runs its fight for 20 s of the
	// battle's clock; the frames before the fight are paced or not. Returns the hits, each "attacker>victim:skill:
	// damage:judgement".
	static List<string> PanelFight(string kind, bool pacedBeforeFight)
	{
		List<string> hits = new List<string>();
		Action<RoleLogic, RoleLogic, DamageInfo, SkillBase> onHit = (attacker, victim, damage, skill) =>
			hits.Add(attacker.m_iBattleID + ">" + victim.m_iBattleID + ":" + skill.mSkillRunData.id_od + ":" + (int)damage.mValue + ":" + damage.mDmgJudgeType);
		EventDispatcher.AddEventListener(Events.RoleEvents.RoleHitted, onHit);
		Program.Tap(kind, 0);
		int start = -1;
		DateTime deadline = DateTime.UtcNow.AddSeconds(20);
		while (DateTime.UtcNow < deadline && (start < 0 || GameDriver.sm_iValidGameFrameCount - start < 1000))
		{
			if (start < 0 && TollgateAI.Instance != null && TollgateAI.Instance.mCurrentSceneAI != null
				&& TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() == (int)FSMScene.StateEnum.FIGHT)
			{
				start = GameDriver.sm_iValidGameFrameCount;
			}
			if (start < 0 && pacedBeforeFight)
			{
				UnityHost.Run(1);
			}
			else
			{
				UnityHost.Step();
			}
		}
		EventDispatcher.RemoveEventListener(Events.RoleEvents.RoleHitted, onHit);
		return hits;
	}

	[Fact]
	public void ReplayOfAPanelFightRepeatsItsRecordingWhateverThePaceAndTheNextFightRecordsAgain()
	{
		LeaveEarlierBattle();
		using (StartTests.SignIn("replayer"))
		{
			// A fight ends as the player leaves it: the battle's objects go, and a recording is written to
			// LocalConfig.db, from which the replay reads it.
			Action leave = () =>
			{
				UnityEngine.Object.DestroyImmediate(GameObject.Find("DontDestroyOnLoad"));
				GameWorld.Instance.Destroy();
			};
			List<string> recorded = PanelFight("test", true);
			leave();
			List<string> replayed = PanelFight("replay", false);
			bool replayMode = GameWorld.Instance.m_bIsReplayMode;
			leave();
			// The next test fight records again: its roles act themselves, no recording is played back into it.
			List<string> recordedAgain = PanelFight("test", true);
			bool replayModeAgain = GameWorld.Instance.m_bIsReplayMode;
			LeaveEarlierBattle(); // no later test's battle is a replay

			Assert.True(replayMode);
			Assert.True(recorded.Count > 20, string.Join("\n", recorded));
			// The same hits with the same damage and judgements (hits of one frame may come in another order).
			recorded.Sort();
			replayed.Sort();
			Assert.Equal(recorded, replayed);
			Assert.False(replayModeAgain);
			Assert.True(recordedAgain.Count > 20, string.Join("\n", recordedAgain));
		}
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

	// The stop that asks for the root pose (a path search without a route, a tollgate's end) ends a running hero's run.
	[Fact]
	public void HeroStoppedWhileRunningStandsInItsRootPose()
	{
		EnterStage();
		StepUntil(FSMScene.StateEnum.FIGHT);
		RoleLogic hero = RoleLogic.sm_MainRole;
		for (int i = 0; i < 300 && hero.ActState != RoleAnimationEnum.Run; i++)
		{
			UnityHost.Step();
		}
		Assert.Equal(RoleAnimationEnum.Run, hero.ActState);
		hero.SetStopWalk(true);
		Assert.Equal(RoleAnimationEnum.Root, hero.ActState);
	}

	// A skill's AI conditions that read the skill's own target (its life above 50 percent, more than no enemy within 3
	// of it), asked while the hero has no target, do not hold.
	[Fact]
	public void SkillConditionsOnTheSkillsTargetFailWhileItsRoleHasNone()
	{
		EnterStage();
		StepUntil(FSMScene.StateEnum.FIGHT);
		RoleLogic hero = RoleLogic.sm_MainRole;
		hero.Target = null;
		Assert.Null(hero.mActiveSkill.SkillTarget);
		SkillAIParam life = new SkillAIParam(hero.mActiveSkill) { mCondition = UseSkillCondition_.TargetLifeAbove, mParamList = { 100, 50, 2 } };
		SkillAIParam enemies = new SkillAIParam(hero.mActiveSkill) { mCondition = UseSkillCondition_.TargetRangeEnemyAbove, mParamList = { 100, 0, 3, 2 } };
		Assert.False(life.IsMatched(hero));
		Assert.False(enemies.IsMatched(hero));
	}

	// Each sound effect gets a source of its own on the camera's listener, which goes once the effect has played out.
	[Fact]
	public void SoundEffectsPlayedOutLeaveNoSourcesOnTheListener()
	{
		EnterStage();
		try
		{
			StepUntil(FSMScene.StateEnum.FIGHT);
			GameObject listener = Camera.main.gameObject;
			Func<int> sources = () => Array.FindAll(listener.GetComponents<AudioSource>(), s => s.clip != null && s.clip.name == "hit").Length;
			for (int i = 0; i < 5; i++)
			{
				AudioMgr.Instance.d2EffectPlay("hit");
				UnityHost.Step();
			}
			Assert.Equal(5, sources());

			// The clips last a second.
			for (int i = 0; i < 60; i++)
			{
				UnityHost.Step();
			}
			Assert.Equal(0, sources());
		}
		finally
		{
			LeaveEarlierBattle();
		}
	}

	// A hit that the first of two shields covers is taken by it alone; what both cannot hold lands.
	[Fact]
	public void AHitTakenByTheFirstOfTwoShieldsLeavesTheSecondWholeAndWhatBothCannotHoldLands()
	{
		EnterStage();
		StepUntil(FSMScene.StateEnum.FIGHT);
		RoleLogic goblin = new List<RoleLogic>(GameWorld.Instance.Enemies.Values)[0];
		RoleBuff first = new RoleBuff { mShieldType = ShieldType.AllShield, m_fShieldValueAge = 100 };
		RoleBuff second = new RoleBuff { mShieldType = ShieldType.PhysicalShield, m_fShieldValueAge = 100 };
		goblin.mBufferList.Add(first);
		goblin.mBufferList.Add(second);
		try
		{
			DamageInfo hit = DamageInfo.Template();
			hit.mValue = 30;
			hit.mDmgType = DamageType.Physical;
			Calculator.DefenceByShield(goblin, ref hit);
			Assert.Equal(0, hit.mValue);
			Assert.Equal(DamageJudgeType.Absorb, hit.mDmgJudgeType);
			Assert.Equal(70f, first.m_fShieldValueAge);
			Assert.Equal(100f, second.m_fShieldValueAge);

			hit = DamageInfo.Template();
			hit.mValue = 200;
			hit.mDmgType = DamageType.Physical;
			Calculator.DefenceByShield(goblin, ref hit);
			Assert.Equal(30, hit.mValue);
			Assert.Equal(new[] { 0f, 0f }, new[] { first.m_fShieldValueAge, second.m_fShieldValueAge });
		}
		finally
		{
			goblin.mBufferList.Remove(first);
			goblin.mBufferList.Remove(second);
		}
	}

	// An ice heal on another role grows by the healed role's bonus, not the healer's.
	[Fact]
	public void AnElementalHealOnAnotherRoleTakesTheHealedRolesBonus()
	{
		EnterStage();
		StepUntil(FSMScene.StateEnum.FIGHT);
		List<RoleLogic> goblins = new List<RoleLogic>(GameWorld.Instance.Enemies.Values);
		RoleLogic healer = goblins[0];
		RoleLogic healed = goblins[1];
		healer.mPropIO.SetBaseProp(RolePropID.rpIceDamageModify, 0);
		healer.mPropIO.SetBaseProp(RolePropID.rpHealedAddition, 0);
		healed.mPropIO.SetBaseProp(RolePropID.rpHealedAddition, 0.5);

		DamageInfo heal = DamageInfo.Template();
		heal.mValue = 100;
		heal.mDmgType = DamageType.IceHeal;
		Calculator.Defence(healer, healed, ref heal);
		Assert.Equal(150, heal.mValue, 3);
	}
}
