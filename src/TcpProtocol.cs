/*
 * Runs the client's TCP session as one persistent Unity singleton. Init must run first: it stores
 * the HTTP client and takes its message dispatcher, and most later steps read both. ConnectPlat
 * reaches the login server, which returns the client IP and zone list. ConnectGameSever asks the
 * HTTP service for gateway details, builds a signed login message and connects to the gateway,
 * then starts a heartbeat on a timer. Server messages arrive at the attributed handler methods;
 * JSON payloads inside forward messages are decoded and passed to the dispatcher, and frame-sync
 * history is kept per frame number.
 */
using UnityEngine;
using System.Collections;
using GameCmd;
using Engine;
using GameCmd;
using System.Collections.Generic;
using System.Text;
using System;
using GALLERA.Net;
using BelvoDor;

using Protocol = ProtoBuf.IExtensible;

/// <summary>
/// Implements ITimer so TimerAxis can call OnTimer with the timer IDs 1000 and 2000.
/// </summary>
public class TCPProtocol : MonoBehaviour, Engine.Utility.ITimer {
	static TCPProtocol instance;

    /// <summary>
    /// Set by Init. ConnectPlat and ConnectGameSever read its fields directly, so calling them
    /// before Init throws a NullReferenceException.
    /// </summary>
    private GALLERA.Net.JsonHttp jsonHttp;

    public double nettime = 0;
	
	/// <summary>
	/// use for reconnect
	/// </summary>
	private BelvoDor.UserLoginTokenLoginUserEvtarel_C loginMsg;
	
	//是否已登录
	public bool bHasLogin = false;
	
	//是否每秒发一次测试包
	public bool bShowTestTcp = false;
	
	//重连成功状态判断
	public bool bReconnect = false;

    public List<BelvoDor.UserZoneInfo> zoneInfoList = new List<BelvoDor.UserZoneInfo>();
    public uint pingValue = 0;//ping值
	
	//包头定义
	private const string GatewayWrapperName = "Evtarel.UserJsMessageForwardUserEvtarel_CS";

    private System.Text.Encoding encoding = System.Text.Encoding.UTF8;
	bool startReceive = false;
	public uint mframe;

    /// <summary>
    /// Heartbeat handshake flag. Sending a tick request clears it, and any tick reply or tick
    /// request from the server sets it again. If it is still false when the timer fires next, the
    /// link counts as lost.
    /// </summary>
    private bool bSendHeart = true;

    /// <summary>
    /// Frame number to that frame's sync data. The first list stored for a frame is kept, and later
    /// lists for the same frame are ignored.
    /// </summary>
    private Dictionary<uint, List<BelvoDor.FrameSyncData>> dictData = new Dictionary<uint, List<BelvoDor.FrameSyncData>>();

	[GALLERA.Net.Execute]
	public void TestFrame(Cmd.TestFrame cmd)
	{
		Debuger.LogError(cmd.test);
	}

