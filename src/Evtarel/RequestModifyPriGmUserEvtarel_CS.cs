/*
 * Five numeric fields and a string with no logic. pri is ulong here, while stAddNewGmUserCmd and
 * stReturnLoginGmUserCmd keep pri as uint, so moving it across needs a narrowing cast.
 */
using ProtoBuf;

namespace Evtarel
{
    public class RequestModifyPriGmUserEvtarel_CS
    {
        public uint gmid { get; set; }
        public ulong pri { get; set; }
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public uint retcode { get; set; }
        public string retdesc { get; set; }
    }
}
