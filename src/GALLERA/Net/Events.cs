namespace GALLERA.Net
{
    using System;

    /// <summary> 一个Http请求事件。 </summary>
    /// <remarks> 包含请求的地址和消息内容。 </remarks>
    public class HttpRequestEventArgs : System.EventArgs
    {
        /// <summary> 获取请求地址。 </summary>
        public string Url
        {
            // Private setter, so Url is fixed once the event is constructed.
            get; private set;
        }

        /// <summary> 获取请求内容。 </summary>
        public string Data
        {
            get; private set;
        }

        public HttpRequestEventArgs(string url, string data)
        {
            // Stored as given, with no null check.
            this.Url = url;
            this.Data = data;
        }
    }

    /// <summary> 一个Http应答事件。 </summary>
    public class HttpResponseEventArgs : System.EventArgs
    {
        /// <summary> 获取WWW请求。 </summary>
        public UnityEngine.WWW WWW
        {
            get; private set;
        }

        public HttpResponseEventArgs(UnityEngine.WWW www)
        {
            // Keeps the same WWW instance, so handlers read the response from it directly.
            this.WWW = www;
        }
    }
}
