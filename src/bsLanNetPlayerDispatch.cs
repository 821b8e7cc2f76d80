/*
 * Sits on the networked player prefab and carries string messages as RPCs over its NetworkView. It
 * turns received strings into GameNetManager input on two channels: net info, which is
 * deserialized as a package, and turn info, which is wrapped as a frame. When the object is
 * spawned on the network, it registers itself with bsLanNetMgr as the local or remote player. That
 * registration also ends a pending reconnect.
 */
using UnityEngine;

/// <summary>
/// 用于最终的操作的类
/// </summary>
public class bsLanNetPlayerDispatch : MonoBehaviour
{
    /// <summary>
    /// 作为服务器端的功能接口-、用于服务器广播消息
    /// </summary>
    /// <param name="content"></param>
    public void sendNetInfo (string content)
    {
        if (Network.peerType == NetworkPeerType.Server || Network.peerType == NetworkPeerType.Client)
        {
            // RPCMode.All also invokes the handler on the sending peer, so the sender receives its
            // own message.
            GetComponent<NetworkView>().RPC("OnReceiveNetInfo", RPCMode.All, content);
        }
    }

    //大厅对话服务器接口
    public void SendNetInfoToServer(string content)
    {
        GetComponent<NetworkView>().RPC("OnReceiveNetInfo", RPCMode.Server, content);
    }

    //大厅轮同步发送接口(发送到服务器)
    public void SendTurnInfoToServer(string content)
    {
        GetComponent<NetworkView>().RPC("OnReceiveTurnInfo", RPCMode.Server, content);
    }

    //大厅轮同步发送接口(发送到所有大厅)
    public void SendTurnInfoToAll(string content)
    {
        GetComponent<NetworkView>().RPC("OnReceiveTurnInfo", RPCMode.All, content);
    }

    // 作为服务器发送网络信息给特定客户端
    public void SendNetInfoToClient(string content, NetworkPlayer target)
    {
        // Delivers the RPC to a single peer rather than a group.
        GetComponent<NetworkView>().RPC("OnReceiveNetInfo", target, content);
    }

    // A message from the other side, as GameNetManager.SendMsgToClient packs it: queued as the TCP path queues one
    [RPC]
    void OnReceiveNetInfo(string content)
    {
        GameNetManager.Instance.ReceivePackage(XConvert.ToObject<Cmd.RPCPackage>(content));
    }

    // A turn, in the form of a frame's data on the TCP path: handed on as the next frame
    [RPC]
    void OnReceiveTurnInfo(string content)
    {
        Debuger.Log("turn info " + content);
        BelvoDor.BroadListFrameSyncNullUserEvtarel_S message = new BelvoDor.BroadListFrameSyncNullUserEvtarel_S();
        // The frame number follows the count of turns received so far: with 3 in
        // ReceivedTurnIDList the message becomes frame 4. The datalist carries this single string.
        message.framenum = (uint)GameNetManager.Instance.ReceivedTurnIDList.Count + 1;
        message.datalist.Add(new BelvoDor.FrameSyncData { data = content });
        GameNetManager.Instance.ReceiveFrameMessage(message);
    }

	// 网络对象初始化回调
    /// <summary>
    /// 网络对象初始化回调
    /// </summary>
    /// <param name="info"></param>
	void OnNetworkInstantiate(NetworkMessageInfo info){
        // isMine is true on the peer that called Network.Instantiate, which separates this peer's
        // own player from the remote one.
        if (GetComponent<NetworkView>().isMine)
        {
            Debuger.Log(" is mine");
            string name = gameObject.name;
            name += "_mine";
            gameObject.name = name;
            bsLanNetMgr.inst.netMine = gameObject;
            gameObject.SetLayer(LayerMask.NameToLayer("Explorer"));
            MonoBehaviour.DontDestroyOnLoad(gameObject);
        }
        else
        {
            Debuger.Log(" not mine");
            string name = gameObject.name;
            name += "_notmine";
            gameObject.name = name;
            bsLanNetMgr.inst.netNotMine = gameObject;
            gameObject.SetLayer(LayerMask.NameToLayer("Explorer"));
            MonoBehaviour.DontDestroyOnLoad(gameObject);
        }

        // 判断是否是重新连接服务器
        if (bsLanNetMgr.inst.netMine != null && bsLanNetMgr.inst.netNotMine != null && bsLanNetMgr.inst.relinkToServer > 0)
        {
            Debuger.Log("重新连接到了服务器!");
            bsLanNetMgr.inst.relinkToServer = 0;
        }
	}
}
