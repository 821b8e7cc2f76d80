/*
 * Forward message 4, carrying only an accountid. Message 5 repeats it and adds gateway fields.
 */
namespace Evtarel {
    public class WebSocketForwardUserEvtarel_C {
        public ulong accountid { get; set; }
    }
}
