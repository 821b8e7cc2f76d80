/*
 * Wraps one PunishUserInfo with three outer uint fields. data is allocated on first read, and
 * after a null assignment a new empty instance appears on the next read.
 */
using ProtoBuf;

namespace Evtarel
{
    public class PunishUserGmUserEvtarel_C
    {
        private PunishUserInfo _data;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public PunishUserInfo data
        {
            get { return _data ?? (_data = new PunishUserInfo()); }
            set { _data = value; } 
        }
        /// <summary>
        /// PunishUserInfo has its own gameid, zoneid and gmid; the two sets are stored
        /// independently.
        /// </summary>
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public uint gmid { get; set; }
    }
}
