/*
 * Contracts for a client network connection and its callbacks. An INetLink connects to an address
 * and port, sends PackageOut messages and reports its connect state. An INetLinkSink receives
 * PackageIn messages and connect, reconnect, disconnect and close events, and has its own Update
 * method. An INetLinkMonitor sees messages in both directions.
 */
namespace Engine
{
	public delegate void ConnectCallback(bool ret);

	public interface INetLink
	{
		int GetLinkID();
		SCOKET_CONNECT_STATE GetState();
		void Connect(string strServerIP, int port);
		void Disconnect();
		bool IsConnected();
		void SendMsg(PackageOut pkg);
		void Destroy();
	}

	public interface INetLinkMonitor
	{
		void OnReceive(PackageIn msg);
		void OnSend(PackageOut msg);
	}

	public interface INetLinkSink
	{
		void OnConnectError(NetWorkError e);
		void OnReConnected();
		void OnReceive(PackageIn msg);
		void OnDisConnect();
		void Update();
		void OnClose();
		ConnectCallback connectCallback { set; }
		uint GetLastMessageIndex();
	}

	internal enum NetCmdType : int
	{
		NetCmd_Null = 0,
		NetCmd_ConnectSuccess = 1,
		NetCmd_ConnectError = 2,
		NetCmd_Recv = 3,
		NetCmd_Close = 4,
		NetCmd_Error = 5,
	}

	public enum NetWorkError : int
	{
		NetWorkError_null = 0,
		NetWorkError_UnConnect = 1,
		NetWorkError_ConnectSuccess = 2,
		NetWorkError_DisConnect = 3,
		NetWorkError_ConnectFailed = 4,
	}

	public enum SCOKET_CONNECT_STATE : int
	{
		/// <summary>
		/// No member is 0, so a default-initialised state matches none of these three.
		/// </summary>
		UNCONNECTED = -1,
		CONNECTED = 1,
		CONNECTE_STOP = 2,
	}
}
