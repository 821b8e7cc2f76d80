using System;
using System.IO;
using UnityEngine;
using Xunit;

// The program's start, as the example does Unity's part: first scene, version file and patch, table load, "UILogin",
// AppInst and the hot-patch script, SDK sign-in, account server, server list, game server, Player/init.
public class StartTests
{
	static string Start(string account, string password, Func<string, bool> done)
	{
		Environment.SetEnvironmentVariable(Launcher.Setting, "127.0.0.1:" + NetworkTests.FreePort());
		serverListMgr.Ins.dic_servers.Clear(); // a process starts the game once: no list from an earlier test
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			using (Launcher.Start(Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N")), account, password))
				for (int frame = 0; frame < 900 && !done(log.ToString()); frame++)
					UnityHost.Run(1);
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	// Starts the program as the example does and runs it until Player/init has loaded the player, as a job's test
	// begins; disposing the result stops the stand-ins.
	internal static IDisposable SignIn(string account)
	{
		Environment.SetEnvironmentVariable(Launcher.Setting, "127.0.0.1:" + NetworkTests.FreePort());
		serverListMgr.Ins.dic_servers.Clear();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		IDisposable servers = Launcher.Start(Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N")), account, "secret");
		try
		{
			Assert.True(NetworkTests.RunUntil(() => log.ToString().Contains("HotPatchMain: player"), 30), log.ToString());
		}
		finally
		{
			Console.SetOut(console);
		}
		return servers;
	}

	static gameServerLinker Linker { get { return AppInst.Instance == null ? null : gameServerLinker.Ins; } }

	[Fact]
	public void StartSignsInAndLoadsThePlayerFromTheGameServer()
	{
		string log = Start("tester", "secret", l => l.Contains("HotPatchMain: player"));
		Assert.DoesNotContain("Exception", log);
		Assert.Contains("Hot update zip download success!", log);
		Assert.Equal("tester", Linker.curPlayerInfo.name);
		Assert.Equal(1, Linker.curPlayerInfo.level);
		// Player/init's troop sync reached the team manager, which turns the heartbeat on.
		Assert.Equal(1, Linker.heartPackOpen);
		Assert.Contains("HotPatchMain: player tester, level 1", log);
	}

	[Fact]
	public void RefusedSignInEndsInTheCodesErrorPath()
	{
		string log = Start("tester", "", l => l.Contains("sign-in failed"));
		Assert.DoesNotContain("Exception", log);
		Assert.Null(Linker.cur_login_rc);
		Assert.Contains("sign-in failed " + net_msg_id_define.NM_SUCC_LOGIN_ERR_USER, log);
	}
}
