/*
 * Sends JSON requests over HTTP and turns the replies into typed results. Login, RequestZoneList
 * and SelectZone each go through SendAsync, which posts the request with the current GameID,
 * ZoneID and UID. When bsWebRequestManager calls back, Read sorts out failures before the reply's
 * data is read into the requested type. Login stores UID and PlatKey and SelectZone stores
 * GatewayUrl, so requests sent before Login succeeds carry an empty uid.
 */
namespace GALLERA.Net
{
    using System;
    using System.Collections;
    using BelvoDor;
    using UnityEngine;

    /// <summary>
    /// JSON requests to the platform login server over HTTP (through bsWebRequestManager, so replies arrive on
    /// the frame pump). Each request is a form {do: request type name, data: request JSON, gameid, zoneid, uid};
    /// the reply is {"do", "data", "errno"} (BelvoDor.HttpPackageReturn), errno 0 meaning success.
    /// </summary>
    public class JsonHttp
    {
        /// <summary>
        /// A null dispatcher is replaced by a new one, so Dispatcher is never null.
        /// </summary>
        public JsonHttp(string url, uint gameId, uint zoneId, MessageDispatcher<object> dispatcher = null)
        {
            Url = url;
            GameID = gameId;
            ZoneID = zoneId;
            Dispatcher = dispatcher ?? new MessageDispatcher<object>();
        }

        public string Url { get; private set; }
        public uint GameID { get; set; }
        public uint ZoneID { get; set; }
        /// <summary>The account id from Login, as text.</summary>
        public string UID { get; set; }
        /// <summary>The platform key from Login; part of the gateway token.</summary>
        public string PlatKey { get; set; }
        /// <summary>The gateway from SelectZone.</summary>
        public string GatewayUrl { get; set; }
        public HttpCompress Compress { get; set; }
        public MessageDispatcher<object> Dispatcher { get; private set; }

        /// <summary>
        /// UID and PlatKey are set from the reply before success runs, so success can already read
        /// them.
        /// </summary>
        public void Login(Action<Evtarel.PlatTokenLoginReturn> success, Action<string> error)
        {
            SendAsync<Evtarel.PlatTokenLoginReturn>(new PlatTokenLogin() { platinfo = new PlatInfo() }, (ret) =>
            {
                UID = ret.uid;
                PlatKey = ret.unigame_plat_key;
                success(ret);
            }, error);
        }

        public void RequestZoneList(Action<Evtarel.ZoneInfoListLoginUserEvtarel_S> success, Action<string> error)
        {
            SendAsync(new RequestZoneList() { gameid = GameID }, success, error);
        }

        /// <summary>
        /// The request is sent with no fields set, so the zone goes only in the zoneid form field
        /// that SendAsync adds. A reply uid of 0 leaves UID as it was: a UID of "123" stays "123".
        /// </summary>
        public void SelectZone(Action success, Action<string> error)
        {
            SendAsync<RequestSelectZoneReturn>(new RequestSelectZone(), (ret) =>
            {
                GatewayUrl = ret.gatewayurl;
                if (ret.uid != 0)
                    UID = ret.uid.ToString();
                success();
            }, error);
        }

        public void SendAsync<TResp>(object request, Action<TResp> success, Action<string> error = null)
        {
            WWWForm form = new WWWForm();
            // The do field is the request's full .NET type name, so renaming or moving a request
            // class changes the do value that is sent.
            form.AddField("do", request.GetType().FullName);
            form.AddField("data", Json.Serialize(request));
            form.AddField("gameid", GameID.ToString());
            form.AddField("zoneid", ZoneID.ToString());
            form.AddField("uid", UID ?? string.Empty);
            bsWebRequestManager.GetInstance().SendRequest(Url, form, (text, code, info) =>
            {
                // failure is null only when the reply parsed as a JSON object and its errno is
                // absent or 0.
                string failure = Read(text, code, info, out object data);
                if (failure != null)
                {
                    // Without an error callback the failure is only logged, and success is not
                    // called.
                    if (error != null)
                        error(failure);
                    else
                        Debug.LogError("[HTTP ERROR] " + failure);
                    return;
                }
                if (success != null)
                    success(Json.Deserialize<TResp>(MiniJSON.Json.Serialize(data)));
            });
        }

        static string Read(string text, int code, string info, out object data)
        {
            data = null;
            if (code != net_msg_id_define.NM_OK)
                return "http " + code + ": " + info;
            IDictionary reply = MiniJSON.Json.Deserialize(text) as IDictionary;
            if (reply == null)
                return "not JSON: " + text;
            // A missing errno counts as success. A nonzero one fails with the data's JSON as its
            // text: errno 3 gives "errno 3: " followed by that JSON.
            if (reply["errno"] != null && Convert.ToInt32(reply["errno"]) != 0)
                return "errno " + reply["errno"] + ": " + MiniJSON.Json.Serialize(reply["data"]);
            data = reply["data"];
            return null;
        }
    }
}
