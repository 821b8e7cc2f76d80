/*
 * Button message with lifetime, bookid, iconid, close and tips. The new function and server hot
 * key variants differ only in the id field.
 */
namespace Evtarel {
	public class stAddHideButtonBookChatUserEvtarel_S {
		public uint lifetime { get; set; }

		public uint bookid { get; set; }

		public uint iconid { get; set; }

		public uint close { get; set; }

		public string tips { get; set; }
	}
}
