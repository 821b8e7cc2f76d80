/*
 * Five fields with no logic; charid is ulong, matching the charid in
 * RequestModifyUserInfoGmUserEvtarel_C.
 */
using ProtoBuf;

namespace Evtarel
{
    public class ReturnModifyUserInfoGmUserEvtarel_S
    {
        public uint retcode { get; set; }
        public string retdesc { get; set; }
        public uint zoneid { get; set; }
        public ulong charid { get; set; }
        public uint gmid { get; set; }
    }
}
