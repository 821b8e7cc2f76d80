/*
 * Data for one chat message shown in the chat list, tagged with what kind of message it is.
 */
using UnityEngine;

public class ChatWorldMsgData
{
    public enum E_WorldChatMsg
    {
        e_text,//玩家文本
        e_sysTip,//系统提示
        e_sysWarning,//系统报错
        e_audio,

        e_max,
    };

    /// <summary>
    /// Starts as e_max, outside the four real kinds, until the creator sets it.
    /// </summary>
    public E_WorldChatMsg _type = E_WorldChatMsg.e_max;

    public int _lv;
    public string _text = string.Empty;
    public string _icon = string.Empty;
    public string _name = string.Empty;

    public string _jsonStr = string.Empty;
}
