/*
 * Defines a request and reply pair of protobuf-net messages. The request requires key and version
 * on tags 1 and 2, and carries compress, encrypt and encryptkey as optional strings that stay off
 * the wire while empty. The reply's required bool ret is written even when false, so the receiver
 * sees an explicit result. retdesc reads back as empty when absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;


namespace BelvoDor
{
    [global::System.Serializable, ProtoContract(Name=@"StartUpGameRequestGmEvtarel_C")]
    public class StartUpGameRequestGmEvtarel_C : global::ProtoBuf.IExtensible
    {
        public StartUpGameRequestGmEvtarel_C() {}
        
        /// <summary>
        /// Unlike the optional strings below, key has no initializer, so it holds null until a
        /// caller assigns it.
        /// </summary>
        private string _key;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// version is required and is sent as a varint even when 0. A version of 200 takes two
        /// bytes, 0xC8 0x01.
        /// </summary>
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
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"StartUpGameReturnGmEvtarel_S")]
    public class StartUpGameReturnGmEvtarel_S : global::ProtoBuf.IExtensible
    {
        public StartUpGameReturnGmEvtarel_S() {}
        
        /// <summary>
        /// A bool with DataFormat.Default is a varint 0 or 1. Being required, ret takes two bytes
        /// in every serialization: the tag byte 0x08 and the value.
        /// </summary>
        private bool _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// retdesc is optional and starts empty, so a reply without text leaves it empty rather
        /// than null.
        /// </summary>
        private string _retdesc = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string retdesc
        {
            get { return _retdesc; }
            set { _retdesc = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
