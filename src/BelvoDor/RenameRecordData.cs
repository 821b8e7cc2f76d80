/*
 * Describes one rename entry as a protobuf-net message with six optional members on tags 1 to 6:
 * four ulongs written as varints, plus the two strings oldname and newname. Each member's
 * DefaultValue equals its initial value. protobuf-net therefore leaves off any member still at 0
 * or empty, and a reader of such a message gets 0 or an empty string back rather than null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;


namespace BelvoDor
{
    [global::System.Serializable, ProtoContract(Name=@"RenameRecordData")]
    public class RenameRecordData : global::ProtoBuf.IExtensible
    {
        public RenameRecordData() {}
        
        /// <summary>
        /// TwosComplement writes the ulong as a plain varint: 300 becomes the two bytes 0xAC 0x02,
        /// while values near the top of the range need ten bytes.
        /// </summary>
        private ulong _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong id
        {
            get { return _id; }
            set { _id = value; }
        }
        private ulong _accid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"accid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong accid
        {
            get { return _accid; }
            set { _accid = value; }
        }
        private ulong _charid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong charid
        {
            get { return _charid; }
            set { _charid = value; }
        }
        private string _oldname = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"oldname", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string oldname
        {
            get { return _oldname; }
            set { _oldname = value; }
        }
        private string _newname = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"newname", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string newname
        {
            get { return _newname; }
            set { _newname = value; }
        }
        private ulong _ts;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong ts
        {
            get { return _ts; }
            set { _ts = value; }
        }
        /// <summary>
        /// Holds tags from the stream that this class does not declare, so they survive a read and
        /// re-write. The shared helper creates it only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
