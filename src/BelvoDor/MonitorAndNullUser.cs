/*
 * Declares protobuf-net message contracts for two groups of traffic: monitor messages (a client
 * exit record, an error log entry and four package-code messages that all start with a required
 * codeid) and connection-level messages for forwarding, ticks, ping, timeouts, closing, frame
 * headers and version checks. Each class only stores values. protobuf-net reads the ProtoMember
 * attributes to turn an instance into bytes and back, and it matches fields by tag number, not by
 * property name or declaration order. The nested enum Null.Param lists names, several of which
 * match classes below. No state is shared between classes.
 */
namespace BelvoDor
{
  using ProtoBuf;
  using System;
  using System.ComponentModel;

  [global::System.Serializable, ProtoContract(Name=@"StGameClientCmdExitMonitorUserCmd_S")]
  public partial class StGameClientCmdExitMonitorUserCmd_S : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Nested message under tag 1, written length-delimited with key byte 0x0A, which is (1
    /// &lt;&lt; 3) | 2. It has no initializer, so a new instance, or a message read without tag 1,
    /// leaves it null. DefaultValue(null) keeps a null value off the wire.
    /// </summary>
    private BelvoDor.ClientCmdExitInfo _data;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BelvoDor.ClientCmdExitInfo data
    {
      get { return _data; }
      set { _data = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags no member of the class claims, so they can be
    /// written back out unchanged. It stays null until protobuf-net asks for it with
    /// createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it can only be reached through an
    /// IExtensible reference. Extensible.GetExtensionObject creates the store through the ref the
    /// first time it is asked, and later calls reuse the same object. Every class in this file
    /// repeats this pattern.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"StErrorLogMonitorUserCmd_S")]
  public partial class StErrorLogMonitorUserCmd_S : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this constructor when it reads a message, so the string.Empty
    /// initializers below run before any tags from the payload are applied.
    /// </summary>
    public StErrorLogMonitorUserCmd_S() {}
    
    /// <summary>
    /// The string.Empty initializer matches DefaultValue(""). An untouched logger is therefore not
    /// written, and a message read without tag 1 leaves it empty rather than null.
    /// </summary>
    private string _logger = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"logger", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string logger
    {
      get { return _logger; }
      set { _logger = value; }
    }
    /// <summary>
    /// Second nested message, on tag 2 with key byte 0x12. Like data in the exit message, it stays
    /// null until it is set or read, so code that reads its members must check for null first.
    /// </summary>
    private BelvoDor.GameZoneInfo _gamezone;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"gamezone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BelvoDor.GameZoneInfo gamezone
    {
      get { return _gamezone; }
      set { _gamezone = value; }
    }
    /// <summary>
    /// Uses the same empty-string default as logger, on tag 3 with key byte 0x1A.
    /// </summary>
    private string _remoteaddr = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"remoteaddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string remoteaddr
    {
      get { return _remoteaddr; }
      set { _remoteaddr = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"QueryPackageCodeMonitorEvtarel_CS")]
  public partial class QueryPackageCodeMonitorEvtarel_CS : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This is the largest of the four package-code messages. codeid stays on tag 1 in all four,
    /// but other tags shift between them, so each payload must be read with its own class.
    /// </summary>
    public QueryPackageCodeMonitorEvtarel_CS() {}
    
    /// <summary>
    /// Required and without an initializer, so the field is null on a new instance. Because it is
    /// required, protobuf-net writes it whenever it holds a value, even an empty string, which goes
    /// out as 0x0A 0x00.
    /// </summary>
    private string _codeid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"codeid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string codeid
    {
      get { return _codeid; }
      set { _codeid = value; }
    }
    /// <summary>
    /// Required, so an accid of 0 is still written, as key 0x10 followed by value 0x00.
    /// TwosComplement on an unsigned type is the plain varint encoding, so 300 goes out as 0xAC
    /// 0x02.
    /// </summary>
    private ulong _accid;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"accid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong accid
    {
      get { return _accid; }
      set { _accid = value; }
    }
    /// <summary>
    /// Optional with a default of 0, so a ret of 0 is not written, and a message without tag 3
    /// reads back as 0. A reader cannot tell an explicit 0 from a missing value. ret is on tag 3
    /// here and in the use message, but on tag 2 in the insert and reset messages.
    /// </summary>
    private uint _ret;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// flag is on tag 4 here and also on tag 4 in RequestInsertPackageCodeMonitorEvtarel_CS, where
    /// it follows extdata rather than ret.
    /// </summary>
    private uint _flag;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    /// <summary>
    /// The time fields are ulong varints, so each value takes only as many bytes as it needs. A
    /// value that fits in 32 bits takes at most 5 bytes, and the full 64-bit range can take up to
    /// 10.
    /// </summary>
    private ulong _createtime;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"createtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong createtime
    {
      get { return _createtime; }
      set { _createtime = value; }
    }
    private ulong _usedtime;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"usedtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong usedtime
    {
      get { return _usedtime; }
      set { _usedtime = value; }
    }
    /// <summary>
    /// usedgameid and usedzoneid are uint while useduid is ulong. Assigning a larger ulong to
    /// either of these needs an explicit cast, which drops the high bits in an unchecked context.
    /// </summary>
    private uint _usedgameid;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"usedgameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint usedgameid
    {
      get { return _usedgameid; }
      set { _usedgameid = value; }
    }
    private uint _usedzoneid;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"usedzoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint usedzoneid
    {
      get { return _usedzoneid; }
      set { _usedzoneid = value; }
    }
    private ulong _useduid;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"useduid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong useduid
    {
      get { return _useduid; }
      set { _useduid = value; }
    }
    /// <summary>
    /// extdata uses the same empty-string default as the strings in the error log message. It is on
    /// tag 10 here and on tag 3 in the insert message.
    /// </summary>
    private string _extdata = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"extdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string extdata
    {
      get { return _extdata; }
      set { _extdata = value; }
    }
    /// <summary>
    /// codetype is the last field. It is on tag 11 here and on tag 10 in both the use and insert
    /// messages.
    /// </summary>
    private uint _codetype;
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"codetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint codetype
    {
      get { return _codetype; }
      set { _codetype = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"RequestUsePackageCodeMonitorEvtarel_CS")]
  public partial class RequestUsePackageCodeMonitorEvtarel_CS : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This message carries the same fields as QueryPackageCodeMonitorEvtarel_CS but without flag, so
    /// from usedtime onward every tag is one lower. For example, extdata is tag 10 in the query but
    /// tag 9 here. The layouts cannot be parsed interchangeably.
    /// </summary>
    public RequestUsePackageCodeMonitorEvtarel_CS() {}
    
    private string _codeid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"codeid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string codeid
    {
      get { return _codeid; }
      set { _codeid = value; }
    }
    private ulong _accid;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"accid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong accid
    {
      get { return _accid; }
      set { _accid = value; }
    }
    private uint _ret;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// createtime is on tag 4 here but on tag 5 in QueryPackageCodeMonitorEvtarel_CS. A query
    /// payload read with this class therefore puts the query's flag value into createtime.
    /// </summary>
    private ulong _createtime;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"createtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong createtime
    {
      get { return _createtime; }
      set { _createtime = value; }
    }
    private ulong _usedtime;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"usedtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong usedtime
    {
      get { return _usedtime; }
      set { _usedtime = value; }
    }
    private uint _usedgameid;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"usedgameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint usedgameid
    {
      get { return _usedgameid; }
      set { _usedgameid = value; }
    }
    private uint _usedzoneid;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"usedzoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint usedzoneid
    {
      get { return _usedzoneid; }
      set { _usedzoneid = value; }
    }
    private ulong _useduid;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"useduid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong useduid
    {
      get { return _useduid; }
      set { _useduid = value; }
    }
    private string _extdata = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"extdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string extdata
    {
      get { return _extdata; }
      set { _extdata = value; }
    }
    private uint _codetype;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"codetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint codetype
    {
      get { return _codetype; }
      set { _codetype = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"RequestInsertPackageCodeMonitorEvtarel_CS")]
  public partial class RequestInsertPackageCodeMonitorEvtarel_CS : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The insert message has no accid. After codeid come ret on tag 2 and extdata on tag 3,
    /// followed by flag, createtime, endtime, the three used fields and codetype on tags 4 to 10.
    /// </summary>
    public RequestInsertPackageCodeMonitorEvtarel_CS() {}
    
    private string _codeid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"codeid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string codeid
    {
      get { return _codeid; }
      set { _codeid = value; }
    }
    /// <summary>
    /// Tags 2 and 3 hold different fields here than in the query and use messages, so payloads
    /// cannot be swapped between those classes and this one.
    /// </summary>
    private uint _ret;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private string _extdata = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"extdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string extdata
    {
      get { return _extdata; }
      set { _extdata = value; }
    }
    private uint _flag;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private ulong _createtime;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"createtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong createtime
    {
      get { return _createtime; }
      set { _createtime = value; }
    }
    /// <summary>
    /// endtime takes tag 6, the tag that usedtime holds in the query. This message has no usedtime
    /// at all.
    /// </summary>
    private ulong _endtime;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong endtime
    {
      get { return _endtime; }
      set { _endtime = value; }
    }
    private uint _usedgameid;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"usedgameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint usedgameid
    {
      get { return _usedgameid; }
      set { _usedgameid = value; }
    }
    private uint _usedzoneid;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"usedzoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint usedzoneid
    {
      get { return _usedzoneid; }
      set { _usedzoneid = value; }
    }
    private ulong _useduid;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"useduid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong useduid
    {
      get { return _useduid; }
      set { _useduid = value; }
    }
    private uint _codetype;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"codetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint codetype
    {
      get { return _codetype; }
      set { _codetype = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"RequestResetPackageCodeMonitorEvtarel_CS")]
  public partial class RequestResetPackageCodeMonitorEvtarel_CS : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The smallest package-code message: only codeid and ret, on the same tags 1 and 2 as in the
    /// insert message. An insert payload read with this class fills these two fields and leaves
    /// tags 3 to 10 in the extension store.
    /// </summary>
    public RequestResetPackageCodeMonitorEvtarel_CS() {}
    
    private string _codeid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"codeid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string codeid
    {
      get { return _codeid; }
      set { _codeid = value; }
    }
    /// <summary>
    /// With ret at 0 and an empty codeid, the whole message is the two bytes 0x0A 0x00. The
    /// required codeid is written, and the optional ret is skipped.
    /// </summary>
    private uint _ret;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"Null")]
  public partial class Null : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Param is nested inside Null, which declares no data fields of its own. Values 0 through 9
    /// run in order, then 15, then 16 through 20, and 10 to 14 have no member. A cast such as
    /// (Null.Param)12 still compiles and yields a value that matches no name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Param")]
    public enum Param
    {
            
      /// <summary>
      /// Values 0 to 8 carry the same names as the message classes declared after this one, from
      /// ForwardNullUserEvtarel_CS to SetPingTimeNullUserEvtarel_CS. Nothing in this enum links a
      /// value to a class, though.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ForwardNullUserEvtarel_CS", Value=0)]
      ForwardNullUserEvtarel_CS = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TickRequestNullUserEvtarel_CS", Value=1)]
      TickRequestNullUserEvtarel_CS = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TickReturnNullUserEvtarel_CS", Value=2)]
      TickReturnNullUserEvtarel_CS = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestCloseNullUserEvtarel_CS", Value=3)]
      RequestCloseNullUserEvtarel_CS = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FrameHeaderNullUserEvtarel_CS", Value=4)]
      FrameHeaderNullUserEvtarel_CS = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CheckVersionUserEvtarel_CS", Value=5)]
      CheckVersionUserEvtarel_CS = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ForwardBwNullUserEvtarel_CS", Value=6)]
      ForwardBwNullUserEvtarel_CS = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SetTickTimeoutNullUserEvtarel_CS", Value=7)]
      SetTickTimeoutNullUserEvtarel_CS = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SetPingTimeNullUserEvtarel_CS", Value=8)]
      SetPingTimeNullUserEvtarel_CS = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ForwardToZoneNullUserEvtarel_CS", Value=9)]
      ForwardToZoneNullUserEvtarel_CS = 9,
            
      /// <summary>
      /// At 15, this member is higher than every value before it and lower than every value after
      /// it. A comparison against it therefore splits the list into the 0 to 9 group and the 16 to
      /// 20 group.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MaxDefualtNullUserEvtarel", Value=15)]
      MaxDefualtNullUserEvtarel = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"StartFrameSyncNullUserEvtarel_CS", Value=16)]
      StartFrameSyncNullUserEvtarel_CS = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BroadListFrameSyncNullUserEvtarel_S", Value=17)]
      BroadListFrameSyncNullUserEvtarel_S = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestUpFrameSyncNullUserEvtarel_C", Value=18)]
      RequestUpFrameSyncNullUserEvtarel_C = 18,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HistoryListFrameSyncNullUserEvtarel_S", Value=19)]
      HistoryListFrameSyncNullUserEvtarel_S = 19,
            
