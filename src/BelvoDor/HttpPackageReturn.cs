/*
 * Defines protobuf-net message contracts for an HTTP reply envelope, a zone list request, zone
 * selection with its reply, and a platform-token login with its reply. Each class is a plain
 * holder: properties wrap private fields, and ProtoMember attributes bind each property to a wire
 * tag, so tag numbers, not property names or declaration order, decide compatibility between
 * sender and receiver. HttpPackageReturn carries a do string and a BelvoDor.Any payload, and
 * PlatInfo is shared by both login messages. Every class implements IExtensible, so fields whose
 * tags it does not map are held in a per-instance extension object instead of being dropped.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace BelvoDor {
  
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name=@"HttpPackageReturn")]
  [global::System.Serializable]
  public class HttpPackageReturn : global::ProtoBuf.IExtensible {
    private string _do;
    private global::BelvoDor.Any _data;
    private uint _gameid;
    private uint _zoneid;
    private global::BelvoDor.HttpReturnCode _errno;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"do", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string @do {
      get { return _do; }
      set { _do = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::BelvoDor.Any data {
      get { return _data; }
      set { _data = value; }
    }
    /// <summary>
    /// TwosComplement on a uint is a plain varint, so gameid 300 takes two bytes (0xAC 0x02);
    /// IsRequired makes protobuf-net write it even when it is 0, unlike the optional zoneid below.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gameid {
      get { return _gameid; }
      set { _gameid = value; }
    }
    /// <summary>
    /// Optional with DefaultValue 0, so protobuf-net skips writing zoneid when it is 0, and a
    /// reader cannot tell an explicit 0 from an absent field.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint zoneid {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    /// <summary>
    /// Tag 7 follows tag 4, leaving 5 and 6 unmapped in this class; errno is written only when it
    /// differs from HttpReturnCode_Null.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"errno", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::BelvoDor.HttpReturnCode.HttpReturnCode_Null)]
    public global::BelvoDor.HttpReturnCode errno {
      get { return _errno; }
      set { _errno = value; }
    }
    /// <summary>
    /// Holds wire fields whose tags this class does not map; Extensible.GetExtensionObject creates
    /// it lazily only when createIfMissing is true, so they can be written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContractAttribute(Name=@"RequestZoneList")]
  [global::System.Serializable]
  public class RequestZoneList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The field initializer and DefaultValue agree on "", so an empty name is not written and a
    /// message without tag 1 reads back as "" rather than null.
    /// </summary>
    private string _gamename = "";
    private uint _gameid;
    /// <summary>
    /// Readonly and never null because zonelist has no setter: protobuf-net adds decoded ZoneInfo
    /// items to this existing list, so merging into an instance that already holds zones appends
    /// rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::BelvoDor.ZoneInfo> _zonelist = new global::System.Collections.Generic.List<global::BelvoDor.ZoneInfo>();
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"gamename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gamename {
      get { return _gamename; }
      set { _gamename = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gameid {
      get { return _gameid; }
      set { _gameid = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"zonelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::BelvoDor.ZoneInfo> zonelist {
      get { return _zonelist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Maps no fields, so anything received for this message ends up in the extension object.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"RequestSelectZone")]
  [global::System.Serializable]
  public class RequestSelectZone : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContractAttribute(Name=@"RequestSelectZoneReturn")]
  [global::System.Serializable]
  public class RequestSelectZoneReturn : global::ProtoBuf.IExtensible {
    private string _gatewayurl;
    private bool _separatezoneuid;
    private ulong _uid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"gatewayurl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string gatewayurl {
      get { return _gatewayurl; }
      set { _gatewayurl = value; }
    }
    /// <summary>
    /// Written only when true, since false is its declared default.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"separatezoneuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool separatezoneuid {
      get { return _separatezoneuid; }
      set { _separatezoneuid = value; }
    }
    /// <summary>
    /// uid here is a ulong on tag 3, while PlatTokenLoginReturn carries uid as a string on its own
    /// tag 3; the two contracts are separate and nothing converts between them.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong uid {
      get { return _uid; }
      set { _uid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The same PlatInfo type is required here but optional in PlatTokenLoginReturn.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"PlatTokenLogin")]
  [global::System.Serializable]
  public class PlatTokenLogin : global::ProtoBuf.IExtensible {
    private global::BelvoDor.PlatInfo _platinfo;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"platinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::BelvoDor.PlatInfo platinfo {
      get { return _platinfo; }
      set { _platinfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContractAttribute(Name=@"PlatTokenLoginReturn")]
  [global::System.Serializable]
  public class PlatTokenLoginReturn : global::ProtoBuf.IExtensible {
    private global::BelvoDor.PlatInfo _platinfo;
    private string _uid;
    private string _sid;
    private string _unigame_plat_key;
    private string _unigame_plat_login;
    private uint _unigame_plat_login_life;
    private string _timezone_name = "";
    private int _timezone_offset;
    /// <summary>
    /// Optional with DefaultValue(null), so a null platinfo is simply not written; tag 2 is
    /// unmapped, and numbering continues at 3 for uid.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"platinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::BelvoDor.PlatInfo platinfo {
      get { return _platinfo; }
      set { _platinfo = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uid {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sid {
      get { return _sid; }
      set { _sid = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"unigame_plat_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string unigame_plat_key {
      get { return _unigame_plat_key; }
      set { _unigame_plat_key = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"unigame_plat_login", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string unigame_plat_login {
      get { return _unigame_plat_login; }
      set { _unigame_plat_login = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"unigame_plat_login_life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint unigame_plat_login_life {
      get { return _unigame_plat_login_life; }
      set { _unigame_plat_login_life = value; }
    }
    /// <summary>
    /// Shares the "" initializer and default pattern of gamename, so an absent name reads back as
    /// an empty string.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"timezone_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string timezone_name {
      get { return _timezone_name; }
      set { _timezone_name = value; }
    }
    /// <summary>
    /// A negative int with TwosComplement is sign-extended to 64 bits, so -1 encodes as nine 0xFF
    /// bytes then 0x01, while small positive offsets take one or two bytes; IsRequired means an
    /// offset of 0 is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"timezone_offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timezone_offset {
      get { return _timezone_offset; }
      set { _timezone_offset = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion
  
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
