using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using BelvoDor;
using Cmd;
using UnityEngine;
using Xunit;
using ZendaVo.Util;

// Online PVP rooms over the gateway stand-in: the versus panel's room job, the lock-step frames carrying a move both
// ways, a match against a second program, and the matching asks. The program is one player; the other is a second
// program in a process of its own (the program's managers are single instances over the one static Unity stand-in,
// so a second program can't run in this process), or a client in this test (Partner) speaking the gateway's
// protocol as the program does.
public class RoomTests
{
	const int Room = 21;

	// The versus panel: a wrong partner field and an empty room number stop at the panel's messages; with a room
	// number the program logs in, enters the room, hears of both players and starts the match on the start notice.
	[Fact]
	public void PanelEntersTheRoomAndTheStartNoticeBeginsTheMatch()
	{
		Match("room", p =>
		{
			p.Partners.GetChild("Partner2").GetComponent<UIInput>().value = "1036,5";
			p.OnItemClick(p.Btn_LinkServer);
			Assert.Equal("第2个伙伴的格式错误！", p.Lab_ErrorContent.text);
			p.Partners.GetChild("Partner2").GetComponent<UIInput>().value = "1036,5,5";
			p.OnItemClick(p.Btn_LinkServer);
			Assert.Equal("请输入房间号！", p.Lab_ErrorContent.text);
		}, partner =>
		{
			// Both heard of both; the owner is the first in, the partner's roles are the opponent's.
			Assert.True(PVPManager.Instance.IsRoomOwner);
			Assert.Equal(Room, PVPManager.Instance.m_iRoomID);
			Assert.Equal((int)partner.Uid, PVPManager.Instance.mOpponentInfo.m_iUID);
			Assert.Equal(2, PVPManager.Instance.mOpponentRoleDataList.Count);
			Assert.Equal(4, PVPManager.Instance.mMyRoleDataList.Count);
			Assert.True(SystemSwitch.IsNetWork);
			Assert.False(GameNetManager.Instance.isOpenDisConnectWork());
			Assert.Equal((int)TollgateType.PVP, TollgateAI.sm_iType);
			lock (partner.Messages)
			{
				Assert.Equal(2, partner.Messages.FindAll(m => m.Contains("\"type\":4")).Count);
			}
			// The room list panel shows the gateway's rooms on its buttons; a tap on one asks to enter that room.
			RoomPanel list = PvpContent.RoomListPanel();
			UnityHost.Step();
			list.ReqRoomList();
			Assert.True(NetworkTests.RunUntil(() => list.roomList.Count > 0, 5));
			int shown = list.roomList.FindIndex(r => r.roomId == Room);
			list.RoomBtnClick(list.btnRoomArray[shown]);
			Assert.Equal((ulong)Room, list.m_uRoomID);
			// A lost link: TcpManager's next request reconnects to the gateway and logs in again with the room's login.
			TCPProtocol.Instance.bReconnect = false;
			TcpManager.instance().DoAskMatchingPVP(new TcpMsg.AskMatchingPVP());
			Assert.True(NetworkTests.RunUntil(() => TCPProtocol.Instance.bReconnect, 5));
		});
	}

