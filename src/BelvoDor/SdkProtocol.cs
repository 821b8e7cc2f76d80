/*
 * Declares protobuf-net message contracts for exchanges that carry a PlatBaseData header, mostly
 * with a numeric ret code and often a retdesc text: point redemption and its reversal, error
 * replies, account and platform binding, push messages and phone code requests. HttpPackage is an
 * outer envelope that pairs a string command with an opaque Any payload and routing numbers. Each
 * class is a plain property bag; protobuf-net reads and writes it by the field numbers in the
 * ProtoMember attributes, so those numbers must stay in step with the peer. Every class keeps
 * fields it does not know in its own extension object, so newer peers' fields survive a
 * read-and-write pass.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using BelvoDor;
namespace BelvoDor
{
    /// <summary>
    /// Reply to a point redemption in which every field except retdesc is marked required, so
    /// fields 1 to 6 are written even when they hold zero or empty values.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReturnRedeemPlatPointSdkEvtarel_S")]
    public class ReturnRedeemPlatPointSdkEvtarel_S : IExtensible
    {
        public ReturnRedeemPlatPointSdkEvtarel_S() {}
        
        /// <summary>
        /// Has no initializer, so a new instance holds null here until it is set, even though field
        /// 1 is marked required.
        /// </summary>
        private PlatBaseData _data;
        [ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        /// <summary>
        /// Required and with no initializer, so it starts as null rather than empty; fill it in
        /// before serializing.
        /// </summary>
        private string _gameorder;
        [ProtoMember(2, IsRequired = true, Name=@"gameorder", DataFormat = DataFormat.Default)]
        public string gameorder
        {
          get { return _gameorder; }
          set { _gameorder = value; }
        }
        private uint _goodid;
        /// <summary>
        /// Written as a plain varint after the tag byte 0x18 (field 3, wire type 0); for example
        /// goodid 300 becomes the bytes 0xAC 0x02.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"goodid", DataFormat = DataFormat.TwosComplement)]
        public uint goodid
        {
          get { return _goodid; }
          set { _goodid = value; }
        }
        private float _money;
        /// <summary>
        /// FixedSize gives wire type 5, a 4-byte little-endian float after the tag byte 0x25, so
        /// 1.5f takes five bytes in all regardless of its size.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"money", DataFormat = DataFormat.FixedSize)]
        public float money
        {
          get { return _money; }
          set { _money = value; }
        }
        private ulong _balance;
        /// <summary>
        /// A ulong varint carries seven value bits per byte, so a balance of 4294967296 (2^32)
        /// needs five bytes and the largest values need ten.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"balance", DataFormat = DataFormat.TwosComplement)]
        public ulong balance
        {
          get { return _balance; }
          set { _balance = value; }
        }
        private uint _ret;
        /// <summary>
        /// Because the field is required it is written even when ret is 0, so a reader can tell a
        /// zero code from an absent one here, unlike in the messages where ret is optional.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        public uint ret
        {
          get { return _ret; }
          set { _ret = value; }
        }
        /// <summary>
        /// Starts as empty, and because it matches the DefaultValue of "" an empty text is left off
        /// the wire; a reader that gets no field 7 sees "" rather than null.
        /// </summary>
        private string _retdesc = string.Empty;
        [ProtoMember(7, IsRequired = false, Name=@"retdesc", DataFormat = DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
          get { return _retdesc; }
          set { _retdesc = value; }
        }
        /// <summary>
        /// Holds fields with numbers this class does not declare; it is created lazily only when
        /// the protobuf-net call asks with createIfMissing true, and it is written back out on the
        /// next serialize.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request to reverse a redemption, in which only data is required; every other field is
    /// optional and is omitted when it still equals its declared default.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RequestRedeemBackPlatPointSdkEvtarel_C")]
    public class RequestRedeemBackPlatPointSdkEvtarel_C : IExtensible
    {
        public RequestRedeemBackPlatPointSdkEvtarel_C() {}
        
        private PlatBaseData _data;
        [ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        private string _gameorder = string.Empty;
        [ProtoMember(2, IsRequired = false, Name=@"gameorder", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gameorder
        {
          get { return _gameorder; }
          set { _gameorder = value; }
        }
        /// <summary>
        /// A point of 0 equals the DefaultValue and is not written, so the receiver cannot tell a
        /// zero point from a request that leaves the field out.
        /// </summary>
        private uint _point = default(uint);
        [ProtoMember(3, IsRequired = false, Name=@"point", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint point
        {
          get { return _point; }
          set { _point = value; }
        }
        /// <summary>
        /// Optional like point: 0.0f is omitted, while any other value costs five bytes, the tag
        /// 0x25 followed by a 4-byte float.
        /// </summary>
        private float _money = default(float);
        [ProtoMember(4, IsRequired = false, Name=@"money", DataFormat = DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float money
        {
          get { return _money; }
          set { _money = value; }
        }
        /// <summary>
        /// Free-form text carried through unchanged; an empty string is dropped on the wire and
        /// reads back as "", never null.
        /// </summary>
        private string _extdata = string.Empty;
        [ProtoMember(5, IsRequired = false, Name=@"extdata", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extdata
        {
          get { return _extdata; }
          set { _extdata = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to a reversal, which uses different field numbers from
    /// ReturnRedeemPlatPointSdkEvtarel_S: balance is field 3 and ret field 5 here, so the two
    /// replies cannot be decoded with each other's class.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReturnRedeemBackPlatPointSdkEvtarel_S")]
    public class ReturnRedeemBackPlatPointSdkEvtarel_S : IExtensible
    {
        public ReturnRedeemBackPlatPointSdkEvtarel_S() {}
        
        private PlatBaseData _data;
        [ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        private string _gameorder;
        [ProtoMember(2, IsRequired = true, Name=@"gameorder", DataFormat = DataFormat.Default)]
        public string gameorder
        {
          get { return _gameorder; }
          set { _gameorder = value; }
        }
        private ulong _balance;
        [ProtoMember(3, IsRequired = true, Name=@"balance", DataFormat = DataFormat.TwosComplement)]
        public ulong balance
        {
          get { return _balance; }
          set { _balance = value; }
        }
        /// <summary>
        /// Unlike the other fields of this reply, money is optional, so a money of 0.0f does not
        /// appear on the wire and reads back as 0.0f.
        /// </summary>
        private float _money = default(float);
        [ProtoMember(4, IsRequired = false, Name=@"money", DataFormat = DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float money
        {
          get { return _money; }
          set { _money = value; }
        }
        /// <summary>
        /// Required, so a ret of 0 is still written; this and retdesc are the reply's result
        /// indicators.
        /// </summary>
        private uint _ret;
        [ProtoMember(5, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        public uint ret
        {
          get { return _ret; }
          set { _ret = value; }
        }
        private string _retdesc = string.Empty;
        [ProtoMember(6, IsRequired = false, Name=@"retdesc", DataFormat = DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
          get { return _retdesc; }
          set { _retdesc = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Generic error reply in which all three fields are optional; a message with a null data, ret
    /// 0 and empty retdesc serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReturnErrorCodeSdkEvtarel_S")]
    public class ReturnErrorCodeSdkEvtarel_S : IExtensible
    {
        public ReturnErrorCodeSdkEvtarel_S() {}
        
        /// <summary>
        /// The explicit null initializer and DefaultValue(null) mean a missing field 1 leaves data
        /// as null after reading, so readers must check it.
        /// </summary>
        private PlatBaseData _data = null;
        [ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        /// <summary>
        /// A ret of 0 is not written, so a reader cannot tell a ret of 0 from an absent field; any
        /// nonzero code is a single varint.
        /// </summary>
        private uint _ret = default(uint);
        [ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret
        {
          get { return _ret; }
          set { _ret = value; }
        }
        private string _retdesc = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"retdesc", DataFormat = DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
          get { return _retdesc; }
          set { _retdesc = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries just a header and a ret code, both optional, so the same class can hold either
    /// direction of the exchange with ret left at 0 when unused.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RequestBindAccountSdkEvtarel_CS")]
    public class RequestBindAccountSdkEvtarel_CS : IExtensible
    {
        public RequestBindAccountSdkEvtarel_CS() {}
        
        private PlatBaseData _data = null;
        [ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        private uint _ret = default(uint);
        [ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret
        {
          get { return _ret; }
          set { _ret = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Plain record nested inside RequestBindPlatInfoSdkEvtarel_CS; all three fields are optional
    /// and drop out when they hold 0 or "".
    /// </summary>
    [Serializable, ProtoContract(Name=@"PlatAccountInfo")]
    public class PlatAccountInfo : IExtensible
    {
        public PlatAccountInfo() {}
        
        /// <summary>
        /// A platid of 0 equals the default and is omitted, so 0 cannot be sent as a distinct value
        /// of this field.
        /// </summary>
        private uint _platid = default(uint);
        [ProtoMember(1, IsRequired = false, Name=@"platid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint platid
        {
          get { return _platid; }
          set { _platid = value; }
        }
        private string _plataccount = string.Empty;
        [ProtoMember(2, IsRequired = false, Name=@"plataccount", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string plataccount
        {
          get { return _plataccount; }
          set { _plataccount = value; }
        }
        private string _platname = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"platname", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platname
        {
          get { return _platname; }
          set { _platname = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Binding message whose bindplat list can hold any number of PlatAccountInfo entries,
    /// including none.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RequestBindPlatInfoSdkEvtarel_CS")]
    public class RequestBindPlatInfoSdkEvtarel_CS : IExtensible
    {
        public RequestBindPlatInfoSdkEvtarel_CS() {}
        
        private PlatBaseData _data = null;
        [ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        /// <summary>
        /// The list is readonly with only a getter, so callers add entries to it rather than
        /// replace it, and protobuf-net fills it by adding one item for each repeated field 2 it
        /// reads; an empty list writes nothing.
        /// </summary>
        private readonly List<PlatAccountInfo> _bindplat = new List<PlatAccountInfo>();
        [ProtoMember(2, Name=@"bindplat", DataFormat = DataFormat.Default)]
        public List<PlatAccountInfo> bindplat
        {
          get { return _bindplat; }
        }
      
        private uint _ret = default(uint);
        [ProtoMember(3, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret
        {
          get { return _ret; }
          set { _ret = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"RequestAccidByPlatinfoSdkEvtarel_CS")]
    public class RequestAccidByPlatinfoSdkEvtarel_CS : IExtensible
    {
        public RequestAccidByPlatinfoSdkEvtarel_CS() {}
        
        private PlatBaseData _data = null;
        [ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        /// <summary>
        /// Each element is written as its own length-prefixed field 2 entry in list order, and
        /// reading appends entries in the order they arrive, so order survives a round trip.
        /// </summary>
        private readonly List<PlatBaseData> _reqdata = new List<PlatBaseData>();
        [ProtoMember(2, Name=@"reqdata", DataFormat = DataFormat.Default)]
        public List<PlatBaseData> reqdata
        {
          get { return _reqdata; }
        }
      
        private uint _ret = default(uint);
        [ProtoMember(3, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret
        {
          get { return _ret; }
          set { _ret = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as RequestBindAccountSdkEvtarel_CS, both fields optional, but its own contract
    /// name keeps it a separate message type.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RequestUnbindAccountSdkEvtarel_CS")]
    public class RequestUnbindAccountSdkEvtarel_CS : IExtensible
    {
        public RequestUnbindAccountSdkEvtarel_CS() {}
        
        private PlatBaseData _data = null;
        [ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        private uint _ret = default(uint);
        [ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret
        {
          get { return _ret; }
          set { _ret = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Notification carrying a signed point value, a placement number and free text, all optional
    /// after the header.
    /// </summary>
    [Serializable, ProtoContract(Name=@"NotifyTapJoyRequestSdkEvtarel_S")]
    public class NotifyTapJoyRequestSdkEvtarel_S : IExtensible
    {
        public NotifyTapJoyRequestSdkEvtarel_S() {}
        
        private PlatBaseData _data = null;
        [ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        /// <summary>
        /// Declared as int with TwosComplement rather than ZigZag, so small values like 5 take one
        /// byte but any negative value, even -1, is sign-extended to a 10-byte varint.
        /// </summary>
        private int _point = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"point", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int point
        {
          get { return _point; }
          set { _point = value; }
        }
        /// <summary>
        /// Omitted when 0, like the other unsigned optional fields in these classes.
        /// </summary>
        private uint _placement = default(uint);
        [ProtoMember(3, IsRequired = false, Name=@"placement", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint placement
        {
          get { return _placement; }
          set { _placement = value; }
        }
        private string _extdata = string.Empty;
        [ProtoMember(4, IsRequired = false, Name=@"extdata", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extdata
        {
          get { return _extdata; }
          set { _extdata = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Push request in which one message id, title, message text and extdata go with a list of
    /// target tokens.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PushMsgRequestSdkEvtarel_C")]
    public class PushMsgRequestSdkEvtarel_C : IExtensible
    {
        public PushMsgRequestSdkEvtarel_C() {}
        
        private PlatBaseData _data = null;
        [ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        private uint _msgid = default(uint);
        [ProtoMember(2, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint msgid
        {
          get { return _msgid; }
          set { _msgid = value; }
        }
        /// <summary>
        /// Each token is written as a separate field 3 string; an empty list produces no field 3 at
        /// all, and reading adds the received tokens to this list.
        /// </summary>
        private readonly List<string> _tokens = new List<string>();
        [ProtoMember(3, Name=@"tokens", DataFormat = DataFormat.Default)]
        public List<string> tokens
        {
          get { return _tokens; }
        }
      
        private string _title = string.Empty;
        [ProtoMember(4, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string title
        {
          get { return _title; }
          set { _title = value; }
        }
        private string _message = string.Empty;
        [ProtoMember(5, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string message
        {
          get { return _message; }
          set { _message = value; }
        }
        private string _extdata = string.Empty;
        [ProtoMember(6, IsRequired = false, Name=@"extdata", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extdata
        {
          get { return _extdata; }
          set { _extdata = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to PushMsgRequestSdkEvtarel_C that repeats its msgid field number 2, so a caller can
    /// match the reply to the request by that id.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PushMsgReturnSdkEvtarel_S")]
    public class PushMsgReturnSdkEvtarel_S : IExtensible
    {
        public PushMsgReturnSdkEvtarel_S() {}
        
        private PlatBaseData _data = null;
        [ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        /// <summary>
        /// Omitted when 0, so a msgid of 0 cannot be told apart from no msgid on the reading side.
        /// </summary>
        private uint _msgid = default(uint);
        [ProtoMember(2, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint msgid
        {
          get { return _msgid; }
          set { _msgid = value; }
        }
        private uint _ret = default(uint);
        [ProtoMember(3, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret
        {
          get { return _ret; }
          set { _ret = value; }
        }
        private string _retdesc = string.Empty;
        [ProtoMember(4, IsRequired = false, Name=@"retdesc", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
          get { return _retdesc; }
          set { _retdesc = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Phone binding message in which data and phone are required while the code and the ret and
    /// retdesc result fields are optional.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BindAccountPhoneSdkEvtarel_CS")]
    public class BindAccountPhoneSdkEvtarel_CS : IExtensible
    {
        public BindAccountPhoneSdkEvtarel_CS() {}
        
        private PlatBaseData _data;
        [ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        /// <summary>
        /// Required with no initializer, so it stays null until set; unlike the optional strings
        /// below it does not start as "".
        /// </summary>
        private string _phone;
        [ProtoMember(2, IsRequired = true, Name=@"phone", DataFormat = DataFormat.Default)]
        public string phone
        {
          get { return _phone; }
          set { _phone = value; }
        }
        /// <summary>
        /// Empty by default and omitted when empty, so a message without a code simply has no field
        /// 3.
        /// </summary>
        private string _code = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"code", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string code
        {
          get { return _code; }
          set { _code = value; }
        }
        private uint _ret = default(uint);
        [ProtoMember(4, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret
        {
          get { return _ret; }
          set { _ret = value; }
        }
        private string _retdesc = string.Empty;
        [ProtoMember(5, IsRequired = false, Name=@"retdesc", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
          get { return _retdesc; }
          set { _retdesc = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Phone code request whose header is required and whose other fields are optional and dropped
    /// at their zero or empty defaults.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RequestMobileRegistRandCodeSdkEvtarel_CS")]
    public class RequestMobileRegistRandCodeSdkEvtarel_CS : IExtensible
    {
        public RequestMobileRegistRandCodeSdkEvtarel_CS() {}
        
        private PlatBaseData _data;
        [ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
        public PlatBaseData data
        {
          get { return _data; }
          set { _data = value; }
        }
        private string _mobilenum = string.Empty;
        [ProtoMember(2, IsRequired = false, Name=@"mobilenum", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mobilenum
        {
          get { return _mobilenum; }
          set { _mobilenum = value; }
        }
        private string _randcode = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"randcode", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string randcode
        {
          get { return _randcode; }
          set { _randcode = value; }
        }
        /// <summary>
        /// A 64-bit value sent as a varint; 0 is its default and is left out, and values above 2^63
        /// take the full ten bytes.
        /// </summary>
        private ulong _logintempid = default(ulong);
        [ProtoMember(4, IsRequired = false, Name=@"logintempid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong logintempid
        {
          get { return _logintempid; }
          set { _logintempid = value; }
        }
        /// <summary>
        /// Omitted when 0, so a clienttype of 0 cannot be sent as its own value.
        /// </summary>
        private uint _clienttype = default(uint);
        [ProtoMember(5, IsRequired = false, Name=@"clienttype", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint clienttype
        {
          get { return _clienttype; }
          set { _clienttype = value; }
        }
        private uint _ret = default(uint);
        [ProtoMember(6, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret
        {
          get { return _ret; }
          set { _ret = value; }
        }
        private string _retdesc = string.Empty;
        [ProtoMember(7, IsRequired = false, Name=@"retdesc", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
          get { return _retdesc; }
          set { _retdesc = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields of its own, so every field of whatever message is placed in it is kept
    /// only in the extension object.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Any")]
    public class Any : IExtensible
    {
        public Any() {}
        
        /// <summary>
        /// When protobuf-net reads an Any, all incoming fields are unknown to this class and are
        /// stored here, then written back as they were when the Any is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Outer envelope in which do, data, gameid, zoneid and unigame_plat_timestamp are required,
    /// while uid, sid and unigame_plat_login are optional and dropped when empty.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HttpPackage")]
    public class HttpPackage : IExtensible
    {
        public HttpPackage() {}
        
        private string _do;
        [ProtoMember(1, IsRequired = true, Name=@"do", DataFormat = DataFormat.Default)]
        public string @do
        {
          get { return _do; }
          set { _do = value; }
        }
        /// <summary>
        /// Required and with no initializer, so data is null until an Any is assigned; its contents
        /// travel only through that Any's extension object.
        /// </summary>
        private Any _data;
        [ProtoMember(2, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
        public Any data
        {
          get { return _data; }
          set { _data = value; }
        }
        /// <summary>
        /// Required, so gameid is written even when 0, as is zoneid below.
        /// </summary>
        private uint _gameid;
        [ProtoMember(3, IsRequired = true, Name=@"gameid", DataFormat = DataFormat.TwosComplement)]
        public uint gameid
        {
          get { return _gameid; }
          set { _gameid = value; }
        }
        private uint _zoneid;
        [ProtoMember(4, IsRequired = true, Name=@"zoneid", DataFormat = DataFormat.TwosComplement)]
        public uint zoneid
        {
          get { return _zoneid; }
          set { _zoneid = value; }
        }
        /// <summary>
        /// Starts as "" and is omitted when empty, as is sid below.
        /// </summary>
        private string _uid = string.Empty;
        [ProtoMember(5, IsRequired = false, Name=@"uid", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string uid
        {
          get { return _uid; }
          set { _uid = value; }
        }
        private string _sid = string.Empty;
        [ProtoMember(6, IsRequired = false, Name=@"sid", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sid
        {
          get { return _sid; }
          set { _sid = value; }
        }
        /// <summary>
        /// Optional text that defaults to "" and is left off the wire when empty.
        /// </summary>
        private string _unigame_plat_login = string.Empty;
        [ProtoMember(7, IsRequired = false, Name=@"unigame_plat_login", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unigame_plat_login
        {
          get { return _unigame_plat_login; }
          set { _unigame_plat_login = value; }
        }
        /// <summary>
        /// Required ulong with no initializer, so it starts at 0 and that 0 is still written as the
        /// two bytes 0x40 0x00 (tag for field 8, wire type 0, then the value).
        /// </summary>
        private ulong _unigame_plat_timestamp;
        [ProtoMember(8, IsRequired = true, Name=@"unigame_plat_timestamp", DataFormat = DataFormat.TwosComplement)]
        public ulong unigame_plat_timestamp
        {
          get { return _unigame_plat_timestamp; }
          set { _unigame_plat_timestamp = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }  
}

#pragma warning restore 1591, 0612
