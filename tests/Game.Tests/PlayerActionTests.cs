/*
 * Each test signs in under its own account with StartTests.SignIn, calls the game's ask_ requests
 * in sequence, and after each one waits, frame by frame, until the client-side state shows the
 * reply. Later steps build on earlier replies, so every Wait has to pass before the next request
 * goes out. Where a refusal is expected, a callback stored in netPackItemCallBackList captures the
 * reply code, which starts at -1 so that no wait can pass before the reply arrives.
 */
using System;
using System.Net.Http;
using Xunit;

// The player's actions after sign-in (mail, friends, guild, items, heroes, stores, welfare, profile): each goes through
// the ask_ method the UI calls to the game-server stand-in, and the handler's state is read back.
public class PlayerActionTests
{
	/// <summary>
	/// Read from the linker on every access rather than cached, so a wait sees whatever object
	/// curPlayerInfo holds at that moment.
	/// </summary>
	static bsPlayerAccountInfo Player { get { return gameServerLinker.Ins.curPlayerInfo; } }

	/// <summary>
	/// Gives NetworkTests.RunUntil a fixed five-second limit and turns a timeout into a failed
	/// assertion, so a missing reply fails the step that waited for it and not some later check.
	/// </summary>
	static void Wait(Func<bool> done) { Assert.True(NetworkTests.RunUntil(done, 5)); }

	[Fact]
	public void MailIsOpenedAndItsRewardTakenAndACodeRedeemedOnce()
	{
		using (StartTests.SignIn("mail"))
		{
			gameServerLinker.Ins.ask_MailRefresh();
			// The mailbox is expected to hold exactly one mail for this account.
			Wait(() => Player.mailList.Count == 1);
			bsMailData mail = Player.mailList[0];
			gameServerLinker.Ins.ask_MailOnClick(mail.id);
			Wait(() => mail.status == 1);
			// Validity is thirty days after the mail's birth: 30 * 86400 = 2,592,000 seconds added
			// to bornTime.
			Assert.Equal(mail.bornTime + 30 * 86400, mail.validTime);

			gameServerLinker.Ins.ask_MailReceiveReward(mail.id);
			// Taking the reward removes the mail, and its items and coin are credited to the
			// player.
			Wait(() => Player.mailList.Count == 0);
			Assert.Equal(7, Player.role_item[30002]);
			Assert.Equal(1100, Player.coin);

			gameServerLinker.Ins.ask_RedeemCode("GIFT");
			Wait(() => Player.role_item[30001] == 6);
			int code = -1;
			gameServerLinker.Ins.netPackItemCallBackList["do_welfare_coupon"] = (r, d, pack) => code = r;
			// The same code a second time is answered with 1, and item 30001 stays at 6, so a code
			// pays out only once.
			gameServerLinker.Ins.ask_RedeemCode("GIFT");
			Wait(() => code == 1);
			Assert.Equal(6, Player.role_item[30001]);
		}
	}

	[Fact]
	public void AnotherPlayerIsListedSearchedAddedAndDeleted()
	{
		using (StartTests.SignIn("friends"))
		{
			// Another player signs in to the account server.
			using (HttpClient http = new HttpClient())
				http.GetStringAsync("http://" + Environment.GetEnvironmentVariable(Launcher.Setting) + "/ucenter/index.php/user/login?email=other&password=x").Wait();
			gameServerLinker.Ins.ask_Invite_Friend();
			Wait(() => Player.inviterFriendList.Count == 1);
			// The other player's world_id is the key that the search, request and delete calls
			// below take.
			int other = Player.inviterFriendList[0].world_id;

			gameServerLinker.Ins.ask_Search_Friend(other);
			Wait(() => bsFriendMgr.Ins.searchedFriend != null);
			Assert.Equal("other", bsFriendMgr.Ins.searchedFriend.playerName);
			Assert.Equal(1001, bsFriendMgr.Ins.searchedFriend.firstRoleId);

			gameServerLinker.Ins.ask_Request_Friend(other);
			Wait(() => Player.haveFriendList.Count == 1);
			gameServerLinker.Ins.ask_Delete_Friend(other);
			Wait(() => Player.haveFriendList.Count == 0);
		}
	}

