/*
 * Message body that carries a phone number and a code, plus a numeric ret and a retdesc text; data
 * is created on first read.
 */
using BelvoDor;
using ProtoBuf;

namespace Evtarel
{ 
	public class BindAccountPhoneSdkEvtarel_CS
	{
		private PlatBaseData m_data;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public PlatBaseData data
		{
			// A null m_data is replaced by a new PlatBaseData on first read, so this getter never
			// returns null.
			get { return (m_data == null) ? (m_data = new PlatBaseData()) : m_data; }
			set { m_data = value; }
		}
		
		public string phone { get;set; }
		public string code { get;set; }
		public uint ret { get;set; }
		public string retdesc { get;set; }
	}
}
