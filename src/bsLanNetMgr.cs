/*
 * Runs a LAN session over Unity's legacy Network API through a single persistent manager object.
 * The public calls only set flags (goOnNet, isServer, serverIP, relinkToServer), and Update reads
 * Network.peerType each frame to start a server, connect as a client or disconnect. When a session
 * comes up, the network callbacks spawn a networked player prefab. Its bsLanNetPlayerDispatch
 * component records itself here as netMine or netNotMine. The send methods pass strings through
 * netMine's dispatch component, so they can only be used after that spawn. A dropped client
 * retries every relinkTime seconds, up to relinkTimes attempts.
 */
using UnityEngine;

public class bsLanNetMgr : MonoBehaviour 
{
	public static bsLanNetMgr Inst = null;
	/// <summary>
	/// Lazy accessor: finds or creates the "LanNetObj" object, then adds a NetworkView and this
	/// component to it and runs init. The NetworkView is added first so that startPlayerConnect's
	/// GetComponent&lt;NetworkView&gt;() finds one.
	/// </summary>
	public static bsLanNetMgr inst
    {
        get
        {
            if (Inst == null)
            {
                GameObject obj = GameObject.Find("LanNetObj");
                if (obj == null)
                {
                    obj = new GameObject("LanNetObj");
                    GameObject.DontDestroyOnLoad(obj);
                }

                NetworkView view = obj.AddComponent<NetworkView>();

                Inst = obj.AddComponent<bsLanNetMgr>();

                if (Inst != null)
                {
                    Inst.init();
                }
            }
            return Inst;
        }
    }

	public int isServer = 0;					// 定义是否是主机

	public int relinkToServer = 0;				// 定义是否重新连接服务器	

	public int Port = 60002;		

	public string serverIP = string.Empty;    			// 定义客户端要连接的IP地址

	public NetworkPlayer mClientPlayer;			// 当前

	public GameObject netMine = null;

	public GameObject netNotMine = null;
	
	private int relinkTimes = 10;				// 定义断线的话重连服务器的次数限制

	private int relinkTimesAge = 0;             // 定义当前重连次数

	private float relinkTime = 12;              // 定义断线的话重连的间隔时间

	private float relinkAge = 0;                // 定义重连的时间基准
	
	private GameObject netPlayerPreb = null;

	private int goOnNet = 0;					// 定义是否开始尝试服务器连接

	// inst初始化
	public void init ()
	{
		Network.sendRate = 60;						// 客户端每秒向服务器发送的信息次数

		// The prefab is loaded once here; networkStartGame checks it for null before spawning.
		netPlayerPreb = resourceBundleMgr.myInst.GetPrefabModel("Other/netPlayerPreb");

		netMine = null;
		netNotMine = null;

		goOnNet = 0;
		relinkToServer = 0;

		relinkTimesAge = 0;
		relinkAge = 0;
	}

	//2、创建服务器
	public void serverBuildRoom(bool _connect)
	{
		if(_connect)				// 执行连接
		{
			goOnNet = 1;			// 要开始尝试连接

			isServer = 1;			// 标志为服务器
		}
		else						// 断开连接
		{
			// Disconnecting only sets goOnNet while this peer is a server; Update then routes to
			// OnServering, which performs the disconnect.
			if(Network.peerType == NetworkPeerType.Server)
			{
				goOnNet = 1;
			}
		}
	}
	
	// 3、创建客户端
	public void clientConnectToRoom(bool _connect, string _IP) 
	{
		if(_connect)				// 执行连接
		{
			goOnNet = 1;			// 要开始尝试连接

			isServer = 0;			// 标志为客户端

			serverIP = _IP;			// 要连入的服务器IP
		}
		else						// 断开连接
		{
			if(Network.peerType == NetworkPeerType.Client)
			{
				goOnNet = 1;
			}
		}
	}
	
	/// <summary>
	/// 手动触发开始对话
	/// </summary>
	public bool startPlayerConnect ()
	{
		if(isServer == 1 && Network.peerType == NetworkPeerType.Server)
		{
			GetComponent<NetworkView>().RPC("networkStartGame", RPCMode.All, "goGame!");

			return true;
		}

		return false;
	}

