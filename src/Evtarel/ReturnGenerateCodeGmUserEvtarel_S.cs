/*
 * Number 56 in Gm.Param, holding a retcode, its text, codenum and gmid.
 */
namespace Evtarel {
	public class ReturnGenerateCodeGmUserEvtarel_S {
		public uint retcode { get; set; }

		public string retdesc { get; set; }

		public uint codenum { get; set; }

		public uint gmid { get; set; }
	}
}
