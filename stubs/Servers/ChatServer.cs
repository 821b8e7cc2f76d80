// Stand-in for the game's chat servers (the Pomelo gate, its connector and the chat handler) on loopback, in the line
// protocol of the Pomelo client stand-in: one JSON object a line, {id, route, body} in, {id, body} back, {route, body} pushed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace Servers
{
	public sealed class ChatServer : IDisposable
	{
		/// <summary>The gate's port, fixed in the client (speakSys.thread_create_speak_net).</summary>
		public const int GatePort = 3014;

		readonly string host;
		readonly TcpListener gate, connector;
		readonly IDisposable next;
		// rid ("serverId_room") -> the connections in that room.
		readonly Dictionary<string, HashSet<StreamWriter>> rooms = new Dictionary<string, HashSet<StreamWriter>>();
		readonly List<TcpClient> clients = new List<TcpClient>();

		// The gate on host:3014, the connector on a free port of host. Starts on one machine share the fixed gate port
		// (ReuseAddress); each gate names its own connector. Disposing stops both, then next.
		public static ChatServer Start(string host, IDisposable next)
		{
			ChatServer s = new ChatServer(host, next);
			s.gate.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			s.gate.Start();
			s.connector.Start();
			Accept(s.gate, s.rooms, s.clients, s.Serve);
			Accept(s.connector, s.rooms, s.clients, s.Serve);
			return s;
		}

		ChatServer(string host, IDisposable next)
		{
			this.host = host;
			this.next = next;
			gate = new TcpListener(IPAddress.Parse(host), GatePort);
			connector = new TcpListener(IPAddress.Parse(host), 0);
		}

		public void Dispose()
		{
			gate.Stop();
			connector.Stop();
			lock (rooms) foreach (TcpClient c in clients) c.Close();
			if (next != null) next.Dispose();
		}

		// Serves each connection the listener accepts on a thread of its own, kept in clients (under gate) for the
		// server's stop, until the listener stops; a connection that the stop closed as it came in ends its thread.
		internal static void Accept(TcpListener listener, object gate, List<TcpClient> clients, Action<TcpClient> serve)
		{
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						TcpClient c = listener.AcceptTcpClient();
						lock (gate) clients.Add(c);
						new Thread(() => { try { serve(c); } catch (Exception) { } }) { IsBackground = true }.Start();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		void Serve(TcpClient c)
		{
			StreamWriter writer = new StreamWriter(c.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
			try
			{
				StreamReader reader = new StreamReader(c.GetStream(), Encoding.UTF8);
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					JsonObject msg = JsonNode.Parse(line) as JsonObject;
					JsonObject body = msg["body"] as JsonObject ?? new JsonObject();
					JsonObject reply = Handle((string)msg["route"], body, writer);
					if (msg["id"] != null && reply != null) Write(writer, new JsonObject { ["id"] = (int)msg["id"], ["body"] = reply });
				}
			}
			catch (Exception) { }
			lock (rooms) foreach (HashSet<StreamWriter> members in rooms.Values) members.Remove(writer);
			c.Close();
		}

		JsonObject Handle(string route, JsonObject body, StreamWriter from)
		{
			string rid = (string)body["rid"];
			switch (route)
			{
				case "handshake":
					return new JsonObject { ["code"] = 200 };
				case "gate.gateHandler.queryEntry":
					return new JsonObject { ["code"] = 200, ["host"] = host, ["port"] = ((IPEndPoint)connector.LocalEndpoint).Port };
				case "connector.entryHandler.enter":
					lock (rooms)
					{
						if (!rooms.ContainsKey(rid)) rooms[rid] = new HashSet<StreamWriter>();
						rooms[rid].Add(from);
					}
					return new JsonObject { ["code"] = 200 };
				case "connector.entryHandler.leave":
					lock (rooms) if (rooms.ContainsKey(rid)) rooms[rid].Remove(from);
					return new JsonObject { ["code"] = 200 };
				case "chat.chatHandler.send":
					JsonObject chat = new JsonObject();
					foreach (string key in new[] { "rid", "content", "icon", "nickName", "lvl", "job" })
						chat[key] = body[key] == null ? null : body[key].DeepClone();
					List<StreamWriter> to;
					lock (rooms) to = rooms.ContainsKey(rid) ? new List<StreamWriter>(rooms[rid]) : new List<StreamWriter>();
					// speakSys.other_speak reads the message under "body" of the push's body; a node has one parent, so each push its own copy.
					foreach (StreamWriter w in to) Write(w, new JsonObject { ["route"] = "onChat", ["body"] = new JsonObject { ["body"] = chat.DeepClone() } });
					return null;
			}
			return null;
		}

		static void Write(StreamWriter w, JsonObject msg)
		{
			lock (w)
			{
				try { w.WriteLine(msg.ToJsonString()); } catch (Exception) { }
			}
		}
	}
}
