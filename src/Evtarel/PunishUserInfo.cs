/*
 * A flat record that mixes uint, ulong and string fields, with no logic. charid and the three time
 * fields are 64-bit, unlike the uint times in BroadcastInfo and RecordInfo.
 */
using ProtoBuf;

namespace Evtarel
{
    public class PunishUserInfo
    {
        public uint taskid { get; set; }
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public ulong charid { get; set; }
        public string charname { get; set; }
        public uint ip { get; set; }
        public uint gmid { get; set; }
        public string reason { get; set; }
        public uint ptype { get; set; }
        /// <summary>
        /// Copying this into a uint needs an explicit cast; without overflow checking, 4294967296
        /// becomes 0.
        /// </summary>
        public ulong starttime { get; set; }
        public ulong endtime { get; set; }
        public ulong punishtime { get; set; }
        public uint state { get; set; }
    }
}
