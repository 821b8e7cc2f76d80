/*
 * Matches the book and server hot key variants field for field, except for functionid.
 */
namespace Evtarel {
	public class stAddHideButtonNewFunctionChatUserEvtarel_S {
		public uint lifetime { get; set; }

		public uint functionid { get; set; }

		public uint iconid { get; set; }

		public uint close { get; set; }

		public string tips { get; set; }
	}
}
