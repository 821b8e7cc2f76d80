/*
 * Feedback records and a paged list of them. FeedbackData uses protobuf-net tags 1 to 16. In that
 * encoding a property can be renamed or moved, but changing its tag number would misread data that
 * was already encoded. FeedbackGmUserEvtarel_CS has no protobuf attributes. It wraps the records
 * with a feedbacktype and the curpage, maxpage and perpage counters.
 */
namespace Evtarel {
	using System.Collections.Generic;

	/// <summary>
	/// One feedback record (the rows of BelvoDor.FeedbackGmUserEvtarel_CS). recordid is ulong here.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class FeedbackData {
		[ProtoBuf.ProtoMember(1)]
		public uint gameid { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public uint zoneid { get; set; }

		[ProtoBuf.ProtoMember(3)]
		public ulong charid { get; set; }

		[ProtoBuf.ProtoMember(4)]
		public string charname { get; set; }

		[ProtoBuf.ProtoMember(5)]
		public uint userlevel { get; set; }

		[ProtoBuf.ProtoMember(6)]
		public uint viplevel { get; set; }

		[ProtoBuf.ProtoMember(7)]
		public uint feedbackid { get; set; }

		[ProtoBuf.ProtoMember(8)]
		public string subject { get; set; }

		[ProtoBuf.ProtoMember(9)]
		public string content { get; set; }

		[ProtoBuf.ProtoMember(10)]
		public uint star { get; set; }

		[ProtoBuf.ProtoMember(11)]
		public ulong recordtime { get; set; }

		[ProtoBuf.ProtoMember(12)]
		public ulong recordid { get; set; }

		[ProtoBuf.ProtoMember(13)]
		public uint state { get; set; }

		[ProtoBuf.ProtoMember(14)]
		public string reply { get; set; }

		[ProtoBuf.ProtoMember(15)]
		public string phonenum { get; set; }

		[ProtoBuf.ProtoMember(16)]
		public uint platid { get; set; }
	}

	public class FeedbackGmUserEvtarel_CS {
		List<FeedbackData> m_data = null;
		public List<FeedbackData> data {
			// The list is created on first read, so data is never null to callers, even after a
			// null set.
			get { if (null == m_data) m_data = new List<FeedbackData>(); return m_data; }
			set { m_data = value; }
		}

		public uint feedbacktype { get; set; }

		public uint curpage { get; set; }

		public uint maxpage { get; set; }

		public uint perpage { get; set; }
	}
}
