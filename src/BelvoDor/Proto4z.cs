/*
 * Defines the protocol-buffer message contracts that protobuf-net reads and writes for server
 * identity, push notifications and an SDK exchange covering startup, platform lists and platform
 * login. Each class is a plain property bag whose ProtoMember tag numbers, not member order or
 * names, fix the wire layout, so a tag must not be renumbered or reused once peers depend on it.
 * Optional members carry a DefaultValue equal to their initializer, which lets the serializer skip
 * them while unchanged, whereas required members are written regardless. Larger messages nest
 * smaller ones: a login request wraps PlatBaseData, and the platform-list reply holds GamePlatList
 * entries that each hold SdkPlatInfo items. The nested Param enums in Push and Sdk attach a number
 * to each message name in those groups.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using pb = global::ProtoBuf;
namespace BelvoDor
{
  /// <summary>
  /// Carries identifying and status numbers for one server as fifteen optional unsigned fields
  /// tagged 1 through 15. Because no tag exceeds 15, each field key fits in one byte on the wire,
  /// and any field still at zero is left out entirely, so a freshly constructed instance serializes
  /// to an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ServerInfo")]
  public class ServerInfo : pb::IExtensible
  {
    /// <summary>
    /// Backing fields start at default(uint), which is zero, matching the DefaultValue attribute
    /// below; the two must stay equal, or a value equal to the attribute would be skipped on write
    /// and then read back as the initializer instead.
    /// </summary>
    private uint _zoneid = default(uint);
    /// <summary>
    /// TwosComplement on a uint selects plain varint encoding: zoneid 300 is written as key byte
    /// 0x08 (tag 1 shifted left three bits, wire type 0) followed by 0xAC 0x02, low seven bits
    /// first, with the high bit marking that another byte follows.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint zoneid
    {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    private uint _serverid = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"serverid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint serverid
    {
      get { return _serverid; }
      set { _serverid = value; }
    }
    private uint _servertype = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"servertype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint servertype
    {
      get { return _servertype; }
      set { _servertype = value; }
    }
    private uint _protocol = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"protocol", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint protocol
    {
      get { return _protocol; }
      set { _protocol = value; }
    }
    private uint _buildtime = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"buildtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buildtime
    {
      get { return _buildtime; }
      set { _buildtime = value; }
    }
    private uint _svnversion = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"svnversion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint svnversion
    {
      get { return _svnversion; }
      set { _svnversion = value; }
    }
    private uint _data1 = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"data1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint data1
    {
      get { return _data1; }
      set { _data1 = value; }
    }
    private uint _funcion = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"funcion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint funcion
    {
      get { return _funcion; }
      set { _funcion = value; }
    }
    /// <summary>
    /// The four reserve fields at tags 9 to 12 follow the same rule as the rest: while left at zero
    /// they cost nothing on the wire, so filling them later does not change the layout for peers
    /// that ignore them.
    /// </summary>
    private uint _reserve0 = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"reserve0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reserve0
    {
      get { return _reserve0; }
      set { _reserve0 = value; }
    }
    private uint _reserve1 = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"reserve1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reserve1
    {
      get { return _reserve1; }
      set { _reserve1 = value; }
    }
    private uint _reserve2 = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"reserve2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reserve2
    {
      get { return _reserve2; }
      set { _reserve2 = value; }
    }
    private uint _reserve3 = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"reserve3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reserve3
    {
      get { return _reserve3; }
      set { _reserve3 = value; }
    }
    /// <summary>
    /// Held as a single 32-bit unsigned number with no address parsing here; values at or above
    /// 2^28 take the full five varint bytes.
    /// </summary>
    private uint _serverip = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"serverip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint serverip
    {
      get { return _serverip; }
      set { _serverip = value; }
    }
    private uint _usernum = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"usernum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint usernum
    {
      get { return _usernum; }
      set { _usernum = value; }
    }
    /// <summary>
    /// Tag 15 is the last tag whose key still fits in one byte, since (15 &lt;&lt; 3) | 0 is 120; a
    /// sixteenth field would need a two-byte key.
    /// </summary>
    private uint _time = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so they survive a
    /// read-then-write round trip; it stays null until the serializer first asks for it with
    /// createIfMissing set.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation that delegates to Extensible.GetExtensionObject, which
    /// creates the store through the ref parameter only when the field is null and createIfMissing
    /// is true, and otherwise returns the current field, possibly null.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no serializable members and therefore encodes as an empty message; its role here is
  /// to scope the Param enum that numbers the push message types below.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Push")]
  public class Push : pb::IExtensible
  {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      /// <summary>
      /// Values 1 to 7 each share their name with a push message class declared below, so a number
      /// can be paired with the class it names; the ProtoEnum Value and the C# constant hold the
      /// same number and must be changed together, because only the number is encoded.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"Param")]
      public enum Param
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"ClientInstallFinishPushEvtarel_C", Value=1)]
        ClientInstallFinishPushEvtarel_C = 1,
              
        [global::ProtoBuf.ProtoEnum(Name=@"ClientUninstallPushEvtarel_C", Value=2)]
        ClientUninstallPushEvtarel_C = 2,
              
        [global::ProtoBuf.ProtoEnum(Name=@"ClientStartPushEvtarel_C", Value=3)]
        ClientStartPushEvtarel_C = 3,
              
        [global::ProtoBuf.ProtoEnum(Name=@"ClientExitPushEvtarel_C", Value=4)]
        ClientExitPushEvtarel_C = 4,
              
        [global::ProtoBuf.ProtoEnum(Name=@"ServiceStartPushEvtarel_C", Value=5)]
        ServiceStartPushEvtarel_C = 5,
              
        [global::ProtoBuf.ProtoEnum(Name=@"ServiceExitPushEvtarel_C", Value=6)]
        ServiceExitPushEvtarel_C = 6,
              
        [global::ProtoBuf.ProtoEnum(Name=@"NotifyMessagePushEvtarel_S", Value=7)]
        NotifyMessagePushEvtarel_S = 7
      }
  
  }
  
  /// <summary>
  /// Carries one optional string; an unset mid stays the empty string and is not written, so a
  /// receiver sees an absent field and an empty one alike.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientInstallFinishPushEvtarel_C")]
  public class ClientInstallFinishPushEvtarel_C : pb::IExtensible
  {
    /// <summary>
    /// Initialised to the empty string rather than null, so code reading a message that omitted the
    /// field still gets a usable string.
    /// </summary>
    private string _mid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// This class and the four after it have no fields; each serializes to zero bytes unless its
  /// extension store has captured unknown fields, so their encoded bodies cannot be told apart from
  /// one another.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientUninstallPushEvtarel_C")]
  public class ClientUninstallPushEvtarel_C : pb::IExtensible
  {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientStartPushEvtarel_C")]
  public class ClientStartPushEvtarel_C : pb::IExtensible
  {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientExitPushEvtarel_C")]
  public class ClientExitPushEvtarel_C : pb::IExtensible
  {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ServiceStartPushEvtarel_C")]
  public class ServiceStartPushEvtarel_C : pb::IExtensible
  {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ServiceExitPushEvtarel_C")]
  public class ServiceExitPushEvtarel_C : pb::IExtensible
  {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a numeric type code with free text; both are optional, so a message with type 0 and
  /// empty info encodes to nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyMessagePushEvtarel_S")]
  public class NotifyMessagePushEvtarel_S : pb::IExtensible
  {
    /// <summary>
    /// Same varint encoding as the server fields; a type above 127 needs a second byte.
    /// </summary>
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// DataFormat.Default on a string means a length-delimited UTF-8 field: key byte 0x12 (tag 2,
    /// wire type 2), then the byte length as a varint, then the bytes themselves.
    /// </summary>
    private string _info = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string info
    {
      get { return _info; }
      set { _info = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Like Push, holds no data of its own and serves only to scope the Param enum for the SDK
  /// message group.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sdk")]
  public class Sdk : pb::IExtensible
  {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      /// <summary>
      /// Numbers 1 to 26 name SDK messages, several of which match classes declared below; only the
      /// number of a value is encoded, so changing a Value here changes what peers read even when
      /// the name stays the same.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"Param")]
      public enum Param
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"StartUpGameRequestSdkEvtarel_C", Value=1)]
        StartUpGameRequestSdkEvtarel_C = 1,
              
        [global::ProtoBuf.ProtoEnum(Name=@"StartUpGameReturnSdkEvtarel_S", Value=2)]
        StartUpGameReturnSdkEvtarel_S = 2,
              
        [global::ProtoBuf.ProtoEnum(Name=@"SupportGamePlatListSdkEvtarel_S", Value=3)]
        SupportGamePlatListSdkEvtarel_S = 3,
              
        [global::ProtoBuf.ProtoEnum(Name=@"UserLoginPlatRequestSdkEvtarel_C", Value=4)]
        UserLoginPlatRequestSdkEvtarel_C = 4,
              
        [global::ProtoBuf.ProtoEnum(Name=@"UserLoginPlatReturnSdkEvtarel_S", Value=5)]
        UserLoginPlatReturnSdkEvtarel_S = 5,
              
        [global::ProtoBuf.ProtoEnum(Name=@"CreatePlatOrderRequestSdkEvtarel_C", Value=6)]
        CreatePlatOrderRequestSdkEvtarel_C = 6,
              
        [global::ProtoBuf.ProtoEnum(Name=@"CreatePlatOrderReturnSdkEvtarel_S", Value=7)]
        CreatePlatOrderReturnSdkEvtarel_S = 7,
              
        [global::ProtoBuf.ProtoEnum(Name=@"NotifyRechargeRequestSdkEvtarel_S", Value=8)]
        NotifyRechargeRequestSdkEvtarel_S = 8,
              
        [global::ProtoBuf.ProtoEnum(Name=@"NotifyRechargeReturnSdkEvtarel_C", Value=9)]
        NotifyRechargeReturnSdkEvtarel_C = 9,
              
        [global::ProtoBuf.ProtoEnum(Name=@"RechargeQueryRequestIOSSdkEvtarel_C", Value=10)]
        RechargeQueryRequestIOSSdkEvtarel_C = 10,
              
        [global::ProtoBuf.ProtoEnum(Name=@"RequestQueryPlatPointSdkEvtarel_C", Value=11)]
        RequestQueryPlatPointSdkEvtarel_C = 11,
              
        [global::ProtoBuf.ProtoEnum(Name=@"ReturnQueryPlatPointSdkEvtarel_S", Value=12)]
        ReturnQueryPlatPointSdkEvtarel_S = 12,
              
        [global::ProtoBuf.ProtoEnum(Name=@"RequestRedeemPlatPointSdkEvtarel_C", Value=13)]
        RequestRedeemPlatPointSdkEvtarel_C = 13,
              
        [global::ProtoBuf.ProtoEnum(Name=@"ReturnRedeemPlatPointSdkEvtarel_S", Value=14)]
        ReturnRedeemPlatPointSdkEvtarel_S = 14,
              
        [global::ProtoBuf.ProtoEnum(Name=@"ReturnErrorCodeSdkEvtarel_S", Value=15)]
        ReturnErrorCodeSdkEvtarel_S = 15,
              
        [global::ProtoBuf.ProtoEnum(Name=@"RequestBindAccountSdkEvtarel_CS", Value=16)]
        RequestBindAccountSdkEvtarel_CS = 16,
              
        [global::ProtoBuf.ProtoEnum(Name=@"RequestBindPlatInfoSdkEvtarel_CS", Value=17)]
        RequestBindPlatInfoSdkEvtarel_CS = 17,
              
        [global::ProtoBuf.ProtoEnum(Name=@"RequestAccidByPlatinfoSdkEvtarel_CS", Value=18)]
        RequestAccidByPlatinfoSdkEvtarel_CS = 18,
              
        [global::ProtoBuf.ProtoEnum(Name=@"RequestRedeemBackPlatPointSdkEvtarel_C", Value=19)]
        RequestRedeemBackPlatPointSdkEvtarel_C = 19,
              
        [global::ProtoBuf.ProtoEnum(Name=@"ReturnRedeemBackPlatPointSdkEvtarel_S", Value=20)]
        ReturnRedeemBackPlatPointSdkEvtarel_S = 20,
              
        [global::ProtoBuf.ProtoEnum(Name=@"RequestUnbindAccountSdkEvtarel_CS", Value=21)]
        RequestUnbindAccountSdkEvtarel_CS = 21,
              
        [global::ProtoBuf.ProtoEnum(Name=@"NotifyTapJoyRequestSdkEvtarel_S", Value=22)]
        NotifyTapJoyRequestSdkEvtarel_S = 22,
              
        [global::ProtoBuf.ProtoEnum(Name=@"PushMsgRequestSdkEvtarel_C", Value=23)]
        PushMsgRequestSdkEvtarel_C = 23,
              
        [global::ProtoBuf.ProtoEnum(Name=@"PushMsgReturnSdkEvtarel_S", Value=24)]
        PushMsgReturnSdkEvtarel_S = 24,
              
        [global::ProtoBuf.ProtoEnum(Name=@"BindAccountPhoneSdkEvtarel_CS", Value=25)]
        BindAccountPhoneSdkEvtarel_CS = 25,
              
        [global::ProtoBuf.ProtoEnum(Name=@"RequestMobileRegistRandCodeSdkEvtarel_CS", Value=26)]
        RequestMobileRegistRandCodeSdkEvtarel_CS = 26
      }
  
  }
  
  /// <summary>
  /// Startup request carrying a mandatory key plus an optional version and three optional strings
  /// named for compression and encryption settings; this class only holds those strings and applies
  /// none of them itself.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartUpGameRequestSdkEvtarel_C")]
  public class StartUpGameRequestSdkEvtarel_C : pb::IExtensible
  {
    /// <summary>
    /// No initializer and no DefaultValue, so key is null until assigned, and because IsRequired is
    /// true the serializer never skips it as a default the way it skips the optional strings.
    /// </summary>
    private string _key;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// Zero is both the initializer and the default, so a version of 0 is not sent and a receiver
    /// cannot tell it from an absent version.
    /// </summary>
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    private string _compress = "";
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"compress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string compress
    {
      get { return _compress; }
      set { _compress = value; }
    }
    private string _encrypt = "";
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"encrypt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string encrypt
    {
      get { return _encrypt; }
      set { _encrypt = value; }
    }
    private string _encryptkey = "";
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"encryptkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string encryptkey
    {
      get { return _encryptkey; }
      set { _encryptkey = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply to the startup request: ret is required and so written even when false, giving the
  /// receiver an explicit result, while retdesc is optional text dropped when empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartUpGameReturnSdkEvtarel_S")]
  public class StartUpGameReturnSdkEvtarel_S : pb::IExtensible
  {
    /// <summary>
    /// A bool with DataFormat.Default encodes as a varint of 0 or 1 under key byte 0x08, two bytes
    /// in total.
    /// </summary>
    private bool _ret;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private string _retdesc = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string retdesc
    {
      get { return _retdesc; }
      set { _retdesc = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Describes one platform by id and name. Tags jump from 1 to 5; the gap costs nothing on the
  /// wire, and any fields tagged 2 to 4 arriving from a peer land in the extension store rather
  /// than being lost.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SdkPlatInfo")]
  public class SdkPlatInfo : pb::IExtensible
  {
    /// <summary>
    /// Varint under key byte 0x08; platid 0 equals the default and is left out.
    /// </summary>
    private uint _platid = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"platid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint platid
    {
      get { return _platid; }
      set { _platid = value; }
    }
    private string _platname = "";
    /// <summary>
    /// Tag 5 with wire type 2 gives key byte 0x2A; this number must stay as is, and any new field
    /// can take a free tag such as 2, 3 or 4.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"platname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string platname
    {
      get { return _platname; }
      set { _platname = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Groups one game zone with the platforms offered for it; the zone is a required nested message
  /// written length-prefixed, and the platform list is a repeated field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GamePlatList")]
  public class GamePlatList : pb::IExtensible
  {
    /// <summary>
    /// No initializer, so the zone is null until set; unlike the optional gamezone in PlatBaseData,
    /// it is marked IsRequired and has no null default.
    /// </summary>
    private GameZoneInfo _gamezone;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"gamezone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GameZoneInfo gamezone
    {
      get { return _gamezone; }
      set { _gamezone = value; }
    }
    /// <summary>
    /// The list is created once and exposed only through a getter, so callers add to it instead of
    /// replacing it; protobuf-net appends each repeated entry to this existing list, so merging
    /// into an instance that already has items adds to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SdkPlatInfo> _Platinfo = new global::System.Collections.Generic.List<SdkPlatInfo>();
    /// <summary>
    /// Each SdkPlatInfo is written as its own tag-2 entry, one per item, so an empty list produces
    /// no bytes at all.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"Platinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SdkPlatInfo> Platinfo
    {
      get { return _Platinfo; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Top-level reply carrying each supported zone-and-platform pairing as repeated GamePlatList
  /// entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SupportGamePlatListSdkEvtarel_S")]
  public class SupportGamePlatListSdkEvtarel_S : pb::IExtensible
  {
    /// <summary>
    /// Same pre-created, getter-only list as GamePlatList.Platinfo, so a reply with no zones still
    /// exposes a non-null, empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GamePlatList> _list = new global::System.Collections.Generic.List<GamePlatList>();
    /// <summary>
    /// IsRequired is left unset here; for a repeated member that simply means zero entries is a
    /// valid message.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GamePlatList> list
    {
      get { return _list; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Platform account context used by the login request: sixteen optional members tagged 1 to 16,
  /// covering zone, account and platform ids, session and device strings. Each member defaults to
  /// zero, an empty string or null, so only the values a caller fills in reach the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlatBaseData")]
  public class PlatBaseData : pb::IExtensible
  {
    /// <summary>
    /// The nested zone is optional with a null default; a null zone is skipped, and a present one
    /// is written as a length-prefixed sub-message under tag 1.
    /// </summary>
    private GameZoneInfo _gamezone = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"gamezone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameZoneInfo gamezone
    {
      get { return _gamezone; }
      set { _gamezone = value; }
    }
    /// <summary>
    /// A ulong with TwosComplement is a plain varint of up to ten bytes: an account id of 1 costs
    /// two bytes including the key, while values at or above 2^63 need all ten.
    /// </summary>
    private ulong _myaccid = default(ulong);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"myaccid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong myaccid
    {
      get { return _myaccid; }
      set { _myaccid = value; }
    }
    private uint _platid = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"platid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint platid
    {
      get { return _platid; }
      set { _platid = value; }
    }
    private uint _subplatid = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"subplatid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint subplatid
    {
      get { return _subplatid; }
      set { _subplatid = value; }
    }
    private string _plataccount = "";
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"plataccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string plataccount
    {
      get { return _plataccount; }
      set { _plataccount = value; }
    }
    private string _session = "";
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"session", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string session
    {
      get { return _session; }
      set { _session = value; }
    }
    private string _extdata = "";
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"extdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string extdata
    {
      get { return _extdata; }
      set { _extdata = value; }
    }
    private string _extdata1 = "";
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"extdata1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string extdata1
    {
      get { return _extdata1; }
      set { _extdata1 = value; }
    }
    private string _oldplataccount = "";
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"oldplataccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string oldplataccount
    {
      get { return _oldplataccount; }
      set { _oldplataccount = value; }
    }
    private string _nickname = "";
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private string _faceurl = "";
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"faceurl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string faceurl
    {
      get { return _faceurl; }
      set { _faceurl = value; }
    }
    private ulong _sdkserverid = default(ulong);
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"sdkserverid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong sdkserverid
    {
      get { return _sdkserverid; }
      set { _sdkserverid = value; }
    }
    private uint _oldplatid = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"oldplatid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint oldplatid
    {
      get { return _oldplatid; }
      set { _oldplatid = value; }
    }
    private uint _clienttype = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"clienttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint clienttype
    {
      get { return _clienttype; }
      set { _clienttype = value; }
    }
    private string _imei = "";
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"imei", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string imei
    {
      get { return _imei; }
      set { _imei = value; }
    }
    private string _osname = "";
    /// <summary>
    /// osname is tag 16, the first tag in this class whose key no longer fits in one byte: (16
    /// &lt;&lt; 3) | 2 is 130, encoded as the two varint bytes 0x82 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"osname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string osname
    {
      get { return _osname; }
      set { _osname = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Login request wrapping a required PlatBaseData together with an optional numeric sessiontype.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserLoginPlatRequestSdkEvtarel_C")]
  public class UserLoginPlatRequestSdkEvtarel_C : pb::IExtensible
  {
    /// <summary>
    /// Required, so a non-null data is written even when every inner member is at its default; in
    /// that case it encodes as tag 1 with a zero length, the bytes 0x0A 0x00.
    /// </summary>
    private PlatBaseData _data;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PlatBaseData data
    {
      get { return _data; }
      set { _data = value; }
    }
    /// <summary>
    /// Zero is not sent, so a receiver treats sessiontype 0 and a missing sessiontype alike.
    /// </summary>
    private uint _sessiontype = default(uint);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"sessiontype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sessiontype
    {
      get { return _sessiontype; }
      set { _sessiontype = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
