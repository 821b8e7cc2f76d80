/*
 * A plain holder of four uint properties with no logic; each reads 0 until assigned.
 */
using ProtoBuf;

namespace Evtarel
{
    public class DeletePunishUserGmUserEvtarel_C
    {
        public uint taskid { get; set; }
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public uint gmid { get; set; }
    }
}
