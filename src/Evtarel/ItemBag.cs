/*
 * Holds a ulong id, two uint values and a list of ItemInfo; the list is created on the first read
 * of data and then kept.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Evtarel
{
    public class ItemBag
    {
        private List<ItemInfo> _data;
        public ulong id { get; set; }
        public uint type { get; set; }
        /// <summary>
        /// Nothing ties gridnum to data.Count; a bag with gridnum 10 can hold any number of entries
        /// unless callers check it.
        /// </summary>
        public uint gridnum { get; set; }
        [global::System.Diagnostics.DebuggerNonUserCode]
        public List<ItemInfo> data
        {
            get { return _data ?? (_data = new List<ItemInfo>()); }
            set { _data = value; } 
        }
    }
}
