/*
 * Defines a protobuf-net message with two required identifiers, a run of optional numeric values
 * and a repeated list of BettingDetailData entries. Every property only wraps its backing field
 * and does no checks. The ProtoMember numbers, not the property names, fix the wire layout, so
 * renumbering a member breaks exchange with any peer built on the old numbers. Optional members
 * with a zero DefaultValue are left off the wire while they hold zero, so a reader cannot tell an
 * explicit zero from an absent field. Fields the contract does not declare are kept in the
 * extension object and written back out.
 */
namespace BelvoDor {
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestBettingDetailGmUserEvtarel_CS")]
    public partial class RequestBettingDetailGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 is required, so it is written even when it holds 0; zoneid at tag 2 behaves the
        /// same way.
        /// </summary>
        private uint _gameid;
        /// <summary>
        /// TwosComplement on an unsigned field gives a plain varint of seven bits per byte: a
        /// gameid of 300 takes two bytes, and any value at or above 2^28 takes five.
        /// </summary>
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

        private ulong _charid;
        /// <summary>
        /// Optional with a default of 0: a charid of 0 is not serialized, and a message without tag
        /// 3 also decodes to 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong charid
        {
            get { return _charid; }
            set { _charid = value; }
        }

        private ulong _dealerid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dealerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong dealerid
        {
            get { return _dealerid; }
            set { _dealerid = value; }
        }

        private ulong _roundid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"roundid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong roundid
        {
            get { return _roundid; }
            set { _roundid = value; }
        }

        /// <summary>
        /// Nothing ties starttime to endtime; an endtime smaller than starttime is stored and sent
        /// unchanged.
        /// </summary>
        private ulong _starttime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

        private ulong _endtime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        private uint _subgameid;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"subgameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint subgameid
        {
            get { return _subgameid; }
            set { _subgameid = value; }
        }

        /// <summary>
        /// curpage, maxpage and perpage are carried exactly as set; nothing stops curpage from
        /// exceeding maxpage or perpage from being 0.
        /// </summary>
        private uint _curpage;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint curpage
        {
            get { return _curpage; }
            set { _curpage = value; }
        }

        private uint _maxpage;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint maxpage
        {
            get { return _maxpage; }
            set { _maxpage = value; }
        }

        private uint _perpage;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint perpage
        {
            get { return _perpage; }
            set { _perpage = value; }
        }

        /// <summary>
        /// The list is created once and has no setter, so protobuf-net adds decoded entries to this
        /// same instance. Deserializing into an object that already holds entries appends to them
        /// instead of replacing them. Each entry is written as its own length-prefixed record under
        /// tag 13, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BelvoDor.BettingDetailData> _data = new global::System.Collections.Generic.List<BelvoDor.BettingDetailData>();
        [global::ProtoBuf.ProtoMember(13, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BelvoDor.BettingDetailData> data
        {
            get { return _data; }
        }

        /// <summary>
        /// Declared after the list but numbered 14; protobuf-net orders fields by tag number, so
        /// moving this declaration does not change the encoding.
        /// </summary>
        private uint _opensource;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"opensource", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint opensource
        {
            get { return _opensource; }
            set { _opensource = value; }
        }
        /// <summary>
        /// Holds fields this contract does not declare. It stays null until GetExtensionObject is
        /// called with createIfMissing set to true, which protobuf-net does when it reads an
        /// unknown tag.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it can only be reached through an IExtensible reference; it
        /// forwards to Extensible.GetExtensionObject, which may assign the field through the ref
        /// argument.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
}
