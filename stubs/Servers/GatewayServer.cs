// Stand-in for the platform login (HTTP "httplogin": platform token, zone list, zone choice, gateway address) and the
// TCP gateway of the online PVP rooms, on loopback. The gateway reads the client's packets (a varint length, then a
// protobuf ForwardNullUserEvtarel_CS {byCmd: module 1 Null, 2 Login, 3 Forward; byParam: the message's number in it;
// data, zlib-compressed when bitmask has 1}), checks the login token, answers the heartbeat, keeps the rooms (enter,
// the notices of both players, the start notice, the start of the fight once both have entered the battle, the list
// of the rooms' numbers), answers the matching asks and their stops and, once the room owner starts the frame sync,
// relays every turn package the room's players sent to all of them at the frame interval. It knows no game rule.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using ProtoBuf;

namespace Servers
{
	public sealed class GatewayServer : IDisposable
	{
		const uint Null = 1, Login = 2, Forward = 3;

		readonly string host;
		readonly TcpListener listener;
		readonly IDisposable next;
		readonly Random random = new Random();
		// uid -> platform key, given by the platform login and part of the gateway token.
		readonly Dictionary<ulong, string> keys = new Dictionary<ulong, string>();
		readonly Dictionary<int, Room> rooms = new Dictionary<int, Room>();
		readonly List<TcpClient> clients = new List<TcpClient>();
		ulong lastUid = 10000;

		class Player
		{
			public Stream Stream;
			public ulong Uid;
			public Room Room;
			public bool Fighting;
			public uint Seq;
		}

		class Room
		{
			public int Id;
			public List<Player> Players = new List<Player>();
			public List<string> Roles = new List<string>();
			public List<FrameData> Pending = new List<FrameData>();
			public Timer Relay;
			public uint Frame;
		}

		[ProtoContract]
		class Package
		{
			[ProtoMember(1)] public uint byCmd;
			[ProtoMember(2)] public uint byParam;
			[ProtoMember(3)] public uint seq;
			[ProtoMember(5)] public byte[] data;
			[ProtoMember(7)] public uint bitmask;
		}

		[ProtoContract]
		class TokenLogin
		{
			[ProtoMember(3)] public ulong accountid;
			[ProtoMember(4)] public ulong logintempid;
			[ProtoMember(5)] public uint timestamp;
			[ProtoMember(6)] public string tokenmd5;
		}

		[ProtoContract]
		class LoginFail
		{
			[ProtoMember(1)] public int retcode;
			[ProtoMember(2)] public string desc;
		}

		[ProtoContract]
		class Tick
		{
			[ProtoMember(1)] public ulong requesttime;
			[ProtoMember(2)] public ulong mytime;
		}

		[ProtoContract]
		class JsMessage
		{
			[ProtoMember(1)] public string msg;
		}

		[ProtoContract]
		class StartFrameSync
		{
			[ProtoMember(1)] public uint msec;
		}

		[ProtoContract]
		class FrameUp
		{
			[ProtoMember(1)] public string data;
		}

		[ProtoContract]
		class FrameData
		{
			[ProtoMember(1)] public ulong tempid;
			[ProtoMember(2)] public string data;
		}

		[ProtoContract]
		class FrameList
		{
			[ProtoMember(1)] public uint framenum;
			[ProtoMember(2)] public List<FrameData> datalist = new List<FrameData>();
		}

		// The gateway on a free port of host; the platform login answers on the HTTP stand-in. Disposing stops the
		// gateway and the relays, then next.
		public static GatewayServer Start(string host, LoopbackServers http, IDisposable next)
		{
			GatewayServer s = new GatewayServer(host, next);
			s.listener.Start();
			http.PlatformLogin = s.Http;
			ChatServer.Accept(s.listener, s.rooms, s.clients, s.Serve);
			return s;
		}

		GatewayServer(string host, IDisposable next)
		{
			this.host = host;
			this.next = next;
			listener = new TcpListener(IPAddress.Parse(host), 0);
		}

		public void Dispose()
		{
			listener.Stop();
			lock (rooms)
			{
				foreach (Room r in rooms.Values) if (r.Relay != null) r.Relay.Dispose();
				foreach (TcpClient c in clients) c.Close();
			}
			if (next != null) next.Dispose();
		}

		string Gateway { get { return host + ":" + ((IPEndPoint)listener.LocalEndpoint).Port; } }

