using System;
using System.IO;
using UnityEngine;
using Xunit;
using ZendaVo.Util;

// The arena: a practice and a season match from the start to the result screen, and the revive countdown.
public class PvpTests
{
	// Between two stages of one program: the results leave each battle, so the next one plays.
	[Fact]
	public void PracticeMatchIsFoughtToTheResultWithKillsAndHonourBetweenTwoStagesOfOneProgram()
	{
		BattleTests.LeaveEarlierBattle(); // as a program starts: no roles of an earlier test's battle or guide
		using (StartTests.SignIn("arena"))
		{
			try
			{
				Assert.Contains(" answered 0", BattleTests.Play("stage", 1101).log);
				// An Arena/begin the server refused, or one without both troops, starts no match: the arena's join is told.
				TcpManager.instance().DoReqReadyPVP(new TcpMsg.ReqReadyPVP(), "{\"r\":1}");
				Assert.NotEqual((int)TollgateType.PVP, TollgateAI.sm_iType);
				TcpManager.instance().DoReqReadyPVP(new TcpMsg.ReqReadyPVP(), "{\"r\":0,\"res\":[{\"r\":0,\"room\":\"r\",\"world_id\":\"1,2\",\"d\":{\"enemy\":{\"name\":\"e\",\"level\":1,\"avatar_id\":1},\"troop\":[]}}]}");
				Assert.NotEqual((int)TollgateType.PVP, TollgateAI.sm_iType);
				string text = Fight(PvpContent.Practice, "HotPatchMain: arena over");
				int kills = PVPManager.Instance.m_iKilledEnemyNum;
				// The leaders' shields and lives went in overtime, the match ended and Arena/end answered: the result
				// screen shows the kills of the fight, and the honour the stand-in gave for them.
				Assert.Contains("HotPatchMain: arena over 0, honour " + kills, text);
				Assert.Matches("gotoMainGamePVPPractice(Success|Failed|Dogfall) " + kills, text);
				Assert.Equal(kills, PVPManager.Instance.m_iHonor);
				Assert.Equal(2, PVPManager.Instance.m_iCurrentMode);

				var (states, log) = BattleTests.Play("stage", 1101);
				Assert.Equal(FSMScene.StateEnum.Over, states[states.Count - 1]);
				Assert.Contains("HotPatchMain: Chapter/over 1,1101,", log);
				Assert.DoesNotContain("Exception", log);
			}
			finally
			{
				TcpManager.LogOutClear(); // the player signs out: no ask of the match is sent again in a later test
				BattleTests.LeaveEarlierBattle();
			}
		}
	}

	// The season match ends in the ranked result screen, and the season record of its end's reply counts its win or loss.
	[Fact]
	public void SeasonMatchEndsInTheRankedResultAndItsRecordCountsTheMatch()
	{
		BattleTests.LeaveEarlierBattle();
		string text;
		using (StartTests.SignIn("season"))
		{
			try
			{
				text = Fight(PvpContent.Season, "HotPatchMain: season over");
			}
			finally
			{
				TcpManager.LogOutClear();
			}
		}
		bsPlayerAccountInfo player = gameServerLinker.Ins.curPlayerInfo;
		Assert.Matches("gotoMainGamePVPRank(Success|Failed|Dogfall) " + PVPManager.Instance.m_iKilledEnemyNum, text);
		Assert.Equal(text.Contains("PVPRankSuccess") ? 1 : 0, player.battleWinTimes);
		Assert.Equal(text.Contains("PVPRankFailed") ? 1 : 0, player.battleFailedTimes);
	}

