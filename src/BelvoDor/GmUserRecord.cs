/*
 * Declares protobuf-net message contracts for three query messages and four row messages, all
 * serialized by tag number. Each Request…GmUserEvtarel_CS message carries gameid and zoneid, which
 * are always written, plus optional filter fields, a repeated data list of row objects, and gmid,
 * curpage, maxpage and perpage. When protobuf-net decodes a message, it sets scalar fields through
 * the property setters, appends each row into the read-only list, and keeps any undeclared tags in
 * extensionObject. Field initializers match the DefaultValue attributes, so a new instance can be
 * used straight away and needs no particular call order.
 */
namespace BelvoDor {
  /// <summary>
  /// One enhancement record row as returned inside RequestStrengthenRecordGmUserEvtarel_CS.data. Every
  /// member is optional, so any subset of fields may arrive and unset ones read as 0 or empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StrengthenRecordData")]
  public class StrengthenRecordData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Tag 1, encoded as a plain varint whose key byte is 0x08. Because the DefaultValue is 0, the
    /// serializer drops a value of 0, so on the wire a 0 here looks the same as an absent field.
    /// </summary>
    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// accid and charid are 64-bit varints. One byte holds 7 bits of value, so a value of 2^40 (41
    /// bits) takes 6 bytes after its key.
    /// </summary>
    private ulong _accid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"accid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong accid {
      get { return _accid; }
      set { _accid = value; }
    }
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong charid {
      get { return _charid; }
      set { _charid = value; }
    }
    /// <summary>
    /// The initializer and the DefaultValue("") agree. An unset charname therefore costs no bytes,
    /// and reading a message that lacks tag 4 leaves an empty string here.
    /// </summary>
    private string _charname = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string charname {
      get { return _charname; }
      set { _charname = value; }
    }
    /// <summary>
    /// optarget, optype and opresult are uint varints. For example, optarget = 300 is written as
    /// key 0x28 (5 &lt;&lt; 3) followed by 0xAC 0x02.
    /// </summary>
    private uint _optarget;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"optarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint optarget {
      get { return _optarget; }
      set { _optarget = value; }
    }
    private string _targetname = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"targetname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string targetname {
      get { return _targetname; }
      set { _targetname = value; }
    }
    /// <summary>
    /// Tag 7 here, although RequestStrengthenRecordGmUserEvtarel_CS puts its optype at tag 5.
    /// Fields are matched by tag, never by name.
    /// </summary>
    private uint _optype;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"optype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint optype {
      get { return _optype; }
      set { _optype = value; }
    }
    /// <summary>
    /// typename is a length-delimited string with key (8 &lt;&lt; 3) | 2 = 0x42. The value "abc"
    /// becomes 0x42 0x03 followed by the three UTF-8 bytes.
    /// </summary>
    private string _typename = string.Empty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"typename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string typename {
      get { return _typename; }
      set { _typename = value; }
    }
    private uint _opresult;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"opresult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint opresult {
      get { return _opresult; }
      set { _opresult = value; }
    }
    /// <summary>
    /// beforenum (tag 10) and afternum (tag 11) are separate fields. Nothing here links them, so
    /// any pair is kept as it arrives, including afternum below beforenum.
    /// </summary>
    private uint _beforenum;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"beforenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint beforenum {
      get { return _beforenum; }
      set { _beforenum = value; }
    }
    private uint _afternum;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"afternum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint afternum {
      get { return _afternum; }
      set { _afternum = value; }
    }
    /// <summary>
    /// Tag 12 is a 64-bit varint with key byte 0x60. Like the other optional numbers, it is left
    /// out when it equals 0.
    /// </summary>
    private ulong _ts;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong ts {
      get { return _ts; }
      set { _ts = value; }
    }
    /// <summary>
    /// ext is the last declared tag, 13, with key (13 &lt;&lt; 3) | 2 = 0x6A. Its contents are kept
    /// as an opaque string and are not parsed in this class.
    /// </summary>
    private string _ext = string.Empty;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string ext {
      get { return _ext; }
      set { _ext = value; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare, so they survive a decode/encode round
    /// trip. It stays null until protobuf-net asks for it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it can only be reached through an
    /// IExtensible reference. Passing the field by ref lets Extensible.GetExtensionObject create
    /// the holder on demand and store it back.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
  }

  /// <summary>
  /// Query message for StrengthenRecordData rows. gameid and zoneid are required, while the
  /// filters, the time range and the page counters are optional and read as 0 when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestStrengthenRecordGmUserEvtarel_CS")]
  public class RequestStrengthenRecordGmUserEvtarel_CS : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Because IsRequired is true and there is no DefaultValue, gameid is written on every
    /// serialization, even as 0 (bytes 0x08 0x00). Optional fields set to 0 are dropped instead.
    /// </summary>
    private uint _gameid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gameid {
      get { return _gameid; }
      set { _gameid = value; }
    }
    /// <summary>
    /// zoneid follows the same rule as gameid: it is always written, as tag 2 with key 0x10.
    /// </summary>
    private uint _zoneid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint zoneid {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    /// <summary>
    /// charid, optarget and optype reuse names from StrengthenRecordData but sit at tags 3, 4 and 5
    /// here, versus 3, 5 and 7 there. Changing any tag number breaks decoding with any peer that
    /// uses the old numbers.
    /// </summary>
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong charid {
      get { return _charid; }
      set { _charid = value; }
    }
    private uint _optarget;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"optarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint optarget {
      get { return _optarget; }
      set { _optarget = value; }
    }
    private uint _optype;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"optype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint optype {
      get { return _optype; }
      set { _optype = value; }
    }
    /// <summary>
    /// state is an optional uint at tag 6 that appears only in the query message. Its meaning is
    /// not interpreted anywhere in this class.
    /// </summary>
    private uint _state;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint state {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// starttime (tag 7) and endtime (tag 8) are independent ulong varints. No ordering between
    /// them is enforced, and both read as 0 when absent.
    /// </summary>
    private ulong _starttime;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong starttime {
      get { return _starttime; }
      set { _starttime = value; }
    }
    private ulong _endtime;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong endtime {
      get { return _endtime; }
      set { _endtime = value; }
    }
    /// <summary>
    /// The list is created with the instance and the property has no setter, so protobuf-net adds
    /// decoded rows into this list. Decoding a second message into the same instance appends to its
    /// rows instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<StrengthenRecordData> _data = new global::System.Collections.Generic.List<StrengthenRecordData>();
    /// <summary>
    /// Each element is written as its own length-delimited submessage under key (9 &lt;&lt; 3) | 2
    /// = 0x4A, so three rows produce three 0x4A entries. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<StrengthenRecordData> data {
      get { return _data; }
    }
  
    /// <summary>
    /// gmid is an optional uint at tag 10, dropped when 0. It is stored as received and is not
    /// checked against anything here.
    /// </summary>
    private uint _gmid;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint gmid {
      get { return _gmid; }
      set { _gmid = value; }
    }
    /// <summary>
    /// curpage, maxpage and perpage are plain optional uints at tags 11 to 13. No relation among
    /// them is checked, so curpage = 5 with maxpage = 2 is accepted as is.
    /// </summary>
    private uint _curpage;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint curpage {
      get { return _curpage; }
      set { _curpage = value; }
    }
    private uint _maxpage;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint maxpage {
      get { return _maxpage; }
      set { _maxpage = value; }
    }
    private uint _perpage;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint perpage {
      get { return _perpage; }
      set { _perpage = value; }
    }
    /// <summary>
    /// Same holder for undeclared tags as in the row classes. It is created only when protobuf-net
    /// requests it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// One mail row as returned inside RequestMailRecordGmUserEvtarel_CS.data; charid and recvid identify
  /// the two sides of the mail, each defaulting to 0 when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailRecordData")]
  public class MailRecordData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Tag 1 varint, key 0x08. A value of 0 is not written.
    /// </summary>
    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// charid (tag 2) and recvid (tag 4) alternate with their name strings at tags 3 and 5. Each id
    /// defaults to 0 independently of its name.
    /// </summary>
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong charid {
      get { return _charid; }
      set { _charid = value; }
    }
    private string _charname = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string charname {
      get { return _charname; }
      set { _charname = value; }
    }
    private ulong _recvid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"recvid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong recvid {
      get { return _recvid; }
      set { _recvid = value; }
    }
    private string _recvname = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"recvname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string recvname {
      get { return _recvname; }
      set { _recvname = value; }
    }
    /// <summary>
    /// subject, content and attachment are length-delimited strings at tags 6 to 8. The length
    /// prefix is itself a varint, so a 200-byte content needs 2 length bytes, because 200 is at
    /// least 128.
    /// </summary>
    private string _subject = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"subject", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string subject {
      get { return _subject; }
      set { _subject = value; }
    }
    private string _content = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string content {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// attachment is carried as a single opaque string. This class does not parse any structure it
    /// may hold.
    /// </summary>
    private string _attachment = string.Empty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"attachment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string attachment {
      get { return _attachment; }
      set { _attachment = value; }
    }
    /// <summary>
    /// state is an optional uint at tag 9 with key 0x48. It is dropped when 0.
    /// </summary>
    private uint _state;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint state {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// Tag 10 is a 64-bit varint with key 0x50.
    /// </summary>
    private ulong _ts;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong ts {
      get { return _ts; }
      set { _ts = value; }
    }
    /// <summary>
    /// optype comes last at tag 11. In the query message, the field of the same name sits at tag 5.
    /// </summary>
    private uint _optype;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"optype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint optype {
      get { return _optype; }
      set { _optype = value; }
    }
    /// <summary>
    /// Keeps undeclared tags so that re-encoding a decoded MailRecordData does not lose them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
  }

  /// <summary>
  /// Query message for MailRecordData rows. It follows the same pattern as the strengthen query:
  /// gameid and zoneid are required, and everything else is optional and defaults to 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestMailRecordGmUserEvtarel_CS")]
  public class RequestMailRecordGmUserEvtarel_CS : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This field is written even when 0. Both gameid and zoneid are required, with keys 0x08 and
    /// 0x10.
    /// </summary>
    private uint _gameid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gameid {
      get { return _gameid; }
      set { _gameid = value; }
    }
    private uint _zoneid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint zoneid {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    /// <summary>
    /// The filters charid and recvid are at tags 3 and 4 here, while the row message puts them at
    /// tags 2 and 4.
    /// </summary>
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong charid {
      get { return _charid; }
      set { _charid = value; }
    }
    private ulong _recvid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"recvid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong recvid {
      get { return _recvid; }
      set { _recvid = value; }
    }
    private uint _optype;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"optype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint optype {
      get { return _optype; }
      set { _optype = value; }
    }
    /// <summary>
    /// starttime and endtime are at tags 6 and 7. No check keeps starttime at or below endtime.
    /// </summary>
    private ulong _starttime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong starttime {
      get { return _starttime; }
      set { _starttime = value; }
    }
    private ulong _endtime;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong endtime {
      get { return _endtime; }
      set { _endtime = value; }
    }
    /// <summary>
    /// Rows go under tag 8 with key (8 &lt;&lt; 3) | 2 = 0x42, one entry per element. They are
    /// appended into this list on decode because the list is never replaced.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MailRecordData> _data = new global::System.Collections.Generic.List<MailRecordData>();
    [global::ProtoBuf.ProtoMember(8, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MailRecordData> data {
      get { return _data; }
    }
  
    /// <summary>
    /// Here gmid is at tag 9, one lower than in the strengthen query, because this message has no
    /// state field.
    /// </summary>
    private uint _gmid;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint gmid {
      get { return _gmid; }
      set { _gmid = value; }
    }
    /// <summary>
    /// The page fields sit at tags 10 to 12, each dropped when 0 and never cross-checked.
    /// </summary>
    private uint _curpage;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint curpage {
      get { return _curpage; }
      set { _curpage = value; }
    }
    private uint _maxpage;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint maxpage {
      get { return _maxpage; }
      set { _maxpage = value; }
    }
    private uint _perpage;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint perpage {
      get { return _perpage; }
      set { _perpage = value; }
    }
    /// <summary>
    /// Extension holder, created lazily through GetExtensionObject.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// One ranking snapshot row as returned inside RequestRankRecordGmUserEvtarel_CS.data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankRecordData")]
  public class RankRecordData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Tag 1 varint, dropped when 0.
    /// </summary>
    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// rankid is a ulong at tag 2. It is a different field from the uint ranktype in the rank
    /// query, and nothing here converts between them.
    /// </summary>
    private ulong _rankid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rankid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong rankid {
      get { return _rankid; }
      set { _rankid = value; }
    }
    private string _rankname = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rankname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string rankname {
      get { return _rankname; }
      set { _rankname = value; }
    }
    /// <summary>
    /// accid and charid are ulong varints at tags 4 and 5. Either one can be absent without
    /// affecting the other.
    /// </summary>
    private ulong _accid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"accid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong accid {
      get { return _accid; }
      set { _accid = value; }
    }
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong charid {
      get { return _charid; }
      set { _charid = value; }
    }
    private string _charname = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string charname {
      get { return _charname; }
      set { _charname = value; }
    }
    /// <summary>
    /// profession is carried as a string, not a number, so any value the sender puts there is kept
    /// unchanged.
    /// </summary>
    private string _profession = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string profession {
      get { return _profession; }
      set { _profession = value; }
    }
    /// <summary>
    /// power is a uint, so it ranges from 0 to 4294967295. The largest value needs a 5-byte varint
    /// after key 0x40.
    /// </summary>
    private uint _power;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint power {
      get { return _power; }
      set { _power = value; }
    }
    /// <summary>
    /// Tag 9 is a 64-bit varint with key 0x48.
    /// </summary>
    private ulong _ts;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong ts {
      get { return _ts; }
      set { _ts = value; }
    }
    /// <summary>
    /// ext sits at tag 10 in this row, unlike tag 13 in StrengthenRecordData.
    /// </summary>
    private string _ext = string.Empty;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string ext {
      get { return _ext; }
      set { _ext = value; }
    }
    /// <summary>
    /// Preserves undeclared tags across a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
  }

  /// <summary>
  /// Query message for RankRecordData rows. gameid and zoneid are required, and ranktype, rankname,
  /// the time range and the page fields are optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestRankRecordGmUserEvtarel_CS")]
  public class RequestRankRecordGmUserEvtarel_CS : global::ProtoBuf.IExtensible {
    private uint _gameid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gameid {
      get { return _gameid; }
      set { _gameid = value; }
    }
    private uint _zoneid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint zoneid {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    /// <summary>
    /// ranktype is a uint at tag 3, and rankname is a string at tag 4. An empty rankname is not
    /// written because it equals the DefaultValue.
    /// </summary>
    private uint _ranktype;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ranktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint ranktype {
      get { return _ranktype; }
      set { _ranktype = value; }
    }
    private string _rankname = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rankname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string rankname {
      get { return _rankname; }
      set { _rankname = value; }
    }
    /// <summary>
    /// starttime and endtime are at tags 5 and 6. They are independent of each other and read as 0
    /// when absent.
    /// </summary>
    private ulong _starttime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong starttime {
      get { return _starttime; }
      set { _starttime = value; }
    }
    private ulong _endtime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong endtime {
      get { return _endtime; }
      set { _endtime = value; }
    }
    /// <summary>
    /// Rows use tag 7 with key (7 &lt;&lt; 3) | 2 = 0x3A. As in the other queries, decoded rows are
    /// appended into this read-only list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankRecordData> _data = new global::System.Collections.Generic.List<RankRecordData>();
    [global::ProtoBuf.ProtoMember(7, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankRecordData> data {
      get { return _data; }
    }
  
    /// <summary>
    /// gmid is at tag 8 here, so its tag differs across the three query messages (10, 9 and 8).
    /// </summary>
    private uint _gmid;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint gmid {
      get { return _gmid; }
      set { _gmid = value; }
    }
    /// <summary>
    /// The page fields are at tags 9 to 11, each an optional uint that is dropped when 0.
    /// </summary>
    private uint _curpage;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint curpage {
      get { return _curpage; }
      set { _curpage = value; }
    }
    private uint _maxpage;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint maxpage {
      get { return _maxpage; }
      set { _maxpage = value; }
    }
    private uint _perpage;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint perpage {
      get { return _perpage; }
      set { _perpage = value; }
    }
    /// <summary>
    /// Lazily created holder for undeclared tags.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Row message with a type and name pair, an action type and content, a character id and name,
  /// and a final ulong. All fields are optional and read as 0 or empty when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BossRecordData")]
  public class BossRecordData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Tag 1 varint, key 0x08. It is not written when 0.
    /// </summary>
    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// bosstype (a uint at tag 2) and bossname (a string at tag 3) are stored separately, and
    /// nothing here keeps them consistent.
    /// </summary>
    private uint _bosstype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bosstype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint bosstype {
      get { return _bosstype; }
      set { _bosstype = value; }
    }
    private string _bossname = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bossname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string bossname {
      get { return _bossname; }
      set { _bossname = value; }
    }
    /// <summary>
    /// acttype (a uint at tag 4) and actcontent (a string at tag 5) are likewise independent.
    /// actcontent is opaque text.
    /// </summary>
    private uint _acttype;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"acttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint acttype {
      get { return _acttype; }
      set { _acttype = value; }
    }
    private string _actcontent = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"actcontent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string actcontent {
      get { return _actcontent; }
      set { _actcontent = value; }
    }
    /// <summary>
    /// charid is at tag 6 here, a later position than in the other row classes, and charname
    /// follows at tag 7.
    /// </summary>
    private ulong _charid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong charid {
      get { return _charid; }
      set { _charid = value; }
    }
    private string _charname = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string charname {
      get { return _charname; }
      set { _charname = value; }
    }
    /// <summary>
    /// The last declared tag is 8, with key 0x40. Any higher tag sent by a peer ends up in
    /// extensionObject.
    /// </summary>
    private ulong _ts;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong ts {
      get { return _ts; }
      set { _ts = value; }
    }
    /// <summary>
    /// Same lazily created extension holder as in the other messages.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
  }
}
