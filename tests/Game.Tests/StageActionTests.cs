using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The stage actions after sign-in, asked as the UI asks them, answered by the game-server stand-in and handled by the
// client: the state each handler computed from the reply.
public class StageActionTests
{
	/// <summary>
	/// Read on every use rather than cached, so it follows gameServerLinker.Ins through the
	/// sign-out and new sign-in in the stars test.
	/// </summary>
	static gameServerLinker Gs { get { return gameServerLinker.Ins; } }

	// Registers the UI callback under the handler's name and returns the code it was called with (null until then).
	static Func<int?> Await(string name)
	{
		// The captured local is the only state shared between the registered callback and the
		// getter, and a fresh one per call means an earlier reply can't satisfy a later wait.
		int? code = null;
		Gs.addACallBackMsg(name, (int c, IDictionary d, packItem pack) => code = c);
		return () => code;
	}

	/// <summary>
	/// Fails the test if the getter is still null when RunUntil reaches its limit of 10, so a reply
	/// that never arrives shows up as a failure here.
	/// </summary>
	static void Run(Func<int?> reply)
	{
		Assert.True(NetworkTests.RunUntil(() => reply() != null, 10));
	}

	[Fact]
	public void ChapterStageAndBattlefieldEndsAreHandled()
	{
		using (StartTests.SignIn("chapters"))
		{
			bsMapInfoMgr.Ins.mapProcess.Clear(); // a new player's progress (the manager outlives an earlier test's player)
			Func<int?> over = Await("do_mission_over");
			// Chapter 1, stage 1102 with hero 1001 alive; the handler's result is read from
			// bsMapInfoMgr rather than from the reply.
			Gs.ask_mission_over(1, 1102, new List<int> { 1001 }, new List<bool> { true }, 0, 0, 0, 0, 0, 0, 30);
			Run(over);
			Assert.Equal(0, over());
			bsMapProcessRunData progress = Assert.Single(bsMapInfoMgr.Ins.mapProcess);
			// One progress entry: chapter 1, with its level progress moved on to 2 by the won
			// stage.
			Assert.Equal(new[] { 1, 2 }, new[] { progress.chapterNumber, progress.mapGameLevel1_proc });

			Func<int?> start = Await("do_battleMission_start");
			Gs.ask_battleStart(4101, new List<int> { 1001 });
			Run(start);
			Assert.Equal("chapters", bsMapInfoMgr.Ins.enemyInfo.name);
			Func<int?> battle = Await("do_battle_mission_Over");
			// The battle stage started above (4101) is ended, and the handler counts it into
			// battleWinTimes, from 0 to 1.
			Gs.ask_battle_mission_Over(false, 4101, new List<int> { 1001 }, new List<bool> { true }, 20f);
			Run(battle);
			Assert.Equal(1, Gs.curPlayerInfo.battleWinTimes);
		}
	}

	// A won stage's stars, kept over a new sign-in; its star box, chapter box and sweep, refused before the win and the box
	// the second time.
	[Fact]
	public void ChapterStarsBoxesAndSweepFollowTheWonStage()
	{
		using (StartTests.SignIn("stars"))
		{
			bsMapInfoMgr map = bsMapInfoMgr.Ins;
			Func<int?> starbox = Await("do_starbox"), capbox = Await("do_capbox"), sweep = Await("do_sweep");
			Gs.ask_starbox(1, 1);
			Gs.ask_capbox(1102);
			Gs.ask_sweep(1102, new List<int> { 1001 });
			// int? addition gives null while any term is null (1 + null is null), so the sum is
			// non-null only once all three replies have come in.
			Run(() => starbox() + capbox() + sweep());
			// All three answer 1 because no stage has been won yet.
			Assert.Equal(new int?[] { 1, 1, 1 }, new[] { starbox(), capbox(), sweep() });

			Func<int?> over = Await("do_mission_over");
			Gs.ask_mission_over(1, 1102, new List<int> { 1001 }, new List<bool> { true }, 0, 0, 0, 0, 0, 0, 30);
			Run(over);
			// Stars are per stage in the chapter's list; the win on 1102 fills the middle slot
			// with 3.
			Assert.Equal(new List<int> { 0, 3, 0 }, map.starMapList[0].normalStarList);

			// A new sign-in: the progress and the stars come again with Player/init.
			Gs.ask_login_out();
			// Cleared so that the count of 1 checked after the new sign-in can only come from the
			// reloaded player data.
			map.starMapList.Clear();
			Gs.ask_email_signin("stars", "secret");
			Assert.True(NetworkTests.RunUntil(Gs.isLoginOver, 10));
			Assert.True(Gs.ask_me_enter_gameServer());
			Assert.True(NetworkTests.RunUntil(() => map.starMapList.Count == 1 && map.mapProcess.Count == 1, 10));
			Assert.Equal(new List<int> { 0, 3, 0 }, map.starMapList[0].normalStarList);
			Assert.Equal(2, map.mapProcess[0].mapGameLevel1_proc);

			// Taken before the two rounds; the checks after the loop compare against these.
			int materials = Gs.curPlayerInfo.role_item[30002], coin = Gs.curPlayerInfo.coin;
			bsRoleRunData archer = bsTeamMgr.Ins.get_baby_by_realid_SB(1002);
			Assert.False(archer.isActivated);
			foreach (int round in new[] { 0, 1 })
			{
				// Fresh getters each round start at null, so the wait below can't pass on the
				// previous round's codes.
				starbox = Await("do_starbox"); capbox = Await("do_capbox"); sweep = Await("do_sweep");
				Gs.ask_starbox(1, 1);
				Gs.ask_capbox(1102);
				// Round 0 sweeps the won stage 1102 and expects 0 from all three; round 1 asks for
				// the boxes again and sweeps 1101, and expects 1 from all three.
				Gs.ask_sweep(round == 0 ? 1102 : 1101, new List<int> { 1001 });
				Run(() => starbox() + capbox() + sweep());
				Assert.Equal(new int?[] { round, round, round }, new[] { starbox(), capbox(), sweep() });
			}
			// Only round 0 was accepted, so the gains checked here (one material, the box mark,
			// the archer, 100 coin) come from that round.
			Assert.Equal(materials + 1, Gs.curPlayerInfo.role_item[30002]);
			Assert.Equal(new List<int> { 1, 0, 0 }, map.starBoxMapList[0].normalStarBoxList);
			Assert.True(archer.isActivated);
			Assert.Equal(coin + 100, Gs.curPlayerInfo.coin);
		}
	}

