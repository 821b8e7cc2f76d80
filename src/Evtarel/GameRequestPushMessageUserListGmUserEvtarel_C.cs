/*
 * Push message with title, desc, a 32-bit timestamp and rows of PushUserList, the row type
 * declared with GmRequestPushMessageUserListGmUserEvtarel_CS.
 */
namespace Evtarel {
	using System.Collections.Generic;

	public class GameRequestPushMessageUserListGmUserEvtarel_C {
		public string title { get; set; }

		public string desc { get; set; }

		public uint timestamp { get; set; }

		List<PushUserList> m_data = null;
		public List<PushUserList> data {
			get { if (null == m_data) m_data = new List<PushUserList>(); return m_data; }
			set { m_data = value; }
		}
	}
}
