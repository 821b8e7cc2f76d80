/*
 * Groups ItemInfo entries under one itemtype number and a typename; data is created lazily and
 * never reads null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Evtarel
{
    public class ItemTypeInfo
    {
        private List<ItemInfo> _data;
        /// <summary>
        /// No code checks that each entry's own itemtype equals this one, so a mismatched entry is
        /// kept as it is.
        /// </summary>
        public uint itemtype { get; set; }
        public string typename { get; set; }
        [global::System.Diagnostics.DebuggerNonUserCode]
        public List<ItemInfo> data
        {
            get { return _data ?? (_data = new List<ItemInfo>()); }
            set { _data = value; } 
        }
    }
}