	[Fact]
	public void TowerFloorWonRaisesTheTower()
	{
		using (StartTests.SignIn("tower"))
		{
			// Registered before the ask, as in every test, so the getter exists by the time
			// RunUntil handles the reply.
			Func<int?> over = Await("do_PataBattleOver");
			Gs.ask_PataBattleOver(1, 5101, new List<int> { 1001 }, new List<bool> { true }, 0, 0, 0, 0, 30);
			Run(over);
			Assert.Equal(1, bsPataMgr.Ins.towerList.Find(t => t.pataBlockId == 1).curFloor);
			Func<int?> rank = Await("do_GoPataRank");
			Gs.ask_GoPataRank(1);
			Run(rank);
			// The rank list is matched by the signed-in account's name, which the launcher used as
			// the player name.
			Assert.Equal(1, bsPataMgr.Ins.rangeList.Find(r => r.playerName == "tower").floor);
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
			// An opened box leaves its slot null rather than removing it from the list.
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
			// Begin sets both times; the quest runs for 3600 between them.
			Assert.Equal(3600, quest.endTime - quest.beginTime);
			Func<int?> done = Await("do_Done_paiqieQuest");
			Gs.ask_Done_paiqieQuest(1, 10);
			Run(done);
			Assert.Equal((int)GameConstant.questState.isDone, quest.questState);
			Func<int?> reward = Await("do_Reward_paiqieQuest");
			Gs.ask_Reward_paiqieQuest(1);
			Run(reward);
			// The rewarded quest is removed from the list entirely; quest 1 was the only one
			// there.
			Assert.Empty(Gs.curPlayerInfo.paiqieQuestList);
		}
	}

	[Fact]
	public void WorkshopMakesSynthesisesAndStudies()
	{
		using (StartTests.SignIn("workshop"))
		{
			Dictionary<int, int> items = Gs.curPlayerInfo.role_item;
			// Snapshots for the item counts: make adds one potion for one material, and the
			// synthesis adds a second potion.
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
			// The studied forge appears in haveForgeList, and its entry in the study list is
			// marked as done.
			Assert.Equal((int)GUITypeId.study_done, Gs.curPlayerInfo.needStudyForgeList.Find(f => f.tplData.id_d == 2).useStudyStatus);
		}
	}