	[Fact]
	public void AGuildIsCreatedSetChattedInAndLeft()
	{
		using (StartTests.SignIn("guild"))
		{
			gameServerLinker.Ins.ask_CreateGuild("Knights", 1, 0, 1);
			// A non-zero guildId marks the creation as done, and the creator is then the guild's
			// master and only member.
			Wait(() => Player.guildId != 0);
			Assert.Equal("Knights", Player.myGuildData.name);
			Assert.Equal((int)GameConstant.CareerEnum.GuildMaster, Player.guildCareer);
			Assert.Single(Player.myGuildData.listGuildMember);

			gameServerLinker.Ins.ask_ModifyGuildSetting(2, 1, 5, "Hello, all");
			Wait(() => Player.myGuildData.guildAnnoucement == "Hello, all");
			gameServerLinker.Ins.ask_GuildSendMessage("hi");
			Wait(() => Player.myGuildData.listGuildChat.Count == 1);
			gameServerLinker.Ins.ask_GuildGetPresent(1001);
			Wait(() => Player.myGuildData.listPresent.Count == 1 && Player.myGuildData.listPresent[0].realId == 1001);
			gameServerLinker.Ins.ask_SearchGuild("Knights");
			Wait(() => Player.searchGuildData != null && Player.searchGuildData.currentPeopleNum == 1);

			gameServerLinker.Ins.ask_GuildQuit();
			Wait(() => Player.guildId == 0);
		}
	}

	[Fact]
	public void HeroesAreFedEvolvedStarredAndActivated()
	{
		using (StartTests.SignIn("heroes"))
		{
			// The knight starts activated and the archer does not; ask_soulToRole(1002) below is
			// what activates the archer.
			bsRoleRunData knight = bsTeamMgr.Ins.get_baby_by_realid_SB(1001), archer = bsTeamMgr.Ins.get_baby_by_realid_SB(1002);
			Assert.True(knight.isActivated);
			Assert.False(archer.isActivated);
			Assert.Equal(5, Player.role_item[30002]);

			// Two balls reach the cap of the player's level 1: the reply agrees with the client's 99.
			Assert.Equal(1, bsTeamMgr.Ins.eatExpBall(knight, 30002, 2));
			// A return of 0 means the pending feed was sent, and the test takes curEatFoodRole
			// going back to null as the sign that the reply was handled.
			Assert.Equal(0, bsTeamMgr.Ins.ask_role_eat_exp());
			Wait(() => bsTeamMgr.Ins.curEatFoodRole == null);
			Assert.Equal(1, knight.level);
			Assert.Equal(99, knight.exp);
			// Two balls were eaten: 5 - 2 = 3 left.
			Assert.Equal(3, Player.role_item[30002]);

			gameServerLinker.Ins.ask_RoleEvolve(knight);
			Wait(() => knight.revlQuality == 1);
			gameServerLinker.Ins.ask_role_up_star(knight);
			Wait(() => knight.star == 2);
			gameServerLinker.Ins.ask_soulToRole(1002);
			Wait(() => archer.isActivated);
			gameServerLinker.Ins.ask_role_main_general(archer);
			Wait(() => bsTeamMgr.Ins.troopMainGeneral == archer);
		}
	}

	[Fact]
	public void ExpBallsComeBackWhenTheServerRefusesTheFeeding()
	{
		using (StartTests.SignIn("feed-refused"))
		{
			// A hero the server does not hold: it answers the feeding with a refusal.
			bsRoleRunData stranger = bsRoleRunData.createRoleRunData(1001, 1, 1, string.Empty);
			Assert.Equal(5, Player.role_item[30002]);
			// eatExpBall takes the ball from the count at once, 5 to 4, before any request is
			// sent.
			bsTeamMgr.Ins.eatExpBall(stranger, 30002, 1);
			Assert.Equal(4, Player.role_item[30002]);
			int code = -1;
			gameServerLinker.Ins.netPackItemCallBackList["do_role_eat_exp"] = (r, d, pack) => code = r;
			Assert.Equal(0, bsTeamMgr.Ins.ask_role_eat_exp());
			Wait(() => bsTeamMgr.Ins.curEatFoodRole == null);
			Assert.NotEqual(0, code);
			// After the refusal the count is back to 5, so the ball was returned.
			Assert.Equal(5, Player.role_item[30002]);
		}
	}

