using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;

// The stage actions after sign-in, asked as the UI asks them, answered by the game-server stand-in and handled by the
// client: the state each handler computed from the reply.
public class StageActionTests
{
	static gameServerLinker Gs { get { return gameServerLinker.Ins; } }

	// Registers the UI callback under the handler's name and returns the code it was called with (null until then).
	static Func<int?> Await(string name)
	{
		int? code = null;
		Gs.addACallBackMsg(name, (int c, IDictionary d, packItem pack) => code = c);
		return () => code;
	}

	static void Run(Func<int?> reply)
	{
		Assert.True(NetworkTests.RunUntil(() => reply() != null, 10));
	}

	[Fact]
	public void ChapterStageAndBattlefieldEndsAreHandled()
	{
		using (StartTests.SignIn("chapters"))
		{
			Func<int?> over = Await("do_mission_over");
			Gs.ask_mission_over(1, 1101, new List<int> { 1001 }, new List<bool> { true }, 0, 0, 0, 0, 0, 0, 30);
			Run(over);
			Assert.Equal(0, over());
			Assert.Contains(bsMapInfoMgr.Ins.mapProcess, m => m.chapterNumber == 1 && m.mapGameLevel1_proc >= 1);

			Func<int?> start = Await("do_battleMission_start");
			Gs.ask_battleStart(4101, new List<int> { 1001 });
			Run(start);
			Assert.Equal("chapters", bsMapInfoMgr.Ins.enemyInfo.name);
			Func<int?> battle = Await("do_battle_mission_Over");
			Gs.ask_battle_mission_Over(false, 4101, new List<int> { 1001 }, new List<bool> { true }, 20f);
			Run(battle);
			Assert.Equal(1, Gs.curPlayerInfo.battleWinTimes);
		}
	}

	[Fact]
	public void TowerFloorWonRaisesTheTower()
	{
		using (StartTests.SignIn("tower"))
		{
			Func<int?> over = Await("do_PataBattleOver");
			Gs.ask_PataBattleOver(1, 5101, new List<int> { 1001 }, new List<bool> { true }, 0, 0, 0, 0, 30);
			Run(over);
			Assert.Equal(1, bsPataMgr.Ins.towerList.Find(t => t.pataBlockId == 1).curFloor);
		}
	}
}
