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

	[Fact]
	public void PvpChestIsUnlockedAndOpened()
	{
		using (StartTests.SignIn("chests"))
		{
			bsPVPManager pvp = Gs.curPlayerInfo.pvpMgr;
			Func<int?> init = Await("do_pvp_init");
			Gs.ask_pvp_init();
			Run(init);
			Assert.Equal(bsPVPManager.RewardBox.BoxState.e_lock, pvp.listBox[0].state);
			Func<int?> unlock = Await("do_pvp_unlock_box");
			Gs.ask_pvp_unlock_box(1);
			Run(unlock);
			Assert.Equal(bsPVPManager.RewardBox.BoxState.e_unlock, pvp.listBox[0].state);
			Func<int?> open = Await("do_pvp_open_box");
			Gs.ask_pvp_open_box(1);
			Run(open);
			Assert.Null(pvp.listBox[0]);
			Func<int?> rank = Await("do_battle_view_scoreRange");
			Gs.ask_battle_view_scoreRange();
			Run(rank);
			Assert.Equal(new List<int> { 1001 }, Gs.curPlayerInfo.battleRangeList.Find(r => r.playerName == "chests").roleIdList);
		}
	}

	[Fact]
	public void DispatchQuestGoesFinishesAndIsRewarded()
	{
		using (StartTests.SignIn("quests"))
		{
			bsPaiqieRunData quest = Gs.curPlayerInfo.paiqieQuestList.Find(q => q.key == 1);
			Assert.Equal((int)GameConstant.questState.isNew, quest.questState);
			Func<int?> begin = Await("do_Begin_paiqieQuest");
			Gs.ask_Begin_paiqieQuest(1, new List<int> { 1001 });
			Run(begin);
			Assert.Equal((int)GameConstant.questState.isDoing, quest.questState);
			Assert.Equal(3600, quest.endTime - quest.beginTime);
			Func<int?> done = Await("do_Done_paiqieQuest");
			Gs.ask_Done_paiqieQuest(1, 10);
			Run(done);
			Assert.Equal((int)GameConstant.questState.isDone, quest.questState);
			Func<int?> reward = Await("do_Reward_paiqieQuest");
			Gs.ask_Reward_paiqieQuest(1);
			Run(reward);
			Assert.Empty(Gs.curPlayerInfo.paiqieQuestList);
		}
	}

	[Fact]
	public void WorkshopMakesSynthesisesAndStudies()
	{
		using (StartTests.SignIn("workshop"))
		{
			Dictionary<int, int> items = Gs.curPlayerInfo.role_item;
			int potions = items[30001], materials = items[30002];
			Func<int?> make = Await("do_workshop_Make");
			Gs.ask_workshop_Make(1, 0);
			Run(make);
			Assert.Equal(potions + 1, items[30001]);
			Assert.Equal(materials - 1, items[30002]);
			Func<int?> synth = Await("do_workshop_msynth");
			Gs.ask_workshop_msynth(1);
			Run(synth);
			Assert.Equal(potions + 2, items[30001]);
			Func<int?> study = Await("do_workshop_Study");
			Gs.ask_workshop_Study(2);
			Run(study);
			Assert.Contains(Gs.curPlayerInfo.haveForgeList, f => f.tplData.id_d == 2);
			Assert.Equal((int)GUITypeId.study_done, Gs.curPlayerInfo.needStudyForgeList.Find(f => f.tplData.id_d == 2).useStudyStatus);
		}
	}
}
