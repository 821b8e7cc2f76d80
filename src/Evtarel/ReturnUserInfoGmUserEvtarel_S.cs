/*
 * Holds a UserInfo and an ItemBag behind two lazy properties, plus a code, a string and a uint.
 * Each property creates and keeps its object on first read.
 */
using ProtoBuf;

namespace Evtarel
{
    public class ReturnUserInfoGmUserEvtarel_S
    {
        private UserInfo _data;
        private ItemBag _bag;
        public uint retcode { get; set; }
        public string retdesc { get; set; }
        [global::System.Diagnostics.DebuggerNonUserCode]
        public UserInfo data
        {
            get { return _data ?? (_data = new UserInfo()); }
            set { _data = value; } 
        }
        public uint gmid { get; set; }
        [global::System.Diagnostics.DebuggerNonUserCode]
        public ItemBag bag
        {
            // Independent of data: filling bag neither creates nor touches the UserInfo, and each
            // can be reset to null on its own.
            get { return _bag ?? (_bag = new ItemBag()); }
            set { _bag = value; } 
        }
    }
}
