/*
 * Declares protobuf-net message contracts: three feedback messages, two point queries each
 * carrying its own row type, and a BettingDetailData row type that no message here contains. Each
 * class is a plain property bag with no logic. protobuf-net reads the ProtoContract and
 * ProtoMember attributes to map each property to a numbered field, so the tag numbers, not the
 * property names, fix the wire format. A query and its rows are linked by composition: the query
 * holds a list of row objects under one tag, and each row is serialized nested inside it. Every
 * class keeps fields it does not declare in a lazily created extension object, so they survive a
 * read-and-write round trip.
 */
using Evtarel;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace BelvoDor
{

  /// <summary>
  /// Holds a list of FeedbackData entries together with a type value and paging numbers. Its list
  /// sits at tag 1, ahead of the scalar fields, whereas the point queries put their lists last.
  /// protobuf-net writes fields in tag order and matches them by tag when reading, so declaration
  /// order does not matter on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FeedbackGmUserEvtarel_CS")]
  public class FeedbackGmUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net uses this public parameterless constructor to create an empty instance before
    /// filling it from the stream. Every other class here has a matching one for the same purpose.
    /// </summary>
    public FeedbackGmUserEvtarel_CS() {}
    
    /// <summary>
    /// The list is created once and never replaced, because the property has no setter.
    /// protobuf-net fills it by adding items, so deserializing into an instance that already holds
    /// entries appends to them rather than replacing them. An empty list writes nothing, so an
    /// empty list and an absent field read back the same.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FeedbackData> _data = new global::System.Collections.Generic.List<FeedbackData>();
    /// <summary>
    /// Repeated field 1. With DataFormat.Default, each FeedbackData entry is written as its own
    /// length-prefixed sub-message, one per list item.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FeedbackData> data
    {
      get { return _data; }
    }
  
    /// <summary>
    /// Optional field. With IsRequired false and DefaultValue 0, protobuf-net skips writing it when
    /// it is 0, and a reader that finds no tag 2 leaves the backing field at 0. A sent 0 and an
    /// omitted value therefore cannot be told apart.
    /// </summary>
    private uint _feedbacktype;
    /// <summary>
    /// TwosComplement on an unsigned type is the plain varint encoding: 1 takes one byte and 300
    /// takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"feedbacktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint feedbacktype
    {
      get { return _feedbacktype; }
      set { _feedbacktype = value; }
    }
    /// <summary>
    /// curpage, maxpage and perpage are stored exactly as assigned. Nothing in this class checks
    /// that curpage stays within maxpage or that perpage is nonzero.
    /// </summary>
    private uint _curpage;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curpage
    {
      get { return _curpage; }
      set { _curpage = value; }
    }
    private uint _maxpage;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint maxpage
    {
      get { return _maxpage; }
      set { _maxpage = value; }
    }
    private uint _perpage;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint perpage
    {
      get { return _perpage; }
      set { _perpage = value; }
    }

    /// <summary>
    /// Stores fields whose tags this class does not declare, so a payload carrying extra tags keeps
    /// them when it is written out again. It stays null until protobuf-net asks for it with
    /// createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so the accessor is reachable only through
    /// IExtensible. Extensible.GetExtensionObject creates the object on demand through the ref
    /// parameter and otherwise hands back the stored one.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Query message for a feedback list, with no result list of its own. gameid and zoneid are its
  /// only required fields and are written even when 0. Every later field is optional and is dropped
  /// from the wire at its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestFeedbackListGmUserEvtarel_C")]
  public class RequestFeedbackListGmUserEvtarel_C : global::ProtoBuf.IExtensible
  {
    public RequestFeedbackListGmUserEvtarel_C() {}
    
    private uint _gameid;
    /// <summary>
    /// A required field carries no DefaultValue attribute, so protobuf-net always emits tag 1. A
    /// gameid of 0 is therefore present on the wire rather than omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gameid
    {
      get { return _gameid; }
      set { _gameid = value; }
    }
    private uint _zoneid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint zoneid
    {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    /// <summary>
    /// charid is optional here, so a charid of 0 is not written. A reader cannot tell "no
    /// character" from character 0.
    /// </summary>
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong charid
    {
      get { return _charid; }
      set { _charid = value; }
    }
    /// <summary>
    /// The field starts as the empty string, and DefaultValue("") matches it. An unset name is not
    /// written and reads back as empty rather than null.
    /// </summary>
    private string _charname = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string charname
    {
      get { return _charname; }
      set { _charname = value; }
    }
    private uint _feedbacktype;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"feedbacktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint feedbacktype
    {
      get { return _feedbacktype; }
      set { _feedbacktype = value; }
    }
    /// <summary>
    /// state is a bare uint with no values defined here. As an optional field, 0 is both its
    /// default and what a reader sees when tag 6 is absent.
    /// </summary>
    private uint _state;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// starttime and endtime are 64-bit here, but 32-bit in RequestPointReportGmUserEvtarel_CS.
    /// Bounds copied from this message into that one must fit in a uint.
    /// </summary>
    private ulong _starttime;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong starttime
    {
      get { return _starttime; }
      set { _starttime = value; }
    }
    private ulong _endtime;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong endtime
    {
      get { return _endtime; }
      set { _endtime = value; }
    }
    private uint _curpage;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curpage
    {
      get { return _curpage; }
      set { _curpage = value; }
    }
    private uint _maxpage;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint maxpage
    {
      get { return _maxpage; }
      set { _maxpage = value; }
    }
    private uint _perpage;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint perpage
    {
      get { return _perpage; }
      set { _perpage = value; }
    }
    /// <summary>
    /// platid takes tag 12, after the paging fields. New fields need an unused tag. A reader built
    /// from an older shape files unknown tags into the extension object instead of failing.
    /// </summary>
    private uint _platid;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"platid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint platid
    {
      get { return _platid; }
      set { _platid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Message about a single feedback record, identified by the three required fields gameid, zoneid
  /// and recordid. Alongside the input fields it has retcode and retdesc, so one instance can hold
  /// a result as well as the request values. Both are optional and disappear from the wire at 0 and
  /// the empty string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestDealFeedbackGmUserEvtarel_CS")]
  public class RequestDealFeedbackGmUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public RequestDealFeedbackGmUserEvtarel_CS() {}
    
    private uint _gameid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gameid
    {
      get { return _gameid; }
      set { _gameid = value; }
    }
    private uint _zoneid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint zoneid
    {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    private uint _recordid;
    /// <summary>
    /// recordid is a required 32-bit value, unlike the 64-bit charid. It is always written, so
    /// recordid 0 still appears on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"recordid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint recordid
    {
      get { return _recordid; }
      set { _recordid = value; }
    }
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong charid
    {
      get { return _charid; }
      set { _charid = value; }
    }
    private uint _state;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint state
    {
      get { return _state; }
      set { _state = value; }
    }
    private string _subject = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"subject", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string subject
    {
      get { return _subject; }
      set { _subject = value; }
    }
    /// <summary>
    /// subject and reply default to the empty string and are omitted when empty. A cleared reply
    /// and one never set look the same to a reader.
    /// </summary>
    private string _reply = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"reply", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reply
    {
      get { return _reply; }
      set { _reply = value; }
    }
    private uint _feedbacktype;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"feedbacktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint feedbacktype
    {
      get { return _feedbacktype; }
      set { _feedbacktype = value; }
    }
    /// <summary>
    /// retcode defaults to 0, so a 0 code is never written. A reader of a payload without tag 9
    /// also sees 0.
    /// </summary>
    private uint _retcode;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private string _retdesc = string.Empty;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string retdesc
    {
      get { return _retdesc; }
      set { _retdesc = value; }
    }
    /// <summary>
    /// gmid is optional and stays at 0 when not assigned, and 0 is never written.
    /// </summary>
    private uint _gmid;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gmid
    {
      get { return _gmid; }
      set { _gmid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One row of point figures keyed by recorddate. The first three fields are required and always
  /// written, even when 0. redeemtotal is an optional signed 64-bit value, so unlike the unsigned
  /// counters it can hold a negative amount.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PointReportData")]
  public class PointReportData : global::ProtoBuf.IExtensible
  {
    public PointReportData() {}
    
    private uint _recorddate;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"recorddate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint recorddate
    {
      get { return _recorddate; }
      set { _recorddate = value; }
    }
    private ulong _redeemin;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"redeemin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong redeemin
    {
      get { return _redeemin; }
      set { _redeemin = value; }
    }
    private ulong _redeemout;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"redeemout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong redeemout
    {
      get { return _redeemout; }
      set { _redeemout = value; }
    }
    /// <summary>
    /// redeemtotal is not computed from redeemin and redeemout anywhere in this class. Whoever
    /// fills the row decides its value.
    /// </summary>
    private long _redeemtotal;
    /// <summary>
    /// TwosComplement on a signed long writes negative values as ten-byte varints, so -1 costs ten
    /// bytes where ZigZag would take one. Switching the format changes the encoding and breaks
    /// readers that expect the current one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"redeemtotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long redeemtotal
    {
      get { return _redeemtotal; }
      set { _redeemtotal = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Point report query whose rows go in data at tag 10. The filter fields and the rows share one
  /// type, so a single instance can hold both the filters and the returned rows.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestPointReportGmUserEvtarel_CS")]
  public class RequestPointReportGmUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public RequestPointReportGmUserEvtarel_CS() {}
    
    private uint _gameid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gameid
    {
      get { return _gameid; }
      set { _gameid = value; }
    }
    private uint _zoneid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint zoneid
    {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong charid
    {
      get { return _charid; }
      set { _charid = value; }
    }
    /// <summary>
    /// starttime and endtime are 32-bit here, so any timestamp placed in them must fit in a uint.
    /// Both are omitted from the wire when 0.
    /// </summary>
    private uint _starttime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint starttime
    {
      get { return _starttime; }
      set { _starttime = value; }
    }
    private uint _endtime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint endtime
    {
      get { return _endtime; }
      set { _endtime = value; }
    }
    private uint _gmid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gmid
    {
      get { return _gmid; }
      set { _gmid = value; }
    }
    private uint _curpage;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curpage
    {
      get { return _curpage; }
      set { _curpage = value; }
    }
    private uint _maxpage;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint maxpage
    {
      get { return _maxpage; }
      set { _maxpage = value; }
    }
    private uint _perpage;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint perpage
    {
      get { return _perpage; }
      set { _perpage = value; }
    }
    
    /// <summary>
    /// Appends on read like the feedback list. Reusing an instance for a second deserialization
    /// adds that payload's rows after the existing ones, so 20 old rows plus 20 new gives 40. Clear
    /// it first if replacement is wanted.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PointReportData> _data = new global::System.Collections.Generic.List<PointReportData>();
    /// <summary>
    /// Repeated field 10. Each PointReportData is nested as its own length-prefixed sub-message, in
    /// list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PointReportData> data
    {
      get { return _data; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One point movement row. recordtime, charid, ptype and redeemnum are required and always
  /// written, even at 0. id, charname, originnum and currentnum are optional. Nothing here ties
  /// originnum, redeemnum and currentnum together arithmetically; that relation, if any, is kept by
  /// whoever fills the row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PointDetailData")]
  public class PointDetailData : global::ProtoBuf.IExtensible
  {
    public PointDetailData() {}
    
    /// <summary>
    /// id is optional, so an id of 0 is not written and reads back as 0. A row with no id and a row
    /// with id 0 look identical.
    /// </summary>
    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    private ulong _recordtime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"recordtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong recordtime
    {
      get { return _recordtime; }
      set { _recordtime = value; }
    }
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong charid
    {
      get { return _charid; }
      set { _charid = value; }
    }
    private string _charname = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string charname
    {
      get { return _charname; }
      set { _charname = value; }
    }
    /// <summary>
    /// ptype is required in this row but optional with default 0 in
    /// RequestPointDetailGmUserEvtarel_CS. A row always carries it on the wire, while a query drops
    /// it at 0.
    /// </summary>
    private uint _ptype;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"ptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ptype
    {
      get { return _ptype; }
      set { _ptype = value; }
    }
    private ulong _redeemnum;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"redeemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong redeemnum
    {
      get { return _redeemnum; }
      set { _redeemnum = value; }
    }
    private ulong _originnum;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"originnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong originnum
    {
      get { return _originnum; }
      set { _originnum = value; }
    }
    /// <summary>
    /// currentnum is optional. A row whose current value is 0 omits tag 8, and a reader still gets
    /// 0.
    /// </summary>
    private ulong _currentnum;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"currentnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong currentnum
    {
      get { return _currentnum; }
      set { _currentnum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Point detail query whose rows go in data at tag 11. As in the report query, filters and
  /// results share one instance.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestPointDetailGmUserEvtarel_CS")]
  public class RequestPointDetailGmUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public RequestPointDetailGmUserEvtarel_CS() {}
    
    private uint _gameid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gameid
    {
      get { return _gameid; }
      set { _gameid = value; }
    }
    private uint _zoneid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint zoneid
    {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong charid
    {
      get { return _charid; }
      set { _charid = value; }
    }
    /// <summary>
    /// As a filter, ptype 0 is not written, so a query for ptype 0 and a query with no ptype filter
    /// produce the same bytes.
    /// </summary>
    private uint _ptype;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"ptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ptype
    {
      get { return _ptype; }
      set { _ptype = value; }
    }
    /// <summary>
    /// 64-bit bounds, matching RequestFeedbackListGmUserEvtarel_CS rather than the 32-bit ones in
    /// the report query.
    /// </summary>
    private ulong _starttime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong starttime
    {
      get { return _starttime; }
      set { _starttime = value; }
    }
    private ulong _endtime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong endtime
    {
      get { return _endtime; }
      set { _endtime = value; }
    }
    private uint _gmid;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gmid
    {
      get { return _gmid; }
      set { _gmid = value; }
    }
    private uint _curpage;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint curpage
    {
      get { return _curpage; }
      set { _curpage = value; }
    }
    private uint _maxpage;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint maxpage
    {
      get { return _maxpage; }
      set { _maxpage = value; }
    }
    private uint _perpage;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint perpage
    {
      get { return _perpage; }
      set { _perpage = value; }
    }
    
    /// <summary>
    /// Rows are appended when read, never replaced. An empty list writes nothing, so a query with
    /// no rows and a reply with zero rows serialize the same way.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PointDetailData> _data = new global::System.Collections.Generic.List<PointDetailData>();
    [global::ProtoBuf.ProtoMember(11, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PointDetailData> data
    {
      get { return _data; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Betting record row; no message in this file contains it. recordtime, charid and winlosenum are
  /// required. winlosenum is the only required signed field among all these classes, and the rest
  /// of the fields are optional and dropped at their defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BettingDetailData")]
  public class BettingDetailData : global::ProtoBuf.IExtensible
  {
    public BettingDetailData() {}
    
    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    private ulong _roundid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roundid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roundid
    {
      get { return _roundid; }
      set { _roundid = value; }
    }
    private ulong _recordtime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"recordtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong recordtime
    {
      get { return _recordtime; }
      set { _recordtime = value; }
    }
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong charid
    {
      get { return _charid; }
      set { _charid = value; }
    }
    private string _charname = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string charname
    {
      get { return _charname; }
      set { _charname = value; }
    }
    /// <summary>
    /// Because winlosenum is required and TwosComplement, it is always written. A value of -500
    /// takes ten bytes, while 500 takes two.
    /// </summary>
    private long _winlosenum;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"winlosenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long winlosenum
    {
      get { return _winlosenum; }
      set { _winlosenum = value; }
    }
    /// <summary>
    /// totalnum and dealernum are unsigned and optional. Nothing here relates them to winlosenum or
    /// checks that they add up.
    /// </summary>
    private ulong _totalnum;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"totalnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong totalnum
    {
      get { return _totalnum; }
      set { _totalnum = value; }
    }
    private ulong _dealerid;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"dealerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong dealerid
    {
      get { return _dealerid; }
      set { _dealerid = value; }
    }
    private ulong _dealernum;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"dealernum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong dealernum
    {
      get { return _dealernum; }
      set { _dealernum = value; }
    }
    /// <summary>
    /// betdetail and lotterydetail are opaque strings to this class. Their contents are not parsed
    /// here, and empty ones are left off the wire.
    /// </summary>
    private string _betdetail = string.Empty;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"betdetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string betdetail
    {
      get { return _betdetail; }
      set { _betdetail = value; }
    }
    private string _lotterydetail = string.Empty;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"lotterydetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lotterydetail
    {
      get { return _lotterydetail; }
      set { _lotterydetail = value; }
    }
    /// <summary>
    /// opensource is a bare uint with no values defined here, and 0 is indistinguishable from
    /// absent.
    /// </summary>
    private uint _opensource;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"opensource", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint opensource
    {
      get { return _opensource; }
      set { _opensource = value; }
    }
    private string _dealername = string.Empty;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"dealername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string dealername
    {
      get { return _dealername; }
      set { _dealername = value; }
    }
    /// <summary>
    /// dealerremain is optional at tag 14, the highest tag in this file. A reader meeting a higher
    /// tag from another sender keeps it in the extension object below.
    /// </summary>
    private ulong _dealerremain;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"dealerremain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong dealerremain
    {
      get { return _dealerremain; }
      set { _dealerremain = value; }
    }

    /// <summary>
    /// The same lazily created unknown-field store as every other class here. It holds data only
    /// after protobuf-net reads a tag this row does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }


}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
