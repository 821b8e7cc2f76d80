/*
 * Defines two protobuf-net messages: WinLoseInfo, a record whose seven fields are all required,
 * and RequestWinningListGmUserEvtarel_CS, which carries required identifiers, optional filters and
 * paging values, and a list of WinLoseInfo records under tag 9. Required fields are always
 * written, while the request's optional fields are left out while they equal 0. The record mixes a
 * signed totalnum with an unsigned curnum, and because both use a plain varint a negative totalnum
 * is noticeably larger on the wire. Each class keeps unknown fields in its own extension object.
 */
namespace BelvoDor {
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WinLoseInfo")]
    public partial class WinLoseInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required uint id; a value of 0 is still written.
        /// </summary>
        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        private ulong _charid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong charid
        {
            get { return _charid; }
            set { _charid = value; }
        }

        /// <summary>
        /// No initializer, so it is null until set, unlike the empty-string charname in the online
        /// user request.
        /// </summary>
        private string _charname;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string charname
        {
            get { return _charname; }
            set { _charname = value; }
        }

        /// <summary>
        /// Required like every record field; nothing bounds its range.
        /// </summary>
        private uint _viplevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint viplevel
        {
            get { return _viplevel; }
            set { _viplevel = value; }
        }

        /// <summary>
        /// Bare required uint; nothing here restricts it to 0 or 1.
        /// </summary>
        private uint _isonline;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"isonline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint isonline
        {
            get { return _isonline; }
            set { _isonline = value; }
        }

        /// <summary>
        /// Signed and encoded as TwosComplement rather than ZigZag, so any negative value is
        /// sign-extended to 64 bits and takes ten bytes: -1 costs ten bytes, while 1 costs one.
        /// </summary>
        private long _totalnum;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"totalnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long totalnum
        {
            get { return _totalnum; }
            set { _totalnum = value; }
        }

        /// <summary>
        /// Unsigned, unlike totalnum, so it cannot go below 0, and nothing keeps it at or below
        /// totalnum.
        /// </summary>
        private ulong _curnum;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"curnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong curnum
        {
            get { return _curnum; }
            set { _curnum = value; }
        }
        /// <summary>
        /// Keeps undeclared fields of a WinLoseInfo record across decode and encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestWinningListGmUserEvtarel_CS")]
    public partial class RequestWinningListGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, with zoneid: both are written even when 0.
        /// </summary>
        private uint _gameid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }

        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        /// <summary>
        /// Optional, with a default of 0, so a subgameid of 0 is not sent and reads back the same
        /// as an absent one.
        /// </summary>
        private uint _subgameid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"subgameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint subgameid
        {
            get { return _subgameid; }
            set { _subgameid = value; }
        }

        /// <summary>
        /// A single optional point in time instead of a start and end pair; 0 is the default and is
        /// omitted.
        /// </summary>
        private ulong _timestamp;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// curpage, maxpage and perpage are stored as given, with no check between them.
        /// </summary>
        private uint _curpage;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint curpage
        {
            get { return _curpage; }
            set { _curpage = value; }
        }

        private uint _maxpage;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint maxpage
        {
            get { return _maxpage; }
            set { _maxpage = value; }
        }

        private uint _perpage;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint perpage
        {
            get { return _perpage; }
            set { _perpage = value; }
        }

        /// <summary>
        /// Read-only reference that protobuf-net fills with Add; a reused instance keeps the
        /// earlier records and appends the new ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BelvoDor.WinLoseInfo> _data = new global::System.Collections.Generic.List<BelvoDor.WinLoseInfo>();
        [global::ProtoBuf.ProtoMember(9, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BelvoDor.WinLoseInfo> data
        {
            get { return _data; }
        }
        /// <summary>
        /// Lazily created holder for undeclared fields, reached only through the explicit
        /// IExtensible method.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
}
