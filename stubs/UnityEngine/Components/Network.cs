// Stand-in for Unity (UnityEngine): the legacy Network / NetworkView API as a plain TCP transport on loopback between
// running programs. InitializeServer listens and Connect reaches it; the connect events go to every MonoBehaviour;
// Network.Instantiate makes the prefab (named by its Resources path) on every peer, late joiners included; an RPC calls
// the method of that name on the receiving peer's object of the same view (a view made by Network.Instantiate goes
// by its number, one on a scene object by the object's name). Socket threads only queue what arrives; it is handled
// at the start of a frame, on the frame loop.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }
	public enum RPCMode { Server = 0, Others = 1, All = 2 }
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }
	public enum NetworkConnectionError { NoError = 0, ConnectionFailed = 15, CreateSocketOrThreadFailure = -2 }

	public struct NetworkPlayer
	{
		internal int m_Index;
		internal string m_IP;
		internal NetworkPlayer(int index, string ip) { m_Index = index; m_IP = ip; }
		public string ipAddress { get { return m_IP ?? "0.0.0.0"; } }
		public string externalIP { get { return "UNASSIGNED_SYSTEM_ADDRESS"; } }
		public override string ToString() { return m_Index.ToString(); }
	}

	public struct NetworkMessageInfo { }

	public static class Network
	{
		// An open connection: the server holds one per client (its player), a client one to the server (player 0).
		sealed class Peer
		{
			public TcpClient Socket;
			public NetworkPlayer Player;
		}

		static readonly ConcurrentQueue<Action> s_Arrived = new ConcurrentQueue<Action>();
		static readonly List<Peer> s_Peers = new List<Peer>();
		// The server's record of the instantiations so far (owner, message), sent to each player that joins.
		static readonly List<(int owner, byte[] message)> s_Buffered = new List<(int, byte[])>();
		static TcpListener s_Listener;
		static TcpClient s_Connecting;
		static NetworkPeerType s_PeerType;
		static NetworkPlayer s_Player;
		static int s_NextPlayer, s_NextView;

		static Network() { UnityHost.FrameStarted += Pump; }

		public static NetworkPeerType peerType { get { return s_PeerType; } }
		public static float sendRate { get; set; } = 15f;
		public static bool isServer { get { return s_PeerType == NetworkPeerType.Server; } }
		public static NetworkPlayer player { get { return s_Player; } }

		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			TcpClient socket = new TcpClient();
			s_Connecting = socket;
			s_PeerType = NetworkPeerType.Connecting;
			Task.Run(() => socket.Connect(IP, remotePort)).ContinueWith(t => s_Arrived.Enqueue(() => Reached(socket, IP, t.Exception)));
			return NetworkConnectionError.NoError;
		}

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, listenPort);
			try { listener.Start(connections); }
			catch (SocketException e)
			{
				Debug.LogWarning("Network.InitializeServer: " + e.Message);
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			s_Listener = listener;
			s_PeerType = NetworkPeerType.Server;
			s_Player = new NetworkPlayer(0, IPAddress.Loopback.ToString());
			s_NextPlayer = 1;
			new Thread(() => Accept(listener)) { IsBackground = true }.Start();
			s_Arrived.Enqueue(() => Broadcast("OnServerInitialized", null));
			return NetworkConnectionError.NoError;
		}

		public static bool HavePublicAddress() { return false; }

		// Closes every connection; the host hears OnDisconnectedFromServer too, while it is still the server.
		public static void Disconnect()
		{
			NetworkPeerType was = s_PeerType;
			foreach (Peer peer in s_Peers) peer.Socket.Close();
			s_Peers.Clear();
			s_Buffered.Clear();
			s_Listener?.Stop();
			s_Listener = null;
			s_Connecting?.Close();
			s_Connecting = null;
			if (was == NetworkPeerType.Server || was == NetworkPeerType.Client) Broadcast("OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
			s_PeerType = NetworkPeerType.Disconnected;
			s_Player = new NetworkPlayer();
		}

		// Made here and on every peer; the receivers' copies get OnNetworkInstantiate as this one does.
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			byte[] message = Message(w =>
			{
				w.Write("inst");
				w.Write(s_Player.m_Index);
				w.Write(s_Player.m_Index + "." + s_NextView++);
				w.Write(UnityHost.PrefabPath((GameObject)prefab));
				foreach (float f in new[] { position.x, position.y, position.z, rotation.x, rotation.y, rotation.z, rotation.w }) w.Write(f);
			});
			if (s_PeerType == NetworkPeerType.Server) s_Buffered.Add((s_Player.m_Index, message));
			foreach (Peer peer in s_Peers) Send(peer, message);
			BinaryReader r = new BinaryReader(new MemoryStream(message));
			r.ReadString();
			return Made(r);
		}

		public static void RemoveRPCs(NetworkPlayer playerToRemove) { s_Buffered.RemoveAll(b => b.owner == playerToRemove.m_Index); }

		public static void DestroyPlayerObjects(NetworkPlayer playerToDestroy)
		{
			foreach (Object o in UnityHost.AllLive(typeof(NetworkView), true))
				if (((NetworkView)o).m_Key != null && ((NetworkView)o).m_Owner == playerToDestroy.m_Index) Object.Destroy(((NetworkView)o).gameObject);
		}

		// An RPC with its one argument (the game's RPCs take one string): run here for All, sent on for the others (a
		// client's RPC to All or Others goes to the server, which runs it and passes it on to the other clients).
		internal static void RPC(NetworkView view, string name, RPCMode mode, object[] args)
		{
			byte[] message = RpcMessage(view, name, mode != RPCMode.Server, args);
			if (mode == RPCMode.All || (mode == RPCMode.Server && isServer)) Call(view.Key, name, args.Length > 0 ? (string)args[0] : "");
			foreach (Peer peer in s_Peers)
				if (mode != RPCMode.Server || peer.Player.m_Index == 0) Send(peer, message);
		}

		internal static void RPC(NetworkView view, string name, NetworkPlayer target, object[] args)
		{
			if (target.m_Index == s_Player.m_Index) Call(view.Key, name, args.Length > 0 ? (string)args[0] : "");
			foreach (Peer peer in s_Peers)
				if (peer.Player.m_Index == target.m_Index) Send(peer, RpcMessage(view, name, false, args));
		}

		static byte[] RpcMessage(NetworkView view, string name, bool passOn, object[] args)
		{
			return Message(w =>
			{
				w.Write("rpc");
				w.Write(view.Key);
				w.Write(name);
				w.Write(passOn);
				w.Write(args.Length > 0 ? (string)args[0] : "");
			});
		}

		// ----- on the frame loop -----
		static void Pump()
		{
			while (s_Arrived.TryDequeue(out Action handle))
			{
				try { handle(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}

		static void Broadcast(string name, object arg)
		{
			foreach (Object o in UnityHost.AllLive(typeof(MonoBehaviour), false)) Messages.Call(o, name, arg, false);
		}

		// The client's socket reached the server (or failed to); it is connected once the server has numbered it.
		static void Reached(TcpClient socket, string ip, Exception error)
		{
			if (socket != s_Connecting) { socket.Close(); return; }
			s_Connecting = null;
			if (error != null)
			{
				Debug.LogWarning("Network.Connect: " + error.GetBaseException().Message);
				s_PeerType = NetworkPeerType.Disconnected;
				return;
			}
			Open(socket, new NetworkPlayer(0, ip));
		}

		// On the server, a client's connection: it gets its player number and the objects instantiated so far.
		static void Joined(TcpListener listener, TcpClient socket)
		{
			if (listener != s_Listener) { socket.Close(); return; }
			Peer peer = Open(socket, new NetworkPlayer(s_NextPlayer++, ((IPEndPoint)socket.Client.RemoteEndPoint).Address.ToString()));
			Send(peer, Message(w => { w.Write("player"); w.Write(peer.Player.m_Index); w.Write(peer.Player.m_IP); }));
			foreach (var b in s_Buffered) Send(peer, b.message);
			Broadcast("OnPlayerConnected", peer.Player);
		}

		static void Receive(Peer peer, byte[] message)
		{
			if (!s_Peers.Contains(peer)) return;
			BinaryReader r = new BinaryReader(new MemoryStream(message));
			switch (r.ReadString())
			{
				case "player":
					s_Player = new NetworkPlayer(r.ReadInt32(), r.ReadString());
					s_PeerType = NetworkPeerType.Client;
					Broadcast("OnConnectedToServer", null);
					break;
				case "inst":
					Made(r);
					if (isServer) s_Buffered.Add((peer.Player.m_Index, message));
					PassOn(peer, message);
					break;
				case "rpc":
					string key = r.ReadString(), name = r.ReadString();
					bool passOn = r.ReadBoolean();
					Call(key, name, r.ReadString());
					if (passOn) PassOn(peer, message);
					break;
			}
		}

		// The server hands what one client sent on to the other clients.
		static void PassOn(Peer from, byte[] message)
		{
			if (isServer)
				foreach (Peer peer in s_Peers.ToArray())
					if (peer != from) Send(peer, message);
		}

		static void Lost(Peer peer)
		{
			if (!s_Peers.Remove(peer)) return;
			peer.Socket.Close();
			if (isServer)
			{
				Broadcast("OnPlayerDisconnected", peer.Player);
				return;
			}
			bool connected = s_PeerType == NetworkPeerType.Client;
			s_PeerType = NetworkPeerType.Disconnected;
			s_Player = new NetworkPlayer();
			if (connected) Broadcast("OnDisconnectedFromServer", NetworkDisconnection.LostConnection);
		}

		static GameObject Made(BinaryReader r)
		{
			int owner = r.ReadInt32();
			string key = r.ReadString();
			GameObject prefab = Resources.Load<GameObject>(r.ReadString());
			Vector3 position = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
			GameObject go = (GameObject)Object.Instantiate(prefab, position, new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle()));
			NetworkView view = go.GetComponent<NetworkView>();
			view.m_Key = key;
			view.m_Owner = owner;
			Messages.Send(go, "OnNetworkInstantiate", new NetworkMessageInfo());
			return go;
		}

		static void Call(string key, string name, string arg)
		{
			foreach (Object o in UnityHost.AllLive(typeof(NetworkView), true))
				if (((NetworkView)o).Key == key)
				{
					Messages.Send(((NetworkView)o).gameObject, name, arg);
					return;
				}
			Debug.LogWarning("RPC " + name + ": no NetworkView " + key);
		}

		// ----- socket threads and the wire: each message is its length, then its bytes -----
		static Peer Open(TcpClient socket, NetworkPlayer player)
		{
			Peer peer = new Peer { Socket = socket, Player = player };
			s_Peers.Add(peer);
			new Thread(() => Read(peer)) { IsBackground = true }.Start();
			return peer;
		}

		static void Accept(TcpListener listener)
		{
			try
			{
				while (true)
				{
					TcpClient socket = listener.AcceptTcpClient();
					s_Arrived.Enqueue(() => Joined(listener, socket));
				}
			}
			catch (Exception) { } // the listener was stopped
		}

		static void Read(Peer peer)
		{
			try
			{
				BinaryReader r = new BinaryReader(peer.Socket.GetStream());
				while (true)
				{
					byte[] message = r.ReadBytes(r.ReadInt32());
					s_Arrived.Enqueue(() => Receive(peer, message));
				}
			}
			catch (Exception) { s_Arrived.Enqueue(() => Lost(peer)); }
		}

		static byte[] Message(Action<BinaryWriter> write)
		{
			MemoryStream m = new MemoryStream();
			write(new BinaryWriter(m));
			return m.ToArray();
		}

		static void Send(Peer peer, byte[] message)
		{
			try
			{
				BinaryWriter w = new BinaryWriter(peer.Socket.GetStream());
				w.Write(message.Length);
				w.Write(message);
				w.Flush();
			}
			catch (Exception) { } // the reader reports the lost connection
		}
	}

	public class NetworkView : Behaviour
	{
		internal string m_Key;	// set on the objects Network.Instantiate makes
		internal int m_Owner;	// the instantiating player's number; a scene object's view is the server's (0)
		internal string Key { get { return m_Key ?? gameObject.name; } }
		public bool isMine { get { return m_Owner == Network.player.m_Index; } }
		public void RPC(string name, RPCMode mode, params object[] args) { Network.RPC(this, name, mode, args); }
		public void RPC(string name, NetworkPlayer target, params object[] args) { Network.RPC(this, name, target, args); }
	}
}
