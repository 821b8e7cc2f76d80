/*
 * Nine uint filter and paging fields with no logic; nothing here keeps curpage within maxpage or
 * perpage above 0.
 */
using ProtoBuf;

namespace Evtarel
{
    public class RequestBroadcastListGmUserEvtarel_C
    {
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public uint sceneid { get; set; }
        public uint countryid { get; set; }
        public uint btype { get; set; }
        public uint endtime { get; set; }
        public uint curpage { get; set; }
        public uint maxpage { get; set; }
        public uint perpage { get; set; }
    }
}