	/// <summary>
	/// 断线情况下的重新连接
	/// </summary>
	public void tryClientRelinkToServer ()
	{
		relinkToServer = 1;

		// Backdates relinkAge by one interval so the first retry fires at once. At time 100
		// relinkAge becomes 88, and on the next frame (say 100.02) timeT is 12.02, which exceeds
		// 12.
		relinkAge = Time.realtimeSinceStartup - relinkTime;
	}

	// 断线或其它情况下的清空
	public void clearNet ()
	{
		// isServer picks which disconnect request to raise. The request only sets goOnNet; the
		// actual disconnect happens on a later Update.
		if(isServer == 1)
		{
			serverBuildRoom(false);
		}
		else
		{
			clientConnectToRoom(false, string.Empty);
		}

		if(netMine != null)
		{
			GameObject.Destroy(netMine);
		}

		if(netNotMine != null)
		{
			GameObject.Destroy(netNotMine);
		}

		netMine = null;
		netNotMine = null;

		serverIP = string.Empty;

		relinkToServer = 0;
		relinkAge = 0;
	}

	private void Update()
	{
        // 服务器
		if(isServer == 1)
		{
			switch(Network.peerType)
			{
				case NetworkPeerType.Disconnected:				// 没有连接
					StartServer();
					break;

				case NetworkPeerType.Server:					// 已经连接
					OnServering();
					break;

				case NetworkPeerType.Client:
					break;

				case NetworkPeerType.Connecting:
					break;
			}
		}
		// 客户端
		else
		{
			// 判断是否是在执行重连服务器
			if(relinkToServer > 0)
			{
				// The attempt counter limits retries. With relinkTimes at 10, attempts 1 through
				// 10 reconnect and the 11th clears relinkToServer instead.
				float timeT = Time.realtimeSinceStartup - relinkAge;

				if(timeT > relinkTime)
				{
					relinkTimesAge ++;
					relinkAge = Time.realtimeSinceStartup;

					if(relinkTimesAge > relinkTimes)
					{
						relinkToServer = 0;
					}
					else
					{
						// This sets goOnNet, so if the peer is still Disconnected, the switch
						// below calls StartClient in the same frame.
						clientConnectToRoom(true, serverIP);
					}
				}
			}

			switch(Network.peerType)
			{
				case NetworkPeerType.Disconnected:				// 没有连接
					StartClient();
					break;

				case NetworkPeerType.Server:						
					break;

				case NetworkPeerType.Client:					// 已经连接
					OnConnecting();
					break;
					
				case NetworkPeerType.Connecting:
					break;
			}
		}
    }

	//5、启动客户端
	private void StartClient()
	{
		// goOnNet is cleared whether or not Connect succeeds, so a failed attempt is only repeated
		// through the relink timer.
		if(goOnNet > 0)
		{
			NetworkConnectionError error;

			error = Network.Connect(serverIP, Port);
			
			Debuger.Log("NetWork错误日志" + error);

			goOnNet = 0;
		}
	}

	// 客户端调用（用于断线的判定）
	private void OnConnecting()
	{
		// While connected as a client, a raised goOnNet means a disconnect request from
		// clientConnectToRoom(false) or clearNet.
		if(goOnNet > 0)
		{
			Network.Disconnect();

			isServer = 0;

			goOnNet = 0;
		}
	}

	//4、启动服务器
	private void StartServer()
	{
		if (goOnNet > 0) 
		{
			// NAT punch-through is requested only when this machine has no public address.
			bool useNat = !Network.HavePublicAddress();

			NetworkConnectionError error;

			// Allows up to 12 incoming connections on Port.
			error = Network.InitializeServer(12, Port, useNat);
			
			Debuger.Log("NetWork错误日志" + error);

			goOnNet = 0;

			if(error == NetworkConnectionError.NoError)				// 没有出错
			{
				// On Windows, serverIP records the local address; on other platforms it records
				// the external one.
				if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
				{
					serverIP = Network.player.ipAddress;
				}
				else
				{
					serverIP = Network.player.externalIP;					// 外网
				}
			}
		}
	}

	/// <summary>
	/// 服务器断线的处理
	/// </summary>
	private void OnServering()
	{
		if(goOnNet > 0)
		{
			Network.Disconnect();
			
			isServer = 0;
			
			goOnNet = 0;
		}
	}

