/*
 * Defines protobuf-net message contracts for a management console that queries records and edits
 * lists, mails and accounts. Each query class holds filter fields such as game, zone, character
 * and time range, three paging numbers, and a `data` list of the row class declared beside it. The
 * add, modify, delete, mail, password and new-user classes also carry `retcode` and `retdesc`.
 * Each member-bearing contract maps properties onto fixed tag numbers, so the tag, not the
 * property name or its declaration order, identifies a field on the wire. List getters never
 * return null, so decoding can append rows and callers can add rows without allocating a list
 * first.
 */
using BelvoDor;
using System.Collections.Generic;
using ProtoBuf;

namespace Evtarel
{
	/// <summary>
	/// ProtoContract alone serializes nothing: protobuf-net writes only the members that carry a
	/// ProtoMember attribute. A property added without one is silently left off the wire on both
	/// sides.
	/// </summary>
	[ProtoContract]
	public class RequestPointDetailGmUserEvtarel_CS
	{
		/// <summary>
		/// protobuf-net creates an instance through this parameterless constructor and then sets
		/// properties one by one. Declaring it explicitly keeps it available even if a constructor
		/// with parameters is added later, which would otherwise remove the implicit one.
		/// </summary>
		public RequestPointDetailGmUserEvtarel_CS() { }

		/// <summary>
		/// A field without an initializer still starts at 0. It behaves exactly like the fields
		/// written with `= 0` elsewhere in the file, such as `_ptype` below.
		/// </summary>
		private uint _gameid;
		/// <summary>
		/// IsRequired = true makes protobuf-net write tag 1 even when gameid is 0. The receiver
		/// therefore always finds an explicit value for it rather than an absent field.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		/// <summary>
		/// Character ids are 64-bit while gameid and zoneid are 32-bit. Varint encoding keeps small
		/// values short whatever the width, so a charid of 5 still takes one byte after its tag
		/// byte.
		/// </summary>
		private ulong _charid;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		/// <summary>
		/// This is the only field in the class with an explicit `= 0`. That changes nothing,
		/// because a uint field already defaults to 0.
		/// </summary>
		private uint _ptype = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint ptype
		{
			get { return _ptype; }
			set { _ptype = value; }
		}

