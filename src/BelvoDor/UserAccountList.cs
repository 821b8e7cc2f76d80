/*
 * Defines GmUserInfo and the protobuf-net messages built around it: a login request and reply, a
 * password change, an add-user message and an account list. GmUserInfo is the shared payload: it
 * is the optional data of the login reply, the required data of the add-user message and the
 * repeated data of the list message. The password-change and add-user types hold their own fields
 * alongside retcode and retdesc. Required members are written even when default, while optional
 * ones equal to 0 or an empty string are omitted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;


namespace BelvoDor
{
    /// <summary>
    /// Twelve optional members on tags 1 to 12, each with a DefaultValue equal to its initial
    /// value. A freshly constructed instance therefore encodes to zero bytes, and a reader fills in
    /// 0 or an empty string for any tag it does not find.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"GmUserInfo")]
    public class GmUserInfo : global::ProtoBuf.IExtensible
    {
        public GmUserInfo() {}
        
        /// <summary>
        /// gmid is optional here, so an account with gmid 0 carries no tag 1 and reads back as 0.
        /// </summary>
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private string _name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _password = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }
        /// <summary>
        /// pri is the only ulong in the record. As a varint it can take up to ten bytes, against at
        /// most five for the uint members.
        /// </summary>
        private ulong _pri;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong pri
        {
            get { return _pri; }
            set { _pri = value; }
        }
        /// <summary>
        /// qmaxnum, autorecv, workstate and winnum are bare uints with no range check in this
        /// class. Each is left off the wire while 0.
        /// </summary>
        private uint _qmaxnum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"qmaxnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint qmaxnum
        {
            get { return _qmaxnum; }
            set { _qmaxnum = value; }
        }
        private uint _autorecv;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"autorecv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint autorecv
        {
            get { return _autorecv; }
            set { _autorecv = value; }
        }
        private uint _workstate;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"workstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint workstate
        {
            get { return _workstate; }
            set { _workstate = value; }
        }
        private uint _winnum;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"winnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint winnum
        {
            get { return _winnum; }
            set { _winnum = value; }
        }
        /// <summary>
        /// gameid and zoneid are optional in this record, unlike in the boss and rename request
        /// messages, so a 0 here is simply omitted.
        /// </summary>
        private uint _gameid;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        /// <summary>
        /// bindip is a bare uint encoded as a varint like the other integers. This class does no
        /// parsing or formatting of it.
        /// </summary>
        private uint _bindip;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"bindip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint bindip
        {
            get { return _bindip; }
            set { _bindip = value; }
        }
        /// <summary>
        /// config is an opaque string to this class. An empty value is omitted and reads back as
        /// empty.
        /// </summary>
        private string _config = string.Empty;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"config", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string config
        {
            get { return _config; }
            set { _config = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Repeats the key, version, compress, encrypt and encryptkey members of
    /// StartUpGameRequestGmEvtarel_C on the same tags 1 to 5. It then adds required username and
    /// password on tags 6 and 7, and optional logintype and loginip on 8 and 9.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"RequestLoginGmUserEvtarel_C")]
    public class RequestLoginGmUserEvtarel_C : global::ProtoBuf.IExtensible
    {
        public RequestLoginGmUserEvtarel_C() {}
        
        /// <summary>
        /// key has no initializer, so it is null until assigned. Only the optional strings start
        /// empty.
        /// </summary>
        private string _key;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private uint _version;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _compress = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"compress", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string compress
        {
            get { return _compress; }
            set { _compress = value; }
        }
        private string _encrypt = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"encrypt", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string encrypt
        {
            get { return _encrypt; }
            set { _encrypt = value; }
        }
        private string _encryptkey = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"encryptkey", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string encryptkey
        {
            get { return _encryptkey; }
            set { _encryptkey = value; }
        }
        /// <summary>
        /// username and password are required and have no initializer, so they hold null until
        /// assigned. An empty string is still written as a zero-length field rather than skipped.
        /// </summary>
        private string _username;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        private string _password;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }
        private uint _logintype;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"logintype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint logintype
        {
            get { return _logintype; }
            set { _logintype = value; }
        }
        /// <summary>
        /// logintype and loginip are optional uints, omitted while 0.
        /// </summary>
        private uint _loginip;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"loginip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint loginip
        {
            get { return _loginip; }
            set { _loginip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a retcode with an optional GmUserInfo and a getter-filled list of GameZoneInfo.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"ReturnLoginGmUserEvtarel_S")]
    public class ReturnLoginGmUserEvtarel_S : global::ProtoBuf.IExtensible
    {
        public ReturnLoginGmUserEvtarel_S() {}
        
        /// <summary>
        /// A retcode of 0 equals its DefaultValue and is not written. A reply with retcode 0, no
        /// data and no zones therefore encodes to zero bytes, yet still reads back with retcode 0.
        /// </summary>
        private uint _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        /// <summary>
        /// data starts null, and DefaultValue(null) keeps it off the wire while null. A reply
        /// without tag 2 leaves it null, so a reader has to check it before use.
        /// </summary>
        private GmUserInfo _data = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public GmUserInfo data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Filled by protobuf-net through the getter, one GameZoneInfo per tag-3 entry in stream
        /// order. Merging into a populated reply appends to it, and an empty list adds no bytes.
        /// </summary>
        private readonly List<GameZoneInfo> _zoneinfo = new List<GameZoneInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"zoneinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GameZoneInfo> zoneinfo
        {
            get { return _zoneinfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One type holds both the password pair and the result fields retcode and retdesc.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"SetPasswordGmUserEvtarel_CS")]
    public class SetPasswordGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public SetPasswordGmUserEvtarel_CS() {}
        
        /// <summary>
        /// Both password fields are required and have no initializer, so they are null until
        /// assigned. An empty string is still written as a zero-length field.
        /// </summary>
        private string _oldpassword;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"oldpassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string oldpassword
        {
            get { return _oldpassword; }
            set { _oldpassword = value; }
        }
        private string _newpassword;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"newpassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string newpassword
        {
            get { return _newpassword; }
            set { _newpassword = value; }
        }
        /// <summary>
        /// A retcode of 0 and an empty retdesc add nothing to the encoded size. A message whose
        /// result fields sit at those defaults is the same size as one carrying only the password
        /// pair.
        /// </summary>
        private uint _retcode;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private string _retdesc = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string retdesc
        {
            get { return _retdesc; }
            set { _retdesc = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"AddNewGmUserEvtarel_CS")]
    public class AddNewGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public AddNewGmUserEvtarel_CS() {}
        
        /// <summary>
        /// Unlike the optional data of ReturnLoginGmUserEvtarel_S, this GmUserInfo is required and
        /// starts null. Once assigned, it is written as a nested length-delimited message even if
        /// every member inside is at its default, which encodes as tag byte 0x0A followed by length
        /// 0.
        /// </summary>
        private GmUserInfo _data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GmUserInfo data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// retcode and retdesc follow the same optional pattern as in SetPasswordGmUserEvtarel_CS:
        /// they are left off the wire while 0 or empty.
        /// </summary>
        private uint _retcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private string _retdesc = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string retdesc
        {
            get { return _retdesc; }
            set { _retdesc = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"GmAccountListGmUserEvtarel_CS")]
    public class GmAccountListGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public GmAccountListGmUserEvtarel_CS() {}
        

        /// <summary>
        /// Getter-only list with no DefaultValue. protobuf-net appends one GmUserInfo per tag-1
        /// entry, so merging a second stream into the same instance adds accounts rather than
        /// replacing them. An empty list encodes to zero bytes.
        /// </summary>
        private readonly List<GmUserInfo> _data = new List<GmUserInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GmUserInfo> data
        {
            get { return _data; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