      [global::ProtoBuf.ProtoEnum(Name=@"StopFrameSyncNullUserEvtarel_SC", Value=20)]
      StopFrameSyncNullUserEvtarel_SC = 20
    }
  
    /// <summary>
    /// Null declares no members, so every field in a payload read as Null lands in this store.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"ForwardNullUserEvtarel_CS")]
  public partial class ForwardNullUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// All eight fields are optional with zero or null defaults. A freshly constructed instance
    /// therefore serializes to an empty payload, and only fields that have been set take up space.
    /// </summary>
    public ForwardNullUserEvtarel_CS() {}
    
    /// <summary>
    /// byCmd and byParam are uint on the wire, while Null.Param is an int-based enum. Storing a
    /// Param value here needs a cast; for example, (uint)Null.Param.SetPingTimeNullUserEvtarel_CS
    /// gives 8.
    /// </summary>
    private uint _byCmd;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"byCmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byCmd
    {
      get { return _byCmd; }
      set { _byCmd = value; }
    }
    private uint _byParam;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"byParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint byParam
    {
      get { return _byParam; }
      set { _byParam = value; }
    }
    private uint _seq;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private ulong _fid;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"fid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong fid
    {
      get { return _fid; }
      set { _fid = value; }
    }
    /// <summary>
    /// Raw bytes on tag 5: key 0x2A, then the length, then the bytes, so a 3-byte array goes out as
    /// 0x2A 0x03 followed by those three bytes. protobuf-net does not look inside the array. A null
    /// array writes nothing and reads back as null.
    /// </summary>
    private byte[] _data;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] data
    {
      get { return _data; }
      set { _data = value; }
    }
    private ulong _prototype;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"prototype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong prototype
    {
      get { return _prototype; }
      set { _prototype = value; }
    }
    /// <summary>
    /// Optional here with a default of 0 and on tag 7. FrameHeaderNullUserEvtarel_CS carries its
    /// bitmask on tag 1 instead.
    /// </summary>
    private uint _bitmask;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"bitmask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bitmask
    {
      get { return _bitmask; }
      set { _bitmask = value; }
    }
    /// <summary>
    /// time is a uint, while the package-code messages keep their times as ulong. A 64-bit value
    /// assigned here needs a cast, which loses the high bits in an unchecked context.
    /// </summary>
    private uint _time;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint time
    {
      get { return _time; }
      set { _time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"TickRequestNullUserEvtarel_CS")]
  public partial class TickRequestNullUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public TickRequestNullUserEvtarel_CS() {}
    
    private uint _requesttime;
    /// <summary>
    /// Requesttime is required in the request but optional with a default of 0 in
    /// TickReturnNullUserEvtarel_CS. A return message without it reads 0 instead of failing.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"requesttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint requesttime
    {
      get { return _requesttime; }
      set { _requesttime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"SetPingTimeNullUserEvtarel_CS")]
  public partial class SetPingTimeNullUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public SetPingTimeNullUserEvtarel_CS() {}
    
    /// <summary>
    /// Optional with a default of 0, so a pingmsec of 0 produces an empty payload, and an empty
    /// payload reads back as a pingmsec of 0.
    /// </summary>
    private uint _pingmsec;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"pingmsec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint pingmsec
    {
      get { return _pingmsec; }
      set { _pingmsec = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"SetTickTimeoutNullUserEvtarel_CS")]
  public partial class SetTickTimeoutNullUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public SetTickTimeoutNullUserEvtarel_CS() {}
    
    /// <summary>
    /// Both fields are required, so they are written even when they are 0. With sec and times both
    /// 0, the message is the four bytes 0x08 0x00 0x10 0x00.
    /// </summary>
    private uint _sec;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sec
    {
      get { return _sec; }
      set { _sec = value; }
    }
    private uint _times;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint times
    {
      get { return _times; }
      set { _times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"TickReturnNullUserEvtarel_CS")]
  public partial class TickReturnNullUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public TickReturnNullUserEvtarel_CS() {}
    
    private uint _requesttime;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"requesttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint requesttime
    {
      get { return _requesttime; }
      set { _requesttime = value; }
    }
    /// <summary>
    /// With both fields at 0 the message is empty on the wire. A reader gets 0 for each and cannot
    /// tell whether either field was sent.
    /// </summary>
    private uint _mytime;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"mytime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mytime
    {
      get { return _mytime; }
      set { _mytime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"RequestCloseNullUserEvtarel_CS")]
  public partial class RequestCloseNullUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public RequestCloseNullUserEvtarel_CS() {}
    
    /// <summary>
    /// Required, but without an initializer, so it is null until assigned, unlike the string fields
    /// that start as string.Empty.
    /// </summary>
    private string _reason;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reason
    {
      get { return _reason; }
      set { _reason = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"FrameHeaderNullUserEvtarel_CS")]
  public partial class FrameHeaderNullUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public FrameHeaderNullUserEvtarel_CS() {}
    
    private uint _bitmask;
    /// <summary>
    /// The bitmask is required here but optional with a default of 0 in ForwardNullUserEvtarel_CS. A
    /// reader of this frame header cannot treat a missing mask as zero, and the message fails to
    /// parse instead.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"bitmask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bitmask
    {
      get { return _bitmask; }
      set { _bitmask = value; }
    }
    /// <summary>
    /// Also required, written as key 0x12 followed by a length, so an empty array goes out as 0x12
    /// 0x00.
    /// </summary>
    private byte[] _data;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"CheckVersionUserEvtarel_CS")]
  public partial class CheckVersionUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public CheckVersionUserEvtarel_CS() {}
    
    /// <summary>
    /// Both versions are optional with a default of 0, so a version of 0 is never sent and reads
    /// the same as a missing field. The class only stores the two numbers and compares nothing.
    /// </summary>
    private uint _versionserver;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"versionserver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint versionserver
    {
      get { return _versionserver; }
      set { _versionserver = value; }
    }
    private uint _versionclient;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"versionclient", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint versionclient
    {
      get { return _versionclient; }
      set { _versionclient = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"ForwardBwNullUserEvtarel_CS")]
  public partial class ForwardBwNullUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public ForwardBwNullUserEvtarel_CS() {}
    
    /// <summary>
    /// data uses tag 3 with key byte 0x1A, and no fields are declared on tags 1 or 2.
    /// ForwardNullUserEvtarel_CS puts its bytes on tag 5, so a payload of that class read with this
    /// one leaves data null and keeps the bytes in the extension store.
    /// </summary>
    private byte[] _data;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
