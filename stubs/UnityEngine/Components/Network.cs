// Stand-in for Unity (UnityEngine): the legacy Network / NetworkView API, never connected: connecting fails and RPCs go nowhere.
using System;

namespace UnityEngine
{
	public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }
	public enum RPCMode { Server = 0, Others = 1, All = 2 }
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }
	public enum NetworkConnectionError { NoError = 0, ConnectionFailed = 15, CreateSocketOrThreadFailure = -2 }

	public struct NetworkPlayer
	{
		public string ipAddress { get { return "0.0.0.0"; } }
		public string externalIP { get { return "UNASSIGNED_SYSTEM_ADDRESS"; } }
	}

	public struct NetworkMessageInfo { }

	public static class Network
	{
		public static NetworkPeerType peerType { get { return NetworkPeerType.Disconnected; } }
		public static float sendRate { get; set; } = 15f;
		public static bool isServer { get { return false; } }
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }

		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			Debug.LogWarning("Network.Connect: no network in this build");
			return NetworkConnectionError.ConnectionFailed;
		}
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			Debug.LogWarning("Network.InitializeServer: no network in this build");
			return NetworkConnectionError.CreateSocketOrThreadFailure;
		}
		public static bool HavePublicAddress() { return false; }
		public static void Disconnect() { }
		// Made here only, like Unity does for the local peer.
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) { return Object.Instantiate(prefab, position, rotation); }
		public static void RemoveRPCs(NetworkPlayer playerToRemove) { }
		public static void DestroyPlayerObjects(NetworkPlayer playerToDestroy) { }
	}

	public class NetworkView : Behaviour
	{
		public bool isMine { get { return true; } }
		public void RPC(string name, RPCMode mode, params object[] args) { }
		public void RPC(string name, NetworkPlayer target, params object[] args) { }
	}
}
