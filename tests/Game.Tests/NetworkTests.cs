using System;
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
	readonly string oldServer = Environment.GetEnvironmentVariable(Launcher.Setting);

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
		Environment.SetEnvironmentVariable(Launcher.Setting, oldServer);
		speakSys.Ins.is_first_enter_world = false;
		packMgr.Ins.clearAll();
		bsWebRequestManager.GetInstance().clear();
		Soltato.NetService.Instance.Close();
		UnityHost.Reset();
	}

	internal static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// Frames at the player's pace until done, for at most a few seconds.
	internal static bool RunUntil(Func<bool> done, double seconds = 5)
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
			Environment.SetEnvironmentVariable(Launcher.Setting, "127.0.0.1:" + port);
			speakSys.Ins.is_first_enter_world = true; // no chat gate
			GameDataFiles.Build(Path.Combine(AppContext.BaseDirectory, "Data"), Application.persistentDataPath);
			SdkJavaSide.Register("tnet", "secret");
			SDKMSG sdk = new GameObject("SDKMSG").AddComponent<SDKMSG>();
			sdk.LoginSussParams = new[] { "secret", "tnet", "dev" };
			sdk.Acc = "tnet";
			gameServerLinker gs = gameServerLinker.Ins;
			List<string> order = new List<string>();
			int code = int.MinValue;
			gs.netPackItemCallBackList["net_update_playerInfo"] = (r, d, p) => order.Add("info");
			gs.netPackItemCallBackList["net_get_playerInfo"] = (r, d, p) => { order.Add("init"); code = r; };

			serverListMgr.Ins.dic_servers.Clear(); // a list from an earlier test names another port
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
			Assert.Equal(1, gs.heartPackOpen); // the "troop" sync item reached bsTeamMgr, which turns the heartbeat on
			Assert.False(packMgr.Ins.checkExistPackItem());
		}
	}

	// A game server in the test: answers each post with {"r":0,"res":[{"r":0,"d":{"n":<its number>}}]}, except the numbers
	// it holds, which it never answers.
	sealed class PackServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly HashSet<int> hold;
		public readonly List<string> Posts = new List<string>();
		public readonly string Url;

		public PackServer(params int[] hold)
		{
			this.hold = new HashSet<int>(hold);
			Url = "http://127.0.0.1:" + FreePort() + "/index.php/Request/unpack/";
			listener.Prefixes.Add(Url);
			listener.Start();
			new Thread(Loop) { IsBackground = true }.Start();
		}

		void Loop()
		{
			while (true)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { return; }
				var form = System.Web.HttpUtility.ParseQueryString(new StreamReader(ctx.Request.InputStream).ReadToEnd());
				int n;
				lock (Posts) { Posts.Add(form["M"] + "/" + form["A"]); n = Posts.Count; }
				if (hold.Contains(n)) continue;
				byte[] body = Encoding.UTF8.GetBytes("{\"r\":0,\"res\":[{\"r\":0,\"d\":{\"n\":" + n + "}}]}");
				ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.Close();
			}
		}

		public void Dispose() { listener.Abort(); }
	}

	static packItem Pack(string m, string a, List<string> replies)
	{
		packItem p = new packItem { id = packMgr.Ins.applyPackID(), M = m, A = a, P = "" };
		p.setCallBack((code, d, pack) => replies.Add(pack.A + ":" + code + ":" + (d.Contains("n") ? d["n"] : "-")));
		return p;
	}

	[Fact]
	public void ASecondPackOfAKindWaitingOrInFlightIsRefused()
	{
		using (PackServer srv = new PackServer())
		{
			gameServerLinker.Ins.cur_gameUrl = srv.Url;
			List<string> replies = new List<string>();
			Assert.Equal(net_msg_id_define.NM_OK, packMgr.Ins.limitSendPack(Pack("Tower", "rank", replies)));
			Assert.Equal(net_msg_id_define.NM_REPERT_SEND_PACK, packMgr.Ins.limitSendPack(Pack("Tower", "rank", replies))); // in flight
			Assert.Equal(net_msg_id_define.NM_OK, packMgr.Ins.limitSendPack(Pack("Tower", "start", replies)));
			Assert.Equal(net_msg_id_define.NM_REPERT_SEND_PACK, packMgr.Ins.limitSendPack(Pack("Tower", "start", replies))); // waiting
			Assert.Equal(net_msg_id_define.NM_OK, packMgr.Ins.limitSendPack(Pack("tower", "start", replies))); // the compare is exact
			Assert.True(RunUntil(() => !packMgr.Ins.checkExistPackItem()));
			// The refused packs are never posted nor called back; the others go one at a time, in order.
			Assert.Equal(new[] { "rank:0:1", "start:0:2", "start:0:3" }, replies);
			Assert.Equal(net_msg_id_define.NM_OK, packMgr.Ins.limitSendPack(Pack("Tower", "rank", replies))); // answered: it may go again
		}
	}

	[Fact]
	public void APackWhosePostTimesOutIsSentAgainUntilItsSendTimesRunOut()
	{
		using (PackServer srv = new PackServer(1, 3, 4))
		{
			gameServerLinker.Ins.cur_gameUrl = srv.Url;
			bsWebRequestManager.GetInstance().timeOut = 0.5f;
			List<string> replies = new List<string>();
			packMgr.Ins.limitSendPack(Pack("Tower", "rank", replies));
			Assert.True(RunUntil(() => replies.Count == 1));
			Assert.Equal("rank:0:2", replies[0]); // the second post's reply

			packMgr.Ins.max_send_times = 2;
			packMgr.Ins.limitSendPack(Pack("Tower", "start", replies));
			Assert.True(RunUntil(() => replies.Count == 2));
			Assert.Equal("start:" + net_msg_id_define.NM_TIMEOUT + ":-", replies[1]);
			Assert.Equal(new[] { "Tower/rank", "Tower/rank", "Tower/start", "Tower/start" }, srv.Posts);
			Assert.False(packMgr.Ins.checkExistPackItem());
		}
	}

	[Fact]
	public void AReplyWhoseHandlerThrewIsNotHandedToTheNextPack()
	{
		using (PackServer srv = new PackServer())
		{
			gameServerLinker.Ins.cur_gameUrl = srv.Url;
			List<string> replies = new List<string>();
			packItem search = Pack("Friend", "search", replies);
			search.setCallBack((code, d, pack) => { replies.Add("search:" + d["n"]); throw new InvalidOperationException("handler fault"); });
			packMgr.Ins.limitSendPack(search);
			Assert.True(RunUntil(() => replies.Count == 1));
			// bsWebRequestManager keeps the request whose callback threw and hands its reply again next frame.
			packMgr.Ins.limitSendPack(Pack("Mail", "list", replies));
			Assert.True(RunUntil(() => !packMgr.Ins.checkExistPackItem()));
			Assert.Equal(new[] { "search:1", "list:0:2" }, replies);
		}
	}

	// The shop after sign-in: the stand-in refuses each order unpaid (2), and a refused order (on-sale too) ends the purchase.
	[Fact]
	public void APurchaseAfterARefusedOneIsSentAndAgainAnsweredUnpaid()
	{
		using (StartTests.SignIn("buyer"))
		{
			List<int> codes = new List<int>();
			gameServerLinker.Ins.netPackItemCallBackList["do_android_in_app_purchase"] = (r, d, p) => codes.Add(r);
			gameServerLinker.Ins.netPackItemCallBackList["do_iosyy_in_app_purchase"] = (r, d, p) => codes.Add(-r);
			for (int i = 1; i <= 2; i++)
			{
				IAPManager.Ins.InitOnSale(1, "dev");
				Assert.True(RunUntil(() => codes.Count == 3 * i - 2));
				IAPManager.Ins.InitBuyDiamond(1);
				IAPIosYy.Ins.go_iosyy_in_app_purchase(1);
				Assert.True(RunUntil(() => codes.Count == 3 * i));
			}
			Assert.Equal(new[] { 2, 2, -2, 2, 2, -2 }, codes);
			Assert.Equal(0, gameServerLinker.Ins.curPlayerInfo.diamond);
		}
	}

	// Sign-up from the running program: a confirmation other than the password is refused and registers nothing.
	[Fact]
	public void SignUpWithAMismatchedConfirmationIsRefused()
	{
		using (StartTests.SignIn("member"))
		{
			List<int> codes = new List<int>();
			gameServerLinker.Ins.netMsgCallBackList["do_sign_new_email"] = (text, r, error) => codes.Add(r);
			gameServerLinker.Ins.ask_sign_new_email("newcomer", "secret", "secrets");
			Assert.True(RunUntil(() => codes.Count == 1));
			gameServerLinker.Ins.ask_sign_new_email("newcomer", "secret", "secret");
			Assert.True(RunUntil(() => codes.Count == 2));
			Assert.Equal(new[] { net_msg_id_define.NM_SUCC_NEWEMAIL_ERR_EXIST, net_msg_id_define.NM_OK }, codes);
		}
	}

	// Sign-in and the game server's login, with the servers gone: each is posted packMgr's send times, then its listener
	// gets the error.
	[Fact]
	public void SignInAndEnteringTheGameServerEndInAnErrorOnceTheirPostsRunOut()
	{
		StartTests.SignIn("member").Dispose();
		bsWebRequestManager.GetInstance().timeOut = 0.2f;
		List<int> codes = new List<int>();
		gameServerLinker.Ins.netMsgCallBackList["do_email_signin"] = (text, r, error) => codes.Add(r);
		gameServerLinker.Ins.netMsgCallBackList["do_me_enter_gameServer"] = (text, r, error) => codes.Add(r);
		Assert.True(gameServerLinker.Ins.ask_me_enter_gameServer());
		Assert.True(RunUntil(() => codes.Count == 1));
		gameServerLinker.Ins.ask_email_signin("member", "secret");
		Assert.True(RunUntil(() => codes.Count == 2));
		Assert.Equal(new[] { -1, net_msg_id_define.NM_HTTP_ERROR }, codes);
	}

	// The gateway's frame of a compressed message: varint length, then the envelope {byCmd, byParam, seq, bitmask 1, zlib data}.
	static byte[] Frame(uint cmd, uint param, uint seq, object message)
	{
		MemoryStream body = new MemoryStream();
		ProtoBuf.Serializer.NonGeneric.Serialize(body, message);
		ForwardNullUserEvtarel_CS env = new ForwardNullUserEvtarel_CS { byCmd = cmd, byParam = param, seq = seq, bitmask = 1,
			data = ZlibCodec.Encode(body.ToArray()) };
		MemoryStream frame = new MemoryStream();
		ProtoBuf.Serializer.SerializeWithLengthPrefix(frame, env, ProtoBuf.PrefixStyle.Base128);
		return frame.ToArray();
	}

	[Fact]
	public void NetServiceFramesWhatItSendsAndDispatchesWhatItReceives()
	{
		TcpListener gate = new TcpListener(IPAddress.Loopback, 0);
		gate.Start();
		try
		{
			TCPProtocol.Instance.ToString(); // the object whose Update runs NetService.Run
			bool? connected = null;
			Soltato.NetService.Instance.Connect("127.0.0.1", ((IPEndPoint)gate.LocalEndpoint).Port, ok => connected = ok);
			using (TcpClient peer = gate.AcceptTcpClient())
			{
				peer.ReceiveTimeout = 5000;
				Assert.True(RunUntil(() => connected != null));
				Assert.True(connected.Value);
				string token = new string('7', 64);
				UserLoginTokenLoginUserEvtarel_C login = new UserLoginTokenLoginUserEvtarel_C { accountid = 9, tokenmd5 = token };
				Assert.True(Soltato.NetService.Instance.Send(login));
				login.accountid = 10;
				Assert.True(Soltato.NetService.Instance.Send(login));
				Assert.False(Soltato.NetService.Instance.Send(new packItem())); // no message number

				NetworkStream s = peer.GetStream();
				var first = ProtoBuf.Serializer.DeserializeWithLengthPrefix<ForwardNullUserEvtarel_CS>(s, ProtoBuf.PrefixStyle.Base128);
				var second = ProtoBuf.Serializer.DeserializeWithLengthPrefix<ForwardNullUserEvtarel_CS>(s, ProtoBuf.PrefixStyle.Base128);
				// The first packet of a connection: flag 16, never compressed; later bodies over 32 bytes: zlib, flag 1.
				Assert.Equal(new uint[] { 2, 7, 1, 16 }, new[] { first.byCmd, first.byParam, first.seq, first.bitmask });
				Assert.Equal(9ul, ProtoBuf.Serializer.Deserialize<UserLoginTokenLoginUserEvtarel_C>(new MemoryStream(first.data)).accountid);
				Assert.Equal(new uint[] { 2, 7, 2, 1 }, new[] { second.byCmd, second.byParam, second.seq, second.bitmask });
				login = ProtoBuf.Serializer.Deserialize<UserLoginTokenLoginUserEvtarel_C>(new MemoryStream(ZlibCodec.Decode(second.data)));
				Assert.Equal(new object[] { 10ul, token }, new object[] { login.accountid, login.tokenmd5 });

				// A compressed reply arriving in two pieces is dispatched once whole, to TCPProtocol's handler.
				string ip = "127.0.0.1/" + new string('x', 60);
				byte[] reply = Frame(2, 19, 41, new ReturnClientIPLoginUserEvtarel_S { pstrip = ip });
				s.Write(reply, 0, 5);
				s.Flush();
				UnityHost.Run(3);
				Assert.NotEqual(ip, Soltato.UserData.ClientIP);
				s.Write(reply, 5, reply.Length - 5);
				Assert.True(RunUntil(() => Soltato.UserData.ClientIP == ip));
				Assert.Equal(41u, Soltato.NetService.Instance.MsgSeq);

				// A GameCmd message, numbered by its category (ClientCommand_LogonUserCmd 104) and its Param, reaches its
				// handler: the gateway's encryption notice is answered with the token login, whose token is hashed.
				Soltato.UserData.token = "gate-key";
				reply = Frame(104, 1, 42, new GameCmd.stSetEncdecLogonUserCmd { enctype = 3 });
				s.Write(reply, 0, reply.Length);
				Assert.True(RunUntil(() => Soltato.NetService.Instance.MsgSeq == 42));
				var third = ProtoBuf.Serializer.DeserializeWithLengthPrefix<ForwardNullUserEvtarel_CS>(s, ProtoBuf.PrefixStyle.Base128);
				Assert.Equal(new uint[] { 2, 7 }, new[] { third.byCmd, third.byParam });
				login = ProtoBuf.Serializer.Deserialize<UserLoginTokenLoginUserEvtarel_C>(new MemoryStream(third.bitmask == 1 ? ZlibCodec.Decode(third.data) : third.data));
				Assert.Equal(GALLERA.MD5.ComputeHashString(login.accountid.ToString() + login.logintempid + login.timestamp + "gate-key"), login.tokenmd5);
			}
		}
		finally
		{
			Soltato.UserData.token = string.Empty;
			gate.Stop();
		}
	}

	// Every protocol message of the game assembly: an empty one written and read back as its own type.
	[Fact]
	public void EveryProtoContractOfTheGameSerialisesAndParses()
	{
		List<string> failed = new List<string>();
		foreach (Type t in typeof(packMgr).Assembly.GetTypes())
		{
			if (!t.IsDefined(typeof(ProtoBuf.ProtoContractAttribute), false) || t.IsAbstract || t.IsGenericTypeDefinition) continue;
			try
			{
				MemoryStream ms = new MemoryStream();
				ProtoBuf.Serializer.NonGeneric.Serialize(ms, Activator.CreateInstance(t));
				ms.Position = 0;
				Assert.IsType(t, ProtoBuf.Serializer.NonGeneric.Deserialize(t, ms));
			}
			catch (Exception e)
			{
				failed.Add(t.FullName + ": " + e.Message);
			}
		}
		Assert.Empty(failed);
	}
}
