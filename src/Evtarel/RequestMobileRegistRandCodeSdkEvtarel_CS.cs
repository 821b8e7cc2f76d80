/*
 * Message body with a mobile number, a random code, a login temp id, a client type, and a ret code
 * with its description.
 */
using BelvoDor;
using ProtoBuf;

namespace Evtarel
{ 
	public class RequestMobileRegistRandCodeSdkEvtarel_CS
	{
		private PlatBaseData m_data;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public PlatBaseData data
		{
			// The getter allocates a PlatBaseData on demand, so even an unset data reads back as
			// an object.
			get { return (m_data == null) ? (m_data = new PlatBaseData()) : m_data; }
			set { m_data = value; }
		}
		
		public string mobilenum { get;set; }
		public string randcode { get;set; }
		public ulong logintempid { get;set; }
		public uint clienttype { get;set; }
		public uint ret { get;set; }
		public string retdesc { get;set; }
	}
}
