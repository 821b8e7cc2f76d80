/*
 * Message 7 in Forward.Param, carrying a numeric type, title, desc, gameid and version.
 */
namespace Evtarel {
    public class PushMessageForwardUserEvtarel_S {
        public uint type { get; set; }
        public string title { get; set; }
        public string desc { get; set; }
        public uint gameid { get; set; }
        public uint version { get; set; }
    }
}
