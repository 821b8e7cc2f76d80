#pragma warning disable CS1591, CS0612, CS3021
namespace BelvoDor {
  /// <summary>
  /// Carries three unsigned ids and an opaque byte payload that is never inspected here. The
  /// contract Name is only the message name used in schema output; the wire format relies on the
  /// ProtoMember tag numbers alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ForwardToZoneNullUserEvtarel_CS")]
  public class ForwardToZoneNullUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public ForwardToZoneNullUserEvtarel_CS() {}

    private uint _gameid = default(uint);
    /// <summary>
    /// Tag 1 with TwosComplement is written as a plain varint. For example, gameid = 300 encodes as
    /// key byte 0x08 followed by 0xAC 0x02. Renumbering a tag or changing its DataFormat makes data
    /// already stored, or sent by peers built from the old contract, decode into the wrong field or
    /// fail.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gameid
    {
      get { return _gameid; }
      set { _gameid = value; }
    }
    private uint _zoneid = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint zoneid
    {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    private uint _accid = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"accid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint accid
    {
      get { return _accid; }
      set { _accid = value; }
    }
    /// <summary>
    /// Has no initializer, so data is null until it is assigned or decoded. DefaultValue(null)
    /// keeps a null payload off the wire.
    /// </summary>
    private byte[] _data;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] data
    {
      get { return _data; }
      set { _data = value; }
    }
    /// <summary>
    /// Starts as null. Extensible.GetExtensionObject creates the extension only when
    /// createIfMissing is true, and it holds fields this contract does not declare. A message
    /// decoded from a wider contract and then re-encoded keeps those fields. The same pattern
    /// repeats in every class below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds three signed 64-bit values and a string. It is embedded as the optional init field of
  /// FrameSyncData.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserInitData")]
  public class UserInitData : global::ProtoBuf.IExtensible
  {
    public UserInitData() {}
    
    private long _x = default(long);
    /// <summary>
    /// Signed longs in TwosComplement are sign-extended to 64 bits, so x = -1 costs ten bytes on
    /// the wire, whereas ZigZag would take one. Switching the format to ZigZag would break
    /// compatibility with existing data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long x
    {
      get { return _x; }
      set { _x = value; }
    }
    private long _y = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long y
    {
      get { return _y; }
      set { _y = value; }
    }
    private long _z = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long z
    {
      get { return _z; }
      set { _z = value; }
    }
    /// <summary>
    /// The "" initializer and DefaultValue("") must stay equal. An empty string is then omitted on
    /// write and reads back as "" instead of null.
    /// </summary>
    private string _data = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Represents one entry in a frame list. It is keyed by a 64-bit tempid, carries a string
  /// payload, and can include a nested UserInitData.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FrameSyncData")]
  public class FrameSyncData : global::ProtoBuf.IExtensible
  {
    public FrameSyncData() {}
    
