/*
 * One point record with a type ptype and three ulong counts: redeemnum, originnum and currentnum.
 * Nothing here checks how these counts relate.
 */
namespace Evtarel {
	public class PointDetailData {
		public ulong id { get; set; }

		public ulong recordtime { get; set; }

		public ulong charid { get; set; }

		public string charname { get; set; }

		public uint ptype { get; set; }

		public ulong redeemnum { get; set; }

		public ulong originnum { get; set; }

		public ulong currentnum { get; set; }
	}
}
