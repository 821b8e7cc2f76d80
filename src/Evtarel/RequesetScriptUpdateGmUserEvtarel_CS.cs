/*
 * Number 51 in Gm.Param. Its fields match numbers 50 and 52 one for one.
 */
namespace Evtarel {
    public class RequesetScriptUpdateGmUserEvtarel_CS {
        public uint gameid { get; set; }

        public uint zoneid { get; set; }

        public uint gmid { get; set; }

        public uint ret { get; set; }
    }
}