	// In the fight each side's move goes out in its turn package and comes back to both in the relayed frames: the
	// program's move reaches the partner and is run here when its turn comes back, the partner's move is run on its role.
	[Fact]
	public void RelayedFramesCarryAMoveBothWays()
	{
		Match("frames", null, partner =>
		{
			Assert.True(NetworkTests.RunUntil(() => GameDriver.Instance != null && GameDriver.Instance.LockStepTurnID > 10, 60));
			List<KeyValuePair<RoleLogic, Vector3>> moves = new List<KeyValuePair<RoleLogic, Vector3>>();
			Action<RoleLogic, Vector3> onMove = (r, v) => moves.Add(new KeyValuePair<RoleLogic, Vector3>(r, v));
			EventDispatcher.AddEventListener(Events.RoleEvents.MoveTo, onMove);
			try
			{
				RoleLogic mine = null, theirs = null;
				foreach (RoleLogic r in GameWorld.Instance.Partners.Values) if (mine == null && !r.IsRoleDead() && r.m_iRoleID > 1000 && r.m_iRoleID < 2000) mine = r;
				foreach (RoleLogic r in GameWorld.Instance.Enemies.Values) if (theirs == null && !r.IsRoleDead() && r.m_iRoleID > 1000 && r.m_iRoleID < 2000) theirs = r;
				Assert.NotNull(mine);
				Assert.NotNull(theirs);
				int sent = GameDriver.Instance.LockStepTurnID;
				mine.MoveTo(new Vector3(3, 0, 4), true);
				Assert.Empty(moves); // not run before its turn comes back
				partner.Turn(MsgTypes.MSG_PLAYERMOVE_REQ, new PlayerMoveReq { m_iBattleID = theirs.m_iBattleID, mTargetPosition = new MyVector3(7, 0, 8), userMove = 1 });
				Assert.True(NetworkTests.RunUntil(() => moves.Exists(m => m.Key == mine && m.Value == new Vector3(3, 0, 4))
					&& moves.Exists(m => m.Key == theirs && m.Value == new Vector3(7, 0, 8)), 10));
				Assert.True(GameDriver.Instance.LockStepTurnID > sent);
				Assert.True(SpinWait.SpinUntil(() => { lock (partner.Frames) return partner.Frames.Exists(f => f.Contains("\"type\":7") && f.Contains("m_iBattleID\\\":" + mine.m_iBattleID)); }, 2000));
			}
			finally
			{
				EventDispatcher.RemoveEventListener(Events.RoleEvents.MoveTo, onMove);
			}
		});
	}

