/*
 * A plain holder of four unsigned 32-bit properties with no logic; each reads 0 until a caller
 * assigns it.
 */
using ProtoBuf;

namespace Evtarel
{
    public class BroadcastDeleteGmUserEvtarel_C
    {
        public uint taskid { get; set; }
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public uint gmid { get; set; }
    }
}
