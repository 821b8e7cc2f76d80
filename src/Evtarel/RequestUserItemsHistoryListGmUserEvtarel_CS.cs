/*
 * Item history rows, and the message that carries them for one character together with retcode and
 * retdesc.
 */
namespace Evtarel {
    using System.Collections.Generic;

    public class UserItemsHistory {
        public uint itemid { get; set; }
        /// <summary>
        /// balance and diff are signed longs, so a decrease can be stored as a negative diff.
        /// </summary>
        public long balance { get; set; }
        public long diff { get; set; }
        public uint timestamp { get; set; }
        public string desc { get; set; }
    }

	public class RequestUserItemsHistoryListGmUserEvtarel_CS {
		public uint gameid { get; set; }

		public uint zoneid { get; set; }

		public uint gmid { get; set; }

		public ulong charid { get; set; }

		public string charname { get; set; }

		List<UserItemsHistory> m_data = null;
		public List<UserItemsHistory> data {
			// The list is built on first read, so a message with no rows still returns an empty
			// list.
			get { if (null == m_data) m_data = new List<UserItemsHistory>(); return m_data; }
			set { m_data = value; }
		}

		public uint retcode { get; set; }

		public string retdesc { get; set; }
	}
}
