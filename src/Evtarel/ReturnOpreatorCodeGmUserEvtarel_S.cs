/*
 * A code record, and the Return message that holds one of them with a retcode and retdesc.
 */
namespace Evtarel {
	public class CodeInfo {
		public ulong id { get; set; }

		public uint gameid { get; set; }

		public uint zoneid { get; set; }

		public ulong charid { get; set; }

		public uint codetype { get; set; }

		public string code { get; set; }

		public uint createtime { get; set; }

		public uint endtime { get; set; }

		public uint flag { get; set; }
	}

	public class ReturnOpreatorCodeGmUserEvtarel_S {
		public uint retcode { get; set; }

		public string retdesc { get; set; }

		CodeInfo m_data = null;
		public CodeInfo data {
			// data is created on first read, so reading it before any set yields a CodeInfo whose
			// numbers are zero and whose code is null.
			get { if (null == m_data) m_data = new CodeInfo(); return m_data; }
			set { m_data = value; }
		}
	}
}