	/// <summary>
	/// Creates the GameObject on first access. AddComponent runs Awake at once, so the object
	/// survives scene loads from then on.
	/// </summary>
	public static TCPProtocol Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject("NetTcpProtocol");
				instance = go.AddComponent<TCPProtocol>();
			}
			return instance;
		}
	}
	
	public bool HasLogin{
		get{
			return bHasLogin;
		}
	}

	void Awake() {		
		GameObject.DontDestroyOnLoad(this);
	}
	
	/// <summary>
	/// Runs the network service once per frame, but only while this component is enabled.
	/// </summary>
	void Update(){
		Soltato.NetService.Instance.Run();
	}

    /// <summary>
    /// Returns 0 before Init. ulong.Parse throws if UID is not a decimal number.
    /// </summary>
    public ulong GetUserID()
    {
        if (jsonHttp != null)
            return ulong.Parse(jsonHttp.UID);
        return 0;
    }
    /// <summary>
    /// 初始化 传入登陆http包
    /// </summary>
    /// <param name="http"></param>
    public void Init(GALLERA.Net.JsonHttp http)
    {
        Soltato.NetService.Instance.Init();
        jsonHttp = http;
        this.Dispatcher = http.Dispatcher;
        // Registering this object with the dispatcher it shares with the HTTP client lets
        // DispatchJsonProto route JSON commands to handlers here.
        Dispatcher.Register(this);
        Dispatcher.StaticRegister(false);
    }

    #region 连接登录服并登录
    public void ConnectPlat()
    {
        System.Uri plat = new System.Uri(jsonHttp.Url); // the platform login that Init was handed
        Soltato.UserData.LoginServerIP = plat.Host;
        Soltato.UserData.LoginServerPort = plat.Port;
        Soltato.NetService.Instance.Connect(Soltato.UserData.LoginServerIP, Soltato.UserData.LoginServerPort, onConnectedLoginServer);
    }

    public void Close()
    {
        Soltato.NetService.Instance.Close();
    }
    /// <summary>
    /// 登录验证
    /// </summary>
    public void Login()
    {
        // Reads Zone here and in the log line below, so a zone must be selected before Login is
        // called.
        BelvoDor.AccountTokenVerifyLoginUserEvtarel_CS m = new BelvoDor.AccountTokenVerifyLoginUserEvtarel_CS
        {
            account = Soltato.UserData.Account,
            gameid = Soltato.UserData.GameID,
            zoneid = Soltato.UserData.Zone.zoneid,
            version = 20150912,
            token = "111111"
        };
        Debug.LogError(string.Format("请求登录区服： {0}({1}), account: {2}", Soltato.UserData.Zone.zonename, Soltato.UserData.Zone.zoneid, Soltato.UserData.Account));
        Soltato.NetService.Instance.Send(m);
    }

    public void onConnectedLoginServer(bool ret)
    {
		// On success it asks for the client IP and the zone list; ExecuteIPLgoin and
		// ExcuteZoneInfo store the replies.
		if (ret) { 
			Soltato.NetService.Instance.Send(new BelvoDor.RequestClientIPLoginUserEvtarel_C());
			Soltato.NetService.Instance.Send(new BelvoDor.RequestUserZoneInfoLoginUserEvtarel_C()
			{
				gameid = Soltato.UserData.GameID
			});
			Debug.Log("连接登录服成功 gameid " + Soltato.UserData.GameID);
        } else {
			Debug.Log("连接登录服失败");
        }
    }
    #endregion
	public void ConnectGameSever(bool bReconect = false){
        Evtarel.WebSocketForwardUserEvtarel_C wsscmd = new Evtarel.WebSocketForwardUserEvtarel_C();
        wsscmd.accountid = ulong.Parse(jsonHttp.UID);
        // The gateway connection starts only inside this response callback, so it waits for the
        // HTTP reply.
        jsonHttp.SendAsync<Evtarel.WebSocketForwardUserEvtarel_S>(wsscmd, (response) =>
        {
            Debug.Log(" create tcp scoket");
			loginMsg = new BelvoDor.UserLoginTokenLoginUserEvtarel_C();
			loginMsg.gameid = jsonHttp.GameID;
			loginMsg.zoneid = jsonHttp.ZoneID;
			loginMsg.accountid = response.accountid;
			loginMsg.logintempid = response.logintempid;
			System.DateTime t0 = System.DateTime.Parse("1970-01-01 00:00:00");
			long ticks = t0.Ticks;
			System.TimeSpan ts = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
			// Whole seconds since the Unix epoch in UTC, truncated, so 1,500,000,000,123 ms
			// becomes 1500000000.
			loginMsg.timestamp = (uint)(ts.TotalMilliseconds / 1000);
			loginMsg.compress = "zlib";
			loginMsg.version = 20150912;

			// Joins the decimal values with no separators, so accountid 42, logintempid 7 and
			// timestamp 100 give "427100" plus PlatKey. When logintempid is 0 it is left out,
			// which gives "42100" plus PlatKey.
			string s2 = response.accountid.ToString() + loginMsg.logintempid.ToString() + loginMsg.timestamp.ToString() + jsonHttp.PlatKey;
			if (loginMsg.logintempid == 0)
			{
				s2 = response.accountid.ToString() + loginMsg.timestamp.ToString() + jsonHttp.PlatKey;
			}

			loginMsg.tokenmd5 = GALLERA.MD5.ComputeHashString(s2);

            string gateway = response.gatewayurl;

			string[] sGateway;
			if (response.gatewayurltcp.Length == 0) // 兼容web策划版
			{
				if (gateway.StartsWith("ws"))
				{
					string s3 = gateway.Substring(gateway.StartsWith("wss") ? 6 : 5);
					int m = s3.IndexOf('/');
					if (m < 0)
						m = s3.Length;
					string s4 = s3.Substring(0, m);
					sGateway = s4.Split(':');
				}
				else
				{
					sGateway = response.gatewayurl.Split(':');
				}
			}
			else
			{
                string s3 = response.gatewayurltcp;
				string s4 = s3.Substring(6);
				sGateway = s4.Split(':');
			}

            Debug.Log("帐号验证成功，准备连接到网关");
			Soltato.UserData.GatewayServerIP = sGateway[0];
			int nPort = 0;
			// If the port does not parse, no connection is tried and nothing is logged. The IP and
			// port are stored before connecting so ReconnectGameSever can reuse them.
			if (int.TryParse(sGateway[1], out nPort)) {
                try
                {
                    Soltato.UserData.GatewayServerPort = nPort;
					Soltato.NetService.Instance.Connect(Soltato.UserData.GatewayServerIP, nPort, onConnectedGameServer);
                }
                catch (System.Exception e)
                {
                    Debug.Log(e.ToString());
                }
            }
        });
		
	}

    /// <summary>
    /// Reconnects to the gateway address saved by the last ConnectGameSever.
    /// </summary>
    private void ReconnectGameSever()
    {
        try
        {
            Soltato.NetService.Instance.Connect(Soltato.UserData.GatewayServerIP, Soltato.UserData.GatewayServerPort, onReConnectedGameServer);
        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
        }
    }
    #region Connect with game server
    void onConnectedGameServer(bool ret)
    {
		if (ret) {
			
			Debug.Log("切换tcpsoket成功连接游戏服成功 gameid " + Soltato.UserData.GameID);
				
			bHasLogin = false;
			bShowTestTcp = true;
			// The login message goes first. The heartbeat and the tick-timeout settings follow on
			// the same connection.
			Soltato.NetService.Instance.Send(loginMsg);

			Instance.StartHeartBeat();
			SetTimetickOut();
		} else {
			Debug.Log("连接游戏服失败");
		}
		
    }

    void onReConnectedGameServer(bool ret)
    {
        if (ret)
        {

            Debug.LogError("  重新连接游戏服成功 gameid " + Soltato.UserData.GameID);
            bHasLogin = false;
            bShowTestTcp = true;
            // Only the first successful reconnect after bReconnect was cleared resends the login,
            // with lastseq set to the network service's current MsgSeq. OnTimer clears bReconnect
            // when a heartbeat is missed, which allows the next resend.
            if (!bReconnect)
            {
                loginMsg.lastseq = Soltato.NetService.Instance.MsgSeq;
                Soltato.NetService.Instance.Send(loginMsg);
            }
            bReconnect = true;
        }
        else
        {
            Debug.LogError("重新连接游戏服失败");
        }
    }
    #endregion
    public bool IsReconnecting {
		get {
			return bReconnect;
		}
	}

    /// <summary>
    /// 计时器回调
    /// </summary>
    /// <param name="uTimerID"></param>
    public void OnTimer(uint uTimerID)
    {
        // Trace for timer 1000: while bSendHeart is true, a firing sends a tick and clears the
        // flag. A reply sets it true again before the next firing. If no reply comes, the next
        // firing logs a disconnect and clears bReconnect, and every later firing does the same
        // until a tick arrives.
        switch (uTimerID)
        {
            case 1000:
                if (bSendHeart)
                {
                    bSendHeart = false;
                    BelvoDor.TickRequestNullUserEvtarel_CS m = new BelvoDor.TickRequestNullUserEvtarel_CS
                    {
                        requesttime = GALLERA.Extensions.ToUnixTime(DateTime.Now)
                    };
                    Soltato.NetService.Instance.Send(m);
                }
                else
                {
                    Debug.LogError("断线了。。。。");
					bReconnect = false;
				}
                break;
            case 2000:
				if (bReconnect)
				{
					// Timer 2000 is stopped once a reconnect has succeeded.
					Engine.Utility.TimerAxis.Instance().KillTimer(2000, this);
                }
                break;
            default:
                break;
        }
    }

    [TcpExecute.Execute]
    public void OnPing(BelvoDor.SetPingTimeNullUserEvtarel_CS cmd)
    {
        pingValue = cmd.pingmsec;
    }

    public void StartHeartBeat()
    {
        // Resets the flag so the first timer firing sends a tick rather than reporting a
        // disconnect.
        bSendHeart = true;
        Engine.Utility.TimerAxis.Instance().SetTimer(1000, 5000, this);
    }

    [TcpExecute.Execute]
    public void Execute(BelvoDor.TickReturnNullUserEvtarel_CS cmd)
    {
        bSendHeart = true;
    }

    [TcpExecute.Execute]
    public void Execute(BelvoDor.TickRequestNullUserEvtarel_CS cmd)
    {
        // A tick request from the server also proves the link is alive. The reply echoes the
        // server's requesttime next to local Unix time.
        bSendHeart = true;
        BelvoDor.TickReturnNullUserEvtarel_CS m = new BelvoDor.TickReturnNullUserEvtarel_CS
        {
			requesttime = cmd.requesttime,
            mytime = GALLERA.Extensions.ToUnixTime(DateTime.Now)
        };
        Soltato.NetService.Instance.Send(m);
    }
    /// <summary>
    /// 设置心跳检测时间
    /// </summary>
    public void SetTimetickOut()
    {
        // Sent once the game-server connection is up, right after the heartbeat starts.
        SetTickTimeoutNullUserEvtarel_CS m = new SetTickTimeoutNullUserEvtarel_CS();
        m.sec = 5;
        m.times = 10;
        Soltato.NetService.Instance.Send(m);
    }
    [TcpExecute.Execute]
    public void OnExecute(BelvoDor.AccountTokenVerifyLoginUserEvtarel_CS cmd)
    {
        Debug.Log("用户认证。。。");
    }

    [TcpExecute.Execute]
    public void ExecuteIPLgoin(BelvoDor.ReturnClientIPLoginUserEvtarel_S cmd)
    {
        Soltato.UserData.ClientIP = cmd.pstrip;
    }

    [TcpExecute.Execute]
    public void ExcuteZoneInfo(BelvoDor.RequestUserZoneInfoLoginUserEvtarel_S cmd)
    {
        Debug.Log("区服信息" + cmd.ToString());
        // Replaces the whole list with the server's reply.
        zoneInfoList = cmd.userzoneinfo;
    }

    /// <summary>
    /// Sends a version check and then a login token. The token's hash covers AccountID,
    /// LoginTempID, timestamp and TokenID, joined with no separators.
    /// </summary>
    static void onConnectedGateServer(bool ret)
    {
		if (ret) {
			Debug.Log("连接网关服成功");

			Soltato.NetService.Instance.Send(new BelvoDor.CheckVersionLoginUserEvtarel_C(){ version = Soltato.UserData.Version});
			BelvoDor.UserLoginTokenLoginUserEvtarel_C loginMsg = new BelvoDor.UserLoginTokenLoginUserEvtarel_C
			{
				gameid = Soltato.UserData.GameID,
				zoneid = Soltato.UserData.zoneid,
				accountid = Soltato.UserData.AccountID,
				logintempid = Soltato.UserData.LoginTempID,
				timestamp = GALLERA.Extensions.ToUnixTime(DateTime.Now)
            };
			loginMsg.tokenmd5 = GALLERA.MD5.ComputeHashString(Soltato.UserData.AccountID.ToString() + Soltato.UserData.LoginTempID.ToString() + loginMsg.timestamp.ToString() + Soltato.UserData.TokenID.ToString());
			Soltato.NetService.Instance.Send(loginMsg);
        }
		else
		{
			Debug.Log("连接网关服失败");
		}
    }

    [TcpExecute.Execute]
    public void Execute(GameCmd.stSetEncdecLogonUserCmd cmd)
    {
        // Only the requested encryption type is logged. The reply is a login message whose hash
        // ends with UserData.token.
        Debug.Log("网关要求的加密方式: " + cmd.enctype);
        BelvoDor.UserLoginTokenLoginUserEvtarel_C loginMsg = new BelvoDor.UserLoginTokenLoginUserEvtarel_C
        {
			gameid = Soltato.UserData.GameID,
            zoneid = Soltato.UserData.zoneid,
            accountid = Soltato.UserData.AccountID,
            logintempid = Soltato.UserData.LoginTempID,
            timestamp = GALLERA.Extensions.ToUnixTime(DateTime.Now)
        };

        loginMsg.tokenmd5 = GALLERA.MD5.ComputeHashString(Soltato.UserData.AccountID.ToString() +Soltato.UserData.LoginTempID.ToString() + loginMsg.timestamp.ToString() + Soltato.UserData.token.ToString());
        Soltato.NetService.Instance.Send(loginMsg);
    }

    [TcpExecute.Execute]
    public void Excute(GameCmd.stSetServerNameLogonUserCmd cmd)
    {
        Debug.Log("##################servername" + cmd.servername);
    }

	[TcpExecute.Execute]
	public void Excute(UserLoginReturnFailLoginUserEvtarel_S cmd)
	{
		Debug.Log("登陆服务器失败");
	}

	#region message
	//发送一条json数据
	public void SendJsonObject(object message)
	{
        // Whatever Serialize returns is sent, including the empty string it returns on failure.
        string message_str = Serialize(message);

        BelvoDor.UserJsMessageForwardUserEvtarel_CS m = new BelvoDor.UserJsMessageForwardUserEvtarel_CS
        {
            msg = message_str
        };
        Soltato.NetService.Instance.Send(m);
        }

        /// <summary>
        /// Produces one of two shapes. Types outside the Evtarel namespace are wrapped as {"do":
        /// fullName, "data": message}. Evtarel types have "cmd_name" inserted after the opening
        /// brace, so Evtarel.Foo serialized as {"a":1} becomes {"cmd_name":"Evtarel.Foo","a":1}.
        /// </summary>
        private static string Serialize(object message)
        {
            string full_name = message.GetType().FullName;
            if (!full_name.StartsWith("Evtarel."))
            {
                return GALLERA.Json.Serialize(new Dictionary<string, object>()
                {
                    {"do", full_name},
                    {"data", message},
                });
            }
            else
            {
                string json_str = GALLERA.Json.Serialize(message);
                if (!json_str.StartsWith("{"))
                {
                    Debug.LogError("[WS SEND ERROR] unsupported message format: " + json_str);
                    return string.Empty;
                }
                return json_str.Insert(1, string.Format("\"cmd_name\":\"{0}\",", full_name));
            }
        }

        /// <summary>
        /// Null until Init assigns it, and DispatchJsonProto needs it.
        /// </summary>
        public GALLERA.Net.MessageDispatcher<object> Dispatcher { get; private set; }

        [TcpExecute.Execute]
        public void ReciveJsMessage(BelvoDor.UserJsMessageForwardUserEvtarel_CS jsMesssage)
        {
            string s = jsMesssage.msg;
            // Incoming forward messages carry JSON in msg, which goes to the same dispatch path
            // used for frame data.
            DispatchJsonProto(s);
        }

        /// <summary>
        /// 解析收到的消息
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        private static List<object> Deserialize(string json)
        {
            try
            {
                List<object> ret = new List<object>();

                Dictionary<string, object> dict = GALLERA.Json.Deserialize<Dictionary<string, object>>(json);
                string full_name;
                full_name = (string)dict["do"];
                if (full_name.Length != 0)
                {
                    string message = GALLERA.Json.Serialize(dict["data"]);
                    object cmd = GALLERA.Json.Deserialize(full_name, message);
                    ret.Add(cmd);
                }

                return ret;
            }
            catch (System.Exception e)
            {
                Debug.LogError("[WS PARSE ERROR] " + e.Message + "\n" + json);
                return null;
            }
        }

