/*
 * Pairs a lazily created list of RecordInfo with a count and paging numbers. recordnum is stored
 * apart from data.Count, and nothing keeps the two equal.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Evtarel
{
    public class ReturnUserRecordGmUserEvtarel_S
    {
        private List<RecordInfo> _data;
        public uint retcode { get; set; }
        public string retdesc { get; set; }
        [global::System.Diagnostics.DebuggerNonUserCode]
        public List<RecordInfo> data
        {
            get { return _data ?? (_data = new List<RecordInfo>()); }
            set { _data = value; } 
        }
        /// <summary>
        /// Set by whoever fills this object; for example, data.Count can be 20 while recordnum
        /// holds 95, because no code links them.
        /// </summary>
        public uint recordnum { get; set; }
        public uint gmid { get; set; }
        public uint curpage { get; set; }
        public uint maxpage { get; set; }
        public uint perpage { get; set; }
    }
}