	// A skill cast at a point comes in the partner's turn package and turns the caster from where it stands toward the
	// point. No hero of the usual line-up has such an active skill, so the partner brings the guide warrior (3071),
	// whose Whirl (300001) is a Self skill and so is cast at a point.
	[Fact]
	public void ACastAtAPointTurnsTheCasterTowardThePoint()
	{
		Match("cast", null, partner =>
		{
			Assert.True(NetworkTests.RunUntil(() => GameDriver.Instance != null && GameDriver.Instance.LockStepTurnID > 10, 60));
			RoleLogic theirs = null;
			foreach (RoleLogic r in GameWorld.Instance.Enemies.Values) if (theirs == null && r.m_iRoleID == 3071) theirs = r;
			Vector3 from = Vector3.zero, faced = Vector3.zero; // where the caster stood and faced as the cast came in
			Action<string, RoleLogic, object[]> onCast = (e, r, a) =>
			{
				if (r != theirs) return;
				from = r.transform.position;
				faced = (Quaternion)typeof(MovableEntity).GetField("mPlayerDistRot", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(r) * Vector3.forward;
			};
			EventDispatcher.AddEventListener(Events.RoleAIEvents.PlayerUseSkill, onCast);
			try
			{
				theirs.mActiveSkillList.Find(s => s.mSkillRunData.id_od == 300001).mCoolDownAge = 0;
				Vector3 target = theirs.transform.position + new Vector3(-20, 0, 0);
				partner.Turn(MsgTypes.MSG_USESKILL_REQ, new UseSkillReq { m_iUserBattleID = theirs.m_iBattleID, m_iSkillID = 300001, mTargetPosition = new MyVector3(target.x, target.y, target.z) });
				Assert.True(NetworkTests.RunUntil(() => faced != Vector3.zero, 10));
				Assert.True(Vector3.Angle(faced, new Vector3(target.x - from.x, 0, target.z - from.z)) < 1, faced.ToString());
			}
			finally
			{
				EventDispatcher.RemoveEventListener(Events.RoleAIEvents.PlayerUseSkill, onCast);
			}
		}, "3071,5,5", "1002,5,5");
	}

	// The matching tap: TcpManager's own link to the gateway logs in, and the matching ask and its stop are both
	// answered with 0, so neither is left to be sent again.
	[Fact]
	public void MatchingAndItsStopAreAnsweredOverTcpManagersOwnLink()
	{
		List<string> answers = new List<string>();
		using (StartTests.SignIn("match"))
		{
			TcpManager.instance().addACallBackMsg("DoRepMatchingPVP", (r, s) => answers.Add("matching " + r));
			TcpManager.instance().addACallBackMsg("DoReqStopMatchingPVP", (r, s) => answers.Add("stop " + r));
			try
			{
				PvpContent.Match();
				Assert.True(TcpManager.instance().bFirstConnect);
				Assert.True(NetworkTests.RunUntil(() => answers.Count == 2, 10));
				Assert.Equal(new[] { "matching 0", "stop 0" }, answers);
				Assert.Null(TcpMsgDaemon.instance().GetMsg(true));
			}
			finally
			{
				TcpManager.instance().RemoveCallBackMsg("DoRepMatchingPVP");
				TcpManager.instance().RemoveCallBackMsg("DoReqStopMatchingPVP");
				TcpManager.LogOutClear();
			}
		}
	}

	// Against a second program (the example in a process of its own, on this test's stand-ins), the match runs here
	// on the relayed turns and the other program's roles walk (its leader stands while its shield holds,
	// RoleLogic.isOnPvpBossMode, as its own program shows it), to the match's end.
	[Fact]
	public void TheOtherProgramsRolesWalkInTheMatchToItsEnd()
	{
		BattleTests.LeaveEarlierBattle();
		StringBuilder output = new StringBuilder();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Process other = null;
		using (StartTests.SignIn("first"))
		{
			try
			{
				// The second program on this test's stand-ins.
				Enter(() => other = LanTests.StartExample(output, null, "second", "secret", "3000", "room", Room.ToString()), null);
				Assert.True(NetworkTests.RunUntil(() => GameDriver.Instance != null && GameDriver.Instance.LockStepTurnID > 5, 20));
				RoleLogic theirs = null;
				foreach (RoleLogic r in GameWorld.Instance.Enemies.Values) if (theirs == null && r.m_iRoleID > 1000 && r.m_iRoleID < 2000 && r.m_iFlagPvpBoss < 1) theirs = r;
				Vector3 at = theirs.mRootGameObject.transform.position;
				Assert.True(NetworkTests.RunUntil(() => theirs.mRootGameObject.transform.position != at, 5), output.ToString());
				// Both reach the match's end, and Arena/end answers each (an online room's end names no arena room).
				Console.SetOut(log);
				Assert.True(NetworkTests.RunUntil(() => log.ToString().Contains("HotPatchMain: arena over"), 120), log.ToString());
				Assert.True(SpinWait.SpinUntil(() => { lock (output) return output.ToString().Contains("HotPatchMain: arena over"); }, 10000), output.ToString());
				Assert.DoesNotContain("DoReqPVPOver error", log.ToString() + output);
			}
			finally
			{
				Console.SetOut(console);
				if (other != null)
				{
					other.Kill();
					other.WaitForExit();
				}
				SystemSwitch.IsNetWork = false;
				TcpMsgDaemon.instance().clear();
			}
		}
	}

	// The program signed in, the panel's tap into the room (after what wrong taps the test plays first), the
	// partner's entry once the program owns the room, until the start notice has loaded the PVP scene; then play.
	static void Match(string account, Action<Panel_Login> before, Action<Partner> play, params string[] roles)
	{
		BattleTests.LeaveEarlierBattle(); // as a program starts: no roles of an earlier test's battle or guide
		using (StartTests.SignIn(account))
		using (Partner partner = new Partner())
		{
			try
			{
				Enter(() => partner.Enter(Room, roles.Length > 0 ? roles : new[] { "1001,5,5", "1002,5,5" }), before);
				play(partner);
			}
			finally
			{
				SystemSwitch.IsNetWork = false; // as the match's end (PVPManager.PVPOver) leaves it for the next battle
				TcpManager.LogOutClear(); // no request of this match is resent, nor a later one sent on its link
			}
		}
	}

	static void Enter(Action second, Action<Panel_Login> before)
	{
		PVPManager.Instance.mMyInfo = new PVPInfo();
		PVPManager.Instance.mOpponentInfo = new PVPInfo();
		PVPManager.Instance.mHttpRoom = string.Empty; // as a program starts: no arena room of an earlier test's practice
		Panel_Login panel = PvpContent.RoomPanel();
		UnityHost.Step();
		if (before != null)
		{
			before(panel);
		}
		panel.RoomID.GetComponent<UIInput>().value = Room.ToString();
		panel.OnItemClick(panel.Btn_LinkServer);
		Assert.True(NetworkTests.RunUntil(() => PVPManager.Instance.mMyInfo.m_bIsRoomOwner, 10));
		second();
		Assert.True(NetworkTests.RunUntil(() => GameObject.Find("Loader") != null, 60));
	}

	// The other player: logs in on the platform stand-in, enters the room through the gateway, says it is in the
	// battle on the start notice, keeps what the gateway sends and sends turn packages of its own.
	sealed class Partner : IDisposable
	{
		readonly TcpClient client = new TcpClient();
		public readonly List<string> Messages = new List<string>();
		public readonly List<string> Frames = new List<string>();
		public ulong Uid;
		uint seq;

		public void Enter(int room, params string[] roles)
		{
			GALLERA.Net.JsonHttp http = new GALLERA.Net.JsonHttp(ServerAddress.Map("http://203.0.113.10:7000/httplogin"), 803, 302);
			Evtarel.WebSocketForwardUserEvtarel_S gateway = null;
			http.Login(r => http.SendAsync<Evtarel.WebSocketForwardUserEvtarel_S>(new Evtarel.WebSocketForwardUserEvtarel_C { accountid = ulong.Parse(r.uid) }, g => gateway = g), null);
			Assert.True(NetworkTests.RunUntil(() => gateway != null, 10));
			Uid = gateway.accountid;
			string[] address = gateway.gatewayurltcp.Substring(6).Split(':');
			client.Connect(address[0], int.Parse(address[1]));
			uint now = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			Send(2, 7, new UserLoginTokenLoginUserEvtarel_C { accountid = Uid, timestamp = now, tokenmd5 = GALLERA.MD5.ComputeHashString(Uid + "0" + now + http.PlatKey) });
			Rpc(MsgTypes.MSG_ENTERROOM_REQ, new EnterRoomReq { m_iRoomID = room, mRoleInfoList = new List<string>(roles) });
			new Thread(Read) { IsBackground = true }.Start();
		}

		public void Turn(int type, object message)
		{
			TurnPackage turn = new TurnPackage();
			turn.mRPCPackageList.Add(new RPCPackage { type = (byte)type, msg = XConvert.ToJson(message) });
			Send(1, 18, new RequestUpFrameSyncNullUserEvtarel_C { data = Json("Cmd.TurnPackage", turn) });
		}

		void Rpc(int type, object message)
		{
			Send(3, 1, new UserJsMessageForwardUserEvtarel_CS { msg = Json("Cmd.RPCPackage", new RPCPackage { type = (byte)type, msg = XConvert.ToJson(message) }) });
		}

		static string Json(string type, object data)
		{
			return GALLERA.Json.Serialize(new Dictionary<string, object> { { "do", type }, { "data", data } });
		}

		void Send(uint cmd, uint param, object message)
		{
			MemoryStream body = new MemoryStream();
			ProtoBuf.Serializer.NonGeneric.Serialize(body, message);
			ForwardNullUserEvtarel_CS package = new ForwardNullUserEvtarel_CS { byCmd = cmd, byParam = param, seq = ++seq, data = body.ToArray() };
			lock (client)
			{
				ProtoBuf.Serializer.SerializeWithLengthPrefix(client.GetStream(), package, ProtoBuf.PrefixStyle.Base128);
			}
		}

		void Read()
		{
			try
			{
				ForwardNullUserEvtarel_CS package;
				while ((package = ProtoBuf.Serializer.DeserializeWithLengthPrefix<ForwardNullUserEvtarel_CS>(client.GetStream(), ProtoBuf.PrefixStyle.Base128)) != null)
				{
					MemoryStream data = new MemoryStream(package.data ?? new byte[0]);
					if (package.byCmd == 3 && package.byParam == 1)
					{
						string msg = ProtoBuf.Serializer.Deserialize<UserJsMessageForwardUserEvtarel_CS>(data).msg;
						lock (Messages) Messages.Add(msg);
						if (msg.Contains("\"type\":5"))
						{
							Send(3, 1, new UserJsMessageForwardUserEvtarel_CS { msg = Json("TcpMsg.AskPVPBattleGoGoGo", new TcpMsg.AskPVPBattleGoGoGo()) });
						}
					}
					else if (package.byCmd == 1 && package.byParam == 17)
					{
						foreach (FrameSyncData d in ProtoBuf.Serializer.Deserialize<BroadListFrameSyncNullUserEvtarel_S>(data).datalist)
						{
							lock (Frames) Frames.Add(d.data);
						}
					}
				}
			}
			catch (Exception) { }
		}

		public void Dispose()
		{
			client.Close();
		}
	}
}
