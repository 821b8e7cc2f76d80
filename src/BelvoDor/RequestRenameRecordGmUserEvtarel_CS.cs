/*
 * Mirrors the boss-record message for rename entries: required gameid and zoneid, optional charid,
 * oldname, newname, starttime and endtime, a list of RenameRecordData on tag 8, then gmid and
 * three paging counters. Since charid, oldname and newname take tags 3 to 5, each later member's
 * tag here is one higher than its namesake in RequestBossRecordGmUserEvtarel_CS; for example, gmid
 * is 9 rather than 8. The two messages therefore do not line up if one is read as the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;


namespace BelvoDor
{
    [global::System.Serializable, ProtoContract(Name=@"RequestRenameRecordGmUserEvtarel_CS")]
    public class RequestRenameRecordGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public RequestRenameRecordGmUserEvtarel_CS() {}
        
        private uint _gameid;
        /// <summary>
        /// Required like gameid: written even when 0, so tag 2 is present even for a zero zone.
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
        /// <summary>
        /// A charid of 0 is left off the wire and reads back as 0, indistinguishable from one that
        /// was never set.
        /// </summary>
        private ulong _charid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong charid
        {
            get { return _charid; }
            set { _charid = value; }
        }
        /// <summary>
        /// Starts as an empty string to match DefaultValue(""), so a message without tag 4 leaves
        /// it empty rather than null. The same holds for newname on tag 5.
        /// </summary>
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
        private ulong _starttime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }
        private ulong _endtime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }

        /// <summary>
        /// Getter-only list that protobuf-net fills through the getter, one RenameRecordData per
        /// tag-8 entry in stream order. Merging into a populated instance appends to it, and an
        /// empty list writes nothing.
        /// </summary>
        private readonly List<RenameRecordData> _data = new List<RenameRecordData>();
        [global::ProtoBuf.ProtoMember(8, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RenameRecordData> data
        {
            get { return _data; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        /// <summary>
        /// The paging counters default to 0 and are omitted while 0. Nothing here relates curpage
        /// to maxpage or perpage.
        /// </summary>
        private uint _curpage;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint curpage
        {
            get { return _curpage; }
            set { _curpage = value; }
        }
        private uint _maxpage;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint maxpage
        {
            get { return _maxpage; }
            set { _maxpage = value; }
        }
        private uint _perpage;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint perpage
        {
            get { return _perpage; }
            set { _perpage = value; }
        }
        /// <summary>
        /// Keeps unrecognised tags so that a read followed by a write preserves them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