		/// <summary>
		/// Times are carried as 64-bit unsigned numbers, and this class never compares starttime
		/// with endtime. A range whose start is after its end is serialized unchanged, so any
		/// ordering rule belongs to the code that reads the message.
		/// </summary>
		private ulong _starttime;
		[ProtoMember(5, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime;
		[ProtoMember(6, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		private uint _gmid;
		[ProtoMember(7, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		/// <summary>
		/// curpage, maxpage and perpage are plain uint values with no validation here. A perpage of
		/// 0 is still written because of IsRequired, and integer division by it in C# throws
		/// DivideByZeroException, so page arithmetic must check for zero.
		/// </summary>
		private uint _curpage;
		[ProtoMember(8, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage;
		[ProtoMember(9, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage;
		[ProtoMember(10, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}

		/// <summary>
		/// Starts null and is only allocated on the first read of `data`. An instance whose rows
		/// are never touched carries no list at all.
		/// </summary>
		private List<BelvoDor.PointDetailData> m_data = null;
		/// <summary>
		/// Tag 11 is a repeated field of BelvoDor.PointDetailData messages. With IsRequired =
		/// false, protobuf-net writes one tag-11 entry per element and nothing at all for an empty
		/// list.
		/// </summary>
		[ProtoMember(11, IsRequired = false)]
		public List<BelvoDor.PointDetailData> data
		{
			// Reading `data` replaces a null backing list with a new empty one, so callers can
			// call Add without a null check. protobuf-net can also append decoded rows into the
			// list this getter returns. Assigning null through the setter lasts only until the
			// next read.
			get
			{
				if (null == m_data)
				{
					m_data = new List<BelvoDor.PointDetailData>();
				}
				return m_data;
			}
			set { m_data = value; }
		}
	}

	/// <summary>
	/// This is one row of a betting history result, returned inside
	/// RequestBettingDetailGmUserEvtarel_CS.data.
	/// </summary>
	[ProtoContract]
	public class BettingDetailData
	{
		/// <summary>
		/// The row has no behaviour of its own; every value is set by whoever fills the betting
		/// reply, one property at a time.
		/// </summary>
		public BettingDetailData() { }

		private ulong _id = 0;
		[ProtoMember(1, IsRequired = true)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		private ulong _roundid = 0;
		[ProtoMember(2, IsRequired = true)]
		public ulong roundid
		{
			get { return _roundid; }
			set { _roundid = value; }
		}

		private ulong _recordtime = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong recordtime
		{
			get { return _recordtime; }
			set { _recordtime = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(4, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		/// <summary>
		/// charname repeats the character name beside charid. Nothing here keeps the two
		/// consistent, so a row may carry a name that does not belong to the id.
		/// </summary>
		private string _charname = null;
		[ProtoMember(5, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		/// <summary>
		/// winlosenum is the only signed amount in the row, so it can hold negative values while
		/// totalnum and the dealer amounts cannot. Under protobuf-net's default encoding a negative
		/// long such as -5 takes ten bytes as a varint, against one byte for +5.
		/// </summary>
		private long _winlosenum = 0;
		[ProtoMember(6, IsRequired = true)]
		public long winlosenum
		{
			get { return _winlosenum; }
			set { _winlosenum = value; }
		}

		private ulong _totalnum = 0;
		[ProtoMember(7, IsRequired = true)]
		public ulong totalnum
		{
			get { return _totalnum; }
			set { _totalnum = value; }
		}

		/// <summary>
		/// Tags 1 to 14 are all used in this row. A new field needs tag 15 or above, because
		/// renumbering an existing field makes builds with old and new numbers misread each other's
		/// data.
		/// </summary>
		private ulong _dealerid = 0;
		[ProtoMember(8, IsRequired = true)]
		public ulong dealerid
		{
			get { return _dealerid; }
			set { _dealerid = value; }
		}
		
		private ulong _dealernum = 0;
		[ProtoMember(9, IsRequired = true)]
		public ulong dealernum
		{
			get { return _dealernum; }
			set { _dealernum = value; }
		}

		/// <summary>
		/// betdetail and lotterydetail are opaque strings to protobuf. Any structure inside them is
		/// defined by whichever side writes them, and this contract neither parses nor checks them.
		/// </summary>
		private string _betdetail = null;
		[ProtoMember(10, IsRequired = true)]
		public string betdetail
		{
			get { return _betdetail; }
			set { _betdetail = value; }
		}

		private string _lotterydetail = null;
		[ProtoMember(11, IsRequired = true)]
		public string lotterydetail
		{
			get { return _lotterydetail; }
			set { _lotterydetail = value; }
		}

		/// <summary>
		/// opensource has the same name and uint type as tag 14 of
		/// RequestBettingDetailGmUserEvtarel_CS. The two are separate fields, and nothing copies
		/// one into the other.
		/// </summary>
		private uint _opensource = 0;
		[ProtoMember(12, IsRequired = true)]
		public uint opensource
		{
			get { return _opensource; }
			set { _opensource = value; }
		}

		private string _dealername = null;
		[ProtoMember(13, IsRequired = true)]
		public string dealername
		{
			get { return _dealername; }
			set { _dealername = value; }
		}

		private ulong _dealerremain = 0;
		[ProtoMember(14, IsRequired = true)]
		public ulong dealerremain
		{
			get { return _dealerremain; }
			set { _dealerremain = value; }
		}
	}

	/// <summary>
	/// Besides game, zone, character and time range, this query filters on dealerid, roundid and
	/// subgameid. Tag numbers are per class, so the same property name, such as gmid, sits at
	/// different tags in different contracts and must be checked per class when changed.
	/// </summary>
	[ProtoContract]
	public class RequestBettingDetailGmUserEvtarel_CS
	{
		public RequestBettingDetailGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private ulong _dealerid = 0;
		[ProtoMember(4, IsRequired = true)]
		public ulong dealerid
		{
			get { return _dealerid; }
			set { _dealerid = value; }
		}

		private ulong _roundid = 0;
		[ProtoMember(5, IsRequired = true)]
		public ulong roundid
		{
			get { return _roundid; }
			set { _roundid = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(7, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(8, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private uint _subgameid = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint subgameid
		{
			get { return _subgameid; }
			set { _subgameid = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(12, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}

		/// <summary>
		/// Each BettingDetailData row is written as a length-prefixed nested message under tag 13.
		/// A reader can therefore skip or decode rows one at a time, and the size of one row does
		/// not affect how the next is read.
		/// </summary>
		private List<BettingDetailData> m_data = null;
		[ProtoMember(13, IsRequired = false)]
		public List<BettingDetailData> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<BettingDetailData>();
				}
				return m_data;
			}
			set { m_data = value; }
		}

		/// <summary>
		/// opensource comes after the list at tag 14. Because protobuf-net matches by tag and not
		/// by position, it decodes correctly even when a sender writes it before the rows.
		/// </summary>
		private uint _opensource = 0;
		[ProtoMember(14, IsRequired = true)]
		public uint opensource
		{
			get { return _opensource; }
			set { _opensource = value; }
		}
	}

	/// <summary>
	/// This is one stock row per sub-game, returned by RequestStockInfoGmUserEvtarel_CS. All amounts
	/// are unsigned, so none of them can represent a negative value.
	/// </summary>
	[ProtoContract]
	public class StockData
	{
		public StockData() { }

		/// <summary>
		/// id is a ulong, while subgameid at tag 6 is a uint. They are independent fields, and
		/// nothing in the class ties a row's id to its sub-game.
		/// </summary>
		private ulong _id = 0;
		[ProtoMember(1, IsRequired = true)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		private ulong _stock = 0;
		[ProtoMember(2, IsRequired = true)]
		public ulong stock
		{
			get { return _stock; }
			set { _stock = value; }
		}

		/// <summary>
		/// stock, threshold, lottery and profit are four independent ulong values. The class never
		/// compares stock with threshold or derives profit from the others, so any such rule lives
		/// with whoever fills the row.
		/// </summary>
		private ulong _threshold = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong threshold
		{
			get { return _threshold; }
			set { _threshold = value; }
		}

		private ulong _lottery = 0;
		[ProtoMember(4, IsRequired = true)]
		public ulong lottery
		{
			get { return _lottery; }
			set { _lottery = value; }
		}

		private ulong _profit = 0;
		[ProtoMember(5, IsRequired = true)]
		public ulong profit
		{
			get { return _profit; }
			set { _profit = value; }
		}

		private uint _subgameid = 0;
		[ProtoMember(6, IsRequired = true)]
		public uint subgameid
		{
			get { return _subgameid; }
			set { _subgameid = value; }
		}
	}

	/// <summary>
	/// This query has no time range and no paging fields. It holds only game, zone, gmid and
	/// subgameid, and subgameid sits at tag 5 after the list at tag 4.
	/// </summary>
	[ProtoContract]
	public class RequestStockInfoGmUserEvtarel_CS
	{
		public RequestStockInfoGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(3, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		/// <summary>
		/// StockData rows travel under tag 4. Since stock rows carry their own subgameid at tag 6,
		/// each row can be matched to a sub-game without relying on the enclosing subgameid filter.
		/// </summary>
		private List<StockData> m_data = null;
		[ProtoMember(4, IsRequired = false)]
		public List<StockData> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<StockData>();
				}
				return m_data;
			}
			set { m_data = value; }
		}

		private uint _subgameid = 0;
		[ProtoMember(5, IsRequired = true)]
		public uint subgameid
		{
			get { return _subgameid; }
			set { _subgameid = value; }
		}
	}

	[ProtoContract]
	public class RequestOnlineUserInfoGmUserEvtarel_CS
	{
		public RequestOnlineUserInfoGmUserEvtarel_CS() { }

		/// <summary>
		/// Filter fields here are the widest of the query classes: character id and name, online
		/// flag, account id and name, level range and time range, all written on every send because
		/// each is required.
		/// </summary>
		private uint _gameid;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private ulong _charid;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(4, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		/// <summary>
		/// isonline is a uint rather than a bool, so it can carry values other than 0 and 1. This
		/// class does not restrict it.
		/// </summary>
		private uint _isonline = 0;
		[ProtoMember(5, IsRequired = true)]
		public uint isonline
		{
			get { return _isonline; }
			set { _isonline = value; }
		}

		private uint _gmid;
		[ProtoMember(6, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private uint _curpage;
		[ProtoMember(7, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage;
		[ProtoMember(8, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage;
		[ProtoMember(9, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}

		/// <summary>
		/// The rows are BelvoDor's UserInfo contract. This is a repeated field, so it is
		/// written only when the list has entries.
		/// </summary>
		private List<BelvoDor.UserInfo> m_data = null;
		[ProtoMember(10, IsRequired = false)]
		public List<BelvoDor.UserInfo> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<BelvoDor.UserInfo>();
				}
				return m_data;
			}
			set { m_data = value; }
		}
		/// <summary>
		/// Tags 11 to 16 come after the data list at tag 10, so this query's filter fields are
		/// split around the list. Decoding goes by tag, so the split has no effect on how fields
		/// are read.
		/// </summary>
		private ulong _accid = 0;
		[ProtoMember(11, IsRequired = true)]
		public ulong accid
		{
			get { return _accid; }
			set { _accid = value; }
		}

		private string _account = null;
		[ProtoMember(12, IsRequired = true)]
		public string account
		{
			get { return _account; }
			set { _account = value; }
		}

		/// <summary>
		/// minlevel and maxlevel are not checked against each other. A minlevel of 50 with a
		/// maxlevel of 10 is serialized exactly as given.
		/// </summary>
		private uint _minlevel = 0;
		[ProtoMember(13, IsRequired = true)]
		public uint minlevel
		{
			get { return _minlevel; }
			set { _minlevel = value; }
		}

		private uint _maxlevel = 0;
		[ProtoMember(14, IsRequired = true)]
		public uint maxlevel
		{
			get { return _maxlevel; }
			set { _maxlevel = value; }
		}

		private ulong _starttime;
		[ProtoMember(15, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime;
		[ProtoMember(16, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}
	}

	/// <summary>
	/// This row pairs a sender and a receiver, each as an id plus a nickname. Every field is
	/// required, so all seven tags are written for each entry in the red-packet list.
	/// </summary>
	[ProtoContract]
	public class RedPacketsInfo
	{
		public RedPacketsInfo() { }

		/// <summary>
		/// The record id is a string here, unlike the numeric ids of the other row classes. Code
		/// that handles several row types cannot treat this one's id as a number.
		/// </summary>
		private string _id = null;
		[ProtoMember(1, IsRequired = true)]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// srcuid and srcnickname, like desuid and desnickname, are separate properties. A row can
		/// carry an id with a null name, and nothing checks that a name matches its id.
		/// </summary>
		private ulong _srcuid = 0;
		[ProtoMember(2, IsRequired = true)]
		public ulong srcuid
		{
			get { return _srcuid; }
			set { _srcuid = value; }
		}

		private string _srcnickname = null;
		[ProtoMember(3, IsRequired = true)]
		public string srcnickname
		{
			get { return _srcnickname; }
			set { _srcnickname = value; }
		}

		private ulong _desuid = 0;
		[ProtoMember(4, IsRequired = true)]
		public ulong desuid
		{
			get { return _desuid; }
			set { _desuid = value; }
		}

		private string _desnickname = null;
		[ProtoMember(5, IsRequired = true)]
		public string desnickname
		{
			get { return _desnickname; }
			set { _desnickname = value; }
		}

		/// <summary>
		/// money is a ulong here, while LoginRecordData.money is a uint. A value copied from this
		/// row into that one needs an explicit cast, which drops the upper 32 bits: for example,
		/// 4294967297 becomes 1.
		/// </summary>
		private ulong _money = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong money
		{
			get { return _money; }
			set { _money = value; }
		}

		private ulong _recordtime = 0;
		[ProtoMember(7, IsRequired = true)]
		public ulong recordtime
		{
			get { return _recordtime; }
			set { _recordtime = value; }
		}
	}

	/// <summary>
	/// This query filters by sender id, receiver id and packetcode as well as time range, with
	/// paging at tags 9 to 11 and the row list last at tag 12.
	/// </summary>
	[ProtoContract]
	public class RequestRedPacketsGmUserEvtarel_CS
	{
		public RequestRedPacketsGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(3, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(4, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(5, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		private ulong _srcuid = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong srcuid
		{
			get { return _srcuid; }
			set { _srcuid = value; }
		}

		private ulong _desuid = 0;
		[ProtoMember(7, IsRequired = true)]
		public ulong desuid
		{
			get { return _desuid; }
			set { _desuid = value; }
		}

		/// <summary>
		/// packetcode is a string, while RedPacketsInfo.id is also a string. Nothing links the two
		/// fields by name or type rule in this contract.
		/// </summary>
		private string _packetcode = null;
		[ProtoMember(8, IsRequired = true)]
		public string packetcode
		{
			get { return _packetcode; }
			set { _packetcode = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}

		private List<RedPacketsInfo> m_data = null;
		[ProtoMember(12, IsRequired = false)]
		public List<RedPacketsInfo> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<RedPacketsInfo>();
				}
				return m_data;
			}
			set { m_data = value; }
		}
	}

	/// <summary>
	/// Holds only game, zone and gmid plus a list of GameZoneInfo. ReturnLoginGmUserEvtarel_S uses
	/// the same element type for its zoneinfo list, so a change to that type changes both messages.
	/// </summary>
	[ProtoContract]
	public class RequestedSubgameListGmUserEvtarel_CS
	{
		public RequestedSubgameListGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(3, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		/// <summary>
		/// An empty reply list writes nothing under tag 4. The receiver still sees an empty,
		/// non-null list, because the getter creates one on first read.
		/// </summary>
		private List<GameZoneInfo> m_data = null;
		[ProtoMember(4, IsRequired = false)]
		public List<GameZoneInfo> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<GameZoneInfo>();
				}
				return m_data;
			}
			set { m_data = value; }
		}
	}

	[ProtoContract]
	public class WinLoseInfo
	{
		public WinLoseInfo() { }

		/// <summary>
		/// id is a uint in this row but a ulong in BettingDetailData and StockData. Values above
		/// 4294967295 cannot be stored here.
		/// </summary>
		private uint _id = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(2, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(3, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		private uint _viplevel = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint viplevel
		{
			get { return _viplevel; }
			set { _viplevel = value; }
		}

		private uint _isonline = 0;
		[ProtoMember(5, IsRequired = true)]
		public uint isonline
		{
			get { return _isonline; }
			set { _isonline = value; }
		}

		/// <summary>
		/// totalnum is signed here but unsigned in BettingDetailData. Copying between them needs a
		/// cast, and an unchecked cast of -1 to ulong yields 18446744073709551615.
		/// </summary>
		private long _totalnum = 0;
		[ProtoMember(6, IsRequired = true)]
		public long totalnum
		{
			get { return _totalnum; }
			set { _totalnum = value; }
		}

		/// <summary>
		/// curnum stays unsigned beside the signed totalnum, so the two cannot be subtracted
		/// without first converting one of them.
		/// </summary>
		private ulong _curnum = 0;
		[ProtoMember(7, IsRequired = true)]
		public ulong curnum
		{
			get { return _curnum; }
			set { _curnum = value; }
		}
	}

	/// <summary>
	/// This query takes a single timestamp instead of the starttime and endtime pair used by the
	/// other queries, plus the usual paging fields at tags 6 to 8.
	/// </summary>
	[ProtoContract]
	public class RequestWinningListGmUserEvtarel_CS
	{
		public RequestWinningListGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(3, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private uint _subgameid = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint subgameid
		{
			get { return _subgameid; }
			set { _subgameid = value; }
		}

		private ulong _timestamp = 0;
		[ProtoMember(5, IsRequired = true)]
		public ulong timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(6, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(7, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(8, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}

		/// <summary>
		/// WinLoseInfo rows are carried under tag 9. This is the last tag in the class, so any new
		/// field needs tag 10 or higher.
		/// </summary>
		private List<WinLoseInfo> m_data = null;
		[ProtoMember(9, IsRequired = false)]
		public List<WinLoseInfo> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<WinLoseInfo>();
				}
				return m_data;
			}
			set { m_data = value; }
		}
	}

	[ProtoContract]
	public class BlackWhitelistInfo
	{
		public BlackWhitelistInfo() { }

		/// <summary>
		/// One list entry, used by the add, modify, delete and query contracts that follow. Add and
		/// query carry lists of it, while modify carries exactly one.
		/// </summary>
		private uint _id = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(2, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(3, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		private uint _subgameid = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint subgameid
		{
			get { return _subgameid; }
			set { _subgameid = value; }
		}

		/// <summary>
		/// setchips and curchips are 32-bit here, smaller than the 64-bit amounts in the betting
		/// and stock rows. A value above 4294967295 cannot be held.
		/// </summary>
		private uint _setchips = 0;
		[ProtoMember(5, IsRequired = true)]
		public uint setchips
		{
			get { return _setchips; }
			set { _setchips = value; }
		}

		private uint _curchips = 0;
		[ProtoMember(6, IsRequired = true)]
		public uint curchips
		{
			get { return _curchips; }
			set { _curchips = value; }
		}

		/// <summary>
		/// winrate holds a whole number only. Any scale applied to it is outside this class, so a
		/// rate such as 0.55 cannot be sent without the writer and reader agreeing on one.
		/// </summary>
		private uint _winrate = 0;
		[ProtoMember(7, IsRequired = true)]
		public uint winrate
		{
			get { return _winrate; }
			set { _winrate = value; }
		}

		private uint _state = 0;
		[ProtoMember(8, IsRequired = true)]
		public uint state
		{
			get { return _state; }
			set { _state = value; }
		}

		private uint _type = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// settimes, curtimes, intervaltimes and curintervaltimes (tag 16) are independent
		/// counters. Nothing here keeps curtimes at or below settimes, or curintervaltimes at or
		/// below intervaltimes.
		/// </summary>
		private uint _settimes = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint settimes
		{
			get { return _settimes; }
			set { _settimes = value; }
		}

		private uint _curtimes = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint curtimes
		{
			get { return _curtimes; }
			set { _curtimes = value; }
		}

		private uint _intervaltimes = 0;
		[ProtoMember(12, IsRequired = true)]
		public uint intervaltimes
		{
			get { return _intervaltimes; }
			set { _intervaltimes = value; }
		}

		private ulong _recordtime = 0;
		[ProtoMember(13, IsRequired = true)]
		public ulong recordtime
		{
			get { return _recordtime; }
			set { _recordtime = value; }
		}

		/// <summary>
		/// This row carries its own gameid and zoneid at tags 14 and 15. Each entry in a list can
		/// therefore name its game and zone separately from the enclosing message's filter fields.
		/// </summary>
		private uint _gameid = 0;
		[ProtoMember(14, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(15, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private uint _curintervaltimes = 0;
		[ProtoMember(16, IsRequired = true)]
		public uint curintervaltimes
		{
			get { return _curintervaltimes; }
			set { _curintervaltimes = value; }
		}

		private bool _isauto = false;
		/// <summary>
		/// Apart from ReconnectKickoutGmSmd_S.desc, this is the file's only optional non-list
		/// field. With IsRequired = false and a default of false, protobuf-net omits it when false.
		/// A receiver that finds no tag 17 keeps false, so both sides still agree.
		/// </summary>
		[ProtoMember(17, IsRequired = false)]
		public bool isauto
		{
			get { return _isauto; }
			set { _isauto = value; }
		}

	}

	[ProtoContract]
	public class AddBlackWhitelistGmUserEvtarel_CS
	{
		public AddBlackWhitelistGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private uint _subgameid = 0;
		[ProtoMember(3, IsRequired = true)]
		public uint subgameid
		{
			get { return _subgameid; }
			set { _subgameid = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		/// <summary>
		/// A list, so one add message can carry several rows at once. An empty list writes no tag 5
		/// entries at all.
		/// </summary>
		private List<BlackWhitelistInfo> m_data = null;
		[ProtoMember(5, IsRequired = false)]
		public List<BlackWhitelistInfo> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<BlackWhitelistInfo>();
				}
				return m_data;
			}
			set { m_data = value; }
		}

		/// <summary>
		/// retcode and retdesc share the message with the input rows, so the same class carries
		/// both the request and its result. A message built without setting them sends retcode 0,
		/// because the field is required.
		/// </summary>
		private uint _retcode = 0;
		[ProtoMember(6, IsRequired = true)]
		public uint retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private string _retdesc = null;
		[ProtoMember(7, IsRequired = true)]
		public string retdesc
		{
			get { return _retdesc; }
			set { _retdesc = value; }
		}
	}

	[ProtoContract]
	public class ModBlackWhitelistGmUserEvtarel_CS
	{
		public ModBlackWhitelistGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private uint _subgameid = 0;
		[ProtoMember(3, IsRequired = true)]
		public uint subgameid
		{
			get { return _subgameid; }
			set { _subgameid = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		/// <summary>
		/// Modify carries a single row instead of a list. The row's id field is the only member
		/// that can tell the receiver which existing entry the change applies to.
		/// </summary>
		private BlackWhitelistInfo m_data = null;
		/// <summary>
		/// Because serialization reads `data` through its getter, a message whose row was never set
		/// still sends a default BlackWhitelistInfo, with numbers at 0, strings null and isauto
		/// false.
		/// </summary>
		[ProtoMember(5, IsRequired = true)]
		public BlackWhitelistInfo data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new BlackWhitelistInfo();
				}
				return m_data;
			}
			set { m_data = value; }
		}

		private uint _retcode = 0;
		[ProtoMember(6, IsRequired = true)]
		public uint retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private string _retdesc = null;
		[ProtoMember(7, IsRequired = true)]
		public string retdesc
		{
			get { return _retdesc; }
			set { _retdesc = value; }
		}
	}

	[ProtoContract]
	public class DelBlackWhitelistGmUserEvtarel_CS
	{
		public DelBlackWhitelistGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private uint _subgameid = 0;
		[ProtoMember(3, IsRequired = true)]
		public uint subgameid
		{
			get { return _subgameid; }
			set { _subgameid = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		/// <summary>
		/// The ids are uints, the same type as BlackWhitelistInfo.id. protobuf-net writes each
		/// element under its own tag unless packing is enabled, so deleting ids 3, 7 and 9 sends
		/// three separate tag-5 entries.
		/// </summary>
		private List<uint> m_ids = null;
		[ProtoMember(5, IsRequired = false)]
		public List<uint> ids
		{
			get
			{
				if (null == m_ids)
				{
					m_ids = new List<uint>();
				}
				return m_ids;
			}
			set { m_ids = value; }
		}

		private uint _retcode = 0;
		[ProtoMember(6, IsRequired = true)]
		public uint retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private string _retdesc = null;
		[ProtoMember(7, IsRequired = true)]
		public string retdesc
		{
			get { return _retdesc; }
			set { _retdesc = value; }
		}
	}

	[ProtoContract]
	public class RequestBlackWhitelistGmUserEvtarel_CS
	{
		public RequestBlackWhitelistGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private uint _subgameid = 0;
		[ProtoMember(3, IsRequired = true)]
		public uint subgameid
		{
			get { return _subgameid; }
			set { _subgameid = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		/// <summary>
		/// The query can narrow by row id, character id or character name, each required and
		/// therefore always written; a zero id or null name reaches the receiver as such.
		/// </summary>
		private uint _id = 0;
		[ProtoMember(5, IsRequired = true)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(7, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(8, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(9, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(12, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}

		private List<BlackWhitelistInfo> m_data = null;
		[ProtoMember(13, IsRequired = false)]
		public List<BlackWhitelistInfo> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<BlackWhitelistInfo>();
				}
				return m_data;
			}
			set { m_data = value; }
		}
	}

	/// <summary>
	/// This is an in-game mail composed from the console, sent through
	/// RequestSendMailGmUserEvtarel_CS.data.
	/// </summary>
	[ProtoContract]
	public class GmMailInfo
	{
		public GmMailInfo() { }

		/// <summary>
		/// The mail carries its own gameid, zoneid and gmid, and so does
		/// RequestSendMailGmUserEvtarel_CS. These are separate fields, and nothing here copies one
		/// set into the other.
		/// </summary>
		private ulong _id = 0;
		[ProtoMember(1, IsRequired = true)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _gameid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(3, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private uint _type = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(5, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(7, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		private string _subject = null;
		[ProtoMember(8, IsRequired = true)]
		public string subject
		{
			get { return _subject; }
			set { _subject = value; }
		}

		private string _content = null;
		[ProtoMember(9, IsRequired = true)]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}

		/// <summary>
		/// Attachments are BelvoDor.ItemInfo entries under tag 10. A mail with no items writes no
		/// tag 10 and decodes with an empty, non-null attachment list.
		/// </summary>
		private List<BelvoDor.ItemInfo> m_attachment = null;
		[ProtoMember(10, IsRequired = false)]
		public List<BelvoDor.ItemInfo> attachment
		{
			get
			{
				if (null == m_attachment)
				{
					m_attachment = new List<BelvoDor.ItemInfo>();
				}
				return m_attachment;
			}
			set { m_attachment = value; }
		}

		private uint _state = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint state
		{
			get { return _state; }
			set { _state = value; }
		}

		/// <summary>
		/// recordtime is 32-bit in this class but 64-bit in BettingDetailData, RedPacketsInfo and
		/// BlackWhitelistInfo. Copying one of those values here needs a cast that drops the upper
		/// 32 bits; for example, 4294967296 becomes 0.
		/// </summary>
		private uint _recordtime = 0;
		[ProtoMember(12, IsRequired = true)]
		public uint recordtime
		{
			get { return _recordtime; }
			set { _recordtime = value; }
		}		


	}

	[ProtoContract]
	public class RequestSendMailGmUserEvtarel_CS
	{
		public RequestSendMailGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		/// <summary>
		/// The mail is a single required nested message. Reading `data` before assigning it already
		/// attaches a new GmMailInfo, so setting data.subject on a fresh request fills that
		/// instance directly.
		/// </summary>
		private GmMailInfo m_data = null;
		[ProtoMember(3, IsRequired = true)]
		public GmMailInfo data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new GmMailInfo();
				}
				return m_data;
			}
			set { m_data = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		/// <summary>
		/// retcode and retdesc follow the mail at tags 5 and 6. Like the other result fields in the
		/// file, they are written even when the request side leaves them at 0 and null.
		/// </summary>
		private uint _retcode = 0;
		[ProtoMember(5, IsRequired = true)]
		public uint retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private string _retdesc = null;
		[ProtoMember(6, IsRequired = true)]
		public string retdesc
		{
			get { return _retdesc; }
			set { _retdesc = value; }
		}
	}

	[ProtoContract]
	public class LoginRecordData
	{
		public LoginRecordData() { }

		private ulong _id;
		[ProtoMember(1, IsRequired = true)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// type has no initializer and defaults to 0. A row that never sets it is still written
		/// with type 0, so 0 cannot be told apart from unset on the receiving side.
		/// </summary>
		private uint _type;
		[ProtoMember(2, IsRequired = true)]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}

		private ulong _accid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong accid
		{
			get { return _accid; }
			set { _accid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(4, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(5, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		private uint _userlevel = 0;
		[ProtoMember(6, IsRequired = true)]
		public uint userlevel
		{
			get { return _userlevel; }
			set { _userlevel = value; }
		}

		private uint _viplevel = 0;
		[ProtoMember(7, IsRequired = true)]
		public uint viplevel
		{
			get { return _viplevel; }
			set { _viplevel = value; }
		}

		/// <summary>
		/// gold, money and power are uint counters that can never be negative. An unchecked
		/// decrement below 0 wraps around: 0 minus 1 gives 4294967295.
		/// </summary>
		private uint _gold = 0;
		[ProtoMember(8, IsRequired = true)]
		public uint gold
		{
			get { return _gold; }
			set { _gold = value; }
		}

		private uint _money = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint money
		{
			get { return _money; }
			set { _money = value; }
		}

		private uint _power = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint power
		{
			get { return _power; }
			set { _power = value; }
		}

		/// <summary>
		/// guid is a 32-bit uint, not a System.Guid. It encodes as an ordinary varint like the
		/// other counters.
		/// </summary>
		private uint _guid = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint guid
		{
			get { return _guid; }
			set { _guid = value; }
		}

		private string _imei = null;
		[ProtoMember(12, IsRequired = true)]
		public string imei
		{
			get { return _imei; }
			set { _imei = value; }
		}

		/// <summary>
		/// ip, mac and imei are strings here, whereas RequestLoginGmUserEvtarel_C.loginip and
		/// GmUserInfo.bindip are uints. Moving a value between them needs a conversion in calling
		/// code.
		/// </summary>
		private string _ip = null;
		[ProtoMember(13, IsRequired = true)]
		public string ip
		{
			get { return _ip; }
			set { _ip = value; }
		}

		private string _mac = null;
		[ProtoMember(14, IsRequired = true)]
		public string mac
		{
			get { return _mac; }
			set { _mac = value; }
		}

		private ulong _ts = 0;
		[ProtoMember(15, IsRequired = true)]
		public ulong ts
		{
			get { return _ts; }
			set { _ts = value; }
		}

		private uint _onlinemin = 0;
		[ProtoMember(16, IsRequired = true)]
		public uint onlinemin
		{
			get { return _onlinemin; }
			set { _onlinemin = value; }
		}
	}

	[ProtoContract]
	public class RequestLoginRecordGmUserEvtarel_CS
	{
		public RequestLoginRecordGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		/// <summary>
		/// Both accid and charid are filters and both are always written. A query that means to
		/// filter by account alone still sends a charid, which is 0 unless set.
		/// </summary>
		private ulong _accid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong accid
		{
			get { return _accid; }
			set { _accid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(4, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(5, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		/// <summary>
		/// The row list sits at tag 7, before gmid and the paging fields at tags 8 to 11. This
		/// order differs from the record queries that put gmid first, so tag numbers must be
		/// checked per class.
		/// </summary>
		private List<LoginRecordData> m_data = null;
		[ProtoMember(7, IsRequired = false)]
		public List<LoginRecordData> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<LoginRecordData>();
				}
				return m_data;
			}
			set{m_data = value;}
		}

		private uint _gmid = 0;
		[ProtoMember(8, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}
	}

	[ProtoContract]
	public class ConsumeRecordData
	{
		public ConsumeRecordData() { }

		private ulong _id;
		[ProtoMember(1, IsRequired = true)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		private ulong _accid = 0;
		[ProtoMember(2, IsRequired = true)]
		public ulong accid
		{
			get { return _accid; }
			set { _accid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(4, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		private uint _itemtype;
		[ProtoMember(5, IsRequired = true)]
		public uint itemtype
		{
			get { return _itemtype; }
			set { _itemtype = value; }
		}

		private uint _itemid;
		[ProtoMember(6, IsRequired = true)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}

		private string _itemname = null;
		[ProtoMember(7, IsRequired = true)]
		public string itemname
		{
			get { return _itemname; }
			set { _itemname = value; }
		}

		private uint _optype;
		[ProtoMember(8, IsRequired = true)]
		public uint optype
		{
			get { return _optype; }
			set { _optype = value; }
		}

		private uint _actionid;
		[ProtoMember(9, IsRequired = true)]
		public uint actionid
		{
			get { return _actionid; }
			set { _actionid = value; }
		}

		private string _actionname = null;
		[ProtoMember(10, IsRequired = true)]
		public string actionname
		{
			get { return _actionname; }
			set { _actionname = value; }
		}

		/// <summary>
		/// beforenum, afternum and usednum are separate uints, and nothing keeps usednum equal to
		/// the gap between the other two. In C# unchecked uint arithmetic, afternum 4 minus
		/// beforenum 10 yields 4294967290, not -6.
		/// </summary>
		private uint _beforenum = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint beforenum
		{
			get { return _beforenum; }
			set { _beforenum = value; }
		}	

		private uint _afternum = 0;
		[ProtoMember(12, IsRequired = true)]
		public uint afternum
		{
			get { return _afternum; }
			set { _afternum = value; }
		}

		private uint _usednum = 0;
		[ProtoMember(13, IsRequired = true)]
		public uint usednum
		{
			get { return _usednum; }
			set { _usednum = value; }
		}

		private ulong _ts = 0;
		[ProtoMember(14, IsRequired = true)]
		public ulong ts
		{
			get { return _ts; }
			set { _ts = value; }
		}

		/// <summary>
		/// ext is a free-form string, written on every send because it is required.
		/// </summary>
		private string _ext = null;
		[ProtoMember(15, IsRequired = true)]
		public string ext
		{
			get { return _ext; }
			set { _ext = value; }
		}

	}

	[ProtoContract]
	public class RequestConsumeRecordGmUserEvtarel_CS
	{
		public RequestConsumeRecordGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		/// <summary>
		/// The row class names its field itemtype, while this filter is just type. Nothing connects
		/// them by name, so any mapping between the two happens in the code that builds the query.
		/// </summary>
		private uint _type = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}

		private uint _itemid = 0;
		[ProtoMember(5, IsRequired = true)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}

		private uint _optype = 0;
		[ProtoMember(6, IsRequired = true)]
		public uint optype
		{
			get { return _optype; }
			set { _optype = value; }
		}

		private uint _actionid = 0;
		[ProtoMember(7, IsRequired = true)]
		public uint actionid
		{
			get { return _actionid; }
			set { _actionid = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(8, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(9, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		/// <summary>
		/// ConsumeRecordData rows arrive under tag 10. The paging fields at tags 12 to 14 come
		/// after gmid at tag 11.
		/// </summary>
		private List<ConsumeRecordData> m_data = null;
		[ProtoMember(10, IsRequired = false)]
		public List<ConsumeRecordData> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<ConsumeRecordData>();
				}
				return m_data;
			}
			set{m_data = value;}
		}

		private uint _gmid = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(12, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(13, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(14, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}
	}

	[ProtoContract]
	public class ActionRecordData
	{
		public ActionRecordData() { }

		private ulong _id;
		[ProtoMember(1, IsRequired = true)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		private ulong _accid = 0;
		[ProtoMember(2, IsRequired = true)]
		public ulong accid
		{
			get { return _accid; }
			set { _accid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(4, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		private uint _acttype;
		[ProtoMember(5, IsRequired = true)]
		public uint acttype
		{
			get { return _acttype; }
			set { _acttype = value; }
		}

		private string _typename = null;
		[ProtoMember(6, IsRequired = true)]
		public string typename
		{
			get { return _typename; }
			set { _typename = value; }
		}

		private uint _actionid;
		[ProtoMember(7, IsRequired = true)]
		public uint actionid
		{
			get { return _actionid; }
			set { _actionid = value; }
		}

		private string _actionname = null;
		[ProtoMember(8, IsRequired = true)]
		public string actionname
		{
			get { return _actionname; }
			set { _actionname = value; }
		}

		private uint _state = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint state
		{
			get { return _state; }
			set { _state = value; }
		}

		private uint _power = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint power
		{
			get { return _power; }
			set { _power = value; }
		}

		/// <summary>
		/// lastmin, starttime and endtime are stored separately. The class never derives one from
		/// the others, so a row can hold a lastmin that disagrees with its time span.
		/// </summary>
		private uint _lastmin = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint lastmin
		{
			get { return _lastmin; }
			set { _lastmin = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(12, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(13, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}
		
		/// <summary>
		/// ext1 and ext2 are two independent free-form strings at tags 14 and 15.
		/// </summary>
		private string _ext1 = null;
		[ProtoMember(14, IsRequired = true)]
		public string ext1
		{
			get { return _ext1; }
			set { _ext1 = value; }
		}

		private string _ext2 = null;
		[ProtoMember(15, IsRequired = true)]
		public string ext2
		{
			get { return _ext2; }
			set { _ext2 = value; }
		}

	}

	[ProtoContract]
	public class RequestActionRecordGmUserEvtarel_CS
	{
		public RequestActionRecordGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		/// <summary>
		/// This query carries both type and acttype as separate uint filters, at tags 4 and 5.
		/// Setting one does not set the other.
		/// </summary>
		private uint _type = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}

		private uint _acttype = 0;
		[ProtoMember(5, IsRequired = true)]
		public uint acttype
		{
			get { return _acttype; }
			set { _acttype = value; }
		}

		private uint _actionid = 0;
		[ProtoMember(6, IsRequired = true)]
		public uint actionid
		{
			get { return _actionid; }
			set { _actionid = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(7, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(8, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		private List<ActionRecordData> m_data = null;
		[ProtoMember(9, IsRequired = false)]
		public List<ActionRecordData> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<ActionRecordData>();
				}
				return m_data;
			}
			set{m_data = value;}
		}

		private uint _gmid = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(12, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(13, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}
	}

	[ProtoContract]
	public class StrengthenRecordData
	{
		public StrengthenRecordData() { }

		private ulong _id;
		[ProtoMember(1, IsRequired = true)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		private ulong _accid = 0;
		[ProtoMember(2, IsRequired = true)]
		public ulong accid
		{
			get { return _accid; }
			set { _accid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(4, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}


		private uint _optarget;
		[ProtoMember(5, IsRequired = true)]
		public uint optarget
		{
			get { return _optarget; }
			set { _optarget = value; }
		}

		/// <summary>
		/// _targetname has no initializer, unlike the other strings here, but a string field starts
		/// as null either way.
		/// </summary>
		private string _targetname;
		[ProtoMember(6, IsRequired = true)]
		public string targetname
		{
			get { return _targetname; }
			set { _targetname = value; }
		}

		private uint _optype;
		[ProtoMember(7, IsRequired = true)]
		public uint optype
		{
			get { return _optype; }
			set { _optype = value; }
		}

		private string _typename = null;
		[ProtoMember(8, IsRequired = true)]
		public string typename
		{
			get { return _typename; }
			set { _typename = value; }
		}

		/// <summary>
		/// opresult is a uint, and the class gives no meaning to its values. It is written even
		/// when 0.
		/// </summary>
		private uint _opresult = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint opresult
		{
			get { return _opresult; }
			set { _opresult = value; }
		}

		private uint _beforenum = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint beforenum
		{
			get { return _beforenum; }
			set { _beforenum = value; }
		}

		private uint _afternum = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint afternum
		{
			get { return _afternum; }
			set { _afternum = value; }
		}
		
		private ulong _ts = 0;
		[ProtoMember(12, IsRequired = true)]
		public ulong ts
		{
			get { return _ts; }
			set { _ts = value; }
		}

		private string _ext = null;
		[ProtoMember(13, IsRequired = true)]
		public string ext
		{
			get { return _ext; }
			set { _ext = value; }
		}

	}

	[ProtoContract]
	public class RequestStrengthenRecordGmUserEvtarel_CS
	{
		public RequestStrengthenRecordGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private uint _optarget = 0;
		[ProtoMember(4, IsRequired = true)]
		public uint optarget
		{
			get { return _optarget; }
			set { _optarget = value; }
		}

		private uint _optype = 0;
		[ProtoMember(5, IsRequired = true)]
		public uint optype
		{
			get { return _optype; }
			set { _optype = value; }
		}

		/// <summary>
		/// state filters the strengthen records, but StrengthenRecordData has no state field of its
		/// own; the rows carry opresult instead.
		/// </summary>
		private uint _state = 0;
		[ProtoMember(6, IsRequired = true)]
		public uint state
		{
			get { return _state; }
			set { _state = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(7, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(8, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		private List<StrengthenRecordData> m_data = null;
		[ProtoMember(9, IsRequired = false)]
		public List<StrengthenRecordData> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<StrengthenRecordData>();
				}
				return m_data;
			}
			set { m_data = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(12, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(13, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}
	}

	[ProtoContract]
	public class MailRecordData
	{
		public MailRecordData() { }

		private ulong _id;
		[ProtoMember(1, IsRequired = true)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(2, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(3, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		/// <summary>
		/// recvid is the receiving character beside the sending charid, each with its own name
		/// field. A row can carry an id with no name.
		/// </summary>
		private ulong _recvid;
		[ProtoMember(4, IsRequired = true)]
		public ulong recvid
		{
			get { return _recvid; }
			set { _recvid = value; }
		}

		private string _recvname = null;
		[ProtoMember(5, IsRequired = true)]
		public string recvname
		{
			get { return _recvname; }
			set { _recvname = value; }
		}

		private string _subject = null;
		[ProtoMember(6, IsRequired = true)]
		public string subject
		{
			get { return _subject; }
			set { _subject = value; }
		}

		private string _content = null;
		[ProtoMember(7, IsRequired = true)]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}

		/// <summary>
		/// attachment is a single string in this row, while GmMailInfo.attachment is a list of
		/// ItemInfo. Converting between them needs code outside these classes.
		/// </summary>
		private string _attachment = null;
		[ProtoMember(8, IsRequired = true)]
		public string attachment
		{
			get { return _attachment; }
			set { _attachment = value; }
		}

		private uint _state = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint state
		{
			get { return _state; }
			set { _state = value; }
		}

		private ulong _ts = 0;
		[ProtoMember(10, IsRequired = true)]
		public ulong ts
		{
			get { return _ts; }
			set { _ts = value; }
		}

		private uint _optype = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint optype
		{
			get { return _optype; }
			set { _optype = value; }
		}
	}

	[ProtoContract]
	public class RequestMailRecordGmUserEvtarel_CS
	{
		public RequestMailRecordGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		/// <summary>
		/// recvid and charid are separate filters, both always written, so an unset one is sent as
		/// 0.
		/// </summary>
		private ulong _recvid = 0;
		[ProtoMember(4, IsRequired = true)]
		public ulong recvid
		{
			get { return _recvid; }
			set { _recvid = value; }
		}

		private uint _optype = 0;
		[ProtoMember(5, IsRequired = true)]
		public uint optype
		{
			get { return _optype; }
			set { _optype = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(7, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		private List<MailRecordData> m_data = null;
		[ProtoMember(8, IsRequired = false)]
		public List<MailRecordData> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<MailRecordData>();
				}
				return m_data;
			}
			set { m_data = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(12, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}
	}

	[ProtoContract]
	public class RankRecordData
	{
		public RankRecordData() { }

		private ulong _id;
		[ProtoMember(1, IsRequired = true)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// rankid is a ulong in the row, while the query filters by a uint ranktype. The two are
		/// different fields with different widths.
		/// </summary>
		private ulong _rankid;
		[ProtoMember(2, IsRequired = true)]
		public ulong rankid
		{
			get { return _rankid; }
			set { _rankid = value; }
		}

		private string _rankname = null;
		[ProtoMember(3, IsRequired = true)]
		public string rankname
		{
			get { return _rankname; }
			set { _rankname = value; }
		}

		private ulong _accid = 0;
		[ProtoMember(4, IsRequired = true)]
		public ulong accid
		{
			get { return _accid; }
			set { _accid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(5, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(6, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		/// <summary>
		/// profession is a string with no initializer, so it is null until set.
		/// </summary>
		private string _profession;
		[ProtoMember(7, IsRequired = true)]
		public string profession
		{
			get { return _profession; }
			set { _profession = value; }
		}

		private uint _power = 0;
		[ProtoMember(8, IsRequired = true)]
		public uint power
		{
			get { return _power; }
			set { _power = value; }
		}

		private ulong _ts = 0;
		[ProtoMember(9, IsRequired = true)]
		public ulong ts
		{
			get { return _ts; }
			set { _ts = value; }
		}

		private string _ext = null;
		[ProtoMember(10, IsRequired = true)]
		public string ext
		{
			get { return _ext; }
			set { _ext = value; }
		}
	}

	[ProtoContract]
	public class RequestRankRecordGmUserEvtarel_CS
	{
		public RequestRankRecordGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		/// <summary>
		/// ranktype and rankname are both filters. Since both are required, the receiver always
		/// gets ranktype, with 0 when unset.
		/// </summary>
		private uint _ranktype;
		[ProtoMember(3, IsRequired = true)]
		public uint ranktype
		{
			get { return _ranktype; }
			set { _ranktype = value; }
		}

		private string _rankname = null;
		[ProtoMember(4, IsRequired = true)]
		public string rankname
		{
			get { return _rankname; }
			set { _rankname = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(5, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		private List<RankRecordData> m_data = null;
		[ProtoMember(7, IsRequired = false)]
		public List<RankRecordData> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<RankRecordData>();
				}
				return m_data;
			}
			set { m_data = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(8, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}
	}

	[ProtoContract]
	public class BossRecordData
	{
		public BossRecordData() { }

		private ulong _id;
		[ProtoMember(1, IsRequired = true)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// bosstype is a uint, paired with bossname. acttype and actcontent likewise pair a number
		/// with a text.
		/// </summary>
		private uint _bosstype;
		[ProtoMember(2, IsRequired = true)]
		public uint bosstype
		{
			get { return _bosstype; }
			set { _bosstype = value; }
		}

		private string _bossname = null;
		[ProtoMember(3, IsRequired = true)]
		public string bossname
		{
			get { return _bossname; }
			set { _bossname = value; }
		}

		private uint _acttype;
		[ProtoMember(4, IsRequired = true)]
		public uint acttype
		{
			get { return _acttype; }
			set { _acttype = value; }
		}

		private string _actcontent = null;
		[ProtoMember(5, IsRequired = true)]
		public string actcontent
		{
			get { return _actcontent; }
			set { _actcontent = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		private string _charname = null;
		[ProtoMember(7, IsRequired = true)]
		public string charname
		{
			get { return _charname; }
			set { _charname = value; }
		}

		private ulong _ts = 0;
		[ProtoMember(8, IsRequired = true)]
		public ulong ts
		{
			get { return _ts; }
			set { _ts = value; }
		}

	}

	[ProtoContract]
	public class RequestBossRecordGmUserEvtarel_CS
	{
		public RequestBossRecordGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		/// <summary>
		/// The boss query filters by type and name together. An unset bossname stays null, and an
		/// unset bosstype is sent as 0.
		/// </summary>
		private uint _bosstype = 0;
		[ProtoMember(3, IsRequired = true)]
		public uint bosstype
		{
			get { return _bosstype; }
			set { _bosstype = value; }
		}

		private string _bossname = null;
		[ProtoMember(4, IsRequired = true)]
		public string bossname
		{
			get { return _bossname; }
			set { _bossname = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(5, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		private List<BossRecordData> m_data = null;
		[ProtoMember(7, IsRequired = false)]
		public List<BossRecordData> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<BossRecordData>();
				}
				return m_data;
			}
			set { m_data = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(8, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}
	}

	[ProtoContract]
	public class RenameRecordData
	{
		public RenameRecordData() { }

		private ulong _id;
		[ProtoMember(1, IsRequired = true)]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		private ulong _accid = 0;
		[ProtoMember(2, IsRequired = true)]
		public ulong accid
		{
			get { return _accid; }
			set { _accid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		/// <summary>
		/// oldname and newname hold the name before and after the change. The class does not
		/// require them to differ.
		/// </summary>
		private string _oldname = null;
		[ProtoMember(4, IsRequired = true)]
		public string oldname
		{
			get { return _oldname; }
			set { _oldname = value; }
		}

		private string _newname = null;
		[ProtoMember(5, IsRequired = true)]
		public string newname
		{
			get { return _newname; }
			set { _newname = value; }
		}

		private ulong _ts = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong ts
		{
			get { return _ts; }
			set { _ts = value; }
		}
	}

	[ProtoContract]
	public class RequestRenameRecordGmUserEvtarel_CS
	{
		public RequestRenameRecordGmUserEvtarel_CS() { }

		private uint _gameid = 0;
		[ProtoMember(1, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		private ulong _charid = 0;
		[ProtoMember(3, IsRequired = true)]
		public ulong charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		/// <summary>
		/// The rename query filters by both old and new name. Each is null until set.
		/// </summary>
		private string _oldname = null;
		[ProtoMember(4, IsRequired = true)]
		public string oldname
		{
			get { return _oldname; }
			set { _oldname = value; }
		}

		private string _newname = null;
		[ProtoMember(5, IsRequired = true)]
		public string newname
		{
			get { return _newname; }
			set { _newname = value; }
		}

		private ulong _starttime = 0;
		[ProtoMember(6, IsRequired = true)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		private ulong _endtime = 0;
		[ProtoMember(7, IsRequired = true)]
		public ulong endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		private List<RenameRecordData> m_data = null;
		[ProtoMember(8, IsRequired = false)]
		public List<RenameRecordData> data
		{
			get
			{
				if (null == m_data)
				{
					m_data = new List<RenameRecordData>();
				}
				return m_data;
			}
			set { m_data = value; }
		}

		private uint _gmid = 0;
		[ProtoMember(9, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private uint _curpage = 0;
		[ProtoMember(10, IsRequired = true)]
		public uint curpage
		{
			get { return _curpage; }
			set { _curpage = value; }
		}

		private uint _maxpage = 0;
		[ProtoMember(11, IsRequired = true)]
		public uint maxpage
		{
			get { return _maxpage; }
			set { _maxpage = value; }
		}

		private uint _perpage = 0;
		[ProtoMember(12, IsRequired = true)]
		public uint perpage
		{
			get { return _perpage; }
			set { _perpage = value; }
		}
	}

	/// <summary>
	/// Its five fields use the same names, types and tags 1 to 5 as the first five of
	/// RequestLoginGmUserEvtarel_C, so the two classes line up field for field on those tags.
	/// </summary>
	[ProtoContract]
	public class StartUpGameRequestGmEvtarel_C
	{
		public StartUpGameRequestGmEvtarel_C() { }

		private string _key = null;
		[ProtoMember(1, IsRequired = true)]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}		
		
		/// <summary>
		/// version is a uint and is always written, so a sender that never sets it sends 0.
		/// </summary>
		private uint _version = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint version
		{
			get { return _version; }
			set { _version = value; }
		}

		/// <summary>
		/// compress, encrypt and encryptkey are plain strings. This class neither compresses nor
		/// encrypts anything itself.
		/// </summary>
		private string _compress = null;
		[ProtoMember(3, IsRequired = true)]
		public string compress
		{
			get { return _compress; }
			set { _compress = value; }
		}

		private string _encrypt = null;
		[ProtoMember(4, IsRequired = true)]
		public string encrypt
		{
			get { return _encrypt; }
			set { _encrypt = value; }
		}

		private string _encryptkey = null;
		[ProtoMember(5, IsRequired = true)]
		public string encryptkey
		{
			get { return _encryptkey; }
			set { _encryptkey = value; }
		}
	}

	[ProtoContract]
	public class StartUpGameReturnGmEvtarel_S
	{
		public StartUpGameReturnGmEvtarel_S() {}
		
		private bool _ret;
		/// <summary>
		/// ret is required, so false is written explicitly rather than omitted, unlike the optional
		/// isauto in BlackWhitelistInfo.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public bool ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		private string _retdesc = null;
		[ProtoMember(2, IsRequired = true)]
		public string retdesc
		{
			get { return _retdesc; }
			set { _retdesc = value; }
		}
	}

	/// <summary>
	/// Neither this class nor its return counterpart has members. An instance serializes to zero
	/// bytes, and protobuf-net skips any unknown fields it is given while decoding.
	/// </summary>
	[ProtoContract]
	public class SurportGameZoneRequestGmEvtarel_C
	{
		public SurportGameZoneRequestGmEvtarel_C() { }
	}

	[ProtoContract]
	public class SurportGameZoneReturnGmEvtarel_S
	{
		public SurportGameZoneReturnGmEvtarel_S() { }
	}

	[ProtoContract]
	public class ReconnectKickoutGmSmd_S
	{
		public ReconnectKickoutGmSmd_S() { }

		private string _desc = null;
		/// <summary>
		/// desc is optional, so a null desc is left off the wire and the receiver reads null.
		/// </summary>
		[ProtoMember(1, IsRequired = false)]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}
	}
	

	[ProtoContract]
	public class GmUserInfo
	{
		public GmUserInfo() { }

		/// <summary>
		/// None of the fields in this class has an initializer. Numbers start at 0 and strings at
		/// null, the same as with an explicit initializer.
		/// </summary>
		private uint _gmid;
		[ProtoMember(1, IsRequired = true)]
		public uint gmid
		{
			get { return _gmid; }
			set { _gmid = value; }
		}

		private string _name;
		[ProtoMember(2, IsRequired = true)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// password is a plain string member and is serialized exactly as assigned. This class
		/// applies no transformation to it.
		/// </summary>
		private string _password;
		[ProtoMember(3, IsRequired = true)]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}

		/// <summary>
		/// pri is the only ulong in this class, and its values are not interpreted here. It is
		/// written even when 0.
		/// </summary>
		private ulong _pri;
		[ProtoMember(4, IsRequired = true)]
		public ulong pri
		{
			get { return _pri; }
			set { _pri = value; }
		}

		private uint _qmaxnum;
		[ProtoMember(5, IsRequired = true)]
		public uint qmaxnum
		{
			get { return _qmaxnum; }
			set { _qmaxnum = value; }
		}

		private uint _autorecv;
		[ProtoMember(6, IsRequired = true)]
		public uint autorecv
		{
			get { return _autorecv; }
			set { _autorecv = value; }
		}

		private uint _workstate;
		[ProtoMember(7, IsRequired = true)]
		public uint workstate
		{
			get { return _workstate; }
			set { _workstate = value; }
		}

		private uint _winnum;
		[ProtoMember(8, IsRequired = true)]
		public uint winnum
		{
			get { return _winnum; }
			set { _winnum = value; }
		}

		private uint _gameid;
		[ProtoMember(9, IsRequired = true)]
		public uint gameid
		{
			get { return _gameid; }
			set { _gameid = value; }
		}

		private uint _zoneid;
		[ProtoMember(10, IsRequired = true)]
		public uint zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}

		/// <summary>
		/// bindip is a 32-bit uint, the same type as RequestLoginGmUserEvtarel_C.loginip, while
		/// LoginRecordData.ip is a string.
		/// </summary>
		private uint _bindip;
		[ProtoMember(11, IsRequired = true)]
		public uint bindip
		{
			get { return _bindip; }
			set { _bindip = value; }
		}

		private string _config = null;
		[ProtoMember(12, IsRequired = true)]
		public string config
		{
			get { return _config; }
			set { _config = value; }
		}
	}

	[ProtoContract]
	public class RequestLoginGmUserEvtarel_C
	{
		public RequestLoginGmUserEvtarel_C() { }

		private string _key;
		[ProtoMember(1, IsRequired = true)]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}

		private uint _version;
		[ProtoMember(2, IsRequired = true)]
		public uint version
		{
			get { return _version; }
			set { _version = value; }
		}

		private string _compress;
		[ProtoMember(3, IsRequired = true)]
		public string compress
		{
			get { return _compress; }
			set { _compress = value; }
		}

		private string _encrypt;
		[ProtoMember(4, IsRequired = true)]
		public string encrypt
		{
			get { return _encrypt; }
			set { _encrypt = value; }
		}

		private string _encryptkey;
		[ProtoMember(5, IsRequired = true)]
		public string encryptkey
		{
			get { return _encryptkey; }
			set { _encryptkey = value; }
		}

		/// <summary>
		/// username and password follow the five shared header fields at tags 6 and 7. logintype
		/// and loginip come last at tags 8 and 9.
		/// </summary>
		private string _username;
		[ProtoMember(6, IsRequired = true)]
		public string username
		{
			get { return _username; }
			set { _username = value; }
		}

		private string _password;
		[ProtoMember(7, IsRequired = true)]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}

		private uint _logintype;
		[ProtoMember(8, IsRequired = true)]
		public uint logintype
		{
			get { return _logintype; }
			set { _logintype = value; }
		}

		private uint _loginip;
		[ProtoMember(9, IsRequired = true)]
		public uint loginip
		{
			get { return _loginip; }
			set { _loginip = value; }
		}
	}

	[ProtoContract]
	public class ReturnLoginGmUserEvtarel_S
	{
		public ReturnLoginGmUserEvtarel_S() { }

		/// <summary>
		/// retcode is at tag 1 here, before the user data, unlike the edit contracts that put
		/// retcode after their payload.
		/// </summary>
		private uint _retcode;
		[ProtoMember(1, IsRequired = true)]
		public uint retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		/// <summary>
		/// A required nested GmUserInfo. Serialization goes through the getter, so a reply that
		/// never set data still carries a GmUserInfo with gmid 0 and null strings.
		/// </summary>
		private GmUserInfo _data = null;
		[ProtoMember(2, IsRequired = true)]
		public GmUserInfo data
		{
			get
			{
				if (null == _data)
				{
					_data = new GmUserInfo();
				}
				return _data;
			}
			set { _data = value; }
		}

		/// <summary>
		/// zoneinfo is a lazily created list like the `data` lists elsewhere. A reply with no zones
		/// writes no tag 3 and decodes with an empty list.
		/// </summary>
		private List<GameZoneInfo> m_zoneinfo = null;
		[ProtoMember(3, IsRequired = false)]
		public List<GameZoneInfo> zoneinfo
		{
			get
			{
				if (null == m_zoneinfo)
				{
					m_zoneinfo = new List<GameZoneInfo>();
				}
				return m_zoneinfo;
			}
			set { m_zoneinfo = value; }
		}
	}

	[ProtoContract]
	public class SetPasswordGmUserEvtarel_CS
	{
		public SetPasswordGmUserEvtarel_CS() { }

		/// <summary>
		/// oldpassword and newpassword are plain strings at tags 1 and 2. The class does not
		/// compare them or check that newpassword is set.
		/// </summary>
		private string _oldpassword;
		[ProtoMember(1, IsRequired = true)]
		public string oldpassword
		{
			get { return _oldpassword; }
			set { _oldpassword = value; }
		}

		private string _newpassword;
		[ProtoMember(2, IsRequired = true)]
		public string newpassword
		{
			get { return _newpassword; }
			set { _newpassword = value; }
		}
		/// <summary>
		/// retcode and retdesc share the message with the password inputs, so a request built
		/// without setting them sends retcode 0.
		/// </summary>
		private uint _retcode = 0;
		[ProtoMember(3, IsRequired = true)]
		public uint retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private string _retdesc = null;
		[ProtoMember(4, IsRequired = true)]
		public string retdesc
		{
			get { return _retdesc; }
			set { _retdesc = value; }
		}

	}

	[ProtoContract]
	public class AddNewGmUserEvtarel_CS
	{
		public AddNewGmUserEvtarel_CS() { }

		/// <summary>
		/// The new account goes in a single required GmUserInfo. Reading `data` on a fresh message
		/// creates it, so setting data.name directly fills the instance that will be sent.
		/// </summary>
		private GmUserInfo _data = null;
		[ProtoMember(1, IsRequired = true)]
		public GmUserInfo data
		{
			get
			{
				if (null == _data)
				{
					_data = new GmUserInfo();
				}
				return _data;
			}
			set { _data = value; }
		}

		private uint _retcode = 0;
		[ProtoMember(2, IsRequired = true)]
		public uint retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private string _retdesc = null;
		[ProtoMember(3, IsRequired = true)]
		public string retdesc
		{
			get { return _retdesc; }
			set { _retdesc = value; }
		}
	}
}
