using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BelvoDor;
using Common;
using Servers;
using UnityEngine;
using Xunit;

// The client's HTTP pack queue (packMgr behind gameServerLinker, bsWebRequestManager pumped by netWorkFrame) against the
// stand-in game server, and the gateway's TCP framing (Soltato.NetService), all on loopback.
public class NetworkTests : IDisposable
{
	readonly string oldServer = Environment.GetEnvironmentVariable("GAME_SERVER");

	public NetworkTests()
	{
		UnityHost.Reset();
		UnityHost.Root = Path.Combine(Path.GetTempPath(), "tnet-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(UnityHost.Root);
		packMgr.Ins.clearAll();
		packMgr.Ins.max_send_times = 3;
		bsWebRequestManager.GetInstance().clear();
		bsWebRequestManager.GetInstance().timeOut = 8f;
		// The object AppInst's prefab becomes: gameServerLinker attaches to it; AppInst.Start adds netWorkFrame.
		new GameObject("AppInst(Clone)").AddComponent<netWorkFrame>();
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER", oldServer);
		packMgr.Ins.clearAll();
		bsWebRequestManager.GetInstance().clear();
		Soltato.NetService.Instance.Close();
		UnityHost.Reset();
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// Frames at the player's pace until done, for at most a few seconds.
	static bool RunUntil(Func<bool> done, double seconds = 5)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while (!done())
		{
			if (DateTime.UtcNow > end) return false;
			UnityHost.Run(1);
		}
		return true;
	}

	[Fact]
	public void EnteringTheGameRunsThePlayerInitPackAndSyncsTheInfoBeforeItsCallback()
	{
		int port = FreePort();
		using (LoopbackServers srv = LoopbackServers.Start(port))
		{
			// The addresses in the code are mapped to the stand-in, as the program is pointed at a server.
			Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + port);
			speakSys.Ins.is_first_enter_world = true; // no chat gate
			SdkJavaSide.Register("tnet", "secret");
			SDKMSG sdk = new GameObject("SDKMSG").AddComponent<SDKMSG>();
			sdk.LoginSussParams = new[] { "secret", "tnet", "dev" };
			sdk.Acc = "tnet";
			gameServerLinker gs = gameServerLinker.Ins;
			List<string> order = new List<string>();
			int code = int.MinValue;
			gs.netPackItemCallBackList["net_update_playerInfo"] = (r, d, p) => order.Add("info");
			gs.netPackItemCallBackList["net_get_playerInfo"] = (r, d, p) => { order.Add("init"); code = r; };

			serverListMgr.Ins.ask_net_svrDir();
			gs.ask_email_signin("tnet", "secret");
			Assert.True(RunUntil(() => gs.isLoginOver() && serverListMgr.Ins.setCurServerID(1) != null));
			Assert.Equal(0, gs.selectServer(1));
			Assert.True(gs.ask_me_enter_gameServer());
			Assert.True(RunUntil(() => order.Contains("init")));

			Assert.Equal(0, code);
			Assert.Equal(new[] { "info", "init" }, order);
			Assert.NotEqual(0, gs.curPlayerInfo.player_id);
			Assert.Equal(gs.curPlayerInfo.player_id, gs.curPlayerInfo.world_id); // only the "info" sync item carries world_id
			Assert.False(packMgr.Ins.checkExistPackItem());
		}
	}
}
