/*
 * Carries lookup keys and one ItemBag. The bag is created and stored on the first read of data,
 * and its own list is lazy as well, so callers can add to data.data without constructing either
 * object.
 */
using ProtoBuf;

namespace Evtarel
{
    public class RequestUserPackageGmUserEvtarel_CS
    {
        private ItemBag _data;
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public ulong charid { get; set; }
        public string charname { get; set; }
        public uint gmid { get; set; }
        [global::System.Diagnostics.DebuggerNonUserCode]
        public ItemBag data
        {
            get { return _data ?? (_data = new ItemBag()); }
            set { _data = value; } 
        }
    }
}