		// The platform login's requests: the form's "do" names the request, "data" is its JSON.
		string Http(NameValueCollection form)
		{
			JsonObject data = new JsonObject();
			ulong uid;
			ulong.TryParse(form["uid"], out uid);
			string type = form["do"] ?? string.Empty;
			switch (type.Substring(type.LastIndexOf('.') + 1))
			{
				case "PlatTokenLogin":
					string key = Convert.ToHexString(RandomNumberGenerator.GetBytes(8));
					lock (rooms) keys[uid = ++lastUid] = key;
					data = new JsonObject { ["uid"] = uid.ToString(), ["sid"] = "s" + uid, ["unigame_plat_key"] = key,
						["unigame_plat_login"] = "guest" + uid, ["unigame_plat_login_life"] = 3600, ["timezone_offset"] = 0 };
					break;
				case "RequestZoneList":
					data["gameid"] = uint.Parse(form["gameid"]);
					data["zonelist"] = new JsonArray(new JsonObject { ["gameid"] = uint.Parse(form["gameid"]), ["zoneid"] = 302, ["zonename"] = "PVP" });
					break;
				case "RequestSelectZone":
					data = new JsonObject { ["gatewayurl"] = Gateway, ["uid"] = uid };
					break;
				case "WebSocketForwardUserEvtarel_C":
					data = new JsonObject { ["accountid"] = uid, ["logintempid"] = 0, ["tokenid"] = 0,
						["gatewayurl"] = Gateway, ["gatewayurltcp"] = "tcp://" + Gateway };
					break;
				default:
					return new JsonObject { ["do"] = form["do"], ["errno"] = 404, ["data"] = "unknown request" }.ToJsonString();
			}
			return new JsonObject { ["do"] = form["do"], ["errno"] = 0, ["data"] = data }.ToJsonString();
		}

		void Serve(TcpClient c)
		{
			Player p = new Player { Stream = c.GetStream() };
			try
			{
				Package package;
				while ((package = Serializer.DeserializeWithLengthPrefix<Package>(p.Stream, PrefixStyle.Base128)) != null)
				{
					byte[] data = package.data ?? new byte[0];
					if ((package.bitmask & 1) != 0)
						using (ZLibStream z = new ZLibStream(new MemoryStream(data), CompressionMode.Decompress))
						using (MemoryStream plain = new MemoryStream())
						{
							z.CopyTo(plain);
							data = plain.ToArray();
						}
					if (!Handle(p, package.byCmd, package.byParam, new MemoryStream(data)))
						break;
				}
			}
			catch (Exception) { }
			Leave(p);
			c.Close();
		}

