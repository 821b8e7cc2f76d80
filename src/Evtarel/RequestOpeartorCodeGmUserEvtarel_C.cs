/*
 * Number 57 in Gm.Param. Its Return partner, number 58, holds a CodeInfo.
 */
namespace Evtarel {
	public class RequestOpeartorCodeGmUserEvtarel_C {
		public uint gameid { get; set; }

		public string code { get; set; }

		public uint optype { get; set; }
	}
}
