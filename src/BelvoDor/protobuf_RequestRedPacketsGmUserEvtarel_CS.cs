/*
 * Defines two protobuf-net messages: RedPacketsInfo, a record whose seven fields are all required,
 * and RequestRedPacketsGmUserEvtarel_CS, which carries required identifiers, optional filter and
 * paging values and a list of those records. Records live in the request's data list at tag 12,
 * each written as its own length-prefixed message. Field numbers are counted per message, so
 * srcuid is tag 2 in the record but tag 6 in the request. Optional members are skipped while they
 * equal their defaults, while required members are always written. Both classes keep unknown
 * fields in their own extension object.
 */
namespace BelvoDor {
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RedPacketsInfo")]
    public partial class RedPacketsInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required string with no initializer, so it starts as null; packetcode in the request
        /// below starts as an empty string instead.
        /// </summary>
        private string _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Required, so a srcuid of 0 is still written, unlike the optional srcuid at tag 6 of the
        /// request.
        /// </summary>
        private ulong _srcuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"srcuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong srcuid
        {
            get { return _srcuid; }
            set { _srcuid = value; }
        }

        /// <summary>
        /// Starts as null like id and desnickname; only the setter gives it a value.
        /// </summary>
        private string _srcnickname;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"srcnickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string srcnickname
        {
            get { return _srcnickname; }
            set { _srcnickname = value; }
        }

        private ulong _desuid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"desuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong desuid
        {
            get { return _desuid; }
            set { _desuid = value; }
        }

        private string _desnickname;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"desnickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string desnickname
        {
            get { return _desnickname; }
            set { _desnickname = value; }
        }

        /// <summary>
        /// Unsigned varint: a money value of 1,000,000 lies between 2^14 and 2^21 and so takes
        /// three bytes; the type cannot hold a negative amount.
        /// </summary>
        private ulong _money;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong money
        {
            get { return _money; }
            set { _money = value; }
        }

        /// <summary>
        /// Required like every field in this record, so it is written even when it is 0.
        /// </summary>
        private ulong _recordtime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"recordtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong recordtime
        {
            get { return _recordtime; }
            set { _recordtime = value; }
        }
        /// <summary>
        /// Keeps fields that RedPacketsInfo does not declare, so they are not lost when a record is
        /// decoded and encoded again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestRedPacketsGmUserEvtarel_CS")]
    public partial class RequestRedPacketsGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, together with zoneid: both are always written.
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
        /// Optional bounds of 0 are omitted; no order between starttime and endtime is enforced.
        /// </summary>
        private ulong _starttime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

        private ulong _endtime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }

        /// <summary>
        /// Optional filters whose default is 0, so 0 cannot be sent as an explicit value.
        /// </summary>
        private ulong _srcuid;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"srcuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong srcuid
        {
            get { return _srcuid; }
            set { _srcuid = value; }
        }

        private ulong _desuid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"desuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong desuid
        {
            get { return _desuid; }
            set { _desuid = value; }
        }

        /// <summary>
        /// Initialized to empty to match its DefaultValue of "", so an unset packetcode is neither
        /// written nor decoded as null.
        /// </summary>
        private string _packetcode = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"packetcode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string packetcode
        {
            get { return _packetcode; }
            set { _packetcode = value; }
        }

        /// <summary>
        /// curpage, maxpage and perpage are passed through without range checks.
        /// </summary>
        private uint _curpage;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint curpage
        {
            get { return _curpage; }
            set { _curpage = value; }
        }

        private uint _maxpage;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint maxpage
        {
            get { return _maxpage; }
            set { _maxpage = value; }
        }

        private uint _perpage;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint perpage
        {
            get { return _perpage; }
            set { _perpage = value; }
        }

        /// <summary>
        /// Read-only reference; protobuf-net fills it with Add while decoding, so a reused instance
        /// accumulates records from every decode.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BelvoDor.RedPacketsInfo> _data = new global::System.Collections.Generic.List<BelvoDor.RedPacketsInfo>();
        [global::ProtoBuf.ProtoMember(12, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BelvoDor.RedPacketsInfo> data
        {
            get { return _data; }
        }
        /// <summary>
        /// Lazily created holder for undeclared fields of the request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
}