	// Plays the arena tap and the match to its end (a minute at most) in the signed-in program; the log.
	static string Fight(Action tap, string over)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			tap();
			// The fight runs on the game's clock, stepped unpaced; requests to the stand-in and the result's
			// real-time timer after the match get paced frames.
			DateTime end = DateTime.UtcNow.AddSeconds(60);
			while (DateTime.UtcNow < end)
			{
				SceneAI scene = TollgateAI.Instance == null ? null : TollgateAI.Instance.mCurrentSceneAI;
				if (scene != null && scene.GetCurrentStateID() == (int)FSMScene.StateEnum.Over)
				{
					UnityHost.Run(1);
					if (log.ToString().Contains(over))
					{
						break;
					}
				}
				else if (packMgr.Ins.checkExistPackItem())
				{
					UnityHost.Run(1);
				}
				else
				{
					UnityHost.Step();
				}
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	[Fact]
	public void TheDeadComeBackEachTimeTheCountdownRunsOutUntilOvertime()
	{
		DataTests.FreshTables(); // no match of an earlier test listens, and the tables are the shipped ones
		TollgateAI.sm_iType = (int)TollgateType.Normal;
		GameObject tollgate = new GameObject("tollgate");
		tollgate.AddComponent<TollgateAI>();
		GameDriver.BuildDriver();
		GameDriver.Instance.StopDriver();
		PVPManager pvp = PVPManager.Instance;
		float cd = PVPManager.REBORN_CDTIME_LONG;
		int limit = PVPManager.REBORN_TIMES_LIMIT;
		int reborn = 0;
		Action onReborn = () => reborn++;
		EventDispatcher.AddEventListener(Events.SceneEvents.PVPAllReborn, onReborn);
		try
		{
			PVPManager.REBORN_CDTIME_LONG = 1f;
			PVPManager.REBORN_TIMES_LIMIT = 2;
			pvp.m_fPVPUsedTime = pvp.m_fRebornTime = 0f;
			pvp.m_iRebornCount = 0;
			pvp.pvp_BeginFight = 0;
			pvp.EnterNormalMode();
			// Nothing runs before the fight has begun.
			pvp.DoUpdate();
			Assert.Equal(0f, pvp.m_fPVPUsedTime);

			pvp.pvp_BeginFight = 1;
			pvp.m_iKilledEnemyNumInOnceRebornTime = 2;
			for (int i = 0; i < 45; i++)
			{
				pvp.DoUpdate();
			}
			Assert.Equal(0, reborn);
			Assert.Equal(0.9f, pvp.m_fRebornTime, 3);
			for (int i = 0; i < 10; i++)
			{
				pvp.DoUpdate();
			}
			// One round: the dead are called back, the streak of the round starts over, the countdown restarts.
			Assert.Equal(1, reborn);
			Assert.Equal(1, pvp.m_iRebornCount);
			Assert.Equal(0, pvp.m_iKilledEnemyNumInOnceRebornTime);
			Assert.Equal(1, pvp.m_iCurrentMode);
			Assert.Equal(1.1f, pvp.m_fPVPUsedTime, 3);

			// The last revive of the limit turns the match into overtime, with the short countdown.
			for (int i = 0; i < 50; i++)
			{
				pvp.DoUpdate();
			}
			Assert.Equal(2, pvp.m_iRebornCount);
			Assert.Equal(2, pvp.m_iCurrentMode);
			Assert.Equal(PVPManager.REBORN_CDTIME_SHORT, pvp.m_fCurrentRebornCDTime);

			// Past the match time a match still in its normal mode goes into overtime as well.
			pvp.EnterNormalMode();
			pvp.m_fPVPUsedTime = PVPManager.GAMETIME - 0.01f;
			pvp.DoUpdate();
			Assert.Equal(2, pvp.m_iCurrentMode);
		}
		finally
		{
			EventDispatcher.RemoveEventListener(Events.SceneEvents.PVPAllReborn, onReborn);
			PVPManager.REBORN_CDTIME_LONG = cd;
			PVPManager.REBORN_TIMES_LIMIT = limit;
			pvp.pvp_BeginFight = 0;
			pvp.m_iCurrentMode = 0;
			UnityEngine.Object.DestroyImmediate(tollgate);
		}
	}
}
