/*
 * Message body for a platform order: ids, two float money amounts, good id and count, result,
 * signature, URLs and extra data, with a lazily created data member.
 */
using BelvoDor;
using ProtoBuf;

namespace Evtarel
{ 
	public class CreatePlatOrderReturnSdkEvtarel_S
	{
		private PlatBaseData m_data;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public PlatBaseData data
		{
			// Reading data when m_data is null stores and returns a new PlatBaseData, so callers
			// can set its members without a null check.
			get { return (m_data == null) ? (m_data = new PlatBaseData()) : m_data; }
			set { m_data = value; }
		}
		
		public string gameorder { get;set; }
		public ulong roleid { get;set; }
		/// <summary>
		/// Both money amounts are float, which keeps about seven significant digits, so larger
		/// amounts with cents can lose precision.
		/// </summary>
		public float originalmoney { get;set; }
		public float ordermoney { get;set; }
		public uint goodid { get;set; }
		public uint goodnum { get;set; }
		public uint result { get;set; }
		public string noticeurl { get;set; }
		public string platorder { get;set; }
		public string sign { get;set; }
		public string redirecturl { get;set; }
		public uint payplatid { get;set; }
		public string extdata { get;set; }
		public string appgoodid { get;set; }
		public string gamemoneyold { get;set; }
		public ulong gamemoney { get;set; }
	}
}
