/*
 * Pairs a lazily created list of BroadcastInfo with paging numbers. The list count is not tied to
 * perpage, so a page may hold more or fewer entries than perpage says.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Evtarel
{
    public class ReturnBroadcastListGmUserEvtarel_S
    {
        private List<BroadcastInfo> _data;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public List<BroadcastInfo> data
        {
            // Never returns null: after a null assignment, the next read replaces it with a new
            // list.
            get { return _data ?? (_data = new List<BroadcastInfo>()); }
            set { _data = value; } 
        }
        public uint gmid { get; set; }
        public uint curpage { get; set; }
        public uint maxpage { get; set; }
        public uint perpage { get; set; }
    }
}
