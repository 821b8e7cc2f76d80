/*
 * Chat client over Pomelo that connects in two steps. ask_speak_gate, throttled to one attempt per
 * ten seconds, opens a client to a fixed gate and sends the player's login id to queryEntry.
 * OnQuery then drops that client, connects to the host and port the gate returned, listens for
 * onChat, picks a random room and joins it. Progress lives in three volatile int fields holding
 * PomeloState and ChannelState values, which gate sending and room changes. Incoming chat becomes
 * speakMsg entries in a bounded queue, and union messages are also passed to bsChatIntfMgr.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Pomelo.DotNetClient;
using UnityEngine;
using System.Security.Cryptography;
using SocketIOClient;
using System.Net.Sockets;

/// <summary>
/// One received chat line. pd is the channel resolved from the message's rid, and host_job carries
/// the sender's player id as sent by ask_speak_public.
/// </summary>
public class speakMsg
{
    public int ID;
    public pd_type pd;
    public string speak_icon;
    public string speak_host;
    public string speak_target;
    public string msg;
    public int host_world_id;
    public int host_lvl;
    public int host_job;
}

public class speakSys
{
    /// <summary>
    /// speakState is compared with state_link_end to decide whether requests may be sent;
    /// _clear_pomelo resets it to destory_net_state.
    /// </summary>
    public enum PomeloState
    {
        destory_net_state = 0,
        state_create_net_state,
        state_create_net_finish,
        state_link_net_ing,
        state_link_sucess,
        state_link_end
    }

    public enum ChannelState
    {
        state_unconnect = 0,
        state_connecting,
        state_connected
    }

    public volatile int speakState;
    public volatile int world_state;
    public volatile int union_state;

    public Dictionary<int, Queue<string>> dic_records = new Dictionary<int, Queue<string>>();
    /// <summary>
    /// Most recent received messages, capped at max_len entries by apply_msg.
    /// </summary>
    public Queue<speakMsg> list_msg = new Queue<speakMsg>();

    public Pomelo.DotNetClient.PomeloClient pomelo;

    public volatile bool have_speak;
    public int max_len = 20;

    public volatile int talk_id;//每个频道的id+TalkID  可以保证世界频道唯一
    public int chat_room_id = 1;
    public bool is_init;

    public bool is_union_wait_speak;
    public string speakUrl = string.Empty;

    static packItemCallback aab;

    public volatile int re_login_times;
    /// <summary>
    /// realtimeSinceStartup of the last gate attempt; 0 means no attempt has been made yet.
    /// </summary>
    public float last_ask_gate_time;
    public volatile bool is_first_enter_world;

    /// <summary>
    /// Serialises onChat handling of incoming messages.
    /// </summary>
    public object privateObjectLock = new object();

    public string world_channel_id = string.Empty;
    public string union_channel_id = string.Empty;

    public speakSys() { }
    /// <summary>
    /// The finalizer also disconnects and drops the client.
    /// </summary>
    ~speakSys() { _clear_pomelo(); }


    static speakSys _ins = null;
    public static speakSys Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new speakSys();
            }

            return _ins;
        }
    }

    /// <summary>
    /// Resets the per-login flags and message buffers, then tears down the connection, so a later
    /// ask_speak_gate starts again from the gate.
    /// </summary>
    public void re_login_game()
    {
        is_first_enter_world = false;
        is_init = false;
        have_speak = false;
        is_union_wait_speak = false;

        talk_id = 0;

        dic_records.Clear();
        list_msg.Clear();

        _clear_pomelo();
    }
    public void init()
    {
    }

    public void _clear_pomelo()
    {
        // Sets all three states back to their zero values before disconnecting, so send calls made
        // afterwards return −1.
        set_pomelo_state((int)speakSys.PomeloState.destory_net_state);
        set_channel_world((int)speakSys.ChannelState.state_unconnect);
        set_union_state((int)speakSys.ChannelState.state_unconnect);

        destroy_pomelo();
    }

    public void set_pomelo_state(int s)
    {
        speakState = s;
    }

    public void set_channel_world(int s)
    {
        world_state = s;
    }

    public void set_union_state(int s)
    {
        union_state = s;
    }

    /////////////////////////////

    private void destroy_pomelo()
    {
        if (pomelo != null)
        {
            pomelo.disconnect();
            pomelo = null;
        }
    }

    /// <summary>
    /// 请求游戏网关连接处理
    /// </summary>
    /// <param name="result"></param>
    public void OnQuery(SimpleJson.JsonObject result)
    {
        // Any code other than 200 is only logged, and the gate client stays in place.
        if (Convert.ToInt32(result["code"]) == 200)
        {
            Debug.LogError("OnQuery" + result.ToString());

            // The gate client is disconnected before the reference is replaced with a client for
            // the returned host and port.
            pomelo.disconnect();

            string host = (string)result["host"];
            int port = Convert.ToInt32(result["port"]);
            string url = host + ":" + port.ToString();
            speakUrl = url;

            pomelo = new Pomelo.DotNetClient.PomeloClient();
            pomelo.initClient(host, port, () =>
            {
                pomelo.connect(null, data =>
                {
                    //成功请求了游戏网关，创建好了连接
                    //回调执行完后，游戏网关以断开连接
                    pomelo.on("onChat", onChat);

                    //连接颗游戏服
                    set_pomelo_state((int)speakSys.PomeloState.state_link_end);

                    set_channel_world((int)ChannelState.state_connecting);

                    System.Random rd = new System.Random();
                    // Next(1, 100) picks a room number from 1 to 99. It is stored both as the
                    // interface's current room and as chat_room_id, which ask_login_union_speak
                    // uses to build the room id.
                    bsChatIntfMgr.Ins.curInRoom = rd.Next(1, 100);
                    Ins.chat_room_id = bsChatIntfMgr.Ins.curInRoom;
                    ask_login_union_speak();

                });
            });
        }
        else
        {
            Debug.LogError("ack callback tcp socket TTTTTTTTTTTTTTTT: " + result);
        }
    }

    public void OnEnter_union(SimpleJson.JsonObject result)
    {
        set_union_state((int)ChannelState.state_connected);

        // Recomputed here so that incoming rids of the form serverId_room are recognised by
        // _get_channel_id as union messages.
        union_channel_id = serverListMgr.Ins.getCurServer().id.ToString() + "_" + chat_room_id.ToString();

        Debug.LogError("OnEnter_union" + result.ToString());
        bsChatIntfMgr.Ins.curInRoom = chat_room_id;

        bsChatIntfMgr.Ins._curState = bsChatIntfMgr.E_ChatStep.e_chatEnterRoomSuc;
    }

    public void onChat(SimpleJson.JsonObject result)
    {
        Debug.LogError("OnChat: " + result);
        lock (privateObjectLock)
        {
            // Any exception while parsing drops that message without reaching the caller.
            try
            {
                other_speak(result);
            }
            catch { }
        }
    }

    //create new pomelo communicated with server
    private void thread_create_speak_net()
    {
        destroy_pomelo();

        pomelo = new Pomelo.DotNetClient.PomeloClient();
        // Connects to a fixed gate endpoint and, once connected, asks the gate which server to
        // use; the reply arrives in OnQuery.
        pomelo.initClient(ServerAddress.Host("203.0.113.15"), 3014, () =>
        {
            pomelo.connect(null, data =>
            {
                Debug.LogError("ack callback tcp socket TTTTTTTTTTTTTTTT:pomelo 连接成功！");

                SimpleJson.JsonObject msgObject = new SimpleJson.JsonObject();
                msgObject["uid"] = gameServerLinker.Ins.curPlayerInfo.login_id;
                pomelo.request("gate.gateHandler.queryEntry", msgObject, OnQuery);

            });
        });

    }

    //re login game sever
    public void re_ask_login_speak_server()
    {
        _clear_pomelo();
    }

    public void ask_speak_gate()
    {
        // Does nothing while is_first_enter_world is set.
        if (is_first_enter_world)
        {
            return;
        }

        float last_ask = Time.realtimeSinceStartup;
        // A zero time means no attempt yet. Example: after an attempt at 5 s, a call at 12 s is
        // skipped and a call at 15 s opens a new gate connection.
        if (last_ask_gate_time.Equals(0f) || last_ask - last_ask_gate_time >= 10f)
        {
            thread_create_speak_net();
            last_ask_gate_time = last_ask;
        }
    }

    public void ask_login_union_speak()
    {
        // If the connection is not ready yet, the join is only flagged through
        // is_union_wait_speak.
        if (speakState == (int)PomeloState.state_link_end)
        {
            union_channel_id = serverListMgr.Ins.getCurServer().id.ToString() + "_" + chat_room_id.ToString();

            SimpleJson.JsonObject msgObject = new SimpleJson.JsonObject();
            msgObject["username"] = gameServerLinker.Ins.curPlayerInfo.world_id;
            msgObject["rid"] = serverListMgr.Ins.getCurServer().id.ToString() + "_" + chat_room_id.ToString();
            msgObject["unionId"] = chat_room_id.ToString();

            pomelo.request("connector.entryHandler.enter", msgObject, OnEnter_union);
            Debug.LogError("请求加入工会聊天");
        }
        else
        {
            is_union_wait_speak = true;
        }
    }

    public void ask_change_union_speak()
    {
        // Does nothing unless the union channel is connected.
        if (union_state == (int)speakSys.ChannelState.state_connected)
        {
            SimpleJson.JsonObject msgObject = new SimpleJson.JsonObject();
            msgObject["username"] = gameServerLinker.Ins.curPlayerInfo.world_id;
            msgObject["rid"] = serverListMgr.Ins.getCurServer().id.ToString() + "_" + chat_room_id.ToString();
            msgObject["unionId"] = chat_room_id.ToString();
            // Enter is sent straight after leave without waiting for its reply: the leave names the
            // room left, the enter the room chosen (bsChatIntfMgr.curInRoom).
            pomelo.request("connector.entryHandler.leave", msgObject, do_logout_union_speak);
            Debug.LogError("请求退出工会聊天");

            chat_room_id = bsChatIntfMgr.Ins.curInRoom;
            //设置request callback
            ask_login_union_speak();

        }
    }

    public void do_logout_union_speak(SimpleJson.JsonObject result)
    {
        bsChatIntfMgr.Ins._curState = bsChatIntfMgr.E_ChatStep.e_leaveRoomSuc;
    }

    //-1网络异常-2世界频道未连接-3工会频道未连接
    public int ask_speak_public(pd_type pd, string msg)
    {
        // Returns −1 when the connection is not ready, −2 or −3 when the chosen channel is not
        // connected, and 0 once the notify is sent; a notify gets no reply. Any other pd passes
        // both checks with target left empty.
        string target = string.Empty;
        if (speakState != (int)PomeloState.state_link_end)
        {
            return -1;
        }

        if (pd == pd_type.pd_world)
        {
            target = serverListMgr.Ins.getCurServer().id.ToString();
            if (world_state != (int)ChannelState.state_connected)
            {
                return -2;
            }
        }
        else if (pd == pd_type.pd_gonghui)
        {
            // Uses the same serverId_room form as union_channel_id, so the echoed message maps
            // back to pd_gonghui.
            target = serverListMgr.Ins.getCurServer().id.ToString() + "_" + chat_room_id.ToString();
            if (union_state != (int)ChannelState.state_connected)
            {
                return -3;
            }
        }

        SimpleJson.JsonObject chat = new SimpleJson.JsonObject();
        //rid 为工会编号
        chat["rid"] = target;
        chat["content"] = msg;
        chat["icon"] = gameServerLinker.Ins.curPlayerInfo.avatarIconName;
        chat["nickName"] = gameServerLinker.Ins.curPlayerInfo.name;
        chat["target"] = "*";
        chat["lvl"] = gameServerLinker.Ins.curPlayerInfo.level.ToString();
        // The job field carries player_id; add_msg compares it with the local player's id to mark
        // the player's own messages.
        chat["job"] = gameServerLinker.Ins.curPlayerInfo.player_id.ToString();

        pomelo.notify("chat.chatHandler.send", chat);

        Debug.LogError(chat);

        return 0;
    }

    public void report_speak_to_master_svr()
    {
        // Sends a chat/mail packet through packMgr with a fresh id from applyPackID and
        // handle_report_speak as its callback.
        int id = packMgr.Ins.applyPackID();
        packItem pack = new packItem();
        pack.id = id;
        pack.A = "chat";
        pack.M = "mail";
        pack.setCallBack(handle_report_speak);
        packMgr.Ins.limitSendPack(pack);
    }

    public static void handle_report_speak(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode != 0)
        {
        }
    }

    public void ask_speak_private(pd_type pd, string msg, long target_id)
    {

    }

    public void other_speak(SimpleJson.JsonObject result)
    {
        speakMsg re = new speakMsg();

        // Fields are read from the body object of the push; ID, speak_target and host_world_id
        // stay at their defaults.
        SimpleJson.JsonObject msg = result["body"] as SimpleJson.JsonObject;
        re.speak_icon = Convert.ToString(msg["icon"]);
        re.speak_host = Convert.ToString(msg["nickName"]);
        re.msg = Convert.ToString(msg["content"]);
        string _serverID = Convert.ToString(msg["rid"]);
        re.host_lvl = Convert.ToInt32(msg["lvl"]);
        re.host_job = Convert.ToInt32(msg["job"]);
        re.pd = _get_channel_id(_serverID);

        add_msg(re);
    }


    private pd_type _get_channel_id(string srv_id)
    {
        // Maps a rid to the world or union channel by exact match with the stored channel ids; any
        // other rid becomes pd_lb_normal.
        if (srv_id == world_channel_id)
        {
            return pd_type.pd_world;
        }
        else if (srv_id == union_channel_id)
        {
            return pd_type.pd_gonghui;
        }

        return pd_type.pd_lb_normal;
    }

    private void add_msg(speakMsg msg)
    {
        // Trimming before enqueueing keeps the queue at no more than max_len: with 20 queued and
        // max_len 20, one entry is dropped and the new one brings the count back to 20.
        apply_msg();

        list_msg.Enqueue(msg);

        have_speak = true;

        Debug.Log(msg.msg);
        // Only union messages reach bsChatIntfMgr; all others stay in list_msg only.
        if (msg.pd != pd_type.pd_gonghui)
        {
            return;
        }
        ChatWorldMsgData re = new ChatWorldMsgData();
        re._type = ChatWorldMsgData.E_WorldChatMsg.e_text;
        re._text = msg.msg;
        re._icon = msg.speak_icon;
        re._lv = msg.host_lvl;
        re._name = msg.speak_host;
        if (msg.host_job == gameServerLinker.Ins.curPlayerInfo.player_id)
        {
            // Replaces the sender name with a highlighted self label when the sender's player id
            // matches the local player.
            re._name = "[00DD00]我 [-]";
        }
        bsChatIntfMgr.Ins._msg.Add(re);
        bsChatIntfMgr.Ins.bHasNewMsg = true;

        bsChatIntfMgr.Ins._curState = bsChatIntfMgr.E_ChatStep.e_sendTextChatMessage;
    }

    private void apply_msg()
    {
        int len = list_msg.Count;

        while (list_msg.Count >= max_len)
        {
            list_msg.Dequeue();

        }
    }

    private void SocketOpened_gate(object sender, System.EventArgs e)
    {
        Debug.LogError("================SocketOpened_gate===================");
    }

    private void SocketConnectionClosed_gate(object sender, System.EventArgs e)
    {
        Debug.LogError("=================SocketConnectionClosed_gate=================");
    }

    private void SocketError_gate(object sender, SocketIOClient.ErrorEventArgs e)
    {
        Debug.LogError("=================SocketError_gate=================");
    }

    private void SocketOpened_world(object sender, System.EventArgs e)
    {
        Debug.LogError("================SocketOpened_world===================");
    }

    private void SocketConnectionClosed_world(object sender, System.EventArgs e)
    {
        Debug.LogError("=================SocketConnectionClosed_world=================");

        // A closed world socket clears the connection and all three states through _clear_pomelo.
        Ins.re_ask_login_speak_server();
    }

    private void SocketError_world(object sender, SocketIOClient.ErrorEventArgs e)
    {
        Debug.LogError("=================SocketError_world=================");
    }

    private void SocketOpened_union(object sender, System.EventArgs e)
    {
        Debug.LogError("================SocketOpened_union===================");
    }

    private void SocketConnectionClosed_union(object sender, System.EventArgs e)
    {
        Debug.LogError("=================SocketConnectionClosed_union=================");
    }

    private void SocketError_union(object sender, SocketIOClient.ErrorEventArgs e)
    {
        Debug.LogError("=================SocketError_union=================");
    }
}
