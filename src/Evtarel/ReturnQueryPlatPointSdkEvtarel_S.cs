/*
 * Message body with an order, a ulong balance, a ret code with text, and a float money amount;
 * data is created lazily.
 */
using BelvoDor;
using ProtoBuf;

namespace Evtarel
{ 
	public class ReturnQueryPlatPointSdkEvtarel_S
	{
		private PlatBaseData m_data;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public PlatBaseData data
		{
			// Like the other message bodies here, a missing PlatBaseData is created and kept on
			// first access.
			get { return (m_data == null) ? (m_data = new PlatBaseData()) : m_data; }
			set { m_data = value; }
		}
		
		public string gameorder { get;set; }
		public ulong balance { get;set; }
		public uint ret { get;set; }
		public string retdesc { get;set; }
		public float money { get;set; }
	}
}
