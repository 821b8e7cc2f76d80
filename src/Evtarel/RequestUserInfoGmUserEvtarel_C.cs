/*
 * Five fields with no logic; an unset charid reads 0 and an unset charname reads null.
 */
using ProtoBuf;

namespace Evtarel
{
    public class RequestUserInfoGmUserEvtarel_C
    {
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public ulong charid { get; set; }
        public string charname { get; set; }
        public uint gmid { get; set; }
    }
}