	void OnDestroy()
	{
	}

	// 在Cilent端监测与server断开连接的状态    10、清空连接  
	void OnDisconnectedFromServer(NetworkDisconnection info) 
	{
		if (Network.isServer)
		{
			Debuger.Log("Local server connection disconnected");
		}
		else
		{
			// 销毁对象
			if(netMine != null)
			{
				GameObject.Destroy(netMine);
				netMine = null;
			}
			
			if(netNotMine != null)
			{
				GameObject.Destroy(netNotMine);
				netNotMine = null;
			}

			if(info == NetworkDisconnection.LostConnection)
			{
				Debuger.Log("Lost connection to the server");
			}
			else
			{
				Debuger.Log("Successfully diconnected from the server");
			}
		}
	}

	// 有客户端连入服务器（8）
	void OnPlayerConnected(NetworkPlayer player) 
	{
		// Only the most recent connecting player is kept; SendNetInfoToClient always targets this
		// one.
		mClientPlayer = player;

		Debuger.LogError("有玩家连入：IP地址：" + player.ipAddress);
		GameNetManager.Instance.OnPlayerConnected(player);
	}

	// 服务器端初始化完成
	void OnServerInitialized() 
	{
		// 生成对象
		GameObject netPlayer = (GameObject)Network.Instantiate(netPlayerPreb, Vector3.zero, Quaternion.identity, 0);
		// Each spawned player object registers itself as netMine or netNotMine in
		// bsLanNetPlayerDispatch.OnNetworkInstantiate.
		GameObject.DontDestroyOnLoad(netPlayer);
	}

	// 客户端连入服务器成功  7 
	void OnConnectedToServer() 
	{
		// 生成对象
		GameObject netPlayer = (GameObject)Network.Instantiate(netPlayerPreb, Vector3.zero, Quaternion.identity, 0);
		GameObject.DontDestroyOnLoad(netPlayer);

		GameNetManager.Instance.OnConnectedToServer();

		Debuger.LogError("成功连接服务器！");
	}

	// 客户端掉线 
	void OnPlayerDisconnected(NetworkPlayer player) 
	{
		Debuger.Log("Clean up after player " + player);

		// Clears the departed player's buffered RPCs and its networked objects, so later joiners
		// do not receive them.
		Network.RemoveRPCs(player);
		Network.DestroyPlayerObjects(player);
	}

	/*
	 * 用于游戏的启动的接口
	 */
	[RPC]
	public void networkStartGame(string levelName) 
	{
		// Spawns only if this peer has no own player yet, so a repeated start message does not add
		// a second one.
		if(netPlayerPreb != null && netMine == null)
		{
			GameObject netPlayer = (GameObject)Network.Instantiate(netPlayerPreb, Vector3.zero, Quaternion.identity, 0);
			GameObject.DontDestroyOnLoad(netPlayer);
		}
	}

    // service->client 或 client->service
    public void sendNetInfo (string content)
    {
		// 如果是服务器
		if(Network.peerType == NetworkPeerType.Server || Network.peerType == NetworkPeerType.Client)
		{
			// Requires netMine to have been spawned and registered; otherwise there is no dispatch
			// component to forward through.
			netMine.GetComponent<bsLanNetPlayerDispatch>().sendNetInfo(content);
		}
    }

    // client->service
    public void SendNetInfoToServer(string content)
    {
        netMine.GetComponent<bsLanNetPlayerDispatch>().SendNetInfoToServer(content);
    }

    // client->service
    public void SendTurnInfoToServer(string content)
    {
        netMine.GetComponent<bsLanNetPlayerDispatch>().SendTurnInfoToServer(content);
    }

    // service -> all
    public void SendTurnInfoToAll(string content)
    {
        netMine.GetComponent<bsLanNetPlayerDispatch>().SendTurnInfoToAll(content);
    }

    // service->client
    public void SendNetInfoToClient(string content)
    {
        // Sends only to mClientPlayer, the last player that connected to this server.
        netMine.GetComponent<bsLanNetPlayerDispatch>().SendNetInfoToClient(content, mClientPlayer);
    }
}
