/*
 * Lookup and paging fields with no logic. recordtime is uint, matching BroadcastInfo.recordtime,
 * and nothing bounds curpage, maxpage or perpage.
 */
using ProtoBuf;

namespace Evtarel
{
    public class RequestUserRecordGmUserEvtarel_C
    {
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public ulong charid { get; set; }
        public uint optype { get; set; }
        public string charname { get; set; }
        public uint recordtime { get; set; }
        public uint gmid { get; set; }
        public uint curpage { get; set; }
        public uint maxpage { get; set; }
        public uint perpage { get; set; }
    }
}