	[Fact]
	public void RunesAndArtifactsAreWornLevelledEnchantedAndSold()
	{
		using (StartTests.SignIn("gear"))
		{
			bsPlayerPag bag = Gs.curPlayerInfo.myPag;
			bsRoleRunData hero = bsTeamMgr.Ins.get_baby_by_realid_SB(1001);
			bsFuWenRunData rune = bag.fuWenPagList.Find(r => r.uuid == "r1");
			Func<int?> put = Await("do_role_loadFuWen");
			Gs.ask_role_loadFuWen(hero, rune);
			Run(put);
			Assert.Same(rune, hero.fuwenList[0]);
			Func<int?> lockRune = Await("do_lock_FuWen");
			Gs.ask_lock_FuWen(1001, rune, 1);
			Run(lockRune);
			Assert.True(rune.isByFoodLock);
			Func<int?> level = Await("do_levelup_FuWen");
			// The ask's own return is checked before waiting, with rune r2 given as the material
			// for the level-up.
			Assert.True(Gs.ask_levelup_FuWen(1001, rune, new List<bsFuWenRunData> { bag.fuWenPagList.Find(r => r.uuid == "r2") }));
			Run(level);
			Assert.Equal(1, rune.level);
			Func<int?> off = Await("do_role_unloadFuWen");
			Gs.ask_role_unloadFuWen(hero, rune);
			Run(off);
			// An unload reply for a member this client does not hold reports 30, as the other handlers do.
			Func<int?> offLost = Await("do_role_unloadFuWen");
			// The handler is called directly with no pack, and it runs synchronously, so its code
			// is read without Run.
			bag.do_role_unloadFuWen(0, new Hashtable { { "realid", 9999 }, { "uuid", "r1" } }, null);
			Assert.Equal(30, offLost());
			Func<int?> sell = Await("do_sale_FuWen");
			Gs.ask_sale_FuWen(0, bag.fuWenPagList.Find(r => r.uuid == "r3"));
			Run(sell);
			// r2 went as material in the level-up and r3 was sold, which leaves only r1 in the
			// bag.
			Assert.Equal(new[] { "r1" }, bag.fuWenPagList.ConvertAll(r => r.uuid));

			bsRoleEquitmentRunData sword = bag.equitmentPagList.Find(e => e.uuid_d == "a1");
			Func<int?> wear = Await("do_role_loadShengqi");
			Gs.ask_role_loadShengqi(hero, sword, 1);
			Run(wear);
			Assert.Same(sword, hero.shengqiList[0]);
			Func<int?> enchant = Await("do_role_enchantShengqi");
			Gs.ask_role_enchantShengqi(1001, sword, bsResourceAndItem.Ins.getItemResourceTpl(30003));
			Run(enchant);
			Assert.Equal(1, sword.enchantId_d);
			// The enchant used one of the player's 30003 items, leaving 1.
			Assert.Equal(1, Gs.curPlayerInfo.role_item[30003]);
			Func<int?> refine = Await("do_refine_artifact");
			Gs.ask_refine_artifact(sword, hero);
			Run(refine);
			Assert.Equal(1, hero.shengqiList[0].level);
			Func<int?> allOff = Await("do_role_unload_all");
			Gs.ask_role_unload_all(1001);
			Run(allOff);
			Assert.Null(hero.shengqiList[0]);
			Func<int?> makeUp = Await("do_role_exchangeShengqi");
			Gs.ask_role_exchangeShengqi(40001, 10, "gear");
			Run(makeUp);
			// The exchange of 10 uses all of the player's 40001 items.
			Assert.Equal(0, Gs.curPlayerInfo.role_item[40001]);
			Func<int?> sellSword = Await("do_role_sellShengqi");
			Gs.ask_role_sellShengqi(0, bag.equitmentPagList.Find(e => e.uuid_d == "a2"));
			Run(sellSword);
			// Sorted so the check doesn't depend on bag order; a2 has been sold and a1 is back in
			// the bag after the unload.
			Assert.Equal(new[] { "a1", "m1" }, bag.equitmentPagList.ConvertAll(e => e.uuid_d).OrderBy(u => u));
		}
	}

	[Fact]
	public void MineGateIsWonAndItsOreCollected()
	{
		using (StartTests.SignIn("miner"))
		{
			bsMapInfoMgr map = bsMapInfoMgr.Ins;
			Func<int?> init = Await("do_refershMine");
			Gs.ask_refershMine();
			Run(init);
			bsMineDoorRunData door = map.mineDoorList.Find(d => d.id_d == 1);
			// No owner yet: the gate's holder id is 0 before the win.
			Assert.Equal(0, door.tolite.player_id);
			Func<int?> over = Await("do_ore_mission_over");
			Gs.ask_ore_mission_over(false, 1, new List<int> { 1001 }, new List<bool> { true }, 0, 0, 30f);
			Run(over);
			// After the won gate battle, the gate's holder is the signed-in player.
			Assert.Equal(Gs.curPlayerInfo.player_id, door.tolite.player_id);
			Func<int?> click = Await("do_openMineDoor");
			Gs.ask_openMineDoor(1);
			Run(click);
			Assert.Equal("miner", map.enemyInfo.name);
			Func<int?> collect = Await("do_getMine");
			Gs.ask_getMine(1, 1);
			Run(collect);
			// Collecting from gate 1 gives 10 of item 500001.
			Assert.Equal(10, Gs.curPlayerInfo.role_item[500001]);
			Func<int?> report = Await("do_battleReport");
			Gs.ask_battleReport();
			Run(report);
			// The battle report sets the mine invade time above zero.
			Assert.True(map.mineInvadeTime > 0);
		}
	}
}
