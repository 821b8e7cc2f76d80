/*
 * Runs the networking for a lockstep PVP match as a lazily created singleton component. Local
 * actions are mirrored when needed and serialized into a TurnPackage by AddToTurnPackage, then
 * sent by SendTurnPackageToServer. Server frames arrive in ReceiveFrameMessage, which drops
 * duplicates, holds off after a gap, renumbers frames as consecutive turn IDs and stores their
 * packages. ProcessActions replays the packages for the current turn through HandleNetMsg, the one
 * dispatcher that changes game state. When iDisConnectWork is set, sends are skipped, actions are
 * applied at once, and Update makes local frames every 80 ms. ConnectServer chains HTTP login,
 * zone selection, gateway lookup, TCP connect and room entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Soltato;
using Cmd;
using BelvoDor;
using Evtarel;
using GALLERA.Net;
using ZendaVo.Net;
using ZendaVo.Util;
using BehaviorTree;

public class GameNetManager : MonoBehaviour 
{
    /// <summary>
    /// Hands out the live list itself, not a copy, so callers see it grow as frames are accepted
    /// and see it emptied by Reset.
    /// </summary>
    public List<int> ReceivedTurnIDList
    {
        get
        {
            return _receivedTurnIDList;
        }
    }
	 #region private metnods

    /// <summary>
    /// Actions gathered during the current turn; SendTurnPackageToServer sends it and then resets
    /// it, so each turn starts empty.
    /// </summary>
    TurnPackage _currentTurnPackage = new TurnPackage();
    /// <summary>
    /// Local turn IDs 1, 2, 3 and so on, one for each accepted frame; Count + 1 gives the next ID
    /// in ReceiveFrameMessage.
    /// </summary>
    List<int> _receivedTurnIDList = new List<int>();
    /// <summary>
    /// Frame numbers as the server sent them (or the offline counter's values), used to drop
    /// duplicates and to spot gaps in the sequence.
    /// </summary>
    List<int> _receivedRealTurnIDList = new List<int>();
    TurnPackage _currentServerTurnPackage = new TurnPackage();
	TurnPackage _nextServerTurnPackage = new TurnPackage();
    /// <summary>
    /// Queue.Synchronized locks each Enqueue in ReceivePackage and each Dequeue in LateUpdate, so
    /// both can touch the queue without sharing a lock of their own.
    /// </summary>
    Queue _rpcPackageQueue = Queue.Synchronized(new Queue());
    /// <summary>
    /// Received turn packages, each tagged with its local turn ID, waiting for ProcessActions to
    /// reach that turn.
    /// </summary>
    List<TurnPackage> _turnPackageList = new List<TurnPackage>();
    /// <summary>
    /// Drained only by disconnectReceiveFrameMessage, which moves a package across once the offline
    /// frame counter equals its m_iTurnID.
    /// </summary>
    List<TurnPackage> _dwTurnPackageList = new List<TurnPackage>();//将断线过程中拿到的轮次包先暂时储存起来

    /// <summary>
    /// Seconds per offline frame: openDisConnectWork sets 0.08 when it turns offline mode on and 0
    /// when it turns it off.
    /// </summary>
    float f_dwLockStep;
    /// <summary>
    /// Real time piled up since the last offline frame; each frame emitted takes one f_dwLockStep
    /// off it, and the remainder carries over.
    /// </summary>
    float f_curDwLockTime;
    /// <summary>
    /// Offline frame counter, starting at 0 and raised once for each offline frame emitted.
    /// </summary>
    int i_curDwFrame;
    int _iFrameCount;

	/// <summary>
	/// Null until factory has been assigned.
	/// </summary>
	public GALLERA.Net.JsonSocket JsonSocket{ get { return factory == null ? null : factory.JsonSocket;  } }
 
	private const string GatewayWrapperName = "Evtarel.UserJsMessageForwardUserEvtarel_CS";

	/// <summary>
	/// Set only by BeginQuickPlaying and StopQuickPlaying, together with the time scale.
	/// </summary>
	bool _bIsQuickPlaying = false;
	private GALLERA.Net.JsonHttp http;
	private List<Evtarel.ZoneInfo> httpZoneList;
    private GALLERA.Net.JsonSocketFactory factory;
    /// <summary>
    /// Holds the callback passed to SendWebSocketForward; ConnectServer passes null.
    /// </summary>
    public Action m_socketCallBack;
    /// <summary>
    /// Built in the gateway forward response and sent in OnServerConnected, so the forward must
    /// finish before the TCP connection reports success.
    /// </summary>
    private BelvoDor.UserLoginTokenLoginUserEvtarel_C loginMsg;
    private ZendaVo.Net.SocketDispatcher _socketDispatcher;

    /// <summary>
    /// True while ReceiveFrameMessage ignores frames after it asked for frame sync again because of
    /// a gap; it clears once disruptAge has passed.
    /// </summary>
    bool resendForDisrupt = false;

    float disruptAge = 0f;

    #endregion

    #region MonoMuthod
    /// <summary>
    /// The dispatcher is used only by SendNetMsgToAll; the other send paths go through TCPProtocol
    /// or NetService.
    /// </summary>
    void Awake()
    {
        _socketDispatcher = new ZendaVo.Net.SocketDispatcher(string.Empty,new ZendaVo.Net.AesDecDefault(),new ZendaVo.Net.DataPackDefault(), new ZendaVo.Net.LogicDataPackDefault());
    }
   
  
    /// <summary>
    /// Handles at most one queued RPC package per frame, so a burst of five packages takes five
    /// frames to apply. The work runs on Unity's main thread whatever thread enqueued the package.
    /// </summary>
    void LateUpdate()
    {
        if (_rpcPackageQueue.Count > 0)
        {
            RPCPackage package = (RPCPackage)_rpcPackageQueue.Dequeue();
            if (package != null)
            {
                HandleNetMsg(package.type, package.msg);
            }			
        }
    }
    #endregion
    #region public LockStepMethods

    /// <summary>
    /// Created on first access, not in Awake, so the component exists only after something reads
    /// Instance.
    /// </summary>
    private static GameNetManager _instance = null;
	public static GameNetManager Instance
	{
		get
		{
			// First access makes a GameObject on the named layer, adds this component and keeps it
			// across scene loads. Later accesses return the same component.
			if (_instance == null)
			{
				GameObject obj = new GameObject("GameNetManager");
				obj.SetLayer(LayerMask.NameToLayer("Explorer"));
				_instance = obj.AddComponent<GameNetManager>();
				DontDestroyOnLoad(obj);
			}
			return _instance;
		}
	}

    /// <summary>
    /// Must run before ConnectServer, which uses http, and before a player-info notice is handled,
    /// because that parses http.UID. Registering the instance with the dispatcher gives TCPProtocol
    /// a target for this class's Execute-marked receivers.
    /// </summary>
    public void Init()
    {
		http = new GALLERA.Net.JsonHttp(ServerAddress.Map("http://203.0.113.10:7000/httplogin"), 803, 0);
		TCPProtocol.Instance.Init(http);
        TCPProtocol.Instance.Dispatcher.Register(GameNetManager.Instance);
    }
    /// <summary>
    /// Clears the per-match turn state and timing counters. It leaves offline mode by zeroing
    /// iDisConnectWork directly, without the other steps of openDisConnectWork(0).
    /// </summary>
    public void Reset()
    {
        _currentTurnPackage.Reset();
        _receivedTurnIDList.Clear();
        _receivedRealTurnIDList.Clear();
        _turnPackageList.Clear();
        _dwTurnPackageList.Clear();
        resendForDisrupt = false;
        addReivTime = 0f;
        initTime = 0f;
        lastTime = 0f;
        frameNum = 0;
        iDisConnectWork = 0;
    }

    public void OnPlayerConnected(NetworkPlayer player)
    {
    }

    public void OnConnectedToServer()
    {

       
    }
    /// <summary>
    /// Encodes twice: obj becomes JSON inside an RPCPackage, and the whole package is then encoded
    /// again before it is handed to the LAN manager. Nothing is sent while offline.
    /// </summary>
    public void SendMsgToClient(byte type, object obj)
    {
        if (iDisConnectWork > 0)
        {
            return;
        }
        string packageStr = XConvert.ToJson(new RPCPackage { type = type, msg = XConvert.ToJson(obj) });

        bsLanNetMgr.inst.SendNetInfoToClient(packageStr);
    }
    int iDisConnectWork = 0;
    /// <summary>
    /// Any value above 0 makes the send methods return early, but disconnectReceiveFrameMessage
    /// makes frames only when the value is exactly 1. A value of 2 therefore mutes the network
    /// without driving the game.
    /// </summary>
    public void openDisConnectWork(int open)
    {
        iDisConnectWork = open;
        if (iDisConnectWork>0)
        {
            // 80 / 1000f is 0.08 s, the same 80 ms frame length the client asks the server for in
            // StartFrameSync requests.
            f_dwLockStep = 80/1000f;
            // Starting reivTime now makes the first offline interval count from this call, not
            // from the last online frame.
            reivTime = Time.realtimeSinceStartup;
            f_curDwLockTime = 0;
            i_curDwFrame = 0;
            _dwTurnPackageList.Clear();
        }else
        {
            f_dwLockStep = 0;
        }
    }
    public bool isOpenDisConnectWork()
    {
        return iDisConnectWork > 0;
    }
    /// <summary>
    /// Wraps the object as JSON inside an RPCPackage carrying the type byte; dropped silently while
    /// offline.
    /// </summary>
    public void SendMsgToServer(byte type, object obj)
    {
        if (iDisConnectWork > 0)
        {
            return;
        }

        RPCPackage p = new RPCPackage();
        p.type = type;
        p.msg = XConvert.ToJson(obj);
        TCPProtocol.Instance.SendJsonObject(p);
    }
    /// <summary>
    /// Changes the request object itself, so the caller's object holds the mirrored position
    /// afterwards. It acts only when either mirror flag is set.
    /// </summary>
    public void packageBattleDataMirror(byte type, object obj)
    {
        //无通过特殊镜像，吧坐标戳镜像回去、控制的时候在映射回
        if (!PVPManager.Instance.mOpenMirrorFlag  && !PVPManager.Instance.mOpenMirror2Flag)
        {
            return;
        }
        // Only skill and move requests carry a position that gets reflected across MIRROR_CENTER
        // on X; the other listed types pass through unchanged.
        switch (type)
        {
            case MsgTypes.MSG_USESKILL_REQ:
                UseSkillReq useSkillReq = obj as UseSkillReq;
                useSkillReq.mTargetPosition = ZendaVo.Util.Utils.mirrorVectorX(PVPManager.MIRROR_CENTER, useSkillReq.mTargetPosition);
                break;
            case MsgTypes.MSG_PLAYERMOVE_REQ:
                PlayerMoveReq playerMoveReq = obj as PlayerMoveReq;
                playerMoveReq.mTargetPosition = ZendaVo.Util.Utils.mirrorVectorX(PVPManager.MIRROR_CENTER, playerMoveReq.mTargetPosition);
                break;
            case MsgTypes.MSG_BEGINACTIONOVER_REQ:
                break;
            case MsgTypes.MSG_PUTROLE_REQ:
                break;
            case MsgTypes.MSG_CHASETARGET_REQ:
                break;
            case MsgTypes.MSG_AUTOSKILL_REQ:
                break;
            case MsgTypes.MSG_ALLFIRE_REQ:
                break;

        }
    }
    public void AddToTurnPackage(byte type, object obj)
    {
        // Mirroring has to come before XConvert.ToJson below, or the serialized message would hold
        // the unmirrored position.
        packageBattleDataMirror(type, obj);
        RPCPackage p = new RPCPackage();
        p.type = type;
        p.msg = XConvert.ToJson(obj);
        // Played without the server, the action is applied locally at once through the same handler
        // used for received turn packages; online it goes out in this turn's package and is applied
        // when the server's frame brings it back.
        if (iDisConnectWork > 0)
        {
            HandleNetMsg(type, p.msg);
            return;
        }
        // Packages pile up here until SendTurnPackageToServer sends and clears them.
        _currentTurnPackage.mRPCPackageList.Add(p);
    }

    /// <summary>
    /// Goes through the SocketDispatcher made in Awake, with the object first and the type second,
    /// unlike the TCPProtocol sends.
    /// </summary>
    public void SendNetMsgToAll(byte type, object obj)
    {
        if (iDisConnectWork > 0)
        {
            return;
        }
        _socketDispatcher.SendMsg(obj,type);
    }
    /// <summary>
    /// Sends the package even when it holds no actions, so the server gets one for every call. Only
    /// non-empty packages are logged. The reset after sending starts the next turn with an empty
    /// list.
    /// </summary>
    public void SendTurnPackageToServer()
    {
        if (iDisConnectWork > 0)
        {
            return;
        }
        TCPProtocol.Instance.SendFrameJsonObject(_currentTurnPackage);
        if (_currentTurnPackage.mRPCPackageList.Count > 0)
        {
            Debuger.Log(string.Format("客户端发送轮次消息：客户端轮次：{0},  时间{1:#.000}", GameDriver.Instance.LockStepTurnID, Time.realtimeSinceStartup));
        }
        _currentTurnPackage.Reset();
    }
    //RPC
   
    [GALLERA.Net.Execute]
	public void ReceivePackage(RPCPackage package)
    {
        // Only queues the package; LateUpdate applies it later through HandleNetMsg.
        _rpcPackageQueue.Enqueue(package);
    }

	/// <summary>
	/// Removes the pending go message from TcpMsgDaemon's tracking. Then, when online, only the
	/// room owner asks the server to start frame sync for the room at 80 ms per frame; other
	/// clients wait for frames.
	/// </summary>
	[GALLERA.Net.Execute]
	public void DoRoomPVPBattleGoGoGo(TcpMsg.RoomPVPBattleGoGoGo package)
	{

		TcpMsgDaemon.instance().RemoveMsg(TcpManager.Msg.E_GoGoGo);
		Debuger.LogError("TcpMsg DoRoomPVPBattleGoGoGo!!!!!!!=" + package.roomId);
        if (iDisConnectWork > 0)
        {
            return;
        }
		if (PVPManager.Instance.IsRoomOwner)
		{
			Debuger.LogError("发送帧同步请求！");
		BelvoDor.StartFrameSyncNullUserEvtarel_CS requestMsg = new BelvoDor.StartFrameSyncNullUserEvtarel_CS();
		requestMsg.msec = 80u;
		requestMsg.roomid = (ulong)PVPManager.Instance.m_iRoomID;
		Soltato.NetService.Instance.Send(requestMsg);
		}

	}

	/// <summary>
	/// Same as the TcpMsg overload but for the ranked message, and without the offline check, so
	/// the owner's start request is sent even while iDisConnectWork is set.
	/// </summary>
	[GALLERA.Net.Execute]
	public void DoRoomPVPBattleGoGoGo(TcpMsgRank.RoomPVPBattleGoGoGo package)
	{

		TcpMsgDaemon.instance().RemoveMsg(TcpManager.Msg.E_RankGoGoGo);
		Debuger.LogError("TcpMsgRank DoRoomPVPBattleGoGoGo!!!!!!!=" + package.roomId);
		if (PVPManager.Instance.IsRoomOwner)
		{
			Debuger.LogError("发送帧同步请求！");
			BelvoDor.StartFrameSyncNullUserEvtarel_CS requestMsg = new BelvoDor.StartFrameSyncNullUserEvtarel_CS();
			requestMsg.msec = 80u;
			requestMsg.roomid = (ulong)PVPManager.Instance.m_iRoomID;
			Soltato.NetService.Instance.Send(requestMsg);
		}
	}
	/// <summary>
	/// initTime holds the time of the first call to printNetMsgTimePrc, and lastTime the time of
	/// its latest call.
	/// </summary>
	float initTime = 0f;
	float lastTime = 0f;
	int frameNum = 0;
	/// <summary>
	/// addReivTime adds up the gaps between accepted frames numbered above 50. reivTime holds the
	/// time of the last accepted frame online, or of the last tick offline.
	/// </summary>
	float addReivTime = 0f;
	float reivTime = 0f;
	/// <summary>
	/// From the second call on, it logs the mean interval as elapsed time over intervals. Calls at
	/// 10.00, 10.08 and 10.16 s give (10.16 - 10.00) / (3 - 1) = 0.08. On the first call the
	/// average is 0, because initTime is still 0.
	/// </summary>
	void printNetMsgTimePrc()
	{
		float curTime = Time.realtimeSinceStartup;
		float deltaTime = curTime - lastTime;
		frameNum += 1;
		float averagetime = initTime / frameNum;
		if (frameNum == 1)
			initTime = curTime;
		else
		{
			averagetime = (curTime - initTime) / (frameNum-1);
		}
		Debuger.LogError("recieve ForwardNullUserEvtarel_CS delta Time is ============= " + deltaTime.ToString()
		  +" ***********************averagetime = " +averagetime + " framenum = "+frameNum);
		lastTime = Time.realtimeSinceStartup;
	}
    
    /// <summary>
    /// Called every frame from Update and works only when iDisConnectWork is exactly 1. It turns
    /// real elapsed time into whole 0.08 s frames and can catch up several frames in one call.
    /// </summary>
    public void disconnectReceiveFrameMessage()
    {
        if (iDisConnectWork != 1)
        {
            return;
        }
        float curTime = Time.realtimeSinceStartup;
        float frameTime = curTime - reivTime;
        // reivTime moves forward before the null check, so time spent while GameDriver or
        // TollgateAI is missing is thrown away, not saved up into a burst of frames.
        reivTime = Time.realtimeSinceStartup;
        if(GameDriver.Instance == null || TollgateAI.Instance == null)
        {
            return;
        }

        f_curDwLockTime += frameTime;
        if (f_curDwLockTime < f_dwLockStep)
        {
            return;
        }
        // Needs f_dwLockStep to be positive, which openDisConnectWork makes sure of whenever it
        // sets mode 1; with a zero step the exit test below could never pass. With 0.2 s piled up,
        // one pass leaves 0.12 and another leaves 0.04, so two frames come out and 0.04 carries
        // over.
        while (true)
        {
            f_curDwLockTime -= f_dwLockStep;
        // The real-ID list gets the counter before it is raised and the turn list after, so the
        // first tick records 0 and 1.
        _receivedRealTurnIDList.Add(i_curDwFrame);
        i_curDwFrame++;
        _receivedTurnIDList.Add(i_curDwFrame);
        // The first offline frame starts the match just as the first online frame does in
        // ReceiveFrameMessage.
        if (i_curDwFrame == 1)
        {
            GameDriver.Instance.StartLockStep();
            GameDriver.Instance.StartDriver();
            TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.FIGHT);
            PVPManager.Instance.EnterNormalMode();
        }
        // At most one stored package moves per frame. The break right after Remove keeps the loop
        // from running on over indexes that have just shifted.
        if(_dwTurnPackageList.Count > 0)
        {
            for(int i = 0; i < _dwTurnPackageList.Count; i++)
            {
                TurnPackage package = _dwTurnPackageList[i];
                if(package.m_iTurnID == i_curDwFrame)
                {
                    _turnPackageList.Add(package);
                    _dwTurnPackageList.Remove(package);
                    break;
                }
            }
        }
        
            if (f_curDwLockTime < f_dwLockStep)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Online only, and only once GameDriver exists. The server's frame number is checked against
    /// earlier frames, a consecutive local turn ID is assigned, and every package in the frame is
    /// stored under that ID for ProcessActions.
    /// </summary>
    [TcpExecute.Execute]
    public void ReceiveFrameMessage(BelvoDor.BroadListFrameSyncNullUserEvtarel_S message)//帧同步
    {
        if (iDisConnectWork > 0)
        {
            return;
        }
        if (GameDriver.Instance == null)
            return;
        int frameid = (int)message.framenum;
        // A frame number seen before is dropped. A lower number not seen before passes the gap
        // test below, because the difference is negative.
        if (_receivedRealTurnIDList.Contains(frameid))
        {
            Debuger.Log("receivedRealTurnIDList.Contains____" + frameid);
            return;
        }
        if (_receivedRealTurnIDList.Count > 0)
        {
            // While the hold-off is active, every frame is dropped. The first frame after the
            // deadline only clears the flag and is dropped too, so the next one is checked against
            // the last accepted number again.
            if (resendForDisrupt)
            {
                // disruptAge holds the real time at which the hold-off ends, 5 seconds after the
                // request below.
                if (Time.realtimeSinceStartup > disruptAge)
                {
                    resendForDisrupt = false;
                }
                return;
            }
            // A jump of more than one, for example 9 arriving after 7, asks the server to start
            // frame sync again. The frame is discarded and frames are ignored for 5 seconds.
            if (frameid - _receivedRealTurnIDList[_receivedRealTurnIDList.Count - 1] > 1)
            {
                Debuger.Log("receivedRealTurnIDList.Contains____>1");
                Debuger.LogError("发送帧同步请求！");
                BelvoDor.StartFrameSyncNullUserEvtarel_CS requestMsg = new BelvoDor.StartFrameSyncNullUserEvtarel_CS();
                requestMsg.msec = 80u;
                requestMsg.roomid = (ulong)PVPManager.Instance.m_iRoomID;
                Soltato.NetService.Instance.Send(requestMsg);
                resendForDisrupt = true;
                disruptAge = Time.realtimeSinceStartup + 5f;
                return;
            }
        }
        _receivedRealTurnIDList.Add(frameid);
        // Only gaps between frames numbered above 50 are added to addReivTime; reivTime is still
        // updated for every accepted frame.
        if (frameid > 50)
        {
            float frameTime = Time.realtimeSinceStartup - reivTime;
            addReivTime += frameTime;
        }
       
        reivTime = Time.realtimeSinceStartup;
        // The server number is replaced by a local count: server frames 5 and 6, accepted first,
        // become turns 1 and 2. Turn IDs therefore have no holes even when server numbers do.
        frameid = _receivedTurnIDList.Count + 1;
        // Tells GameDriver the newest turn for which input is in.
        GameDriver.Instance.m_iServerTurnID = frameid;
        _receivedTurnIDList.Add(frameid);
        // Only the first accepted frame starts lockstep and the driver, puts the scene AI into
        // FIGHT and switches PVP to normal mode.
        if (frameid == 1)
        {
            GameDriver.Instance.StartLockStep();
            GameDriver.Instance.StartDriver();
            TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.FIGHT);
            PVPManager.Instance.EnterNormalMode();
        }

        //这个列表里可能有多个数据
        //我们是收到一条数据
        //发一条一条替换出来放到turnpackagelist里暂时储存
        foreach (BelvoDor.FrameSyncData data in message.datalist)
        {
            string dateStr = data.data;
            // A null result means the entry could not be parsed; the entry is skipped and the rest
            // of the frame is still used.
            List<object> package0s = Deserialize(dateStr);
            if (package0s == null)
            {
                continue;
            }
            for (int i = 0; i < package0s.Count; i++)
            {
                TurnPackage package = (TurnPackage)package0s[i];
                if (package == null)
                {
                    Debuger.LogError("收到的是什么鬼！");
                    continue;
                }
                package.m_iTurnID = frameid;
                _turnPackageList.Add(package);
                if (package.mRPCPackageList.Count > 0)
                {
                    Debuger.LogError(string.Format("客户端接收到轮次消息：轮次ID：{0}, 客户端轮次：{1}, 时间{2:#.000}", frameid, GameDriver.Instance.LockStepTurnID, Time.realtimeSinceStartup));
                }
                // When the frame for the current turn, or the one before it, arrives, the matching
                // stopwatch is stopped, which marks the end of that wait.
                if (frameid == GameDriver.Instance.LockStepTurnID)
                {
                    GameDriver.Instance.CurrentNetSW.Stop();
                }
                else if (frameid == GameDriver.Instance.LockStepTurnID - 1)
                {
                    GameDriver.Instance.PriorNetSW.Stop();
                }
            }
        }
    }

    /// <summary>
    /// Expects a JSON object with a "do" string and a "data" object. A non-empty "do" gives one
    /// TurnPackage rebuilt from the re-serialized "data", and an empty one gives an empty list. Any
    /// exception, such as bad JSON, a missing key or a null "do", is logged with the input and
    /// returns null.
    /// </summary>
    static private List<object> Deserialize(string json)
    {
        try
        {
            List<object> list = new List<object>();
            var packet = GALLERA.Json.Deserialize<Dictionary<string, object>>(json);
            string cmd = (string)packet["do"];
            if (cmd.Length > 0)
            {
                string dataString = GALLERA.Json.Serialize(packet["data"]);
                object data = GALLERA.Json.Deserialize<TurnPackage>(dataString);
                list.Add(data);
            }
            return list;
        }
        catch (Exception e)
        {
            Debuger.LogError("[WS PARSE ERROR] " + e.Message + "\n" + json);
            return null;
        }
    }
    /// <summary>
    /// Drives the offline frame generator once per rendered frame; it does nothing unless offline
    /// mode 1 is active.
    /// </summary>
    void Update()
    {
        disconnectReceiveFrameMessage();
    }
    /// <summary>
    /// Applies, in list order, every stored package whose turn ID equals the current lockstep turn,
    /// and removes it. Packages tagged with any other turn stay in the list.
    /// </summary>
    public void ProcessActions()
    {
        if (_turnPackageList.Count > 0)
        {
            for (int i = 0; i < _turnPackageList.Count; i++)
            {
                if (_turnPackageList[i].m_iTurnID == GameDriver.Instance.LockStepTurnID)
                {
                    TurnPackage package = _turnPackageList[i];
                    for (int j = 0; j < package.mRPCPackageList.Count; j++)
                    {
                        HandleNetMsg(package.mRPCPackageList[j].type, package.mRPCPackageList[j].msg);
                    }
                    _turnPackageList.Remove(package);
                    // Removing at i moves the next package into slot i; stepping i back keeps that
                    // package from being skipped.
                    i--;
                }
            }
        }
    }
    /// <summary>
    /// The single place where network and replayed actions change the game. Each case turns
    /// msgContent into its own request type, and failed checks return without any further effect.
    /// </summary>
    public void HandleNetMsg(byte type, string msgContent)
    {
        switch (type)
        {
            case MsgTypes.MSG_PLAYERINFO_NOTICE:
				PlayerInfoNotice playerInfoNotice = XConvert.ToObject<PlayerInfoNotice>(msgContent);
				// The sender's UID is compared with this client's own, parsed from http.UID, so
				// Init and login must have run first. Our own notice sets room, owner flag and our
				// role list from the login partner list; any other UID fills the opponent's role
				// list from the notice.
				if(playerInfoNotice.m_iUID == Int32.Parse(http.UID))     
				{
                    PVPManager.Instance.mMyInfo.m_iUID = playerInfoNotice.m_iUID;
                    PVPManager.Instance.m_iRoomID = playerInfoNotice.m_iRoomID;
                    PVPManager.Instance.mMyInfo.m_bIsRoomOwner = playerInfoNotice.m_bIsRoomOwner;              
                    PVPManager.Instance.mMyInfo.mRoleDataList.Clear();
                    PVPManager.Instance.mMyInfo.mRoleDataList.AddRange(PVPManager.Instance.ParseRoleData(Panel_Login.Instance.mPartnerInfoList));
				}
				else
				{
				    PVPManager.Instance.mOpponentInfo.m_iUID = playerInfoNotice.m_iUID;
				    PVPManager.Instance.mOpponentInfo.mRoleDataList.Clear();
					PVPManager.Instance.mOpponentInfo.mRoleDataList.AddRange(PVPManager.Instance.ParseRoleData(playerInfoNotice.mRoleInfoList));
				}
                
                break;
            case MsgTypes.MSG_GAMESTART_NOTICE:
                GameStartNotice gameStartNotice = XConvert.ToObject<GameStartNotice>(msgContent);
                // The shared seed is set before the scene loads so both clients draw the same
                // random sequence; the match starts from the players' notices, online, as a match of
                // type 1 (TcpMsg's ready-go and end), whatever type the last match left.
                PVPManager.Instance.iTcpRandomSeed = gameStartNotice.m_iSeed;
                PVPManager.Instance.m_iNetBattle = 1;
                PVPManager.Instance.InitData();
                TollgateAI.sm_iType = 9;
                TollgateAI.sm_iPVPType = 1;
                Application.LoadLevel("PVPBeforeGame");
                break;
            case MsgTypes.MSG_PLAYERMOVE_REQ:
			    PlayerMoveReq playerMoveReq = XConvert.ToObject<PlayerMoveReq>(msgContent);
                // Roles are visited in key order. The first living role with the matching battle
                // ID gets the move, and dead roles with that ID are passed over.
                foreach (var roleItem in GameWorld.Instance.Roles.OrderByKey())
                {
                    if (roleItem.Value.m_iBattleID == playerMoveReq.m_iBattleID)
                    {
                        if (!roleItem.Value.IsRoleDead())
                        {
						if (roleItem.Value.IsFriend(PVPManager.Instance.mMyLeader)
						    || roleItem.Value == PVPManager.Instance.mMyLeader)
						{
							// On receipt, the target is reflected back only for our side's roles
							// and only when mOpenMirrorFlag is set.
							if (PVPManager.Instance.mOpenMirrorFlag)
							{
								playerMoveReq.mTargetPosition = ZendaVo.Util.Utils.mirrorVectorX(PVPManager.MIRROR_CENTER, playerMoveReq.mTargetPosition);
							}
						}
                        // Target and follow are cleared before the move event, so the role stops
                        // chasing and walks to the point.
                        roleItem.Value.ChooseTarget(null);
                        roleItem.Value.SetFollowedTarget(null);
                        ZendaVo.Util.EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.RoleAIEvents.PlayerMove,
                                Events.RoleAIEvents.PlayerMove,
                                roleItem.Value,
                                new object[] { playerMoveReq.mTargetPosition });
                        // The AI move event is always fired, but MoveTo is fired only when
                        // userMove is above 0.
                        if(playerMoveReq.userMove >0 )
                            ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic, Vector3>(Events.RoleEvents.MoveTo, roleItem.Value, playerMoveReq.mTargetPosition);
                        break;
                    }
                    }

                }
                break;

            case MsgTypes.MSG_CHASETARGET_REQ:
                ChaseTargetReq chaseReq = XConvert.ToObject<ChaseTargetReq>(msgContent);
                // Chaser and target must both exist and be alive; otherwise the message is logged
                // and dropped.
                if (!GameWorld.Instance.Roles.ContainsKey(chaseReq.m_iChaserBattleID) || !GameWorld.Instance.Roles.ContainsKey(chaseReq.m_iTargetBattleID)
                    || GameWorld.Instance.Roles[chaseReq.m_iChaserBattleID].IsRoleDead() || GameWorld.Instance.Roles[chaseReq.m_iTargetBattleID].IsRoleDead())
                {
                    Debuger.LogError("追击目标失败:____" + msgContent);
                    return;
                }
                

                // A chaser that is casting a skill ignores the chase order; nothing is queued for
                // later.
                if (!GameWorld.Instance.Roles[chaseReq.m_iChaserBattleID].IsSkillCasting())
                {
                    ZendaVo.Util.EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.RoleAIEvents.ChaseTarget,
                                Events.RoleAIEvents.ChaseTarget,
                                GameWorld.Instance.Roles[chaseReq.m_iChaserBattleID],
                                new object[] { GameWorld.Instance.Roles[chaseReq.m_iTargetBattleID] });
                }
                break;
            case MsgTypes.MSG_USESKILL_REQ:
                UseSkillReq useSkillReq = XConvert.ToObject<UseSkillReq>(msgContent);
                // The caster must be a world role or one of the two virtual battle IDs. A target
                // ID of 0 means the skill has no target role; any other target ID must exist.
                if(!GameWorld.Instance.Roles.ContainsKey(useSkillReq.m_iUserBattleID) 
                   &&
                    useSkillReq.m_iUserBattleID != PVPManager.MYVR_BATTLE_ID
                    &&
                    useSkillReq.m_iUserBattleID != PVPManager.OPPONENT_BATTLE_ID)
                {
                    Debuger.LogError("技能释放失败:____" + msgContent);
                    return;
                }else if(useSkillReq.m_iTargetBattleID != 0 && !GameWorld.Instance.Roles.ContainsKey(useSkillReq.m_iTargetBattleID))
                {
                    Debuger.LogError("技能释放失败:____" + msgContent);
                    return;
                }
                bool isEnemy = false;
                RoleLogic castRole = null;
                // The two virtual roles are matched first. isEnemy turns true for every living
                // GameWorld role, friend or foe, and stays false only for the virtual roles.
                if (PVPManager.Instance.mMyVirtualRole.m_iBattleID == useSkillReq.m_iUserBattleID)
                {
                    castRole = PVPManager.Instance.mMyVirtualRole;
                	if(useSkillReq.m_iSkillID != 2000005)
                	{
                        ZendaVo.Util.EventDispatcher.TriggerEvent(Events.SkillEvents.UsePropSkill);
                	}
                }else if(PVPManager.Instance.mOpponentVirtualRole.m_iBattleID == useSkillReq.m_iUserBattleID)
                {
                    castRole = PVPManager.Instance.mOpponentVirtualRole;
                }else
                {
                    castRole = GameWorld.Instance.Roles[useSkillReq.m_iUserBattleID];
                    if (castRole.IsRoleDead())
                    {
                        castRole = null;
                    }
                    else
                        isEnemy = true;
                }
				if(castRole == null)
				{
					return;
				}
                
				if (castRole.IsFriend(PVPManager.Instance.mMyLeader)
				    || castRole == PVPManager.Instance.mMyLeader)
				{
					if (PVPManager.Instance.mOpenMirrorFlag)
					{
						useSkillReq.mTargetPosition = ZendaVo.Util.Utils.mirrorVectorX(PVPManager.MIRROR_CENTER, useSkillReq.mTargetPosition);
					}
				}

                SkillBase castSkill = null;
                // The loop does not break on a match, so if several skills share the ID, the last
                // one becomes the current skill. A match that is cooling down, or a caster busy
                // with a manual cast, ends the message.
                for (int i = 0; i < castRole.mActiveSkillList.Count; i++)
                {
                    if (castRole.mActiveSkillList[i].mSkillRunData.id_od == useSkillReq.m_iSkillID)
                    {
                        if (castRole.mActiveSkillList[i].isCoolDown() || castRole.IsSkillCastingNotAuto())
                        {
                            Debuger.LogError("网络技能发动点_失败__" + castRole.mActiveSkillList[i].mCoolDownAge);
                            return;
                        }
                        castSkill = castRole.mActiveSkillList[i];
                        castRole.SetCurrentSkill(castRole.mActiveSkillList[i]);
                    }
                }
                //还是不存在
                if (castSkill == null)
                {
                    return;
                }
                // Single-target types aim at the target role; all other types aim at the position,
                // and the caster turns to face it.
                if (castRole.CurrentSkill.TargetType == SkillTargetType.FriendTarget || 
                    castRole.CurrentSkill.TargetType == SkillTargetType.EnemyTarget
                    || castRole.CurrentSkill.TargetType == SkillTargetType.DIYSingleTarget)
                {
                    RoleLogic target = GameWorld.Instance.Roles[useSkillReq.m_iTargetBattleID];
                    
                    castRole.ChooseTarget(target.mRootGameObject);
                    castRole.SetFollowedTarget(target);
                    castRole.CurrentSkill.SetSkillTarget(target);
                }else
                {
                    castRole.CurrentSkill.SetSkillTarget(useSkillReq.mTargetPosition);
                   
                    castRole.SetRoleFace(castRole.CurrentSkill.SkillTargetPoint - castRole.transform.position);
                }
               // Virtual roles launch the skill at once. World roles instead get a PlayerUseSkill
               // AI event, after a visible manual cast on the panel is cancelled for this role.
               if(!isEnemy)
               {
                   //我的角色
                   if (castSkill.isCoolDown())
                   {
                       Debuger.LogError("网络技能发动点_冷却中__" + castSkill.mCoolDownAge);
                       return;
                   }
                   castSkill.Launch();
                    Debuger.LogError("网络技能发动点__roleLaunch" 
                                +castRole.footMan.name 
                                + "__" + castRole.CurrentSkill.mSkillRunData.skillLogicClassName_od
                                + "__:" + GameDriver.Instance.i_GameFrameRun
                                + "__:" + GameDriver.Instance.LockStepTurnID
                                +"坐标x:"+castRole.footMan.transform.position.x
                                + "z:" + castRole.footMan.transform.position.z);       
               }else
               {
                   //敌方
                   if (castRole.CurrentSkill.isCoolDown())
                   {
                   		Debuger.LogError("网络技能发动点_冷却中__" + castRole.CurrentSkill.mCoolDownAge);
                       return;
                   }
                   if (Panel_CastSkill.getInst().Btn_CancelCast.activeInHierarchy)
                   {
                       //先停掉当前发射点的
                       Panel_CastSkill.getInst().useSkillRole = castRole;
                       LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");
                   }
                   ZendaVo.Util.EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.RoleAIEvents.PlayerUseSkill,
                            Events.RoleAIEvents.PlayerUseSkill,
                            castRole,
                            new object[] { });
                


				   Debuger.LogError("网络技能发动点__" 
				                    +castRole.footMan.name 
				                    + "__" + castRole.CurrentSkill.mSkillRunData.skillLogicClassName_od
				                    + "__:" + GameDriver.Instance.i_GameFrameRun
				                    + "__:" + GameDriver.Instance.LockStepTurnID
				                    +"坐标x:"+castRole.footMan.transform.position.x
				                    + "z:" + castRole.footMan.transform.position.z);
               }
                
                break;
            // Our own UID places a partner, matched by m_iRoleID, and any other UID places an
            // enemy. In both cases health is restored to its base value, the role is shown and
            // made selectable, its AI is switched to manual and closed, and it is sorted into a
            // camp.
            case MsgTypes.MSG_PUTROLE_REQ:
                PutRoleReq putRoleReq = XConvert.ToObject<PutRoleReq>(msgContent);
                if (putRoleReq.m_iUID == PVPManager.Instance.m_iUID)
                {
                    // Hides the placement preview, parks it at the origin and lets the player
                    // place again.
                    TouchControl.Instance.TransparentRole.mRootGameObject.SetActive(false);
                    TouchControl.Instance.TransparentRole.SetRolePosition(Vector3.zero);
                    TouchControl.Instance.IsCanPut = true;
                    
                    RoleLogic partner = null;
                    foreach(KeyValuePair<int, RoleLogic> p in GameWorld.Instance.Partners)
                    {
                        if(p.Value.m_iRoleID == putRoleReq.m_iRoleID)
                        {
                            partner = p.Value;
                            break;
                        }
                    }
                    float maxHealth = partner.mPropIO.GetBaseProp(RolePropID.rpHealth);
                    partner.mPropIO.SetAgeProp(RolePropID.rpHealth, maxHealth);

                
                    partner.footMan.SetActive(true);
                    partner.footMan.SetLayer(LayerMask.NameToLayer("Partner"));
                    partner.MyZoneObject.m_bIsAlive = true;                    
                    partner.mRootGameObject.SetActive(true);
                    partner.mOverHeadUI.SetHealthActive(true);
                    partner.mOverHeadUI.SetHealthValue((float)(partner.mPropIO.GetAgeHealthProp() / partner.mPropIO.GetFinalHealthProp()));
                    partner.MyZoneObject.BoxCollider.enabled = true;
                    partner.SetCannotBeSelected(false);
                    partner.SetForceClose(false);

					if (partner.IsFriend(PVPManager.Instance.mMyLeader)
					    || partner == PVPManager.Instance.mMyLeader)
					{
						if (PVPManager.Instance.mOpenMirrorFlag)
						{
							putRoleReq.mPutPosition = ZendaVo.Util.Utils.mirrorVectorX(PVPManager.MIRROR_CENTER, putRoleReq.mPutPosition);
						}
					}


                // The room owner's partners face right and the other client's face left; enemies
                // below get the opposite, so the two sides face each other.
                if (!PVPManager.Instance.IsRoomOwner)
                {
                    partner.SetRolePosition(putRoleReq.mPutPosition);
					partner.SetRoleFaceDirectly(Vector3.left);
                }
                else if (PVPManager.Instance.IsRoomOwner)
                {
                    partner.SetRolePosition(putRoleReq.mPutPosition);
                    partner.SetRoleFaceDirectly(Vector3.right);
                }

                {
                    partner.m_AI = new BT_Manual();
                    partner.CloseAI();
                    
                    ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RolePutted, partner);
                    // The first partner placed becomes the main role, and every partner placed
                    // becomes the controlled role.
                    if(RoleLogic.sm_MainRole == null)
                    {
                        partner.SetAsMainRole();
                    }
                    partner.SetAsControlledRole();
                    partner.DivideIntoCamp();

                    //已经在战斗区
                    Grid footGridInStartField = AIGridPathFind.Instance.grids[partner.MyZoneObject.m_iBlockedGridsXIndexMin,
                                                           partner.MyZoneObject.m_iBlockedGridsZIndexMin];
                    if (AIGridPathFind.Instance.IsGridInBattleArea(footGridInStartField, partner.MyZoneObject))
                    {
                        partner.m_bIsInBattleArea = true;
                        ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, partner);     
                    }else
                    {
                        partner.m_bIsInBattleArea = false;
                    }
                }
                }
                else
                {
                    RoleLogic enemy = null;
                    foreach(KeyValuePair<int, RoleLogic> p in GameWorld.Instance.Enemies)
                    {
                        if(p.Value.m_iRoleID == putRoleReq.m_iRoleID)
                        {
                            enemy = p.Value;
                            break;
                        }
                    }
                    float maxHealth = enemy.mPropIO.GetBaseProp(RolePropID.rpHealth);
                    // Unlike the partner branch, the enemy's base health is also set, to the value
                    // just read from it.
                    enemy.mPropIO.SetBaseProp(RolePropID.rpHealth, maxHealth);
                    enemy.mPropIO.SetAgeProp(RolePropID.rpHealth, maxHealth);


                  
                    enemy.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));
                    enemy.mRootGameObject.SetActive(true);
                    enemy.MyZoneObject.m_bIsAlive = true;
                    enemy.mOverHeadUI.SetHealthActive(true);
                    enemy.mOverHeadUI.SetHealthValue((float)(enemy.mPropIO.GetAgeHealthProp() / enemy.mPropIO.GetFinalHealthProp()));
                    enemy.MyZoneObject.BoxCollider.enabled = true;
                    enemy.SetCannotBeSelected(false);
                    enemy.SetForceClose(false);
                    

                    if (!PVPManager.Instance.IsRoomOwner)
                    {
                        enemy.SetRolePosition(putRoleReq.mPutPosition);
                        enemy.SetRoleFaceDirectly(Vector3.right);
                    }
                    else if (PVPManager.Instance.IsRoomOwner)
                    {
                        enemy.SetRolePosition(putRoleReq.mPutPosition);
                        enemy.SetRoleFaceDirectly(Vector3.left);
                    }

                	//吧对手设置无用AI
                	enemy.m_AI = new BT_Manual();
                	enemy.CloseAI();
                        
                    ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RolePutted, enemy);     
                    enemy.DivideIntoCamp();

                    Grid footGridInStartField = AIGridPathFind.Instance.grids[enemy.MyZoneObject.m_iBlockedGridsXIndexMin,
                                                                                  enemy.MyZoneObject.m_iBlockedGridsZIndexMin];
                    if (AIGridPathFind.Instance.IsGridInBattleArea(footGridInStartField, enemy.MyZoneObject))
                    {
                        enemy.m_bIsInBattleArea = true;
                        ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, enemy);        
                    }
                    else
                    {
                        enemy.m_bIsInBattleArea = false;
                    }
                }
                break;
            // A message for our virtual role sets AutoPlay and refreshes the two panels. A message
            // for the opponent's role changes the AI of the other side's roles, in a different way
            // for PVPHunting than for other match types.
            case MsgTypes.MSG_AUTOSKILL_REQ:
                AutoSkillReq autoSkillReq = XConvert.ToObject<AutoSkillReq>(msgContent);
			    if (TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
			    {
                	if (autoSkillReq.m_iTargetID == PVPManager.Instance.mMyVirtualRole.m_iBattleID)
                	{
                        // Any autoSkill of 1 or more turns auto play on: 0 gives false, and 2
                        // gives true.
                        SystemSwitch.AutoPlay = autoSkillReq.autoSkill < 1 ? false : true;
                        PVPManager.g_bPVPAutoBattle = SystemSwitch.AutoPlay;
                        LinkObject.SRFC("Panel_Main", "prmaOpenAuto");
                        LinkObject.SRFC("Panel_Skill", "switchUIAutoPlay");
                	}
                	else if (autoSkillReq.m_iTargetID == PVPManager.Instance.mOpponentVirtualRole.m_iBattleID)
                	{
                        PVPManager.Instance.m_OpponentSwitchPlay = autoSkillReq.autoSkill;
	                	if (PVPManager.Instance.m_OpponentSwitchPlay < 1)
	                	{      
		                    // In PVPHunting the non-pvpSelf partners get a new AI object every
		                    // time, even when the mode is unchanged.
		                    foreach (KeyValuePair<int, RoleLogic> roleItem in GameWorld.Instance.Partners)
		                    {
                                if(!roleItem.Value.pvpSelf)
		                        roleItem.Value.m_AI = new BT_Manual();
                            }
	                	}
	                	else
	                	{
		                    foreach (KeyValuePair<int, RoleLogic> roleItem in GameWorld.Instance.Partners)
		                    {
                                if(!roleItem.Value.pvpSelf)
                        	    roleItem.Value.m_AI = new BT_Auto();
                            }
	                	}
                	}
				}
				else
				{
                	if (autoSkillReq.m_iTargetID == PVPManager.Instance.mMyVirtualRole.m_iBattleID)
                	{
                        SystemSwitch.AutoPlay = autoSkillReq.autoSkill < 1 ? false : true;
                        PVPManager.g_bPVPAutoBattle = SystemSwitch.AutoPlay;
                        LinkObject.SRFC("Panel_Main", "prmaOpenAuto");
                        LinkObject.SRFC("Panel_Skill", "switchUIAutoPlay");
                	}
                	else if (autoSkillReq.m_iTargetID == PVPManager.Instance.mOpponentVirtualRole.m_iBattleID)
                	{
                		PVPManager.Instance.m_OpponentSwitchPlay = autoSkillReq.autoSkill;
		                foreach (KeyValuePair<int, RoleLogic> roleItem in GameWorld.Instance.Enemies)
		                {
                			// Here the AI is replaced only when its kind differs from the
                			// requested mode, so an enemy already on BT_Auto keeps its current
                			// object.
                			if (roleItem.Value.m_AI is BT_Auto && autoSkillReq.autoSkill < 1)
                			{
                				roleItem.Value.m_AI = new BT_Manual();
                			}
                			else if (roleItem.Value.m_AI is BT_Manual && autoSkillReq.autoSkill > 0)
                			{
                				roleItem.Value.m_AI = new BT_Auto();
                			}
		                }
                	}
                }
				break;
            case MsgTypes.MSG_ALLFIRE_REQ:
			    AllFireReq allFireReq = XConvert.ToObject<AllFireReq>(msgContent);
                // Our own UID sends our partners after the target, and any other UID sends the
                // enemies. In both cases towers, roles outside the battle area and roles busy
                // casting are skipped.
                if (allFireReq.m_iUID == PVPManager.Instance.m_iUID)
                {
					if (GameWorld.Instance.Roles.ContainsKey(allFireReq.m_iTargetID))
					{
                        foreach (KeyValuePair<int, RoleLogic> roleItem in GameWorld.Instance.Partners)
                        {
                            if(roleItem.Value is Role_Tower)
                            {
                                continue;
                            }
                            //没有在游戏中：英雄进入大本营不是战斗区域的称为没有
                            if(!roleItem.Value.m_bIsInBattleArea)
                            {
                                continue;
                            }
                            //PVP电脑客户端有训练模式不检测
                            if(TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting
                               && !roleItem.Value.pvpSelf)
                            {
                                continue;
                            }
						    if (!roleItem.Value.IsSkillCasting())
					        {
							    ZendaVo.Util.EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.RoleAIEvents.ChaseTarget,
                                    Events.RoleAIEvents.ChaseTarget,
                                    roleItem.Value,
                                    new object[] { GameWorld.Instance.Roles[allFireReq.m_iTargetID] });
						    }
						}
					}
                }
                else
                {
                	if (GameWorld.Instance.Roles.ContainsKey(allFireReq.m_iTargetID))
                	{
                        foreach (KeyValuePair<int, RoleLogic> roleItem in GameWorld.Instance.Enemies)
                        {
                            if(roleItem.Value is Role_Tower)
                            {
                                continue;
                            }
                            
                            //没有在游戏中：英雄进入大本营不是战斗区域的称为没有
                            if(!roleItem.Value.m_bIsInBattleArea)
                            {
                                continue;
                            }
						    if (!roleItem.Value.IsSkillCasting())
						    {
							    ZendaVo.Util.EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.RoleAIEvents.ChaseTarget,
                                    Events.RoleAIEvents.ChaseTarget,
                                    roleItem.Value,
                                    new object[] { GameWorld.Instance.Roles[allFireReq.m_iTargetID] });
						    }
					    }
				    }
                }

                break;
            case MsgTypes.MSG_BEGINACTIONOVER_REQ:
                BeginActionOverReq overMsg = XConvert.ToObject<BeginActionOverReq>(msgContent);
				// Marks that side's opening phase as over by setting its flag to 2. For the
				// opponent, enemy AI follows autoPlayMode; for us, the auto-play panels are
				// refreshed.
				if(overMsg.m_iVirtualRoleID == PVPManager.Instance.mOpponentVirtualRole.m_iBattleID)
				{
					PVPManager.Instance.m_OpponentBeginActionOver = 2;
                    foreach (KeyValuePair<int, RoleLogic> roleItem in GameWorld.Instance.Enemies)
                    {
                        if (roleItem.Value.m_AI is BT_Auto && overMsg.autoPlayMode < 1)
                        {
                            roleItem.Value.m_AI = new BT_Manual();
                        }
                        else if (roleItem.Value.m_AI is BT_Manual && overMsg.autoPlayMode > 0)
                        {
                            roleItem.Value.m_AI = new BT_Auto();
                        }
                    }
				}else if( overMsg.m_iVirtualRoleID == PVPManager.Instance.mMyVirtualRole.m_iBattleID)
				{
					PVPManager.Instance.m_MyBeginActionOver = 2;
                    LinkObject.SRFC("Panel_Main", "prmaOpenAuto");
                    LinkObject.SRFC("Panel_Skill", "switchUIAutoPlay");
				}
                break;
            case MsgTypes.MSG_READY_REQ:
                // As in the go-go-go handlers, only the room owner asks for frame sync to start at
                // 80 ms.
                if (PVPManager.Instance.IsRoomOwner)
                {
                    Debuger.LogError("发送帧同步请求！");
                    BelvoDor.StartFrameSyncNullUserEvtarel_CS requestMsg = new BelvoDor.StartFrameSyncNullUserEvtarel_CS();
                    requestMsg.msec = 80u;
                    requestMsg.roomid = (ulong)PVPManager.Instance.m_iRoomID;
                    Soltato.NetService.Instance.Send(requestMsg);
                }
                break;
        }
    }

	void SendSyncSeedNotice()
    {

    }
	#endregion

    #region WebSockrt 连接
    private bool IsQuickPlaying()
    {
        return _bIsQuickPlaying;
    }

    /// <summary>
    /// A time scale of 5 speeds up scaled game time only; realtimeSinceStartup, which the frame
    /// timing here relies on, is not affected. Touch input is off until StopQuickPlaying.
    /// </summary>
    private void BeginQuickPlaying()
    {
        UnityEngine.Time.timeScale = (float)5;
        _bIsQuickPlaying = true;
		TouchControl.Instance.CloseTouch();
    }

    private void StopQuickPlaying()
    {
        UnityEngine.Time.timeScale = (float)1;
        _bIsQuickPlaying = false;
        TouchControl.Instance.OpenTouch();
    }


    /// <summary>
    /// Milliseconds since the Unix epoch in UTC: 1.5 s past the epoch returns 1500.
    /// </summary>
    private double GetNowTimeStamp()
    {
        System.DateTime startTimeStamp = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        System.TimeSpan secPassed = System.DateTime.UtcNow - startTimeStamp;
        return secPassed.TotalMilliseconds;
    }


	/// <summary>
	/// 连接服务器
	/// </summary>
	public void ConnectServer()
	{
		// Each step starts the next from its success callback: login, zone list, a fixed zone ID,
		// zone selection, then the gateway forward. A failure at any step only logs, and the chain
		// stops there.
		http.Login(new Action<Evtarel.PlatTokenLoginReturn>(
			(Evtarel.PlatTokenLoginReturn success) =>
			{
				http.RequestZoneList(new Action<Evtarel.ZoneInfoListLoginUserEvtarel_S>(
					(Evtarel.ZoneInfoListLoginUserEvtarel_S zoneList) =>
					{
						http.ZoneID = 302;
						http.SelectZone(new Action( ()=>
						{
						SendWebSocketForward(null);     
						}), (string error)=>
						{
							Debuger.LogError("SelectZone error is" + error);         
						});

					}), (string error)=>
					{
						Debuger.LogError("httplogin RequestZoneList error is " + error);

					});
				}),
			(string error)=>
				{
					Debuger.LogError("httplogin error is" + error);

				});
                
	}

	private void SendWebSocketForward(Action callback)
	{
		// Kept in m_socketCallBack; ConnectServer passes null.
		m_socketCallBack = callback;
		// WSForward to game server       
		Evtarel.WebSocketForwardUserEvtarel_C forwardCmd = new Evtarel.WebSocketForwardUserEvtarel_C();
		// The account ID comes from http.UID, so this only works after login has set it.
		forwardCmd.accountid = UInt64.Parse(http.UID);

		http.SendAsync(forwardCmd, new Action<Evtarel.WebSocketForwardUserEvtarel_S>(
			(Evtarel.WebSocketForwardUserEvtarel_S response) =>
			{
				// verify token
				loginMsg = new BelvoDor.UserLoginTokenLoginUserEvtarel_C();
				loginMsg.gameid = http.GameID;
				loginMsg.zoneid = http.ZoneID;
				loginMsg.accountid = response.accountid;
				loginMsg.logintempid = (ulong)0;

                //0表示该客户端首次登录，如需要 “断线重连”，则不为0
                
				TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
				// Whole seconds since the epoch: the division truncates, and 1999 ms gives 1.
				loginMsg.timestamp = (uint)(ts.TotalMilliseconds/1000);
                loginMsg.compress = "zlib";
				string strmd5 = response.accountid.ToString() + loginMsg.logintempid.ToString() + loginMsg.timestamp.ToString() + http.PlatKey;
				// The hash input is the decimal strings of account ID, temp ID and timestamp, with
				// the platform key added on. Account 42, temp 0 and time 1000 give "4201000"
				// followed by the key.
				loginMsg.tokenmd5 = GALLERA.MD5.ComputeHashString(strmd5);

                //解析IP地址版本
                string gatewayUrl = response.gatewayurl;
				string[] arr;
				if (response.gatewayurltcp.Length == 0)
				{                                        
                    if (gatewayUrl.StartsWith("ws"))
                    {
                        string url = gatewayUrl.Substring(gatewayUrl.StartsWith("wss") ? 6 : 5);
                        int starPos = url.IndexOf('/');
                        string URL = url.Substring(0, starPos);
                        arr = URL.Split(':');
                    }
                    else
                    {						
                        arr = response.gatewayurl.Split(':');
                    }
				}
				else
				{
                    // The TCP URL loses its first six characters before it is split into host and
                    // port at ':'.
                    string gatewayurlTpc = response.gatewayurltcp;
                    string url0 = gatewayurlTpc.Substring(6);
                  arr = url0.Split(':');
				}

                Debuger.Log("帐号验证成功，准备连接到网关");
                Soltato.UserData.GatewayServerIP = arr[0];
                int gatewayServerPort = 0;
                // If the port does not parse, nothing is connected and nothing is logged; errors
                // thrown by Connect are caught and logged.
                if (Int32.TryParse(arr[1], out gatewayServerPort))
                {
                    try
                    {
                        Soltato.UserData.GatewayServerPort = gatewayServerPort;
                        Soltato.NetService.Instance.Connect(Soltato.UserData.GatewayServerIP, gatewayServerPort, OnServerConnected);
                    }
                    catch (System.Exception ex)
                    {
                        Debuger.Log(ex.ToString());
                    }
                }
			}));
    }

    /// <summary>
    /// On success the login token goes out first. It is kept in TcpManager for reconnects, and then
    /// the room entry request, type 1, is sent through SendMsgToServer, which is skipped while
    /// offline. A failed connection is only logged.
    /// </summary>
    private void OnServerConnected(bool ret)
    {
        if (ret)
        {
            Debuger.Log("切换tcpsoket成功 连接登录服成功" + " gameid " + UserData.GameID);
            //b发送登录验证信息
            NetService.Instance.Send(loginMsg);
            TcpManager.instance().bFirstConnect = true;
            TcpManager.instance().loginMsg = loginMsg;
            TCPProtocol.Instance.bReconnect = true;

            EnterRoomReq m = new EnterRoomReq();
            //向服务器注册，顺便把想进入的房间（如果有）的卡片消息发给服务器
			m.m_iRoomID = PVPManager.Instance.m_iRoomID;
            m.mRoleInfoList.AddRange(Panel_Login.Instance.mPartnerInfoList);
            this.SendMsgToServer(1, m);
            Debuger.LogError("发送进入房间请求！");
        }
        else
        {
            Debuger.Log("连接登录服失败");
        }
    }


    /// <summary>
    /// Sends the leave-room command for the current room ID before closing the TCP connection, then
    /// shuts down logging.
    /// </summary>
    private void OnApplicationQuit()
	{		
		Cmd.UserLeaveRoomCmd_C p = new Cmd.UserLeaveRoomCmd_C();
        p.roomId = (UInt64)PVPManager.Instance.m_iRoomID;
		TCPProtocol.Instance.SendJsonObject(p);
		TCPProtocol.Instance.Close();		
		Engine.Utility.Log.Close();
		ZendaVo.Util.LoggerHelper.Release();
	}

	#endregion
}
