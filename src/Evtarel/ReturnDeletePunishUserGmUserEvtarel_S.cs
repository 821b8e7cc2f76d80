/*
 * Four uint fields with no logic and no string, so no field here can be null.
 */
using ProtoBuf;

namespace Evtarel
{
    public class ReturnDeletePunishUserGmUserEvtarel_S
    {
        public uint retcode { get; set; }
        public uint taskid { get; set; }
        public uint zoneid { get; set; }
        public uint gmid { get; set; }
    }
}