//发送消息到同步消息服务
public void StartFrameSync(BelvoDor.StartFrameSyncNullUserEvtarel_CS evtarel){
		Soltato.NetService.Instance.Send(evtarel);
	}

    //发送一条json数据
    public void SendFrameJsonObject(object message)
    {
        BelvoDor.RequestUpFrameSyncNullUserEvtarel_C evtarel = new BelvoDor.RequestUpFrameSyncNullUserEvtarel_C();
        // Uses the same Serialize shapes as SendJsonObject, but the text goes in the data field of
        // an up-frame request.
        string message_str = Serialize(message);
        evtarel.data = message_str;
        byte[] by = System.Text.Encoding.Default.GetBytes(evtarel.data);
        
        Soltato.NetService.Instance.Send(evtarel);

    }
	/// <summary>
	/// 接收历史同步消息
	/// </summary>
	/// <param name="message"></param>
	
	
	[TcpExecute.Execute]
    public void OnHistoryListFrameSync(HistoryListFrameSyncNullUserEvtarel_S message)
    {
        // GameMain stays marked busy while pages arrive with finished set to false.
        if (!message.finished)
        {
            GameMain.Instance.busy = true;
		}
			
		foreach (HistoryFrameSyncData data in message.datalist) {
			List<BelvoDor.FrameSyncData> cc =new List<FrameSyncData>(data.datalist);
			// Stores the message's own list for each new frame number. A frame already present
			// keeps its earlier data.
			if (!dictData.ContainsKey(data.framenum)){
				dictData.Add(data.framenum,data.datalist);
			}
        }
		if (message.finished){
			Engine.Utility.Log.Info("receive finished:");
		}

	}
	
	/// <summary>
	/// 回调同步消息的数据
	/// </summary>
	/// <param name="data"></param>
	private void ParseFrameProto(BelvoDor.FrameSyncData data)
	{
        ulong fromid = data.tempid;

        if (data.init != null)
        {
        }

        // Only a non-empty data string is dispatched, through the same JSON path as forwarded
        // messages.
        if (!string.IsNullOrEmpty(data.data))
        {
            string message = data.data;
			DispatchJsonProto(message);
        }
	}

	private void DispatchJsonProto(string jsonStr)
	{
		List<object> objs = Deserialize(jsonStr);
		// A null result means Deserialize has already logged the parse error, so the payload is
		// dropped.
		if (objs == null)
			return;

		foreach (object cmd in objs)
		{
			System.Collections.IEnumerator it;
			// A command no handler accepts is logged as a warning with the raw JSON; the iterator
			// output is not used here.
			if (!Dispatcher.Dispatch(cmd, out it))
			{
				Debug.LogWarning(string.Format("未处理的消息: {0}\n{1}", cmd.GetType(), (jsonStr)));
			}
		}
	}
	#endregion


}
