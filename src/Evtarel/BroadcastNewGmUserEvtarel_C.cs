/*
 * Wraps one BroadcastInfo together with three uint fields. The data property builds its
 * BroadcastInfo on first read, so callers can set nested fields without allocating the object
 * first.
 */
using ProtoBuf;

namespace Evtarel
{
    public class BroadcastNewGmUserEvtarel_C
    {
        private BroadcastInfo _data;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public BroadcastInfo data
        {
            // Assigning null is allowed; the next read then stores and returns a new empty
            // BroadcastInfo, so this getter never yields null.
            get { return _data ?? (_data = new BroadcastInfo()); }
            set { _data = value; } 
        }
        /// <summary>
        /// This is separate from data.gameid; no code here copies one into the other.
        /// </summary>
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public uint gmid { get; set; }
    }
}
