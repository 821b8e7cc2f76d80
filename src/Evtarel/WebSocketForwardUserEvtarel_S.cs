/*
 * Forward message 5 with an accountid, gateway URLs for JSON and TCP, a tokenid and a logintempid.
 */
namespace Evtarel {
    public class WebSocketForwardUserEvtarel_S {
        public ulong accountid { get; set; }
        public string jsongatewayurl { get; set; }
        public ulong tokenid { get; set; }
        public ulong logintempid { get; set; }
        public string gatewayurl { get; set; }
        public string gatewayurltcp { get; set; }
    }
}
