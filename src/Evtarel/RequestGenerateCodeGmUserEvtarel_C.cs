/*
 * Code generation request, number 55 in Gm.Param, answered by number 56 in
 * ReturnGenerateCodeGmUserEvtarel_S. Both carry codenum and gmid.
 */
namespace Evtarel {
	using System.Collections.Generic;

	public class RequestGenerateCodeGmUserEvtarel_C {
		public uint gameid { get; set; }

		public uint zoneid { get; set; }

		public string code { get; set; }

		public uint codenum { get; set; }

		public uint codetype { get; set; }

		public ulong charid { get; set; }

		public uint gmid { get; set; }

		public uint limit { get; set; }

		List<ItemInfo> m_attachment = null;
		public List<ItemInfo> attachment {
			// Reading attachment on a fresh message creates an empty list instead of returning
			// null.
			get { if (null == m_attachment) m_attachment = new List<ItemInfo>(); return m_attachment; }
			set { m_attachment = value; }
		}
	}
}
