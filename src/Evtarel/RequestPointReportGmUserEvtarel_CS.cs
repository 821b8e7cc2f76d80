/*
 * Per-date point totals, and the paged request that holds them for one charid between starttime
 * and endtime. In this request the times are uint, while RequestFeedbackListGmUserEvtarel_C uses
 * ulong.
 */
namespace Evtarel {
    using System.Collections.Generic;

    public class PointReportData {
        public uint recorddate { get; set; }
        public ulong redeemin { get; set; }
        public ulong redeemout { get; set; }
        /// <summary>
        /// redeemtotal is the only signed field here, so it alone can hold a negative number.
        /// </summary>
        public long redeemtotal { get; set; }
    }

    public class RequestPointReportGmUserEvtarel_CS {
        public uint gameid { get; set; }

        public uint zoneid { get; set; }

        public ulong charid { get; set; }

        public uint starttime { get; set; }

        public uint endtime { get; set; }

        public uint gmid { get; set; }

        public uint curpage { get; set; }

        public uint maxpage { get; set; }

        public uint perpage { get; set; }

        List<PointReportData> m_data = null;
        public List<PointReportData> data {
            // Created on first read, so data never returns null to callers.
            get { if (null == m_data) m_data = new List<PointReportData>(); return m_data; }
            set { m_data = value; }
        }
    }
}
