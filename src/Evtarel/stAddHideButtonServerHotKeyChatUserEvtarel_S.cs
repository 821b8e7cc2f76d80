/*
 * Matches the book and new function variants field for field, except for serverhotkeyid.
 */
namespace Evtarel {
	public class stAddHideButtonServerHotKeyChatUserEvtarel_S {
		public uint lifetime { get; set; }

		public uint serverhotkeyid { get; set; }

		public uint iconid { get; set; }

		public uint close { get; set; }

		public string tips { get; set; }
	}
}
