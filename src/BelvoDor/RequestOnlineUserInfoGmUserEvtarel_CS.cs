/*
 * Defines a protobuf-net message that carries required identifiers, optional text and numeric
 * filters, and a repeated list of UserInfo entries. Three members are required, at tags 1, 2 and
 * 5, so they are always written; every other scalar is left off the wire while it equals its
 * default of 0 or the empty string. The properties are plain field wrappers, so any relation
 * between the values, such as minlevel against maxlevel or starttime against endtime, has to be
 * kept by the code that fills them. Unknown fields survive a read and write cycle through the
 * extension object.
 */
namespace BelvoDor {
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestOnlineUserInfoGmUserEvtarel_CS")]
    public partial class RequestOnlineUserInfoGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, like zoneid: written even when 0.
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

        /// <summary>
        /// A charid of 0 matches the default and is not written, so it decodes the same as an unset
        /// field.
        /// </summary>
        private ulong _charid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong charid
        {
            get { return _charid; }
            set { _charid = value; }
        }

        /// <summary>
        /// Starts as an empty string, which matches the DefaultValue of "", so an untouched
        /// charname is not written and a message without tag 4 decodes to empty rather than null.
        /// The setter itself accepts null.
        /// </summary>
        private string _charname = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string charname
        {
            get { return _charname; }
            set { _charname = value; }
        }

        /// <summary>
        /// Unlike its neighbours, tag 5 is required and is sent even when it is 0; it is a bare
        /// uint, and nothing here limits it to 0 or 1.
        /// </summary>
        private uint _isonline;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"isonline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint isonline
        {
            get { return _isonline; }
            set { _isonline = value; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        /// <summary>
        /// curpage, maxpage and perpage are stored as set, with no range check between them.
        /// </summary>
        private uint _curpage;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint curpage
        {
            get { return _curpage; }
            set { _curpage = value; }
        }

        private uint _maxpage;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint maxpage
        {
            get { return _maxpage; }
            set { _maxpage = value; }
        }

        private uint _perpage;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint perpage
        {
            get { return _perpage; }
            set { _perpage = value; }
        }

        /// <summary>
        /// Getter-only list filled in place by protobuf-net; decoding into an instance that already
        /// holds entries appends to them. Each UserInfo goes out as a separate length-prefixed
        /// record under tag 10.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BelvoDor.UserInfo> _data = new global::System.Collections.Generic.List<BelvoDor.UserInfo>();
        [global::ProtoBuf.ProtoMember(10, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BelvoDor.UserInfo> data
        {
            get { return _data; }
        }

        /// <summary>
        /// accid and account sit at tags 11 and 12, after the list; the tag numbers, not the
        /// declaration order, decide where they go on the wire.
        /// </summary>
        private ulong _accid;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"accid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong accid
        {
            get { return _accid; }
            set { _accid = value; }
        }

        /// <summary>
        /// Same empty-string default as charname, so an empty account is never written.
        /// </summary>
        private string _account = string.Empty;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }

        /// <summary>
        /// minlevel and maxlevel are independent fields; a minlevel above maxlevel is neither
        /// rejected nor swapped.
        /// </summary>
        private uint _minlevel;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"minlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint minlevel
        {
            get { return _minlevel; }
            set { _minlevel = value; }
        }

        private uint _maxlevel;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"maxlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint maxlevel
        {
            get { return _maxlevel; }
            set { _maxlevel = value; }
        }

        /// <summary>
        /// Both times are unsigned varints; a value of 0 is the default and is omitted.
        /// </summary>
        private ulong _starttime;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

        private ulong _endtime;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        /// <summary>
        /// Lazily created store for undeclared fields, shared by the explicit IExtensible method
        /// below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
}
