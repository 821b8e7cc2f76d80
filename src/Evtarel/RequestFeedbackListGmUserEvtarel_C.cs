/*
 * Filter and paging fields for a feedback list: charid, charname, feedbacktype, state, a range
 * from starttime to endtime, platid and the page counters.
 */
namespace Evtarel {
	public class RequestFeedbackListGmUserEvtarel_C {
		public uint gameid { get; set; }

		public uint zoneid { get; set; }

		public ulong charid { get; set; }

		public string charname { get; set; }

		public uint feedbacktype { get; set; }

		public uint state { get; set; }

		public ulong starttime { get; set; }

		public ulong endtime { get; set; }

		public uint curpage { get; set; }

		public uint maxpage { get; set; }

		public uint perpage { get; set; }

		public uint platid { get; set; }
	}
}