		// False ends the connection.
		bool Handle(Player p, uint cmd, uint param, Stream body)
		{
			if (cmd == Login && param == 7) // UserLoginTokenLoginUserEvtarel_C
			{
				TokenLogin login = Serializer.Deserialize<TokenLogin>(body);
				string key;
				lock (rooms) keys.TryGetValue(login.accountid, out key);
				// The client's paths join the token with the temp id, or leave a temp id of 0 out.
				string a = login.accountid.ToString(), t = login.timestamp.ToString();
				if (key == null || (login.tokenmd5 != Md5(a + login.logintempid + t + key) && !(login.logintempid == 0 && login.tokenmd5 == Md5(a + t + key))))
				{
					Send(p, Login, 5, new LoginFail { retcode = 1, desc = "bad token" });
					return false;
				}
				p.Uid = login.accountid;
				return true;
			}
			if (p.Uid == 0)
				return true; // nothing before the login
			if (cmd == Null && param == 1) // TickRequestNullUserEvtarel_CS
				Send(p, Null, 2, new Tick { requesttime = Serializer.Deserialize<Tick>(body).requesttime, mytime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
			else if (cmd == Null && param == 16) // StartFrameSyncNullUserEvtarel_CS
				StartRelay(p, Serializer.Deserialize<StartFrameSync>(body).msec);
			else if (cmd == Null && param == 18) // RequestUpFrameSyncNullUserEvtarel_C
			{
				string data = Serializer.Deserialize<FrameUp>(body).data;
				lock (rooms) if (p.Room != null) p.Room.Pending.Add(new FrameData { tempid = p.Uid, data = data });
			}
			else if (cmd == Forward && param == 1) // UserJsMessageForwardUserEvtarel_CS: {"do": type, "data": message}
				Js(p, JsonNode.Parse(Serializer.Deserialize<JsMessage>(body).msg) as JsonObject);
			return true;
		}

		void Js(Player p, JsonObject m)
		{
			JsonObject data = m["data"] as JsonObject;
			switch ((string)m["do"])
			{
				case "Cmd.RPCPackage":
					if ((int)data["type"] == 1) // MSG_ENTERROOM_REQ
						Enter(p, JsonNode.Parse((string)data["msg"]) as JsonObject);
					break;
				case "TcpMsg.AskPVPBattleGoGoGo":
					// The fight starts once both players are in the battle.
					lock (rooms)
					{
						p.Fighting = true;
						if (p.Room != null && p.Room.Players.Count == 2 && p.Room.Players.TrueForAll(x => x.Fighting))
							foreach (Player x in p.Room.Players)
								Js(x, "TcpMsg.RoomPVPBattleGoGoGo", new JsonObject { ["roomId"] = p.Room.Id });
					}
					break;
				case "TcpMsg.AskMatchingPVP":
				case "TcpMsg.AskStopMatchingPVP":
				case "TcpMsgRank.AskMatchingPVP":
				case "TcpMsgRank.AskStopMatchingPVP":
					// Matching and its stop are answered (ReqMatchingPVP, ReqStopMatchingPVP) with iRet 0; no match is made.
					Js(p, ((string)m["do"]).Replace(".Ask", ".Req"), new JsonObject { ["iRet"] = 0 });
					break;
				case "Cmd.UserLeaveRoomCmd_C":
					Leave(p);
					break;
				case "Cmd.UserRoomListRoomCmd_CS":
					JsonArray list = new JsonArray();
					lock (rooms) foreach (int id in rooms.Keys) list.Add(new JsonObject { ["roomId"] = id });
					Js(p, "Cmd.UserRoomListRoomCmd_CS", new JsonObject { ["roomList"] = list });
					break;
			}
		}

		// A player enters the room of that number with the role list: both hear of every player in the room (the
		// first in is its owner); with two in, both get the start notice with the shared seed.
		void Enter(Player p, JsonObject req)
		{
			int id = (int)req["m_iRoomID"];
			lock (rooms)
			{
				Room r;
				if (!rooms.TryGetValue(id, out r))
					rooms[id] = r = new Room { Id = id };
				if (r.Players.Count >= 2 || p.Room != null)
					return;
				p.Room = r;
				r.Players.Add(p);
				r.Roles.Add(req["mRoleInfoList"].ToJsonString());
				for (int i = 0; i < r.Players.Count; i++)
					foreach (Player to in r.Players)
						if (to == p || i == r.Players.Count - 1)
							Rpc(to, 4, new JsonObject { ["m_iUID"] = (int)r.Players[i].Uid, ["m_iRoomID"] = id, ["m_bIsRoomOwner"] = i == 0,
								["mRoleInfoList"] = JsonNode.Parse(r.Roles[i]) });
				if (r.Players.Count == 2)
				{
					int seed = random.Next(1, int.MaxValue);
					foreach (Player to in r.Players)
						Rpc(to, 5, new JsonObject { ["m_iSeed"] = seed });
				}
			}
		}

		// The owner starts the frame sync: every msec a frame with the turn packages sent since the last one.
		void StartRelay(Player p, uint msec)
		{
			lock (rooms)
			{
				Room r = p.Room;
				if (r == null || r.Relay != null || r.Players[0] != p)
					return;
				r.Relay = new Timer(_ =>
				{
					lock (rooms)
					{
						FrameList frame = new FrameList { framenum = ++r.Frame, datalist = r.Pending };
						r.Pending = new List<FrameData>();
						foreach (Player to in r.Players)
							Send(to, Null, 17, frame);
					}
				}, null, msec, msec);
			}
		}

		void Leave(Player p)
		{
			lock (rooms)
			{
				Room r = p.Room;
				if (r == null)
					return;
				r.Players.Remove(p);
				p.Room = null;
				if (r.Players.Count == 0)
				{
					if (r.Relay != null) r.Relay.Dispose();
					rooms.Remove(r.Id);
				}
			}
		}

		// A lock-step message (Cmd.RPCPackage {type, msg: the message's JSON}) through the JSON tunnel.
		void Rpc(Player to, int type, JsonObject msg)
		{
			Js(to, "Cmd.RPCPackage", new JsonObject { ["type"] = type, ["msg"] = msg.ToJsonString() });
		}

		void Js(Player to, string type, JsonObject data)
		{
			Send(to, Forward, 1, new JsMessage { msg = new JsonObject { ["do"] = type, ["data"] = data }.ToJsonString() });
		}

		static void Send(Player to, uint cmd, uint param, object message)
		{
			MemoryStream body = new MemoryStream();
			Serializer.NonGeneric.Serialize(body, message);
			lock (to)
			{
				try
				{
					Serializer.SerializeWithLengthPrefix(to.Stream, new Package { byCmd = cmd, byParam = param, seq = ++to.Seq, data = body.ToArray() }, PrefixStyle.Base128);
				}
				catch (Exception) { }
			}
		}

		static string Md5(string s)
		{
			return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant();
		}
	}
}
