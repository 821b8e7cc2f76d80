/*
 * Codes for the five forward messages, each named after a class in this namespace. The values 2
 * and 3 have no member.
 */
namespace Evtarel {
	public class Forward {
		public enum Param {
			UserJsMessageForwardUserEvtarel_CS = 1,
			WebSocketForwardUserEvtarel_C = 4,
			WebSocketForwardUserEvtarel_S = 5,
			BehaviorMessageForwardUserEvtarel_CS = 6,
			PushMessageForwardUserEvtarel_S = 7,
		}
	}
}
