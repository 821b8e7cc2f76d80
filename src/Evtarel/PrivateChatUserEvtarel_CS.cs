/*
 * Private chat entry with an id, a name, a bool sexman, the text in info and a ulong time.
 */
namespace Evtarel {
	public class PrivateChatUserEvtarel_CS {
		public ulong id { get; set; }

		public string name { get; set; }

		public bool sexman { get; set; }

		public string info { get; set; }

		public ulong time { get; set; }
	}
}
