/*
 * Forward message 1, holding text in msg and raw bytes in msgbytes. Both are null until set.
 */
namespace Evtarel {
    public class UserJsMessageForwardUserEvtarel_CS {
        public string msg { get; set; }
        public byte[] msgbytes { get; set; }
    }
}
