/*
 * Package code use message. It has the same fields as QueryPackageCodeGmUserEvtarel_CS, except
 * that typemutex stands where that class has flag.
 */
namespace Evtarel {
	public class RequestUsePackageCodeGmUserEvtarel_CS {
		public string codeid { get; set; }

		public ulong accid { get; set; }

		public uint typemutex { get; set; }

		public uint ret { get; set; }

		public ulong createtime { get; set; }

		public ulong usedtime { get; set; }

		public uint usedgameid { get; set; }

		public uint usedzoneid { get; set; }

		public ulong useduid { get; set; }

		public string extdata { get; set; }

		public uint codetype { get; set; }
	}
}
