/*
 * Runs the client's PVP network session and the casual and ranked matchmaking and battle messages.
 * connect chains an HTTP platform login, a zone selection and a forward request that returns the
 * gateway address, then opens a socket and sends the gateway login once it connects. Outgoing
 * requests go through Send, which also leaves a resend action with TcpMsgDaemon under a Msg key;
 * the matching reply handler removes that key, and Update runs whatever action the daemon hands
 * back. The [Execute] reply handlers parse server JSON into PVPManager and the player data, then
 * report a code to the callback registered under a fixed name. bFirstConnect and TCPProtocol's
 * bReconnect decide whether Send logs, reconnects or sends, and LogOutClear resets both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Engine;
using Engine.Utility;
using TcpMsg;
using UnityEngine;
using Soltato;
using Evtarel;
using GALLERA.Net;

public class TcpManager
{
    /// <summary>
    /// Lazily created singleton: the first instance() call builds it and later calls return the
    /// same object, so the flags, loginMsg and the callback table are shared by every caller.
    /// </summary>
    static TcpManager _instance = null;
    public static TcpManager instance()
    {
        if (_instance == null)
            _instance = new TcpManager();
        return _instance;
    }

    /// <summary>
    /// Tears the session down in an order that stops resends first: the daemon's pending messages
    /// are cleared before the socket closes. Both flags end false, so a later Send only logs its
    /// Msg, while still queuing a resend action, until a new connect succeeds.
    /// </summary>
    public static void LogOutClear()
    {
        TcpMsgDaemon.instance().clear();
        Soltato.NetService.Instance.Close();
        // Removes the TimerAxis entry with id 1000 held by TCPProtocol, then closes the timer axis
        // that Update ticks.
        Engine.Utility.TimerAxis.Instance().KillTimer(1000u, TCPProtocol.Instance);
        Engine.Utility.TimerAxis.Instance().Close();
        // With bFirstConnect false, Send stops touching the socket until ConnectSuccess raises it
        // again.
        TcpManager.instance().bFirstConnect = false;
        TCPProtocol.Instance.bReconnect = false;
    }


    /// <summary>
    /// HTTP client built by connect; the later login steps read UID, GameID, ZoneID and PlatKey
    /// from it.
    /// </summary>
    GALLERA.Net.JsonHttp http;
    /// <summary>
    /// Result callbacks keyed by the name strings that NotifyHotPatch receives, one callback per
    /// name; registering a name again replaces its callback.
    /// </summary>
    Dictionary<string, modifyItemCallback> _modifyItemCallBackList = new Dictionary<string, modifyItemCallback>();
    /// <summary>The gateway login resent on a reconnect: this class's own, or that of the connect that linked it (GameNetManager's room connect).</summary>
    public BelvoDor.UserLoginTokenLoginUserEvtarel_C loginMsg;
    /// <summary>
    /// Within this class it is set true only by ConnectSuccess and false only by LogOutClear; while
    /// it is false, Send does not send or reconnect.
    /// </summary>
    public bool bFirstConnect=false;
    /// <summary>
    /// Unix seconds recorded when a ready reply arrives; DoAskPVPOver subtracts it to get the
    /// battle length. The casual and ranked handlers share it, so the latest ready reply of either
    /// kind wins.
    /// </summary>
    long pvp_battle_start_time;

    public TcpManager()
    {
    }
    public void connect()
    {

        // Login runs as a chain: platform token, then zone list, then zone login. Each step starts
        // only from the previous step's success callback, and a failure is only logged. The platform
        // login and PVP zone come from the version file; replies go to TCPProtocol's dispatcher.
        http = new GALLERA.Net.JsonHttp(bsVersionInfoMgr.g_PVPGameAddress, 803, 0, TCPProtocol.Instance.Dispatcher);
        TCPProtocol.Instance.Init(http);
        // Registering this object and GameNetManager on the dispatcher is what lets the [Execute]
        // reply handlers below receive server messages.
        http.Dispatcher.Register(this);
        http.Dispatcher.Register(GameNetManager.Instance);
        // The platform login result is handed to the next step, which does not read it.
        http.Login((Evtarel.PlatTokenLoginReturn success) =>
        {
            ConnectGetZoneList(success);
        },
         (string error) =>
         {
             Debuger.LogError("httplogin error is" + error);
         });
    }


    /// <summary>
    /// The zone list is requested only to move the chain on; ConnectLoginZone ignores the list it
    /// receives.
    /// </summary>
    void ConnectGetZoneList(Evtarel.PlatTokenLoginReturn success)
    {
        http.RequestZoneList((Evtarel.ZoneInfoListLoginUserEvtarel_S server_ZoneInfoList) => {
           ConnectLoginZone(server_ZoneInfoList);
        },(string error) => {
            Debuger.LogError("httplogin RequestZoneList error is " + error);
        });
    }

    void ConnectLoginZone(Evtarel.ZoneInfoListLoginUserEvtarel_S success)
    {
        // The zone comes from the version file and is set before SelectZone, so the server's list
        // never picks it.
        http.ZoneID = (uint)bsVersionInfoMgr.g_PVPGameZone;
        http.SelectZone(SendWebSocketForward, (string error) =>
        {
            Debuger.LogError("SelectZone error is " + error);
        });
    }
    /// <summary>
    /// Asks for a gateway, builds the gateway login message from the reply and opens the socket.
    /// loginMsg is kept on the instance because ConnectSuccess and the reconnect path send it; no
    /// error callback is passed to SendAsync.
    /// </summary>
    void SendWebSocketForward()
    {
        Evtarel.WebSocketForwardUserEvtarel_C package = new Evtarel.WebSocketForwardUserEvtarel_C();
        package.accountid = ulong.Parse(http.UID);
        http.SendAsync<Evtarel.WebSocketForwardUserEvtarel_S>(package, (Evtarel.WebSocketForwardUserEvtarel_S response) =>
        {
            loginMsg = new BelvoDor.UserLoginTokenLoginUserEvtarel_C();
            loginMsg.gameid = http.GameID;
            loginMsg.zoneid = http.ZoneID;
            loginMsg.accountid = response.accountid;
            
            // logintempid stays 0, so the shorter token form below is the one that is used.
            loginMsg.logintempid = 0;
            long tick=DateTime.Parse("1970-01-01 00:00:00").Ticks;

            // Whole seconds since the Unix epoch from the UTC clock, truncated: 1,234,567 ms since
            // the epoch gives a timestamp of 1234.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            loginMsg.timestamp =  (uint)(ts.TotalMilliseconds / 1000);
            loginMsg.compress = "zlib";

            // The token is the MD5 string of a plain concatenation with no separators. With
            // account 42 and timestamp 1234 the hashed text is 421234 followed by PlatKey; a
            // nonzero temp id would sit between the account and the timestamp.
            string b64 = response.accountid.ToString() + loginMsg.logintempid.ToString() + loginMsg.timestamp.ToString() + http.PlatKey;
            if (loginMsg.logintempid == 0)
                b64 = response.accountid.ToString() + loginMsg.timestamp.ToString() + http.PlatKey;
            loginMsg.tokenmd5 = GALLERA.MD5.ComputeHashString(b64);

            string gatewayurl = response.gatewayurl;

            string[] IP;
            // Host and port come from gatewayurltcp when it is present, otherwise from gatewayurl,
            // which may be a ws or wss URL or a bare host:port.
            if (String.IsNullOrEmpty(response.gatewayurltcp))
            {
                if (gatewayurl.StartsWith("ws"))
                {

                    string st = gatewayurl.Substring(gatewayurl.StartsWith("wss") ? 6 : 5);


                    int index4 = st.IndexOf('/');
                    String url = st.Substring(0, index4);
                    IP = url.Split(':');
                }
                else
                {
                    // A gatewayurl that does not start with ws is taken as host:port and split on
                    // the colon.
                    IP = response.gatewayurl.Split(':');
                }
            }
            else
            {
                string st = response.gatewayurltcp;
                // The first six characters are dropped and the rest is split on colons, so IP[0]
                // is the host and IP[1] the port.
                string url1 = st.Substring(6);
                IP = url1.Split(':');
            }


            Debuger.Log("帐号验证成功，准备连接到网关");

            // The host is stored even when the port then fails to parse; ReconnectGameSever reads
            // both UserData values later.
            UserData.GatewayServerIP = IP[0];
            int port;
            // A port that is not an integer skips the connect without any log, which leaves the
            // login chain stopped here.
            if (Int32.TryParse(IP[1],out port))
            {
                try
                {
                    UserData.GatewayServerPort = port;
                    // ConnectSuccess receives the connect outcome; an exception thrown by Connect
                    // itself is only logged.
                    NetService.Instance.Connect(UserData.GatewayServerIP, port, new Engine.ConnectCallback(ConnectSuccess));
                }
                catch (Exception e)
                {
                    Debuger.Log(e.ToString());
                }
            }

        }, null);
    }
    /// <summary>
    /// Completes the first gateway connect. The login message goes out before the flags are raised
    /// and the heartbeat and timeout start, and then one pending daemon action, if any, runs so a
    /// request queued before the connect gets another try. A failed connect only logs and leaves
    /// both flags unchanged.
    /// </summary>
    void ConnectSuccess(bool ret)
    {
        if (ret)
        {
            Debuger.Log("切换tcpsoket成功 连接登录服成功 gameid " + UserData.GameID);
            NetService.Instance.Send(loginMsg);
            bFirstConnect = true;
            TCPProtocol.Instance.bReconnect = true;
            TCPProtocol.Instance.StartHeartBeat();
            TCPProtocol.Instance.SetTimetickOut();
            Action action = TcpMsgDaemon.instance().GetMsg(true);
            if (action != null)
            {
                action();
            }

        }
        else
        {
            Debuger.Log("连接登录服失败");
        }
    }
    /// <summary>
    /// Each call fires due timers and then runs at most one action handed out by TcpMsgDaemon,
    /// which is where the resend actions queued by Send run, so it has to be called repeatedly.
    /// </summary>
    public void Update()
    {
        TimerAxis.Instance().CheckTimer();
        Action action = TcpMsgDaemon.instance().GetMsg(false);
        if (action != null)
        {
            action();
        }
    }

    /// <summary>
    /// Closes the current socket and connects again to the gateway host and port saved by the first
    /// connect. It does not touch bReconnect, so every Send or resend made while the flag is false
    /// starts another reconnect until onReConnectedGameServer raises it.
    /// </summary>
    void ReconnectGameSever()
    {
        Soltato.NetService.Instance.Close();

        try
        {
            Soltato.NetService.Instance.Connect(UserData.GatewayServerIP, UserData.GatewayServerPort, new Engine.ConnectCallback(onReConnectedGameServer));
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// Sends loginMsg again only while bReconnect is still false, so a login is not repeated once
    /// the flag is already up; after any successful connect the flag ends true and Send goes back
    /// to sending directly. It relies on loginMsg having been set before the reconnect.
    /// </summary>
    void onReConnectedGameServer(bool ret)
    {
        if (ret)
        {
            Debug.LogError("  重新连接游戏服成功 gameid " + UserData.GameID);
            if (!TCPProtocol.Instance.bReconnect)
            {
                // lastseq tells the gateway which messages this client last saw.
                loginMsg.lastseq = NetService.Instance.MsgSeq;
                NetService.Instance.Send(loginMsg);
            }
            TCPProtocol.Instance.bReconnect = true;
        }
        else
        {
            Debug.LogError("重新连接游戏服失败");
        }
    }
    /// <summary>
    /// Behaves like an indexer assignment: the name is added, or its existing callback is replaced,
    /// so each name holds one callback.
    /// </summary>
    public void addACallBackMsg(string ObjectName, modifyItemCallback callbackEvent)
    {
        if (!_modifyItemCallBackList.ContainsKey(ObjectName))
        {
            _modifyItemCallBackList.Add(ObjectName, callbackEvent);
        }
        else
        {
            _modifyItemCallBackList[ObjectName] = callbackEvent;
        }
    }
    /// <summary>
    /// Removing a name that was never added does nothing.
    /// </summary>
    public void RemoveCallBackMsg(string ObjectName)
    {
        if (_modifyItemCallBackList.ContainsKey(ObjectName))
            _modifyItemCallBackList.Remove(ObjectName);
    }
    /// <summary>
    /// Calls the callback registered under methodName with the code and JSON; with no registration
    /// the result is dropped. The handlers below pass names that differ from their own method names
    /// in places, such as DoRepMatchingPVP and the Rank prefix, so a listener must register the
    /// exact string.
    /// </summary>
    public void NotifyHotPatch(string methodName, int returnCode, string strJson)
    {
        if (_modifyItemCallBackList.ContainsKey(methodName))
        {
            modifyItemCallback callback = _modifyItemCallBackList[methodName];
            callback(returnCode, strJson);
        }
    }

    /// <summary>
    /// Keys for TcpMsgDaemon's pending requests. Casual and ranked requests have separate values,
    /// so a ranked reply never cancels a casual resend, and each reply handler must remove the same
    /// value that its request used.
    /// </summary>
    public enum Msg
    {
        E_Matching,
        E_StopMatching,
        E_Ready,
        E_BattleOver,
        E_GoGoGo,
        E_RankMatching,
        E_RankStopMatching,
        E_RankReady,
        E_RankBattleOver,
        E_RankGoGoGo
    }


    /// <summary>
    /// Picks a path from two flags: before the first connect the message is only logged; after it,
    /// a lowered bReconnect starts a reconnect and the package is not sent; otherwise the package
    /// goes out as JSON. In every case a resend action is left with the daemon under msg, and that
    /// action makes the same reconnect-or-send choice, so the request can be retried from Update or
    /// ConnectSuccess until its reply handler removes msg.
    /// </summary>
    public void Send<T>(Msg msg, T package)
    {
        if (!bFirstConnect)
        {
            Debug.Log(msg);
        }
        else if (!TCPProtocol.Instance.bReconnect)
        {
            ReconnectGameSever();
        }
        else
        {
            TCPProtocol.Instance.SendJsonObject(package);
        }
        TcpMsgDaemon.instance().AddMsg(msg, () => { Debuger.Log("Tcp Resend!!!"); if (!TCPProtocol.Instance.bReconnect) { ReconnectGameSever(); } else { TCPProtocol.Instance.SendJsonObject(package); } });
    }

    /// <summary>
    /// Casual matchmaking request; its resend entry stays until DoReqMatchingPVP, or a stop reply
    /// with code 0, removes E_Matching.
    /// </summary>
    public void DoAskMatchingPVP(AskMatchingPVP package)
    {
        Send<AskMatchingPVP>(Msg.E_Matching, package);
        Debuger.Log("DoAskMatchingPVP!!!!!!!=" + package.worldId);
    }

    [Execute]
    public void DoReqMatchingPVP(ReqMatchingPVP package)
    {
        // Any reply, success or not, cancels the matching resend, and the code is passed on under
        // the name DoRepMatchingPVP.
        TcpMsgDaemon.instance().RemoveMsg(Msg.E_Matching);
        Debuger.Log("DoRepMatchingPVP!!!!!!!=" + package.iRet);
        NotifyHotPatch("DoRepMatchingPVP", package.iRet, string.Empty);
    }

    public void DoAskStopMatchingPVP(AskStopMatchingPVP package)
    {
        Send<AskStopMatchingPVP>(Msg.E_StopMatching, package);
        Debuger.Log("DoAskStopMatchingPVP!!!!!!!=" + package.worldId);
    }
    [Execute]
    public void DoReqStopMatchingPVP(ReqStopMatchingPVP package)
    {
        // A stop reply always cancels its own resend entry.
        TcpMsgDaemon.instance().RemoveMsg(Msg.E_StopMatching);
        Debuger.Log("DoReqStopMatchingPVP!!!!!!!=" + package.iRet);
        // Code 0 also cancels the matching resend, so the earlier matching request is not sent
        // again after the stop succeeded.
        if (package.iRet == 0)
        {
            TcpMsgDaemon.instance().RemoveMsg(Msg.E_Matching);
        }
        NotifyHotPatch("DoReqStopMatchingPVP", package.iRet, string.Empty);
    }
    public void DoAskReadyPVP(AskReadyPVP package)
    {
        Send<AskReadyPVP>(Msg.E_Ready, package);
        Debuger.Log("DoAskReadyPVP!!!!!!!=" + package.worldId);
    }
    /// <summary>
    /// Parses the match-ready JSON into PVPManager. Each value starts at a default and is
    /// overwritten only when the top-level r, the first res entry and that entry's r all check out,
    /// but PVPManager is written in every case: a failed reply still leaves the TCP room and seed
    /// at 0, iNetBattle at 1, both ranks at 25 and both role lists empty.
    /// </summary>
    [Execute]
    public void DoReqReadyPVP(ReqReadyPVP package, string strJson)
    {
        // The start time is taken on arrival, before parsing, so even a failed reply restarts the
        // clock that DoAskPVPOver measures.
        System.TimeSpan baseTime = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1);
        pvp_battle_start_time = (long)(baseTime.TotalSeconds);

        package.strJson = strJson;
        int iRet = -1;
        string room = string.Empty;
        int roomId = 0;
        int ranSeed = 0;
        bool bIsOwner = false;
        int uidA = 0;
        string nameA = string.Empty;
        int rankA = 25;
        int legendA = 0;
        int levelA = 0;
        int iconA = 0;
        int battleItemIdA = 0;
        int uidB = 0;
        string nameB = string.Empty;
        int rankB = 25;
        int legendB = 0;
        int levelB = 0;
        int iconB = 0;
        int battleItemIdB = 0;
        int world_idA = 0;
        int world_idB = 0;
        List<bsRoleRunData> aRoleList = new List<bsRoleRunData>();
        List<bsRoleRunData> bRoleList = new List<bsRoleRunData>();
        
        int iNetBattle = 1;

        // Parsing uses the JSON text passed alongside the package, which is also stored on it; no
        // other field of the package is read.
        IDictionary anyDict = MiniJSON.Json.Deserialize(package.strJson) as IDictionary;
        Debuger.Log("DoReqReadyPVP = " + package.strJson);
        int iRet0 = System.Convert.ToInt32(anyDict["r"].ToString());
        if (iRet0 == 0)
        {
            Debuger.Log("DeserializePVPInfo ok 1");
            IList listRes = anyDict["res"] as IList;
            IDictionary Res0 = listRes[0] as IDictionary;
            if (Res0 != null)
            {
                Debuger.Log("DeserializePVPInfo ok 2");
                int rval = System.Convert.ToInt32(Res0["r"].ToString());
                // room is read before rval is checked, so PVPManager gets the room even from a
                // rejected reply.
                room = Res0["room"].ToString();
                IDictionary d = (IDictionary)Res0["d"];
                IDictionary t = (IDictionary)d["enemy"];
                if (rval == 0)
                {
                    Debuger.Log("DeserializePVPInfo ok 3");
                    iRet = 0;

                    // On success the room id, seed, owner flag and both UIDs are fixed values, not
                    // read from the reply; DoAskPVPBattleGoGoGo later sends this room id.
                    roomId = 1000;
                    ranSeed = 1;
                    bIsOwner = true;
                    uidA = 10000;
                    // Side A is always the local player, filled from curPlayerInfo and
                    // TollgateAI's battle item.
                    nameA = gameServerLinker.Ins.curPlayerInfo.name;
                    rankA = gameServerLinker.Ins.curPlayerInfo.battleDuanLv;
                    legendA = gameServerLinker.Ins.curPlayerInfo.battlePaimingLv;
                    levelA = gameServerLinker.Ins.curPlayerInfo.level;
                    iconA = gameServerLinker.Ins.curPlayerInfo.iconNameId;
                    battleItemIdA = TollgateAI.sm_iBattleItemId;
                    uidB = 10001;
                    nameB = t["name"].ToString();
                    // The opponent's rank and legend levels are copied from the local player; only
                    // the name, level and avatar come from the enemy entry.
                    rankB = gameServerLinker.Ins.curPlayerInfo.battleDuanLv;
                    legendB = gameServerLinker.Ins.curPlayerInfo.battlePaimingLv;
                    levelB = System.Convert.ToInt32(t["level"].ToString());
                    iconB = System.Convert.ToInt32(t["avatar_id"].ToString());
                    battleItemIdB = 740001;
                    // iNetBattle is 2 only when rval is 0; every earlier failure leaves it at 1.
                    iNetBattle = 2;

                    // world_id holds the two sides' world ids separated by a comma; any other
                    // shape leaves both at 0.
                    String world_id = Res0["world_id"].ToString();
                    String[] Ss = world_id.Split(',');
                    if (Ss.Length == 2)
                    {
                        world_idA = int.Parse(Ss[0]);
                        world_idB = int.Parse(Ss[1]);
                    }
                    // Only a two-element troop list fills the role lists. Otherwise both stay
                    // empty and the reply counts as failed.
                    IList troop_arr = d["troop"] as IList;
                    if (troop_arr.Count == 2)
                    {
                        Debuger.Log("DeserializePVPInfo ok 4");
                        IList troop1 = troop_arr[0] as IList;
                        for (int i = 0; i < troop1.Count; i++)
                        {
                            IDictionary card_dict = troop1[i] as IDictionary;
                            bsRoleRunData role = bsRoleRunData.create_role_form_net_msg_SB(card_dict);
                            aRoleList.Add(role);
                        }

                        IList troop2 = troop_arr[1] as IList;
                        for (int i = 0; i < troop2.Count; i++)
                        {
                            IDictionary card_dict = troop2[i] as IDictionary;
                            bsRoleRunData role = bsRoleRunData.create_role_form_net_msg_SB(card_dict);
                            bRoleList.Add(role);
                        }
                    }
                    else
                    {
                        Debuger.LogError("DeserializePVPInfo error 4");
                        // Only iRet is reset here: the names and fixed ids set above stay, so
                        // PVPManager gets them with empty role lists.
                        iRet = -1;
                    }
                    IDictionary _enemy = (IDictionary)d["enemy"];
                    if (_enemy != null)
                    {
                        nameB = _enemy["name"].ToString();
                        iconB = System.Convert.ToInt32(_enemy["avatar_id"].ToString());
                        levelB = System.Convert.ToInt32(_enemy["level"].ToString());
                    }
                }
                else
                {
                    Debuger.LogError("DeserializePVPInfo error 3");
                }
            }
            else
            {
                Debuger.LogError("DeserializePVPInfo error 2");
            }
        }
        else
        {
            Debuger.LogError("DeserializePVPInfo error 1");
        }

        PVPManager.Instance.mHttpRoom = room;
        PVPManager.Instance.mTcpRoom = roomId;
        PVPManager.Instance.m_iRoomID = roomId;
        PVPManager.Instance.iTcpRandomSeed = ranSeed;
        PVPManager.Instance.m_iNetBattle = iNetBattle;
        // Both PVPInfo objects are replaced on every ready reply, dropping whatever the previous
        // ones held.
        PVPManager.Instance.mMyInfo = new PVPInfo();
        PVPManager.Instance.mOpponentInfo = new PVPInfo();
        // Only the role lists follow the world ids: troop 0 goes to the local player when
        // world_idA equals the local world id, otherwise troop 1 does. For world_id 7,9 and a
        // local world of 9, world_idA is 7, so mMyInfo gets troop 1. Names, ranks and icons are
        // not swapped, and mMyInfo always gets the A values.
        if (world_idA == gameServerLinker.Ins.curPlayerInfo.world_id)
        {
            PVPManager.Instance.mMyInfo.mRoleDataList = aRoleList;
            PVPManager.Instance.mOpponentInfo.mRoleDataList = bRoleList;

        }
        else
        {
            PVPManager.Instance.mMyInfo.mRoleDataList = bRoleList;
            PVPManager.Instance.mOpponentInfo.mRoleDataList = aRoleList;
        }
        PVPManager.Instance.mMyInfo.m_bIsRoomOwner = bIsOwner;
        PVPManager.Instance.mMyInfo.m_iUID = uidA;
        PVPManager.Instance.mMyInfo.m_strTeamName = nameA;
        PVPManager.Instance.mMyInfo.m_iRankLevel = rankA;
        PVPManager.Instance.mMyInfo.m_iLegendLevel = legendA;
        PVPManager.Instance.mMyInfo.m_iTeamLevel = levelA;
        PVPManager.Instance.mMyInfo.m_iTeamIconID = iconA;
        PVPManager.Instance.mMyInfo.m_iBattleItemID = battleItemIdA;
        // The opponent's owner flag is always the inverse of the local one.
        PVPManager.Instance.mOpponentInfo.m_bIsRoomOwner = !bIsOwner;
        PVPManager.Instance.mOpponentInfo.m_iUID = uidB;
        PVPManager.Instance.mOpponentInfo.m_strTeamName = nameB;
        PVPManager.Instance.mOpponentInfo.m_iRankLevel = rankB;
        PVPManager.Instance.mOpponentInfo.m_iLegendLevel = legendB;
        PVPManager.Instance.mOpponentInfo.m_iTeamLevel = levelB;
        PVPManager.Instance.mOpponentInfo.m_iTeamIconID = iconB;
        PVPManager.Instance.mOpponentInfo.m_iBattleItemID = battleItemIdB;

		
        // The parse result is passed on, as the ranked version does: -1 unless every check
        // succeeded.
        NotifyHotPatch("DoReqReadyPVP", iRet, string.Empty);
    }
    // 玩家通知战斗结束
    public void DoAskPVPOver(AskPVPOver package)
    {
        // The result goes out through gameServerLinker, not Send, so no E_BattleOver resend is
        // queued here.
        Debuger.Log("DoAskPVPOver!!!!!!!=" + package.worldId);

        System.TimeSpan baseTime = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1);
        // Battle length in whole seconds since the last ready reply; if no ready reply arrived,
        // the start is 0 and the result is the full count of seconds since the epoch.
        long battleLastTime_s = (long)(baseTime.TotalSeconds) - pvp_battle_start_time;

        // Comma-separated report with the item id and count joined by a pipe: room r1, win 1, team
        // info T, 3 kills, 95 seconds and item 5 used twice give r1,1,T,3,95,5|2.
        string state = PVPManager.Instance.mHttpRoom + "," + package.iWin + "," + package.teamInfo + "," + package.killNum + "," + battleLastTime_s + "," + package.battleItemId + "|" + package.battleItemNum;
        // Casual battles report to the practice call; the ranked overload uses the season call.
        gameServerLinker.Ins.battle_pvp_practice_over(state);
    }

    [Execute]
    public void DoReqPVPOver(ReqPVPOver package, string jsonstr)
    {
        // Any over reply cancels the E_BattleOver resend entry, whatever its code.
        TcpMsgDaemon.instance().RemoveMsg(Msg.E_BattleOver);

        Debuger.Log("DoReqPVPOver!!!!!!!=" + package.iRet);

        package.strJson = jsonstr;

        // The locally saved list of used battle items is cleared and written out before the reply
        // is parsed, so it is cleared even when parsing fails.
        LocalDoc.instance.SetInts(LocalDoc.enKey.usebattleItem, null);
        LocalDoc.instance.save();

        IDictionary anyDict = MiniJSON.Json.Deserialize(package.strJson) as IDictionary;
        int iRet = System.Convert.ToInt32(anyDict["r"].ToString());
        if (iRet == 0)
        {
            IList listRes = anyDict["res"] as IList;
            IDictionary regionInfo = listRes[0] as IDictionary;
            if (regionInfo != null)
            {
                int _iRet = System.Convert.ToInt32(regionInfo["r"].ToString());
                if (_iRet == 0)
                {
                    IDictionary d = regionInfo["d"] as IDictionary;
                    if (d != null)
                    {
                        // This battle's honor is stored on PVPManager and also added to the
                        // player's running merit total.
                        PVPManager.Instance.m_iHonor = System.Convert.ToInt32(d["merit"]);
                        IList boxslist = d["box"] as IList;
                        gameServerLinker.Ins.curPlayerInfo.pvpMgr.PVPBattleOver_getPvpBattleRewardBox(d["box"]);
                        gameServerLinker.Ins.curPlayerInfo.merit += PVPManager.Instance.m_iHonor;
                        // item_consume is walked only when it is a JSON array, and entries that
                        // are not objects are skipped.
                        List<object> item_consumelist = d["item_consume"] as List<object>;
                        if (item_consumelist != null)
                        {
                            for (int i = 0; i < item_consumelist.Count; i++)
                            {
                                IDictionary item = item_consumelist[i] as IDictionary;
                                if (item != null)
                                {
                                    // Each consumed item lowers the local count, which is floored
                                    // at 0.
                                    int itemid = System.Convert.ToInt32(item["id"]);
                                    int itemCount = System.Convert.ToInt32(item["qtt"]);
                                    if (gameServerLinker.Ins.curPlayerInfo.role_item.ContainsKey(itemid))
                                    {
                                        // Holding 3 and consuming 5 gives -2, which the next check
                                        // raises to 0.
                                        gameServerLinker.Ins.curPlayerInfo.role_item[itemid] -= itemCount;
                                        if (gameServerLinker.Ins.curPlayerInfo.role_item[itemid] < 0)
                                        {
                                            gameServerLinker.Ins.curPlayerInfo.role_item[itemid] = 0;
                                        }
                                    }
                                    else
                                    {
                                        // An item the player did not hold is added with a count of
                                        // 0.
                                        gameServerLinker.Ins.curPlayerInfo.role_item.Add(itemid, 0);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Debuger.LogError("DoReqPVPOver error 4");
                    }
                }
                else
                {
                    Debuger.LogError("DoReqPVPOver error 3");
                }
            }
            else
            {
                Debuger.LogError("DoReqPVPOver error 2");
            }
        }
        else
        {
            Debuger.LogError("DoReqPVPOver error 1");
        }
        // PVPOver runs whether or not parsing succeeded, and the callback then gets the package's
        // own iRet rather than the parsed r.
        PVPManager.Instance.PVPOver();

        NotifyHotPatch("DoReqPVPOver", package.iRet, string.Empty);
    }

    // 【可以】开始战斗请求
    public void DoAskPVPBattleGoGoGo()
    {
        // The room id sent is the one DoReqReadyPVP stored: 1000 after a parsed ready reply, 0
        // after a failed one.
        AskPVPBattleGoGoGo package = new AskPVPBattleGoGoGo();
        package.worldId = gameServerLinker.Ins.curPlayerInfo.world_id;
        package.tcpRoomId = PVPManager.Instance.mTcpRoom;
        Debuger.Log("DoAskPVPBattleGoGoGo!!!!!!!=" + package.worldId);
        Send<AskPVPBattleGoGoGo>(Msg.E_GoGoGo, package);
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////////
    /////////////////////////Rank////////////////////////////////////////////////////////////////////////////

    public void DoAskMatchingPVP(TcpMsgRank.AskMatchingPVP package)
    {
        // The ranked handlers use the TcpMsgRank types, the Rank Msg values and Rank-prefixed
        // callback names, and apart from the differences noted below they follow the casual
        // handlers.
        Send<TcpMsgRank.AskMatchingPVP>(Msg.E_RankMatching, package);
        Debuger.Log("rank DoAskMatchingPVP!!!!!!!=" + package.worldId);
    }

    [Execute]
    public void DoReqMatchingPVP(TcpMsgRank.ReqMatchingPVP package)
    {
        // Uses E_RankMatching, so a casual matching entry is left alone.
        TcpMsgDaemon.instance().RemoveMsg(Msg.E_RankMatching);
        Debuger.Log("rank DoRepMatchingPVP!!!!!!!=" + package.iRet);
        NotifyHotPatch("RankDoRepMatchingPVP", package.iRet, string.Empty);
    }

    public void DoAskStopMatchingPVP(TcpMsgRank.AskStopMatchingPVP package)
    {
        Send<TcpMsgRank.AskStopMatchingPVP>(Msg.E_RankStopMatching, package);
        Debuger.Log("Rank DoAskStopMatchingPVP!!!!!!!=" + package.worldId);
    }
    [Execute]
    public void DoReqStopMatchingPVP(TcpMsgRank.ReqStopMatchingPVP package)
    {
        TcpMsgDaemon.instance().RemoveMsg(Msg.E_RankStopMatching);
        Debuger.Log("Rank DoReqStopMatchingPVP!!!!!!!=" + package.iRet);
        if (package.iRet == 0)
        {
            // A ranked stop with code 0 also cancels the ranked matching resend.
            TcpMsgDaemon.instance().RemoveMsg(Msg.E_RankMatching);
        }
        NotifyHotPatch("RankDoReqStopMatchingPVP", package.iRet, string.Empty);
    }
    public void DoAskReadyPVP(TcpMsgRank.AskReadyPVP package)
    {
        Send<TcpMsgRank.AskReadyPVP>(Msg.E_RankReady, package);
        Debuger.Log("Rank DoAskReadyPVP!!!!!!!=" + package.worldId);
    }

    /// <summary>
    /// Same parsing, defaults and fixed values as the casual ready handler. It writes the same
    /// PVPManager fields and pvp_battle_start_time, so a ranked and a casual ready reply overwrite
    /// each other's state.
    /// </summary>
    [Execute]
    public void DoReqReadyPVP(TcpMsgRank.ReqReadyPVP package, string strJson)
    {

        System.TimeSpan baseTime = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1);
        pvp_battle_start_time = (long)(baseTime.TotalSeconds);


        package.strJson = strJson;
        int iRet = -1;
        string room = string.Empty;
        int roomId = 0;
        int ranSeed = 0;
        bool bIsOwner = false;
        int uidA = 0;
        string nameA = string.Empty;
        int rankA = 25;
        int legendA = 0;
        int levelA = 0;
        int iconA = 0;
        int battleItemIdA = 0;
        int uidB = 0;
        string nameB = string.Empty;
        int rankB = 25;
        int legendB = 0;
        int levelB = 0;
        int iconB = 0;
        int battleItemIdB = 0;
        int world_idA = 0;
        int world_idB = 0;
        List<bsRoleRunData> aRoleList = new List<bsRoleRunData>();
        List<bsRoleRunData> bRoleList = new List<bsRoleRunData>();

        int iNetBattle = 1;

        IDictionary anyDict = MiniJSON.Json.Deserialize(package.strJson) as IDictionary;

        UnityEngine.Debug.Log("Rank DoReqReadyPVP = " + package.strJson);
        int iRet0 = System.Convert.ToInt32(anyDict["r"].ToString());
        if (iRet0 == 0)
        {
            Debuger.Log("Rank DeserializePVPInfo ok 1");
            IList listRes = anyDict["res"] as IList;
            IDictionary Res0 = listRes[0] as IDictionary;
            if (Res0 != null)
            {
                Debuger.Log("DeserializePVPInfo ok 2");
                int rval = System.Convert.ToInt32(Res0["r"].ToString());
                // As in the casual handler, room is stored even when rval is non-zero.
                room = Res0["room"].ToString();
                IDictionary d = (IDictionary)Res0["d"];
                IDictionary t = (IDictionary)d["enemy"];
                if (rval == 0)
                {
                    Debuger.Log("Rank DeserializePVPInfo ok 3");
                    iRet = 0;

                    roomId = 1000;
                    ranSeed = 1;
                    bIsOwner = true;
                    uidA = 10000;
                    nameA = gameServerLinker.Ins.curPlayerInfo.name;
                    rankA = gameServerLinker.Ins.curPlayerInfo.battleDuanLv;
                    legendA = gameServerLinker.Ins.curPlayerInfo.battlePaimingLv;
                    levelA = gameServerLinker.Ins.curPlayerInfo.level;
                    iconA = gameServerLinker.Ins.curPlayerInfo.iconNameId;
                    battleItemIdA = TollgateAI.sm_iBattleItemId;
                    uidB = 10001;
                    nameB = t["name"].ToString();
                    rankB = gameServerLinker.Ins.curPlayerInfo.battleDuanLv;
                    legendB = gameServerLinker.Ins.curPlayerInfo.battlePaimingLv;
                    levelB = System.Convert.ToInt32(t["level"].ToString());
                    iconB = System.Convert.ToInt32(t["avatar_id"].ToString());
                    battleItemIdB = 740001;
                    iNetBattle = 2;

                    String world_id = Res0["world_id"].ToString();
                    String[] Ss = world_id.Split(',');
                    // A world_id without exactly one comma leaves world_idA at 0, so mMyInfo gets
                    // troop 1 unless the local world id is also 0.
                    if (Ss.Length == 2)
                    {
                        world_idA = int.Parse(Ss[0]);
                        world_idB = int.Parse(Ss[1]);
                    }
                    IList troop_arr = d["troop"] as IList;
                    if (troop_arr.Count == 2)
                    {
                        Debuger.Log("Rank DeserializePVPInfo ok 4");
                        IList troop1 = troop_arr[0] as IList;
                        for (int i = 0; i < troop1.Count; i++)
                        {
                            IDictionary card_dict = troop1[i] as IDictionary;
                            bsRoleRunData role = bsRoleRunData.create_role_form_net_msg_SB(card_dict);
                            aRoleList.Add(role);
                        }

                        IList troop2 = troop_arr[1] as IList;
                        for (int i = 0; i < troop2.Count; i++)
                        {
                            IDictionary card_dict = troop2[i] as IDictionary;
                            bsRoleRunData role = bsRoleRunData.create_role_form_net_msg_SB(card_dict);
                            bRoleList.Add(role);
                        }
                    }
                    else
                    {
                        Debuger.LogError("Rank DeserializePVPInfo error 4");
                        iRet = -1;
                    }
                    IDictionary _enemy = (IDictionary)d["enemy"];
                    if (_enemy != null)
                    {
                        nameB = _enemy["name"].ToString();
                        iconB = System.Convert.ToInt32(_enemy["avatar_id"].ToString());
                        levelB = System.Convert.ToInt32(_enemy["level"].ToString());
                    }
                }
                else
                {
                    Debuger.LogError("Rank DeserializePVPInfo error 3");
                }
            }
            else
            {
                Debuger.LogError("Rank DeserializePVPInfo error 2");
            }
        }
        else
        {
            Debuger.LogError("Rank DeserializePVPInfo error 1");
        }

        PVPManager.Instance.mHttpRoom = room;
        PVPManager.Instance.mTcpRoom = roomId;
        PVPManager.Instance.m_iRoomID = roomId;
        PVPManager.Instance.iTcpRandomSeed = ranSeed;
        PVPManager.Instance.m_iNetBattle = iNetBattle;
        PVPManager.Instance.mMyInfo = new PVPInfo();
        PVPManager.Instance.mOpponentInfo = new PVPInfo();
        if (world_idA == gameServerLinker.Ins.curPlayerInfo.world_id)
        {
            PVPManager.Instance.mMyInfo.mRoleDataList = aRoleList;
            PVPManager.Instance.mOpponentInfo.mRoleDataList = bRoleList;

        }
        else
        {
            PVPManager.Instance.mMyInfo.mRoleDataList = bRoleList;
            PVPManager.Instance.mOpponentInfo.mRoleDataList = aRoleList;
        }
        PVPManager.Instance.mMyInfo.m_bIsRoomOwner = bIsOwner;
        PVPManager.Instance.mMyInfo.m_iUID = uidA;
        PVPManager.Instance.mMyInfo.m_strTeamName = nameA;
        PVPManager.Instance.mMyInfo.m_iRankLevel = rankA;
        PVPManager.Instance.mMyInfo.m_iLegendLevel = legendA;
        PVPManager.Instance.mMyInfo.m_iTeamLevel = levelA;
        PVPManager.Instance.mMyInfo.m_iTeamIconID = iconA;
        PVPManager.Instance.mMyInfo.m_iBattleItemID = battleItemIdA;
        PVPManager.Instance.mOpponentInfo.m_bIsRoomOwner = !bIsOwner;
        PVPManager.Instance.mOpponentInfo.m_iUID = uidB;
        PVPManager.Instance.mOpponentInfo.m_strTeamName = nameB;
        PVPManager.Instance.mOpponentInfo.m_iRankLevel = rankB;
        PVPManager.Instance.mOpponentInfo.m_iLegendLevel = legendB;
        PVPManager.Instance.mOpponentInfo.m_iTeamLevel = levelB;
        PVPManager.Instance.mOpponentInfo.m_iTeamIconID = iconB;
        PVPManager.Instance.mOpponentInfo.m_iBattleItemID = battleItemIdB;

        // As in the casual handler, the parse result is passed on: -1 unless every check
        // succeeded.
        NotifyHotPatch("RankDoReqReadyPVP", iRet, string.Empty);
    }

    // 玩家通知战斗结束
    public void DoAskPVPOver(TcpMsgRank.AskPVPOver package)
    {
        // The duration uses the same shared start time as the casual report.
        Debuger.Log("DoAskPVPOver!!!!!!!=" + package.worldId);

        System.TimeSpan baseTime = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1);
        long battleLastTime_s = (long)(baseTime.TotalSeconds) - pvp_battle_start_time;

        // Same report layout as the casual version: room, win, team info, kills, seconds, then
        // item id and count joined by a pipe.
        string state = PVPManager.Instance.mHttpRoom + "," + package.iWin + "," + package.teamInfo+","+package.killNum + ","+battleLastTime_s+"," + package.battleItemId + "|" + package.battleItemNum;
        gameServerLinker.Ins.battle_pvp_season_over(state);
    }

    [Execute]
    public void DoReqPVPOver(TcpMsgRank.ReqPVPOver package, string jsonstr)
    {
        // Cancels the ranked over resend for any reply code.
        TcpMsgDaemon.instance().RemoveMsg(Msg.E_RankBattleOver);

        Debuger.Log("Rank DoReqPVPOver!!!!!!!=" + package.iRet);

        package.strJson = jsonstr;

        // As in the casual handler, the saved used-item list is cleared before parsing.
        LocalDoc.instance.SetInts(LocalDoc.enKey.usebattleItem, null);
        LocalDoc.instance.save();

        IDictionary anyDict = MiniJSON.Json.Deserialize(package.strJson) as IDictionary;
        Debuger.Log("pvpmain new json==" + package.strJson);
        int iRet = System.Convert.ToInt32(anyDict["r"].ToString());
        if (iRet == 0)
        {
            IList listRes = anyDict["res"] as IList;
            IDictionary regionInfo = listRes[0] as IDictionary;
            if (regionInfo != null)
            {
                int _iRet = System.Convert.ToInt32(regionInfo["r"].ToString());
                if (_iRet == 0)
                {
                    IDictionary d = regionInfo["d"] as IDictionary;
                    if (d != null)
                    {

                        PVPManager.Instance.m_iHonor = System.Convert.ToInt32(d["merit"]);
                        IList boxslist = d["box"] as IList;
                        gameServerLinker.Ins.curPlayerInfo.pvpMgr.PVPBattleOver_getPvpBattleRewardBox(d["box"]);
                        // Ranked replies also carry battle_season, which refreshes the player's
                        // battle info; the casual handler has no such step.
                        gameServerLinker.Ins.curPlayerInfo.do_update_battleInfo(d["battle_season"]);
                        gameServerLinker.Ins.curPlayerInfo.merit += PVPManager.Instance.m_iHonor;
                        List<object> item_consumelist = d["item_consume"] as List<object>;
                        if (item_consumelist != null)
                        {
                            for (int i = 0; i < item_consumelist.Count; i++)
                            {
                                IDictionary item = item_consumelist[i] as IDictionary;
                                if (item != null)
                                {
                                    int itemid = System.Convert.ToInt32(item["id"]);
                                    int itemCount = System.Convert.ToInt32(item["qtt"]);
                                    if (gameServerLinker.Ins.curPlayerInfo.role_item.ContainsKey(itemid))
                                    {
                                        gameServerLinker.Ins.curPlayerInfo.role_item[itemid] -= itemCount;
                                        if (gameServerLinker.Ins.curPlayerInfo.role_item[itemid] < 0)
                                        {
                                            gameServerLinker.Ins.curPlayerInfo.role_item[itemid] = 0;
                                        }
                                    }
                                    else
                                    {
                                        gameServerLinker.Ins.curPlayerInfo.role_item.Add(itemid,0);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Debuger.LogError("Rank DoReqPVPOver error 4");
                    }
                }
                else
                {
                    Debuger.LogError("Rank DoReqPVPOver error 3");
                }
            }
            else
            {
                Debuger.LogError("Rank DoReqPVPOver error 2");
            }
        }
        else
        {
            Debuger.LogError("Rank DoReqPVPOver error 1");
        }
        // As in the casual handler, PVPOver and the callback run even when parsing fails, and the
        // callback gets package.iRet.
        PVPManager.Instance.PVPOver();

        NotifyHotPatch("RankDoReqPVPOver", package.iRet, string.Empty);
    }

    // 【可以】开始战斗请求
    public void DoAskRankPVPBattleGoGoGo()
    {
        // Same as the casual start request, but sent with the ranked package type under
        // E_RankGoGoGo.
        TcpMsgRank.AskPVPBattleGoGoGo package = new TcpMsgRank.AskPVPBattleGoGoGo();
        package.worldId = gameServerLinker.Ins.curPlayerInfo.world_id;
        package.tcpRoomId = PVPManager.Instance.mTcpRoom;
        Debuger.Log("DoAskPVPBattleGoGoGo!!!!!!!=" + package.worldId);
        Send<TcpMsgRank.AskPVPBattleGoGoGo>(Msg.E_RankGoGoGo, package);
    }
}
