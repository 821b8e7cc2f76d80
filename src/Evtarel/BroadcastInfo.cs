/*
 * A flat record of eleven uint properties and one string, with no logic; every uint starts at 0
 * and content starts as null, so readers must handle a null content.
 */
using ProtoBuf;

namespace Evtarel
{
    public class BroadcastInfo
    {
        public uint taskid { get; set; }
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public uint gmid { get; set; }
        public uint countryid { get; set; }
        public uint sceneid { get; set; }
        /// <summary>
        /// These times are uint, while PunishUserInfo keeps its times as ulong; copying one of
        /// those here needs an explicit cast, which keeps only the low 32 bits.
        /// </summary>
        public uint starttime { get; set; }
        public uint endtime { get; set; }
        public uint intervaltime { get; set; }
        public uint btype { get; set; }
        public string content { get; set; }
        public uint recordtime { get; set; }
    }
}
