/*
 * Number 50 in Gm.Param, carrying gameid, zoneid, gmid and a uint ret.
 */
namespace Evtarel {
    public class RequestHotRestartGmUserEvtarel_CS {
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public uint gmid { get; set; }
        public uint ret { get; set; }
    }
}
