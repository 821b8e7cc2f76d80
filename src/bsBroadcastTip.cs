/*
 * Keeps server broadcast messages. _list holds the latest batch, and _allList keeps a rolling
 * history capped at _msgMaxCount with the oldest entries dropped first. do_commonInfo_broadcast
 * parses a batch of content/time dictionaries, stamps the receipt time, then fires any callback
 * registered under its own name. do_broadcast only forwards live broadcasts to a registered packet
 * callback.
 */
using System.Collections.Generic;
using System.Collections;

public class bsBroadcastTipSingle
{
    public string _content;
    public int _time;
}
public class bsBroadcastTip
{
    public int _lastGetMsgTime = 0;
    public const int _msgMaxCount = 50;
    public List<bsBroadcastTipSingle> _allList = new List<bsBroadcastTipSingle>();//保存50条
    public List<bsBroadcastTipSingle> _list = new List<bsBroadcastTipSingle>();//保存当前获得的

    private static bsBroadcastTip _ins = null;
    public static bsBroadcastTip Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new bsBroadcastTip();
                _ins.init();
            }
            return _ins;
        }
    }
    /// <summary>
    /// Same reset as clearAll; it runs once when the singleton is created.
    /// </summary>
    public void init()
    {
        _list.Clear();
        _allList.Clear();
        _lastGetMsgTime = 0;
    }
    public void clearAll()
    {
        _list.Clear();
        _allList.Clear();
        _lastGetMsgTime = 0;
    }
    // 截短列表
    private void CutShortAllList()
    {
        // Example: with 53 entries the first 3, the oldest, are removed, leaving 50.
        if (_allList.Count > _msgMaxCount)
            _allList.RemoveRange(0, _allList.Count - _msgMaxCount); 
    }
    /// <summary>
    /// 每次登陆请求的消息
    /// </summary>
    public void do_commonInfo_broadcast(object netData)
    {
        _list.Clear();
        // The receipt time is stamped even when netData is not a list.
        _lastGetMsgTime = CurrentTime.instance.NowSeconds;
        List<object> lst = netData as List<object>;
        if (lst != null)
        {
            for (int i = 0; i < lst.Count; ++i)
            {
                bsBroadcastTipSingle broadCataMsg = new bsBroadcastTipSingle();
                // Each element must be a dictionary with "content" and "time" keys.
                IDictionary currentDictionary = (IDictionary)lst[i];
                broadCataMsg._content = System.Convert.ToString(currentDictionary["content"]);
                broadCataMsg._time = System.Convert.ToInt32(currentDictionary["time"]);
                _list.Add(broadCataMsg);
                _allList.Add(broadCataMsg);
            }
            CutShortAllList();
        }
        if (gameServerLinker.Ins.modifyItemCallBackList.ContainsKey("do_commonInfo_broadcast"))
        {
            modifyItemCallback temCallback = gameServerLinker.Ins.modifyItemCallBackList["do_commonInfo_broadcast"];
            // Listeners are notified with code 0 and an empty string whether or not any messages
            // were parsed.
            temCallback(0, string.Empty);
        }
    }
    /// <summary>
    /// 主动收到公告广播
    /// </summary>
    public void do_broadcast(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_broadcast"))
        {
            packItemCallback tempCallback = gameServerLinker.Ins.netPackItemCallBackList["do_broadcast"];
            tempCallback(returnCode, d, pack);
        }
    }
}
