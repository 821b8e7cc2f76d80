/*
 * Local chat front end run as a MonoBehaviour singleton. Awake registers the instance and queues
 * the init step. Each Update runs ChatBrain, which performs the action for the current step once
 * and then resets the step to e_chatNone. The channel operations contact no service here; they
 * report success by invoking the callback registered under their action name with return code 0.
 * Shown messages live in _msg, capped at _msgMaxCount, and a side list marks entries that
 * needClearMsg removes later.
 */
using System.Collections.Generic;
using UnityEngine;

public class bsChatIntfMgr : MonoBehaviour
{
    public enum E_ChatStep
    {
        e_chatNone,
        e_chatInitSuc,
        e_chatLoginSuc,
        e_chatGetRoomSuc,
        e_chatEnterRoomSuc,//请求进入某个房间
        e_leaveRoomSuc,
        e_sendTextChatMessage,

        e_chatMax,
    };

    /// <summary>
    /// Action names used as keys into msgCallBackList; a caller registers under one of these to be
    /// told about that operation.
    /// </summary>
    public static string s_Do_init = "chatInit";
    public static string s_Do_loginIn = "loginIn";
    public static string s_Do_loginOut = "loginOut";
    public static string s_Do_enterRoom = "enterRoom";
    public static string s_Do_leaveRoom = "leaveRoom";
    public static string s_Do_modifyUserInfo = "modifyUserInfo";
    public static string s_Do_sendTextChatMessage = "sendTextChatMessage";
    public static string s_Do_getHistoryMessage = "getHistoryMessage";
    public static string s_Do_onReceiveMessage = "onReceiveMessage";

    /// <summary>
    /// Channel number shown in enter-channel tips; clearAll resets it to 1.
    /// </summary>
    public int curInRoom = 1;
    public int audioMixTime = 10000;

    public int roomMemberCount;

    public bsChatMsgBuffer msgBuffer = new bsChatMsgBuffer();
    public E_ChatStep _curState;
    /// <summary>
    /// One callback per name; registering again under the same name replaces the earlier one.
    /// </summary>
    public Dictionary<string, modifyItemCallback> msgCallBackList = new Dictionary<string, modifyItemCallback>();

    private string appKey = "YOUR_CHAT_APP_KEY";

    private string appName = "红龙战记";

    public bool bDLLSupport = true;
    public bool bHasNewMsg = false;

    //=前台没必要数据
    private static bsChatIntfMgr _ins = null;

    public static bsChatIntfMgr Ins
    {
        get
        {
            return _ins;
        }
    }

    public List<ChatWorldMsgData> _msg = new List<ChatWorldMsgData>();
    public List<ChatWorldMsgData> _msg_NeedClear = new List<ChatWorldMsgData>();
    public int _msgMaxCount = 50;

    public int _prepareEnterRoomId = -1;//记录 当前 将要进入的 房间

    public void addACallBackMsg(string ObjectName, modifyItemCallback callbackEvent)
    {
        if (!msgCallBackList.ContainsKey(ObjectName))
        {
            msgCallBackList.Add(ObjectName, callbackEvent);
        }
        else
        {
            msgCallBackList[ObjectName] = callbackEvent;
        }
    }

    public void onCallBackMsg(string name, int returnCode, string uuid)
    {
        // A name with no registered callback is ignored.
        if (msgCallBackList.ContainsKey(name))
        {
            modifyItemCallback tempCallback = msgCallBackList[name];
            tempCallback(returnCode, uuid);
        }
    }

    void Awake()
    {
        // Ins points at the latest instance to run Awake; OnDestroy sets it back to null, so code
        // reading Ins after destruction gets null.
        _ins = this;
        _ins.bHasNewMsg = false;
        bDLLSupport = true;
        // Queues init for the first Update.
        _curState = E_ChatStep.e_chatInitSuc;
    }

    public void OnDestroy()
    {
        clearAll();

        _ins = null;
        _curState = E_ChatStep.e_chatNone;
    }

    public void clearAll()
    {
        // When bDLLSupport is false, clearAll and ChatBrain do nothing.
        if (!bDLLSupport)
            return;
        msgBuffer.clearAll();
        _msg.Clear();

        curInRoom = 1;

        _curState = E_ChatStep.e_chatNone;
    }

    public void ChatBrain()
    {
        if (!bDLLSupport)
            return;
        switch (_curState)
        {
            case E_ChatStep.e_chatNone:
                break;
            case E_ChatStep.e_chatInitSuc:
                init();
                break;
            case E_ChatStep.e_chatLoginSuc:
                Debuger.Log("chat brain step e_chatLoginSuc!");
                enterRoom();
                break;
            case E_ChatStep.e_chatGetRoomSuc:
                break;
            case E_ChatStep.e_chatEnterRoomSuc:
                Debuger.Log("chat brain step e_chatEnterRoomSuc!");
                chooseRoomList(Ins.curInRoom);
                break;
            case E_ChatStep.e_leaveRoomSuc:
                chooseRoomList(Ins.curInRoom);
                break;
            case E_ChatStep.e_sendTextChatMessage:
                Ins.onCallBackMsg(s_Do_sendTextChatMessage, 0, "gm ==null");
                break;
            default:
                Debuger.Log("chat brain step default!");
                break;
        }

        // Resetting here makes each step fire once per assignment: setting e_chatLoginSuc causes
        // one enterRoom call on the next Update, not one every frame.
        _curState = E_ChatStep.e_chatNone;
    }

