/*
 * Message box with a buttons string, szInfo, and three uint values data0 to data2.
 */
namespace Evtarel {
	public class stMessageBoxChatUserEvtarel_S {
		public string buttons { get; set; }

		public string szInfo { get; set; }

		public uint data0 { get; set; }

		public uint data1 { get; set; }

		public uint data2 { get; set; }
	}
}
