/*
 * Four fields with no logic; retdesc reads null until set.
 */
using ProtoBuf;

namespace Evtarel
{
    public class ReturnBroadcastDeleteGmUserEvtarel_S
    {
        public uint retcode { get; set; }
        public string retdesc { get; set; }
        public uint taskid { get; set; }
        public uint gmid { get; set; }
    }
}