	[Fact]
	public void ItemsAreSoldAndUsed()
	{
		using (StartTests.SignIn("items"))
		{
			Assert.Equal(5, Player.role_item[30001]);
			gameServerLinker.Ins.ask_sell_item(0, 30001, 2);
			// Selling two takes 30001 from 5 to 3, using one takes it to 2, and auto-sell then
			// clears both 30001 and 30002.
			Wait(() => Player.role_item[30001] == 3);
			gameServerLinker.Ins.ask_use_item(30001, 1);
			Wait(() => Player.role_item[30001] == 2);
			gameServerLinker.Ins.ask_AutoSell();
			Wait(() => Player.role_item[30001] == 0 && Player.role_item[30002] == 0);
		}
	}

	[Fact]
	public void StoresSellCountedGoodsAndTheLotteryGivesAHeroSoul()
	{
		using (StartTests.SignIn("stores"))
		{
			gameServerLinker.Ins.ask_refreshStore(1, 0);
			Wait(() => bsShopMgr.Ins.normalShop.goods.Count == 2);
			bsShopGoods good = bsShopMgr.Ins.normalShop.goods[0];
			gameServerLinker.Ins.ask_buyStoreGoods(1, good.id);
			Wait(() => good.hasBuyNum == 1);
			Assert.Equal(6, Player.role_item[good.goods_id]);
			// Coin started at 1000 and drops by exactly the good's unitCount.
			Assert.Equal(1000 - good.unitCount, Player.coin);

			bsRoleRunData knight = bsTeamMgr.Ins.get_baby_by_realid_SB(1001);
			int soul = knight.soul;
			gameServerLinker.Ins.ask_ChouQian_drawLottery(1, 1);
			// The draw adds one soul to the knight already held rather than a new hero.
			Wait(() => knight.soul == soul + 1);

			gameServerLinker.Ins.ask_done_quest(7, 1);
			Wait(() => Player.role_item[30001] == 7);
		}
	}

	[Fact]
	public void AWelfareDayIsClaimedOnceAndTheFirstRechargeGiftIsRefused()
	{
		using (StartTests.SignIn("welfare"))
		{
			// Day one starts at state 1, and claiming it moves that day to 2.
			Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0 }, Player.WelfareDay7);
			gameServerLinker.Ins.ask_welfare_receive(1);
			Wait(() => Player.WelfareDay7[0] == 2);
			Assert.Equal(6, Player.role_item[30002]);

			int code = -1;
			gameServerLinker.Ins.netPackItemCallBackList["do_reward_receive"] = (r, d, pack) => code = r;
			gameServerLinker.Ins.ask_Rewardreceive();
			// The first-recharge gift is refused with code 1, and item 30002 stays at 6.
			Wait(() => code == 1);
			Assert.Equal(6, Player.role_item[30002]);
		}
	}

	[Fact]
	public void ProfileAvatarNameGuideAndNotices()
	{
		using (StartTests.SignIn("profile"))
		{
			Assert.Equal(2, Player.playerIconList.Count);
			gameServerLinker.Ins.ask_setAccIcon(2);
			Wait(() => Player.iconNameId == 2);
			gameServerLinker.Ins.ask_setAccName("Arthur");
			Wait(() => Player.name == "Arthur");

			// The guide's remaining steps go back through the "info" sync item.
			bsInDaoLogicMgr.Ins.updateGuideStep("3|5");
			Assert.True(gameServerLinker.Ins.ask_markYinDaoComplete());
			// From "3|5", marking the guide complete leaves only step 5 in both guide_step and
			// guideStepArray.
			Wait(() => Player.guide_step == "5");
			Assert.Equal(new[] { 5 }, bsInDaoLogicMgr.Ins.guideStepArray);

			gameServerLinker.Ins.ask_broadcast(0);
			Wait(() => bsBroadcastTip.Ins._list.Count == 1);
		}
	}
}
