/*
 * Four fields with no logic; retcode and taskid read 0 until a sender sets them.
 */
using ProtoBuf;

namespace Evtarel
{
    public class ReturnBroadcastNewGmUserEvtarel_S
    {
        public uint retcode { get; set; }
        public string retdesc { get; set; }
        public uint taskid { get; set; }
        public uint gmid { get; set; }
    }
}
