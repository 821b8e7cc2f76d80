using System;
using Xunit;

// The player's actions after sign-in (mail, friends, guild, items, heroes, stores, welfare, profile): each goes through
// the ask_ method the UI calls to the game-server stand-in, and the handler's state is read back.
public class PlayerActionTests
{
	static bsPlayerAccountInfo Player { get { return gameServerLinker.Ins.curPlayerInfo; } }

	static void Wait(Func<bool> done) { Assert.True(NetworkTests.RunUntil(done, 5)); }

	[Fact]
	public void HeroesAreFedEvolvedStarredAndActivated()
	{
		using (StartTests.SignIn("heroes"))
		{
			bsRoleRunData knight = bsTeamMgr.Ins.get_baby_by_realid_SB(1001), archer = bsTeamMgr.Ins.get_baby_by_realid_SB(1002);
			Assert.True(knight.isActivated);
			Assert.False(archer.isActivated);
			Assert.Equal(5, Player.role_item[30002]);

			Assert.Equal(1, bsTeamMgr.Ins.eatExpBall(knight, 30002, 1));
			Assert.Equal(0, bsTeamMgr.Ins.ask_role_eat_exp());
			Wait(() => bsTeamMgr.Ins.curEatFoodRole == null);
			Assert.Equal(1, knight.level);
			Assert.Equal(50, knight.exp);
			Assert.Equal(4, Player.role_item[30002]);

			gameServerLinker.Ins.ask_RoleEvolve(knight);
			Wait(() => knight.revlQuality == 1);
			gameServerLinker.Ins.ask_role_up_star(knight);
			Wait(() => knight.star == 2);
			gameServerLinker.Ins.ask_soulToRole(1002);
			Wait(() => archer.isActivated);
		}
	}

	[Fact]
	public void ItemsAreSoldAndUsed()
	{
		using (StartTests.SignIn("items"))
		{
			Assert.Equal(5, Player.role_item[30001]);
			gameServerLinker.Ins.ask_sell_item(0, 30001, 2);
			Wait(() => Player.role_item[30001] == 3);
			gameServerLinker.Ins.ask_use_item(30001, 1);
			Wait(() => Player.role_item[30001] == 2);
			gameServerLinker.Ins.ask_AutoSell();
			Wait(() => Player.role_item[30001] == 0 && Player.role_item[30002] == 0);
		}
	}
}