    //==加入消息
    public void AddMsg(ChatWorldMsgData wcm , bool isNewMsg = true )
    {
        // A system tip is dropped when the last stored message, of any type, has the same text, so
        // a repeated tip shows only once in a row.
        if (wcm._type == ChatWorldMsgData.E_WorldChatMsg.e_sysTip
            && ( _msg.Count>0 && _msg[_msg.Count - 1]._text == wcm._text ))
        {
            return;
        }

        // Example: with 50 messages stored and the cap at 50, the oldest is removed before the new
        // one is added, leaving 50.
        if( _msg.Count>=_msgMaxCount )
        {
            _msg.RemoveAt(0);
        }
        _msg.Add(wcm);

        if (isNewMsg == true)
        {
            bHasNewMsg = true;
        }
        else
        {
            // Messages added with isNewMsg false don't raise bHasNewMsg and are tracked so
            // needClearMsg can remove them later.
            Ins._msg_NeedClear.Add(wcm);
        }
    }

    public void needClearMsg()
    {
        for ( int i = 0 ;i< Ins._msg_NeedClear.Count ;i++ )
        {
            // List.Remove matches by reference here, since ChatWorldMsgData doesn't override
            // Equals; an entry already evicted by the cap is not found and nothing changes.
            Ins._msg.Remove(Ins._msg_NeedClear[i]);
        }
        Ins._msg_NeedClear.Clear();
    }
    //**********************
    //** 频道部分接口
    //**********************/

    public void init()
    {
        msgBuffer.clearAll();
        _msg.Clear();
        onCallBackMsg(s_Do_init, 0, string.Empty);
    }

    public void loginIn(string userName)
    {
        onCallBackMsg(s_Do_loginIn, 0, string.Empty);
    }

    public void loginOut()
    {
        onCallBackMsg(s_Do_loginOut, 0, string.Empty);
    }

    public void onModifyUserInfo(string name)
    {
        onCallBackMsg(s_Do_modifyUserInfo, 0, string.Empty);
    }

    public void enterRoom()
    {
        onCallBackMsg(s_Do_enterRoom, 0, string.Empty);
    }


    public void changeRoom()
    {
        // e_chatGetRoomSuc has no action in ChatBrain, so the next Update only resets it to
        // e_chatNone.
        _curState = E_ChatStep.e_chatGetRoomSuc;

        ChatWorldMsgData wcm = new ChatWorldMsgData();
        wcm._type = ChatWorldMsgData.E_WorldChatMsg.e_sysWarning;
        // The notice shows the room id held by speakSys before ask_change_union_speak runs.
        wcm._text = string.Format("离开{0}频道", speakSys.Ins.chat_room_id);

        AddMsg(wcm, true);
        onCallBackMsg(s_Do_leaveRoom, 0, string.Empty);
        speakSys.Ins.ask_change_union_speak();
    }

    public void ReqRoomMemberList(int pageIndex = 0)
    {
        onCallBackMsg("GetRoomMemberList", 0, string.Empty);
    }
    
    public void getRoomList()
    {
        ChatWorldMsgData wcm = new ChatWorldMsgData();
        wcm._type = ChatWorldMsgData.E_WorldChatMsg.e_sysWarning;
        wcm._text = string.Format("正在登陆...");
        // Added as not new, so this login notice doesn't set bHasNewMsg and is removed by the next
        // needClearMsg.
        Ins.AddMsg(wcm, false);
    }

    public void chooseRoomList(int idx)
    {
        ChatWorldMsgData wcm = new ChatWorldMsgData();
        wcm._type = ChatWorldMsgData.E_WorldChatMsg.e_sysTip;
        wcm._text = string.Format("进入{0}频道", Ins.curInRoom);

        Ins.AddMsg(wcm, true);
        Ins.onCallBackMsg(s_Do_enterRoom, 0, string.Empty);
    }

    /// <summary>
    /// 获取该服务器支持的所有聊天室类型
    /// </summary>
    /// <returns></returns>
    public int getRoomCount()
    {
        return 99;
    }


    /// <summary>
    /// 发送文本聊天消息
    /// </summary>
    /// <param name="msg"></param>
    public void sendTextChatMessage(string msg)
    {
        onCallBackMsg(s_Do_sendTextChatMessage, 0, "gm ==null");
    }

    public void getHistoryMessage(uint msgCount)
    {
        onCallBackMsg(s_Do_getHistoryMessage, 0, "myRoom ==null");
    }

    public void Update()
    {
        ChatBrain();
    }

}
