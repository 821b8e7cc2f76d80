/*
 * Six uint fields with no logic; starttime and endtime are 32-bit here, so 64-bit times must be
 * narrowed before they are stored.
 */
using ProtoBuf;

namespace Evtarel
{
    public class RecordInfo
    {
        public uint recordid { get; set; }
        public uint state { get; set; }
        public uint gold { get; set; }
        public uint coin { get; set; }
        public uint starttime { get; set; }
        public uint endtime { get; set; }
    }
}
