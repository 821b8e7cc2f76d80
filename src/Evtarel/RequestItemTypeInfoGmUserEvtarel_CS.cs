/*
 * Carries three uint lookup keys, a lazily created list of ItemTypeInfo, and a uint code with a
 * string description. A single type therefore holds both the query keys and the reply fields.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Evtarel
{
    public class RequestItemTypeInfoGmUserEvtarel_CS
    {
        private List<ItemTypeInfo> _data;
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public uint gmid { get; set; }
        [global::System.Diagnostics.DebuggerNonUserCode]
        public List<ItemTypeInfo> data
        {
            // The first read of data stores a new empty List, so _data stays set afterwards even
            // if nothing was added.
            get { return _data ?? (_data = new List<ItemTypeInfo>()); }
            set { _data = value; } 
        }
        public uint retcode { get; set; }
        public string retdesc { get; set; }
    }
}