    /// <summary>
    /// A 64-bit unsigned varint: small values take one byte, and values near ulong.MaxValue take
    /// ten bytes.
    /// </summary>
    private ulong _tempid = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tempid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong tempid
    {
      get { return _tempid; }
      set { _tempid = value; }
    }
    private string _data = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string data
    {
      get { return _data; }
      set { _data = value; }
    }
    /// <summary>
    /// A null default means the nested message is written only when it has been set. After
    /// decoding, init stays null if the sender left it out, so callers must check for null before
    /// reading x, y, z or data.
    /// </summary>
    private UserInitData _init = null;
    /// <summary>
    /// DataFormat.Default on a class-typed member encodes UserInitData as a length-delimited
    /// embedded message under tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"init", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserInitData init
    {
      get { return _init; }
      set { _init = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no members of its own. An instance therefore encodes to an empty payload, unless
  /// unknown fields were kept in its extension object from an earlier decode.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MaxDefualtNullUserEvtarel")]
  public class MaxDefualtNullUserEvtarel : global::ProtoBuf.IExtensible
  {
    public MaxDefualtNullUserEvtarel() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Bundles a millisecond value, a random seed, an init string and a 64-bit room id into one
  /// message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartFrameSyncNullUserEvtarel_CS")]
  public class StartFrameSyncNullUserEvtarel_CS : global::ProtoBuf.IExtensible
  {
    public StartFrameSyncNullUserEvtarel_CS() {}
    
    private uint _msec = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint msec
    {
      get { return _msec; }
      set { _msec = value; }
    }
    private uint _randseed = default(uint);
    /// <summary>
    /// A seed of 0 equals the default, so it is not transmitted and arrives as 0 by way of the
    /// initializer. The value round-trips correctly, but its presence cannot be detected.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"randseed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint randseed
    {
      get { return _randseed; }
      set { _randseed = value; }
    }
    private string _initdata = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"initdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string initdata
    {
      get { return _initdata; }
      set { _initdata = value; }
    }
    private ulong _roomid = default(ulong);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roomid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roomid
    {
      get { return _roomid; }
      set { _roomid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs one frame number with the list of FrameSyncData entries that belong to it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BroadListFrameSyncNullUserEvtarel_S")]
  public class BroadListFrameSyncNullUserEvtarel_S : global::ProtoBuf.IExtensible
  {
    public BroadListFrameSyncNullUserEvtarel_S() {}
    
    private uint _framenum = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"framenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint framenum
    {
      get { return _framenum; }
      set { _framenum = value; }
    }
    /// <summary>
    /// The list is readonly and exposed only through a getter. protobuf-net appends decoded items
    /// into this existing instance, so callers fill or clear it rather than replace it. Because of
    /// the initializer, the list is empty rather than null when nothing was received.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BelvoDor.FrameSyncData> _datalist = new global::System.Collections.Generic.List<BelvoDor.FrameSyncData>();
    /// <summary>
    /// A repeated field takes neither IsRequired nor DefaultValue. Each element is written as its
    /// own length-delimited entry under tag 2, and an empty list writes nothing at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"datalist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BelvoDor.FrameSyncData> datalist
    {
      get { return _datalist; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only a string payload under tag 1. An empty string is omitted, so such a message encodes
  /// to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestUpFrameSyncNullUserEvtarel_C")]
  public class RequestUpFrameSyncNullUserEvtarel_C : global::ProtoBuf.IExtensible
  {
    public RequestUpFrameSyncNullUserEvtarel_C() {}
    
    private string _data = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same shape as the broadcast message, a frame number plus a FrameSyncData list, but it
  /// is a separate contract. A change to one does not carry over to the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HistoryFrameSyncData")]
  public class HistoryFrameSyncData : global::ProtoBuf.IExtensible
  {
    public HistoryFrameSyncData() {}
    
    private uint _framenum = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"framenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint framenum
    {
      get { return _framenum; }
      set { _framenum = value; }
    }
    /// <summary>
    /// Follows the same getter-only, append-on-decode rule as the broadcast list. For example,
    /// decoding two entries into a fresh instance gives datalist.Count == 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BelvoDor.FrameSyncData> _datalist = new global::System.Collections.Generic.List<BelvoDor.FrameSyncData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"datalist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BelvoDor.FrameSyncData> datalist
    {
      get { return _datalist; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps several HistoryFrameSyncData frames and a finished flag. Each element of the outer list
  /// brings its own inner FrameSyncData list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HistoryListFrameSyncNullUserEvtarel_S")]
  public class HistoryListFrameSyncNullUserEvtarel_S : global::ProtoBuf.IExtensible
  {
    public HistoryListFrameSyncNullUserEvtarel_S() {}
    
    /// <summary>
    /// Nested lists decode the same way at each level: the outer list receives new
    /// HistoryFrameSyncData objects, and each of those fills its own readonly inner list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BelvoDor.HistoryFrameSyncData> _datalist = new global::System.Collections.Generic.List<BelvoDor.HistoryFrameSyncData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"datalist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BelvoDor.HistoryFrameSyncData> datalist
    {
      get { return _datalist; }
    }
  
    private bool _finished = default(bool);
    /// <summary>
    /// A bool with default false is written only when it is true. A message with finished = false
    /// and an empty list therefore encodes to nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"finished", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool finished
    {
      get { return _finished; }
      set { _finished = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single result string. When resultdata is "", nothing is written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StopFrameSyncNullUserEvtarel_SC")]
  public class StopFrameSyncNullUserEvtarel_SC : global::ProtoBuf.IExtensible
  {
    public StopFrameSyncNullUserEvtarel_SC() {}
    
    private string _resultdata = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resultdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string resultdata
    {
      get { return _resultdata; }
      set { _resultdata = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Describes one zone with thirteen fields tagged 1 through 13. Every key fits in a single byte
  /// because each tag is below 16.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameZoneInfo")]
  public class GameZoneInfo : global::ProtoBuf.IExtensible
  {
    public GameZoneInfo() {}
    
    /// <summary>
    /// Unlike the other id fields in this class, gameid and zoneid are not strings. At their zero
    /// defaults they are omitted, just as in the routing message above.
    /// </summary>
    private uint _gameid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gameid
    {
      get { return _gameid; }
      set { _gameid = value; }
    }
    private uint _zoneid = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint zoneid
    {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    private string _gamename = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gamename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gamename
    {
      get { return _gamename; }
      set { _gamename = value; }
    }
    private string _zonename = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"zonename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zonename
    {
      get { return _zonename; }
      set { _zonename = value; }
    }
    /// <summary>
    /// These strings are opaque to this class. Like the other string fields, each defaults to ""
    /// and is dropped from the encoding when empty.
    /// </summary>
    private string _mysql = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mysql", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mysql
    {
      get { return _mysql; }
      set { _mysql = value; }
    }
    private string _redis = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"redis", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string redis
    {
      get { return _redis; }
      set { _redis = value; }
    }
    private string _rethink = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rethink", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rethink
    {
      get { return _rethink; }
      set { _rethink = value; }
    }
    private string _mongo = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"mongo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mongo
    {
      get { return _mongo; }
      set { _mongo = value; }
    }
    /// <summary>
    /// An unsigned varint. The value 0 matches the default and is not sent, so a decoded 0 means
    /// either zero or absent.
    /// </summary>
    private uint _zonestate = default(uint);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"zonestate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint zonestate
    {
      get { return _zonestate; }
      set { _zonestate = value; }
    }
    /// <summary>
    /// A bool with default false, so it appears on the wire only when set to true.
    /// </summary>
    private bool _separatezoneuid = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"separatezoneuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool separatezoneuid
    {
      get { return _separatezoneuid; }
      set { _separatezoneuid = value; }
    }
    private string _lobby = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"lobby", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lobby
    {
      get { return _lobby; }
      set { _lobby = value; }
    }
    private uint _zonetype = default(uint);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"zonetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint zonetype
    {
      get { return _zonetype; }
      set { _zonetype = value; }
    }
    private string _opentime = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"opentime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string opentime
    {
      get { return _opentime; }
      set { _opentime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike every other class here, each string member starts at a non-empty literal, and the same
  /// literal is repeated in its DefaultValue. Both a new instance and a decode of an empty payload
  /// therefore return the full set of names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ServerName")]
  public class ServerName : global::ProtoBuf.IExtensible
  {
    public ServerName() {}
    
    /// <summary>
    /// The initializer and the DefaultValue literal must match. If only the attribute were changed,
    /// a value equal to the new attribute would be skipped on write and come back as the old
    /// initializer on read. Assigning "" sends "" explicitly, because it differs from the default.
    /// </summary>
    private string _Super = @"SuperServer";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Super", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"SuperServer")]
    public string Super
    {
      get { return _Super; }
      set { _Super = value; }
    }
    private string _Login = @"LoginServer";
    /// <summary>
    /// Tags need only be unique and do not have to be contiguous. After tag 1 the numbering jumps
    /// to 10 and 11, then to the 20s, and the gaps stay unused.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Login", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"LoginServer")]
    public string Login
    {
      get { return _Login; }
      set { _Login = value; }
    }
    private string _Record = @"RecordServer";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"RecordServer")]
    public string Record
    {
      get { return _Record; }
      set { _Record = value; }
    }
    private string _Session = @"SessionServer";
    /// <summary>
    /// Tags of 16 and above need a two-byte key. For tag 20 with wire type 2, (20 &lt;&lt; 3) | 2 =
    /// 162, which is over 127, so it takes two varint bytes, whereas tag 1 above takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"Session", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"SessionServer")]
    public string Session
    {
      get { return _Session; }
      set { _Session = value; }
    }
    private string _Scene = @"ScenesServer";
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"Scene", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"ScenesServer")]
    public string Scene
    {
      get { return _Scene; }
      set { _Scene = value; }
    }
    private string _Gateway = @"GatewayServer";
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"Gateway", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"GatewayServer")]
    public string Gateway
    {
      get { return _Gateway; }
      set { _Gateway = value; }
    }
    private string _Info = @"InfoServer";
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"Info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"InfoServer")]
    public string Info
    {
      get { return _Info; }
      set { _Info = value; }
    }
    private string _Https = @"HttpsServer";
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"Https", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"HttpsServer")]
    public string Https
    {
      get { return _Https; }
      set { _Https = value; }
    }
    private string _Change = @"ChangeServer";
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"Change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"ChangeServer")]
    public string Change
    {
      get { return _Change; }
      set { _Change = value; }
    }
    private string _User = @"UserServer";
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"User", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"UserServer")]
    public string User
    {
      get { return _User; }
      set { _User = value; }
    }
    private string _Bill = @"BillServer";
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"Bill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"BillServer")]
    public string Bill
    {
      get { return _Bill; }
      set { _Bill = value; }
    }
    private string _Name = @"NameServer";
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"NameServer")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _Monitor = @"MonitorServer";
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"Monitor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"MonitorServer")]
    public string Monitor
    {
      get { return _Monitor; }
      set { _Monitor = value; }
    }
    private string _GmServer = @"GmServer";
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"GmServer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"GmServer")]
    public string GmServer
    {
      get { return _GmServer; }
      set { _GmServer = value; }
    }
    private string _State = @"StateServer";
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"StateServer")]
    public string State
    {
      get { return _State; }
      set { _State = value; }
    }
    private string _Sound = @"SoundServer";
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"Sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"SoundServer")]
    public string Sound
    {
      get { return _Sound; }
      set { _Sound = value; }
    }
    private string _WebGate = @"WebGateServer";
    /// <summary>
    /// From tag 40 on, the numbering skips 41 and 42 and resumes at 43 for Sdk. Reusing a skipped
    /// number later would not clash with any tag in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"WebGate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"WebGateServer")]
    public string WebGate
    {
      get { return _WebGate; }
      set { _WebGate = value; }
    }
    private string _Sdk = @"SdkServer";
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"Sdk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"SdkServer")]
    public string Sdk
    {
      get { return _Sdk; }
      set { _Sdk = value; }
    }
    private string _Logger = @"LoggerServer";
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"Logger", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"LoggerServer")]
    public string Logger
    {
      get { return _Logger; }
      set { _Logger = value; }
    }
    /// <summary>
    /// Uni uses tag 45, the highest in ServerName. A new member needs a tag not already used here
    /// to avoid clashing with existing fields.
    /// </summary>
    private string _Uni = @"UniServer";
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"Uni", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"UniServer")]
    public string Uni
    {
      get { return _Uni; }
      set { _Uni = value; }
    }
    /// <summary>
    /// As in the other classes, this holds unknown fields, so names added by a wider contract
    /// survive a decode and re-encode through this class.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612, CS3021
