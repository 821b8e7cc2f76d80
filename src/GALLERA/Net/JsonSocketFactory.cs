/*
 * Creates a logged-in JSON WebSocket from an existing JsonHttp session, with two obsolete
 * subclasses kept as aliases for JsonHttp and JsonSocket. CreateAsync asks the HTTP side for a
 * gateway URL and a temporary login id, opens a JsonSocket there and sends a token login. The
 * factory registers itself with the socket's dispatcher, so the server's login reply comes back
 * through its [Execute] methods to the success or error callback.
 */
using System;
using Evtarel;

namespace GALLERA.Net
{
    [Obsolete("Please use JsonHttp instead")]
    public class HttpClient2 : JsonHttp
    {
        public HttpClient2(string loginUrl, uint gameID, uint zoneID = 0) : base(loginUrl, gameID, zoneID, null) { }
    }

    [Obsolete("Please use JsonSocket instead")]
    public class WebSocketJson : JsonSocket
    {
        public WebSocketJson(string url) : base(url, null) { }
    }

    public class JsonSocketFactory : IDisposable
    {
        private JsonHttp http;
        /// <summary>
        /// Called with the server's login-success reply; if none is given, it defaults to logging
        /// both gateway URLs.
        /// </summary>
        private Action<UserLoginReturnOkLoginUserEvtarel_S> success;
        /// <summary>
        /// Called with a message and the failure reply, which is null for UID parse or HTTP
        /// failures.
        /// </summary>
        private Action<string, UserLoginReturnFailLoginUserEvtarel_S> error;

        public JsonSocketFactory(JsonHttp http, Action<UserLoginReturnOkLoginUserEvtarel_S> success = null, Action<string, UserLoginReturnFailLoginUserEvtarel_S> error = null)
        {
            if (http == null)
                throw new ArgumentNullException("http");

            this.http = http;
            this.success = success ?? ((cmd) =>
            {
                UnityEngine.Debug.Log(String.Format("WebSocket create by {0} OK: {1}", http.GatewayUrl, cmd.gatewayurl));
            });
            this.error = error ?? ((msg, cmd) =>
            {
                UnityEngine.Debug.LogError(String.Format("WebSocket create by {0} ERROR", http.GatewayUrl));
            });
        }

        public JsonSocket JsonSocket { get; private set; }

        public void CreateAsync(MessageDispatcher<object> dispatcher = null)
        {
            // Unregisters from any earlier socket so it can no longer deliver login replies to
            // this factory.
            Dispose();

            ulong uid;
            // The UID must parse as a ulong; otherwise the error is reported and no HTTP request
            // is sent.
            if (!Extensions.TryParse(http.UID, out uid))
            {
                var emsg = String.Format("[WS ERROR] Parse HTTP.UID error: {0}", http.UID);
                if (error != null)
                    error(emsg, null);
                else
                    UnityEngine.Debug.LogError(emsg);
                return;
            }
            http.SendAsync<WebSocketForwardUserEvtarel_S>(new WebSocketForwardUserEvtarel_C() { accountid = uid }, (recv) =>
            {
                this.JsonSocket = new JsonSocket(recv.jsongatewayurl, dispatcher);
                // Registration is what routes the login replies to the [Execute] methods below.
                this.JsonSocket.Dispatcher.Register(this);
                BelvoDor.UserLoginTokenLoginUserEvtarel_C send = new BelvoDor.UserLoginTokenLoginUserEvtarel_C
                {
                    gameid = http.GameID,
                    zoneid = http.ZoneID,
                    accountid = recv.accountid,
                    logintempid = recv.logintempid,
                    timestamp = Extensions.ToUnixTime(DateTime.Now),
                    compress = http.Compress.ToString(),
                    encrypt = null,
                    encryptkey = null
                };
                // The token is the MD5 of the decimal strings joined in order, e.g. account 5,
                // temp id 7, timestamp 100 gives "57100" followed by PlatKey.
                send.tokenmd5 = MD5.ComputeHashString(send.accountid.ToString() + send.logintempid.ToString() + send.timestamp.ToString() + http.PlatKey.ToString()).ToString();
                this.JsonSocket.Send(send, false);
            }, error == null ? null : new Action<string>((s) =>
            {
                error.Invoke(s, null);
            }));
        }

        [Execute]
        public void WebSocketLoginReturnOK(UserLoginReturnOkLoginUserEvtarel_S cmd)
        {
            if (success != null)
                success.Invoke(cmd);
        }

        [Execute]
        public void WebSocketLoginReturnError(UserLoginReturnFailLoginUserEvtarel_S cmd)
        {
            if (error != null)
                error.Invoke("http to websocket error", cmd);
        }

        /// <summary>
        /// Only unregisters from the socket and clears the property.
        /// </summary>
        public void Dispose()
        {
            if (this.JsonSocket != null)
            {
                this.JsonSocket.Dispatcher.UnRegister(this);
                this.JsonSocket = null;
            }
        }
    }
}
