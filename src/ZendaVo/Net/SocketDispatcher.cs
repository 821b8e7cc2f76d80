namespace ZendaVo.Net
{
    /// <summary>The default AES decoder choice of a SocketDispatcher (the gateway link does its own coding).</summary>
    public class AesDecDefault
    {
    }

    /// <summary>The default packet framing choice of a SocketDispatcher.</summary>
    public class DataPackDefault
    {
    }

    /// <summary>The default logic-packet choice of a SocketDispatcher.</summary>
    public class LogicDataPackDefault
    {
    }

    /// <summary>
    /// Sends lock-step messages to every player in the room: each one goes out as a Cmd.RPCPackage {type, msg =
    /// its JSON} through the gateway's JSON forwarding (TCPProtocol.SendJsonObject).
    /// </summary>
    public class SocketDispatcher
    {
        public SocketDispatcher(string address, AesDecDefault aes, DataPackDefault pack, LogicDataPackDefault logicPack)
        {
        }

        public void SendMsg(object message, byte type)
        {
            TCPProtocol.Instance.SendJsonObject(new Cmd.RPCPackage { type = type, msg = XConvert.ToJson(message) });
        }
    }
}
