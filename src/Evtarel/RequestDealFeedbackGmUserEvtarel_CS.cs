/*
 * Update for one feedback record. recordid is a uint here, so it holds at most 4294967295, a
 * narrower range than the ulong recordid in FeedbackData. retcode and retdesc travel in the same
 * message.
 */
namespace Evtarel {
	public class RequestDealFeedbackGmUserEvtarel_CS {
		public uint gameid { get; set; }

		public uint zoneid { get; set; }

		public uint recordid { get; set; }

		public ulong charid { get; set; }

		public uint state { get; set; }

		public string subject { get; set; }

		public string reply { get; set; }

		public uint feedbacktype { get; set; }

		public uint retcode { get; set; }

		public string retdesc { get; set; }

		public uint gmid { get; set; }
	}
}
