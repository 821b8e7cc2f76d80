/*
 * Carries one unsigned gmlevel, which is zero until it is set.
 */
namespace Evtarel {
	public class CurrentGmLevelChatUserEvtarel_S {
		public uint gmlevel { get; set; }
	}
}
