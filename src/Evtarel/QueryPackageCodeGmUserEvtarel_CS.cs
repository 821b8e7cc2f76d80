/*
 * Package code record with a string codeid, ret, flag, times and used fields.
 * RequestUsePackageCodeGmUserEvtarel_CS has the same fields, with typemutex in place of flag.
 */
namespace Evtarel {
	public class QueryPackageCodeGmUserEvtarel_CS {
		public string codeid { get; set; }

		public ulong accid { get; set; }

		public uint ret { get; set; }

		public uint flag { get; set; }

		public ulong createtime { get; set; }

		public ulong usedtime { get; set; }

		public uint usedgameid { get; set; }

		public uint usedzoneid { get; set; }

		public ulong useduid { get; set; }

		public string extdata { get; set; }

		public uint codetype { get; set; }
	}
}
