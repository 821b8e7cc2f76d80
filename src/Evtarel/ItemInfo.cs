/*
 * A flat record of four uint fields and one string, with no logic; itemname stays null until set.
 */
using ProtoBuf;

namespace Evtarel
{
    public class ItemInfo
    {
        public uint itemid { get; set; }
        public string itemname { get; set; }
        public uint itemnum { get; set; }
        public uint itemtype { get; set; }
        public uint bind { get; set; }
    }
}
