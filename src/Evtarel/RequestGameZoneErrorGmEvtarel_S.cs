/*
 * Number 44 in Gm.Param, holding a retcode, its text in retdesc, and a gmid.
 */
namespace Evtarel {
	public class RequestGameZoneErrorGmEvtarel_S {
		public uint retcode { get; set; }

		public string retdesc { get; set; }

		public uint gmid { get; set; }
	}
}
