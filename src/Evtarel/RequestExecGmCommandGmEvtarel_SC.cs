/*
 * Number 43 in Gm.Param. The command is one string in msg, sent beside gameid, zoneid and gmid.
 */
namespace Evtarel {
	public class RequestExecGmCommandGmEvtarel_SC {
		public uint gameid { get; set; }

		public uint zoneid { get; set; }

		public uint gmid { get; set; }

		public string msg { get; set; }
	}
}
