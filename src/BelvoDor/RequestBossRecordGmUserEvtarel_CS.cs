/*
 * Carries a boss-record request and its paged result in one protobuf-net message. gameid and
 * zoneid on tags 1 and 2 are required, so they are written even when 0. The other scalars are
 * optional and are skipped while they equal 0 or an empty string. BossRecordData entries
 * accumulate in the data list on tag 7, followed by gmid and three paging counters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;


namespace BelvoDor
{
    [global::System.Serializable, ProtoContract(Name=@"RequestBossRecordGmUserEvtarel_CS")]
    public class RequestBossRecordGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public RequestBossRecordGmUserEvtarel_CS() {}
        
        private uint _gameid;
        /// <summary>
        /// Because this tag is required, a gameid of 0 still costs two bytes on the wire: the tag
        /// byte 0x08 and a one-byte varint 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private uint _bosstype;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bosstype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint bosstype
        {
            get { return _bosstype; }
            set { _bosstype = value; }
        }
        private string _bossname = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bossname", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string bossname
        {
            get { return _bossname; }
            set { _bossname = value; }
        }
        /// <summary>
        /// A starttime or endtime of 0 is omitted on write and reads back as 0, so an explicit zero
        /// and an unset bound look the same to the receiver.
        /// </summary>
        private ulong _starttime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }
        private ulong _endtime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }

        /// <summary>
        /// Created once and exposed without a setter. protobuf-net fills it through the getter,
        /// adding one BossRecordData per tag-7 entry in stream order, so merging a stream into an
        /// instance that already holds entries appends to them. An empty list adds no bytes.
        /// </summary>
        private readonly List<BossRecordData> _data = new List<BossRecordData>();
        [global::ProtoBuf.ProtoMember(7, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BossRecordData> data
        {
            get { return _data; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        /// <summary>
        /// The three paging counters start at 0 and are omitted on write while 0. This class
        /// enforces no relation between them.
        /// </summary>
        private uint _curpage;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint curpage
        {
            get { return _curpage; }
            set { _curpage = value; }
        }
        private uint _maxpage;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint maxpage
        {
            get { return _maxpage; }
            set { _maxpage = value; }
        }
        private uint _perpage;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint perpage
        {
            get { return _perpage; }
            set { _perpage = value; }
        }
        /// <summary>
        /// Keeps any unrecognised tags from an incoming stream so that a round trip does not drop
        /// them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
