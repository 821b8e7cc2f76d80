/*
 * Filter and paging fields with no logic. starttime and endtime are ulong, like those in
 * PunishUserInfo, so the two can be compared without casts.
 */
using ProtoBuf;

namespace Evtarel
{
    public class RequestPunishListGmUserEvtarel_C
    {
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public ulong charid { get; set; }
        public string charname { get; set; }
        public uint gmid { get; set; }
        public uint ptype { get; set; }
        public uint state { get; set; }
        public ulong starttime { get; set; }
        public ulong endtime { get; set; }
        /// <summary>
        /// curpage, maxpage and perpage are plain numbers; nothing here bounds them, so any of them
        /// can be 0.
        /// </summary>
        public uint curpage { get; set; }
        public uint maxpage { get; set; }
        public uint perpage { get; set; }
    }
}
