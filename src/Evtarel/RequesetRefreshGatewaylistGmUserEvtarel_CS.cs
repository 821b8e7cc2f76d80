/*
 * Number 52 in Gm.Param. It has the same four fields as numbers 50 and 51: gameid, zoneid, gmid
 * and ret.
 */
namespace Evtarel {
	public class RequesetRefreshGatewaylistGmUserEvtarel_CS {
		public uint gameid { get; set; }

		public uint zoneid { get; set; }

		public uint gmid { get; set; }

		public uint ret { get; set; }
	}
}
