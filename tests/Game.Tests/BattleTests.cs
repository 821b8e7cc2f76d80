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
