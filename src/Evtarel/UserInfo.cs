/*
 * A flat record of 36 properties with no logic, mixing uint, ulong, long and string. Strings read
 * null and numbers read 0 until set, so a partly filled instance looks the same as one with
 * genuine zero values.
 */
using ProtoBuf;

namespace Evtarel
{
    public class UserInfo
    {
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public ulong charid { get; set; }
        public string charname { get; set; }
        public string profession { get; set; }
        public string countryname { get; set; }
        public uint level { get; set; }
        public uint viplevel { get; set; }
        public uint oldzoneid { get; set; }
        /// <summary>
        /// Times here are uint, while charid, accid and the charge totals are ulong; copying a
        /// ulong into any uint field here needs an explicit cast, which keeps only the low 32 bits.
        /// </summary>
        public uint lastofftime { get; set; }
        public uint lastloginip { get; set; }
        public uint gmlevel { get; set; }
        public uint createtime { get; set; }
        public uint isonline { get; set; }
        public uint glodnum { get; set; }
        public uint money { get; set; }
        /// <summary>
        /// This is the only signed field in the record, so it alone can hold a negative value such
        /// as -500.
        /// </summary>
        public long totalwin { get; set; }
        public ulong accid { get; set; }
        public string account { get; set; }
        public ulong power { get; set; }
        public ulong strength { get; set; }
        public string gangname { get; set; }
        public ulong gangid { get; set; }
        public ulong chargemoney { get; set; }
        public ulong chargegold { get; set; }
        public uint gagtime { get; set; }
        public uint kicktime { get; set; }
        public uint gender { get; set; }
        /// <summary>
        /// This is a 32-bit uint, not a System.Guid, so it cannot hold a 128-bit value.
        /// </summary>
        public uint guid { get; set; }
        public uint sceneid { get; set; }
        public string location { get; set; }
        public uint platid { get; set; }
        public uint bankglodnum { get; set; }
        public string imei { get; set; }
        public string osname { get; set; }
        public ulong notrecv { get; set; }
    }
}
