/*
 * Keeps one WebSocket link that sends and receives JSON frames. The constructor starts connecting.
 * If the connect task completes without fault, ReceiveLoop reads until the socket leaves the Open
 * state, joining partial reads, and Dispatch decodes each whole message into its named type for
 * the Dispatcher. Send chains each message after the connect task, so it may be called before the
 * link is up.
 */
namespace GALLERA.Net
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net.WebSockets;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// A JSON message link over a WebSocket: each text frame is {"do": .NET type name, "data": message}. Frames
    /// received are handed to the Dispatcher as they arrive (on the socket's thread).
    /// </summary>
    public class JsonSocket
    {
        readonly ClientWebSocket socket = new ClientWebSocket();

        public JsonSocket(string url, MessageDispatcher<object> dispatcher)
        {
            Dispatcher = dispatcher ?? new MessageDispatcher<object>();
            Connected = socket.ConnectAsync(new Uri(url), CancellationToken.None);
            Connected.ContinueWith(t => { if (!t.IsFaulted) ReceiveLoop(); });
        }

        public MessageDispatcher<object> Dispatcher { get; private set; }
        System.Threading.Tasks.Task Connected;

        /// <summary>Sends the message once connected; wait blocks until it has gone.</summary>
        public void Send(object message, bool wait)
        {
            string text = Json.Serialize(new Dictionary<string, object>() { { "do", message.GetType().FullName }, { "data", message } });
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            // Unwrap yields the send task itself rather than the continuation, so Wait blocks
            // until the bytes have gone, not just until the send was started.
            var task = Connected.ContinueWith(t => socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None)).Unwrap();
            if (wait)
                task.Wait();
        }

        async void ReceiveLoop()
        {
            // A message longer than the buffer arrives over several reads, and sb collects the
            // text until EndOfMessage.
            byte[] buffer = new byte[8192];
            StringBuilder sb = new StringBuilder();
            while (socket.State == WebSocketState.Open)
            {
                WebSocketReceiveResult r = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                // A close frame ends the loop, and any text still held in sb is not dispatched.
                if (r.MessageType == WebSocketMessageType.Close)
                    return;
                sb.Append(Encoding.UTF8.GetString(buffer, 0, r.Count));
                if (!r.EndOfMessage)
                    continue;
                Dispatch(sb.ToString());
                sb.Clear();
            }
        }

        void Dispatch(string text)
        {
            Dictionary<string, object> frame = Json.Deserialize<Dictionary<string, object>>(text);
            // The do type name decides which type the data is read into.
            object message = Json.Deserialize((string)frame["do"], Json.Serialize(frame["data"]));
            IEnumerator it;
            // Any coroutine a handler returns is ignored here, and a message that no handler takes
            // is only logged.
            if (!Dispatcher.Dispatch(message, out it))
                UnityEngine.Debug.LogWarning("[WS] unhandled: " + text);
        }
    }
}
