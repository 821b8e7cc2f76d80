/*
 * Message body with an order, role id, two float amounts, a token, extra data and a payplatid;
 * data is created on first read.
 */
using BelvoDor;
using ProtoBuf;

namespace Evtarel
{ 
	public class RechargeQueryRequestIOSSdkEvtarel_C
	{
		private PlatBaseData m_data;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public PlatBaseData data
		{
			// Assigning null here only resets the field; the next read creates a fresh
			// PlatBaseData.
			get { return (m_data == null) ? (m_data = new PlatBaseData()) : m_data; }
			set { m_data = value; }
		}
		
		public string gameorder { get;set; }
		public ulong roleid { get;set; }
		public float originalmoney { get;set; }
		public float ordermoney { get;set; }
		public string token { get;set; }
		public string extdata { get;set; }
		public uint payplatid { get;set; }
	}
}
