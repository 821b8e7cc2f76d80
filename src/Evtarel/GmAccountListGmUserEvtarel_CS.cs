/*
 * Carries a list of GmUserInfo through a data property whose getter creates and keeps an empty
 * List on first read, so it never returns null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Evtarel
{
    public class GmAccountListGmUserEvtarel_CS
    {
        private List<GmUserInfo> _data;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public List<GmUserInfo> data
        {
            // Reading data allocates as a side effect, so code that must tell a missing list from
            // an empty one has to inspect _data instead.
            get { return _data ?? (_data = new List<GmUserInfo>()); }
            set { _data = value; } 
        }
    }
}
