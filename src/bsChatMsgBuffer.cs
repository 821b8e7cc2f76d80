/*
 * Message buffer held by the chat manager; clearAll has an empty body.
 */
using UnityEngine;


//消息缓存
public class bsChatMsgBuffer
{
    public bsChatMsgBuffer()
    {
    }


    public void clearAll()
    {

    }
}
