/*
 * Has the same lifetime, iconid, close and tips as the other stAddHideButton messages, plus
 * hotkeyid and the tab fields tabid and tabframe.
 */
namespace Evtarel {
	public class stAddHideButtonChatUserEvtarel_S {
		public uint lifetime { get; set; }

		public uint hotkeyid { get; set; }

		public uint iconid { get; set; }

		public uint tabid { get; set; }

		public uint tabframe { get; set; }

		public uint close { get; set; }

		public string tips { get; set; }
	}
}
