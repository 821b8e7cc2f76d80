/*
 * Three uint fields with no logic; each reads 0 until assigned.
 */
using ProtoBuf;

namespace Evtarel
{
    public class SelectGamezoneGmUserEvtarel_SC
    {
        public uint retcode { get; set; }
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
    }
}
