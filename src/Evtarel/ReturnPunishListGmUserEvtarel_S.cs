/*
 * Pairs a lazily created PunishUserInfo list with paging numbers; data never reads null, and
 * nothing ties data.Count to perpage.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Evtarel
{
    public class ReturnPunishListGmUserEvtarel_S
    {
        private List<PunishUserInfo> _data;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public List<PunishUserInfo> data
        {
            // The first read allocates and keeps the list, so entries added through data persist
            // across later reads.
            get { return _data ?? (_data = new List<PunishUserInfo>()); }
            set { _data = value; } 
        }
        public uint gmid { get; set; }
        public uint curpage { get; set; }
        public uint maxpage { get; set; }
        public uint perpage { get; set; }
    }
}
