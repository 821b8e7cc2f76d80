/*
 * Defines protobuf-net contracts for account login: a request carrying account, token and version
 * plus optional game, zone and compression or encryption settings, a second request shape with the
 * same names but different tags, a reply with a result code and text, and a zone description. The
 * reply and zone record hold the VerifyReturnReason and ZoneState enums, written as their integer
 * values. Properties map to fixed tags that both peers must share, and optional fields equal to
 * their declared default are left off the wire. Each class keeps unknown fields in an extension
 * store so they survive a round trip.
 */
using Evtarel;
using System;

#pragma warning disable CS1591, CS0612
namespace BelvoDor
{
  
    /// <summary>
    /// Start For ---Client
    /// 客服端账号验证（密钥方式）
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AccountTokenVerifyLoginUserEvtarel_CS")]
    [global::System.Serializable]
    public partial class AccountTokenVerifyLoginUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// account and token have no initializer, so they are null in a new instance, unlike mid,
        /// compress, encrypt and encryptkey, which start as empty strings.
        /// </summary>
        private string _account;
        private string _token;
        private uint _version;
        private uint _gameid;
        private uint _platid;
        private uint _zoneid;
        private uint _gameversion;
        /// <summary>
        /// IsRequired true means account, token and version are written on every serialize
        /// regardless of their default, so a version of 0 or an empty account still appears on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// Unlike the three fields above, gameid and every later field in this class are optional,
        /// so zero or an empty string is left out and the receiver sees the same value as if it
        /// were never set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        /// <summary>
        /// The backing field is declared next to its property here, but only the tag number 5
        /// identifies the field on the wire, so declaration order does not matter.
        /// </summary>
        private string _mid = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"platid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint platid
        {
            get { return _platid; }
            set { _platid = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gameversion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gameversion
        {
            get { return _gameversion; }
            set { _gameversion = value; }
        }
        /// <summary>
        /// compress, encrypt and encryptkey are carried as plain strings at tags 9, 10 and 11; this
        /// class only stores them, and nothing here compresses or encrypts.
        /// </summary>
        private string _compress = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"compress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string compress
        {
            get { return _compress; }
            set { _compress = value; }
        }
        /// <summary>
        /// Like the other strings here, encryptkey is sent as length-prefixed UTF-8 text.
        /// </summary>
        private string _encrypt = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"encrypt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string encrypt
        {
            get { return _encrypt; }
            set { _encrypt = value; }
        }
        private string _encryptkey = string.Empty;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"encryptkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string encryptkey
        {
            get { return _encryptkey; }
            set { _encryptkey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
  
    /// <summary>
    /// Start For ---Client
    /// 服务器端账号验证(再次被挤掉发来的cmd包，客户端将它解析并发到前面）
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PushAccountVerifyLoginUserEvtarel_C")]
    [global::System.Serializable]
    public partial class PushAccountVerifyLoginUserEvtarel_C : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field numbers differ from AccountTokenVerifyLoginUserEvtarel_CS for the same names: token is
        /// 4 here and 2 there, version 5 and 3, mid 6 and 5, compress 8 and 9. The two messages are
        /// not wire-compatible, so copy values between them by name. accid here is a ulong, and
        /// there is no gameid or platid.
        /// </summary>
        private ulong _accid;
        /// <summary>
        /// Every field in this class is optional, unlike the request above where account, token and
        /// version are required; besides the tags listed above, account is 2 against 1, zoneid 3
        /// against 7, gameversion 7 against 8, encrypt 9 against 10 and encryptkey 10 against 11.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong accid
        {
            get { return _accid; }
            set { _accid = value; }
        }
        /// <summary>
        /// Unlike account in the request class, this starts as an empty string, so reading a
        /// message without tag 2 yields empty text, not null.
        /// </summary>
        private string _account = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        /// <summary>
        /// token is optional here and starts empty, so a push without it yields an empty string
        /// rather than null.
        /// </summary>
        private string _token = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        private uint _version;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _mid = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        /// <summary>
        /// This property puts ProtoMember and DefaultValue in one attribute list, which has the
        /// same effect as the separate lists used on neighboring properties.
        /// </summary>
        private uint _gameversion;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gameversion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gameversion
        {
            get { return _gameversion; }
            set { _gameversion = value; }
        }
        private string _compress = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"compress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string compress
        {
            get { return _compress; }
            set { _compress = value; }
        }
        private string _encrypt = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"encrypt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string encrypt
        {
            get { return _encrypt; }
            set { _encrypt = value; }
        }
        private string _encryptkey = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"encryptkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string encryptkey
        {
            get { return _encryptkey; }
            set { _encryptkey = value; }
        }
        /// <summary>
        /// Holds unknown fields, such as tags 11 or above sent by a peer, and writes them back when
        /// the message is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
  
    /// <summary>
    /// Start For ---Client
    /// 服务器端账号验证(返回结果)
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AccountTokenVerifyReturnLoginUserEvtarel_S")]
    [global::System.Serializable]
    public partial class AccountTokenVerifyReturnLoginUserEvtarel_S : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// retcode is a required enum written as a varint of its integer value, so it is sent even
        /// when it equals the enum's zero value; desc is optional and skipped when empty.
        /// </summary>
        private VerifyReturnReason _retcode;
        private string _desc = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public VerifyReturnReason retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
  
    [global::ProtoBuf.ProtoContract(Name=@"ZoneInfo")]
    [global::System.Serializable]
    public partial class ZoneInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The eight fields use tags 1 to 8 in declaration order; all are optional, so a zone
        /// record with only a nonzero zone id serializes to just that one field.
        /// </summary>
        private uint _zoneid;
        private string _zonename = string.Empty;
        /// <summary>
        /// A state equal to ZoneState.Shutdown is left off the wire, while the field has no
        /// initializer, so a new instance starts at the enum's zero value rather than at Shutdown
        /// unless the two coincide.
        /// </summary>
        private ZoneState _state;
        /// <summary>
        /// opentime and iconurl are stored as text; nothing in this class parses them as a time or
        /// an address.
        /// </summary>
        private string _opentime = string.Empty;
        private uint _gameid;
        private string _iconurl = string.Empty;
        /// <summary>
        /// bitmask is a plain uint sent as a varint; this class gives its bits no meaning, and a
        /// mask of 0 is omitted.
        /// </summary>
        private uint _bitmask;
        private string _gamename = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zonename", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zonename
        {
            get { return _zonename; }
            set { _zonename = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ZoneState.Shutdown)]
        public ZoneState state
        {
            get { return _state; }
            set { _state = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"opentime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string opentime
        {
            get { return _opentime; }
            set { _opentime = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iconurl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string iconurl
        {
            get { return _iconurl; }
            set { _iconurl = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bitmask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint bitmask
        {
            get { return _bitmask; }
            set { _bitmask = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gamename", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gamename
        {
            get { return _gamename; }
            set { _gamename = value; }
        }
        /// <summary>
        /// As in the other contracts, this store stays null until requested, and then keeps any
        /// tags beyond 1 to 8 that a peer sent so they are written back.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

#pragma warning restore CS1591, CS0612
