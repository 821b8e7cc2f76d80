/*
 * Order records, and a paged message that holds them beside gameid, zoneid, charid, gmid and
 * timestamp.
 */
namespace Evtarel {
	using System.Collections.Generic;

	public class OrderInfo {
		public ulong id { get; set; }

		public uint zoneid { get; set; }

		public ulong charid { get; set; }

		public string gameorder { get; set; }

		/// <summary>
		/// A float keeps about seven significant digits, so an amount such as 0.1 is stored only
		/// approximately.
		/// </summary>
		public float money { get; set; }

		public ulong createtime { get; set; }

		public string plat { get; set; }

		public ulong accid { get; set; }

		public string account { get; set; }

		public string platorder { get; set; }

		public uint isfirst { get; set; }
	}

	public class GameOrderListGmUserEvtarel_CS {
		public uint gameid { get; set; }

		public uint zoneid { get; set; }

		public ulong charid { get; set; }

		public uint gmid { get; set; }

		public ulong timestamp { get; set; }

		List<OrderInfo> m_data = null;
		public List<OrderInfo> data {
			// The getter creates an empty list on first read, so iterating data on a fresh message
			// is safe.
			get { if (null == m_data) m_data = new List<OrderInfo>(); return m_data; }
			set { m_data = value; }
		}

		public uint curpage { get; set; }

		public uint maxpage { get; set; }

		public uint perpage { get; set; }
	}
}
