/*
 * Two uint fields and a string with no logic; retdesc stays null until set.
 */
using ProtoBuf;

namespace Evtarel
{
    public class RequestDelGmUserEvtarel_CS
    {
        public uint gmid { get; set; }
        public uint retcode { get; set; }
        public string retdesc { get; set; }
    }
}
