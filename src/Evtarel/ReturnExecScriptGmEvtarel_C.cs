/*
 * Carries the same three ids as RequestExecScriptGmEvtarel_S. ret is a string here, unlike the
 * uint ret of messages 50 to 52.
 */
namespace Evtarel {
    public class ReturnExecScriptGmEvtarel_C {
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public uint gmid { get; set; }
        public string ret { get; set; }
    }
}
