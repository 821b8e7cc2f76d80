namespace Soltato
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Reflection;
    using BelvoDor;
    using Common;
    using Common.Net;
    using Engine;

    /// <summary>
    /// The TCP client of the gateway. Each message goes out as a ForwardNullUserEvtarel_CS {byCmd = module (for a
    /// GameCmd message its category's GameCmd.ClientCommand value), byParam = the message's number in its module's
    /// (or category's) Param enum, seq, data = the message's protobuf bytes},
    /// framed by Common.Net.VarlenProtobufPackageSerializer (varint length prefix; body zlib-compressed when over
    /// 32 bytes and smaller, bitmask 1; first packet of a connection bitmask 16). Received packets are read the
    /// same way in Run (called every frame) and handed to the [TcpExecute.Execute] methods that take their type:
    /// static ones, and instance ones on their class's static Instance.
    /// </summary>
    public class NetService
    {
        /// <summary>The modules, in byCmd order from 1: each Param enum names its messages.</summary>
        static readonly Type[] Modules = { typeof(Null.Param), typeof(Evtarel.Login.Param), typeof(Evtarel.Forward.Param) };

        static NetService instance;
        public static NetService Instance
        {
            get
            {
                if (instance == null)
                    instance = new NetService();
                return instance;
            }
        }

        readonly Dictionary<Type, uint[]> ids = new Dictionary<Type, uint[]>();
        readonly Dictionary<ulong, Type> types = new Dictionary<ulong, Type>();
        readonly Dictionary<Type, List<MethodInfo>> handlers = new Dictionary<Type, List<MethodInfo>>();
        TcpLink link;
        VarlenProtobufPackageSerializer serializer;
        ConnectCallback connectCallback;
        uint sendSeq;
        MemoryStream pending = new MemoryStream();

        /// <summary>The seq of the last packet received (sent back as lastseq when logging in again).</summary>
        public uint MsgSeq { get; private set; }

        /// <summary>Builds the message-number tables; safe to call more than once.</summary>
        public void Init()
        {
            if (ids.Count > 0)
                return;
            for (int m = 0; m < Modules.Length; m++)
                Number((uint)(m + 1), Modules[m], "BelvoDor.");
            // GameCmd.ClientCommand_X names the category of the messages GameCmd.X.Param lists.
            foreach (GameCmd.ClientCommand c in Enum.GetValues(typeof(GameCmd.ClientCommand)))
            {
                Type category = typeof(NetService).Assembly.GetType("GameCmd." + c.ToString().Substring("ClientCommand_".Length) + "+Param");
                if (category != null)
                    Number((uint)c, category, "GameCmd.");
            }
        }

        void Number(uint cmd, Type module, string space)
        {
            foreach (object value in Enum.GetValues(module))
            {
                Type t = typeof(NetService).Assembly.GetType(space + value);
                if (t == null)
                    continue;
                uint param = Convert.ToUInt32(value);
                ids[t] = new uint[] { cmd, param };
                types[((ulong)cmd << 32) | param] = t;
            }
        }

        /// <summary>Opens a new connection (closing the old one); the callback runs from Run once it is known.</summary>
        public void Connect(string ip, int port, ConnectCallback callback)
        {
            Init();
            Close();
            connectCallback = callback;
            link = new TcpLink();
            link.Connect(ip, port);
            serializer = new VarlenProtobufPackageSerializer();
            sendSeq = 0;
            pending = new MemoryStream();
        }

        public void Close()
        {
            if (link != null)
                link.Destroy();
            link = null;
            connectCallback = null;
        }

        /// <summary>Frames and sends one BelvoDor or GameCmd protobuf message; false if it has no number or there is no connection.</summary>
        public bool Send(object message)
        {
            Init();
            uint[] id;
            if (message == null || !ids.TryGetValue(message.GetType(), out id))
            {
                UnityEngine.Debug.LogError("NetService: no message number for " + (message == null ? "null" : message.GetType().FullName));
                return false;
            }
            if (link == null || !link.IsConnected())
            {
                UnityEngine.Debug.LogWarning("NetService: not connected, dropped " + message.GetType().Name);
                return false;
            }
            MemoryStream body = new MemoryStream();
            ProtoBuf.Serializer.NonGeneric.Serialize(body, message);
            ForwardNullUserEvtarel_CS package = new ForwardNullUserEvtarel_CS
            {
                byCmd = id[0],
                byParam = id[1],
                seq = ++sendSeq,
                data = body.ToArray(),
                time = GALLERA.Extensions.ToUnixTime(DateTime.Now),
            };
            return serializer.Write(package, link);
        }

        /// <summary>Run every frame: reports a finished connect, then reads and dispatches whole packets.</summary>
        public void Run()
        {
            if (link == null)
                return;
            if (connectCallback != null && link.GetState() != SCOKET_CONNECT_STATE.CONNECTE_STOP)
            {
                ConnectCallback cb = connectCallback;
                connectCallback = null;
                cb(link.IsConnected());
            }
            byte[] bytes = link.ReadAvailable();
            if (bytes.Length == 0)
                return;
            pending.Seek(0, SeekOrigin.End);
            pending.Write(bytes, 0, bytes.Length);
            pending.Position = 0;
            while (true)
            {
                long start = pending.Position;
                int length;
                if (!ProtoBuf.Serializer.TryReadLengthPrefix(pending, ProtoBuf.PrefixStyle.Base128, out length)
                    || pending.Length - pending.Position < length)
                {
                    pending.Position = start;
                    break;
                }
                byte[] frame = new byte[length];
                pending.Read(frame, 0, length);
                Receive(new PackageIn(frame));
            }
            MemoryStream rest = new MemoryStream();
            pending.CopyTo(rest);
            pending = rest;
        }

        void Receive(PackageIn packet)
        {
            ForwardNullUserEvtarel_CS package = ProtoBuf.Serializer.Deserialize<ForwardNullUserEvtarel_CS>(new MemoryStream(packet.data));
            MsgSeq = package.seq;
            byte[] data = package.data ?? new byte[0];
            if ((package.bitmask & 1) != 0)
                data = ZlibCodec.Decode(data);
            Type type;
            if (!types.TryGetValue(((ulong)package.byCmd << 32) | package.byParam, out type))
            {
                UnityEngine.Debug.LogWarning("NetService: unknown message " + package.byCmd + "/" + package.byParam);
                return;
            }
            Dispatch(ProtoBuf.Serializer.NonGeneric.Deserialize(type, new MemoryStream(data)));
        }

        void Dispatch(object message)
        {
            Type type = message.GetType();
            List<MethodInfo> list;
            if (!handlers.TryGetValue(type, out list))
            {
                list = GALLERA.Reflection.GetAllTypes(typeof(NetService).Assembly)
                    .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                    .Where(m => TcpExecute.ExecuteAttribute.IsDefined(m) && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsAssignableFrom(type))
                    .ToList();
                handlers[type] = list;
            }
            if (list.Count == 0)
                UnityEngine.Debug.LogWarning("NetService: no handler for " + type.Name);
            foreach (MethodInfo m in list)
            {
                object target = null;
                if (!m.IsStatic)
                {
                    PropertyInfo p = m.DeclaringType.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
                    target = p == null ? null : p.GetValue(null);
                    if (target == null)
                        continue;
                }
                m.Invoke(target, new object[] { message });
            }
        }

        /// <summary>The socket under NetService, as the serializer's INetLink.</summary>
        class TcpLink : INetLink
        {
            readonly TcpClient client = new TcpClient();
            IAsyncResult connecting;

            public int GetLinkID() { return GetHashCode(); }

            public SCOKET_CONNECT_STATE GetState()
            {
                if (connecting != null && !connecting.IsCompleted)
                    return SCOKET_CONNECT_STATE.CONNECTE_STOP;
                return IsConnected() ? SCOKET_CONNECT_STATE.CONNECTED : SCOKET_CONNECT_STATE.UNCONNECTED;
            }

            public void Connect(string ip, int port)
            {
                try
                {
                    connecting = client.BeginConnect(ip, port, r => { try { client.EndConnect(r); } catch (Exception) { } }, null);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogError("NetService: connect " + ip + ":" + port + " failed: " + e.Message);
                }
            }

            public void Disconnect() { client.Close(); }

            public bool IsConnected() { return client.Client != null && client.Connected; }

            public void SendMsg(PackageOut pkg)
            {
                try
                {
                    client.GetStream().Write(pkg.data, 0, pkg.data.Length);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogError("NetService: send failed: " + e.Message);
                }
            }

            public void Destroy() { client.Close(); }

            /// <summary>The bytes waiting on the socket, without blocking.</summary>
            public byte[] ReadAvailable()
            {
                if (!IsConnected() || client.Available == 0)
                    return new byte[0];
                byte[] buf = new byte[client.Available];
                int n = client.GetStream().Read(buf, 0, buf.Length);
                return n == buf.Length ? buf : buf.Take(n).ToArray();
            }
        }
    }
}
