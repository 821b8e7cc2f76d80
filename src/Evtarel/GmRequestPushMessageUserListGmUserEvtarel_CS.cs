/*
 * PushUserList rows, and the request that carries them along with a script, title, desc, timestamp
 * and a list of character ids.
 */
namespace Evtarel {
	using System.Collections.Generic;

	public class PushUserList {
		public ulong accid { get; set; }

		/// <summary>
		/// This property is spelled cahrid, unlike the charid used elsewhere here, and code must
		/// use that exact name.
		/// </summary>
		public ulong cahrid { get; set; }

		public string charname { get; set; }

		public string imei { get; set; }

		public string osname { get; set; }

		/// <summary>
		/// Every row has its own retcode and retdesc, so results can differ from row to row.
		/// </summary>
		public uint retcode { get; set; }

		public string retdesc { get; set; }
	}

	public class GmRequestPushMessageUserListGmUserEvtarel_CS {
		public uint gameid { get; set; }

		public uint zoneid { get; set; }

		public uint gmid { get; set; }

		public string title { get; set; }

		public string desc { get; set; }

		public string script { get; set; }

		public uint timestamp { get; set; }

		List<PushUserList> m_data = null;
		public List<PushUserList> data {
			get { if (null == m_data) m_data = new List<PushUserList>(); return m_data; }
			set { m_data = value; }
		}

		List<ulong> m_charids = null;
		/// <summary>
		/// Created lazily like data. The two lists are independent, and nothing here ties a charids
		/// entry to a data row.
		/// </summary>
		public List<ulong> charids {
			get { if (null == m_charids) m_charids = new List<ulong>(); return m_charids; }
			set { m_charids = value; }
		}
	}
}
