// Stand-in for the Pomelo .NET client (Pomelo.DotNetClient.PomeloClient): plain TCP, one JSON object a line; unconnected without a server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using SimpleJson;

namespace Pomelo.DotNetClient
{
    public class PomeloClient
    {
        TcpClient tcp;
        StreamWriter writer;
        int nextId;
        readonly object sync = new object();
        readonly Dictionary<int, Action<JsonObject>> pending = new Dictionary<int, Action<JsonObject>>();
        readonly Dictionary<string, Action<JsonObject>> handlers = new Dictionary<string, Action<JsonObject>>();

        // Connects in the background and calls back only once connected.
        public void initClient(string host, int port, Action callback)
        {
            new Thread(() =>
            {
                try
                {
                    var client = new TcpClient();
                    if (!client.ConnectAsync(host, port).Wait(5000)) throw new TimeoutException("timed out");
                    lock (sync) { tcp = client; writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true }; }
                    new Thread(ReadLoop) { IsBackground = true }.Start();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("PomeloClient: not connected to " + host + ":" + port + " (" + e.GetBaseException().Message + ")");
                    return;
                }
                if (callback != null) callback();
            }) { IsBackground = true }.Start();
        }

        // The handshake is a request on the route "handshake".
        public void connect(JsonObject user, Action<JsonObject> handshakeCallback)
        {
            request("handshake", user ?? new JsonObject(), handshakeCallback);
        }

        public void request(string route, JsonObject msg, Action<JsonObject> action)
        {
            int id;
            lock (sync) { id = ++nextId; if (action != null) pending[id] = action; }
            Send(id, route, msg);
        }

        public void notify(string route, JsonObject msg)
        {
            Send(0, route, msg);
        }

        public void on(string eventName, Action<JsonObject> action)
        {
            // A second on() for the same event replaces the first handler here, while the Pomelo
            // client keeps a list and calls every handler registered for that event.
            lock (sync) handlers[eventName] = action;
        }

        public void disconnect()
        {
            lock (sync)
            {
                if (tcp != null) tcp.Close();
                tcp = null;
                writer = null;
                pending.Clear();
            }
        }

        void Send(int id, string route, JsonObject body)
        {
            var line = new JsonObject();
            if (id != 0) line["id"] = id;
            line["route"] = route;
            line["body"] = body;
            lock (sync)
            {
                if (writer == null) return;
                try { writer.WriteLine(line.ToString()); } catch (IOException) { }
            }
        }

        void ReadLoop()
        {
            StreamReader reader;
            lock (sync) { if (tcp == null) return; reader = new StreamReader(tcp.GetStream(), Encoding.UTF8); }
            try
            {
                string text;
                while ((text = reader.ReadLine()) != null)
                {
                    JsonObject msg;
                    try { using (JsonDocument doc = JsonDocument.Parse(text)) msg = MiniJSON.Json.ToPlain(doc.RootElement, () => new JsonObject()) as JsonObject; }
                    catch (JsonException) { continue; }
                    if (msg == null) continue;
                    JsonObject body = (msg.ContainsKey("body") ? msg["body"] as JsonObject : null) ?? new JsonObject();
                    Action<JsonObject> cb = null;
                    lock (sync)
                    {
                        int id = msg.ContainsKey("id") ? Convert.ToInt32(msg["id"]) : 0;
                        if (id != 0 && pending.TryGetValue(id, out cb)) pending.Remove(id);
                        else if (msg.ContainsKey("route")) handlers.TryGetValue(Convert.ToString(msg["route"]), out cb);
                    }
                    if (cb != null) cb(body);
                }
            }
            catch (Exception) { }
        }
    }
}
