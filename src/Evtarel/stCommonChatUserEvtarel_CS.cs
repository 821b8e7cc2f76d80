/*
 * Chat message made of seventeen uint properties and two strings, szInfo and name. All of them
 * default to zero or null until set.
 */
namespace Evtarel {
	public class stCommonChatUserEvtarel_CS {
		/// <summary>
		/// Whatever the prefixes by and wd in these names, every one of these properties is a uint,
		/// and nothing here narrows its range.
		/// </summary>
		public uint byChatType { get; set; }

		public uint byChatColor { get; set; }

		public uint byItemNum { get; set; }

		public uint byChatPos { get; set; }

		public uint reserved { get; set; }

		public uint country { get; set; }

		public uint function { get; set; }

		public uint dwOPDes { get; set; }

		public uint levelOrder { get; set; }

		public uint vipflag { get; set; }

		public uint wdOldZoneID { get; set; }

		public uint byBitmask { get; set; }

		public uint byUserCmd { get; set; }

		public uint byUserParam { get; set; }

		public string szInfo { get; set; }

		public uint profession { get; set; }

		public uint sex { get; set; }

		public uint timestamp { get; set; }

		public string name { get; set; }
	}
}
