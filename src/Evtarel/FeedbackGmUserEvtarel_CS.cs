namespace Evtarel {
	using System.Collections.Generic;

	/// <summary>
	/// One feedback record. recordid is ulong here.
	/// </summary>
	public class FeedbackData {
		public uint gameid { get; set; }

		public uint zoneid { get; set; }

		public ulong charid { get; set; }

		public string charname { get; set; }

		public uint userlevel { get; set; }

		public uint viplevel { get; set; }

		public uint feedbackid { get; set; }

		public string subject { get; set; }

		public string content { get; set; }

		public uint star { get; set; }

		public ulong recordtime { get; set; }

		public ulong recordid { get; set; }

		public uint state { get; set; }

		public string reply { get; set; }

		public string phonenum { get; set; }

		public uint platid { get; set; }
	}

	/// <summary>
	/// Paged feedback list with the same paging fields as the order list.
	/// </summary>
	public class FeedbackGmUserEvtarel_CS {
		/// <summary>
		/// Created lazily on first read, so the getter never returns null.
		/// </summary>
		List<FeedbackData> m_data = null;
		public List<FeedbackData> data {
			get { if (null == m_data) m_data = new List<FeedbackData>(); return m_data; }
			set { m_data = value; }
		}

		public uint feedbacktype { get; set; }

		public uint curpage { get; set; }

		public uint maxpage { get; set; }

		public uint perpage { get; set; }
	}
}
