/*
 * A flat record of uint, ulong and string fields with no logic; charid is 64-bit, and charname is
 * a separate string that is null until set.
 */
using ProtoBuf;

namespace Evtarel
{
    public class RequestModifyUserInfoGmUserEvtarel_C
    {
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public ulong charid { get; set; }
        public uint optype { get; set; }
        public string charname { get; set; }
        public uint opnum { get; set; }
        public uint gmid { get; set; }
    }
}
