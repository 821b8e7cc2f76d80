#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace BelvoDor
{

    /// <summary>
    /// Pairs a required gmid with optional retcode and retdesc, so one instance can carry both the
    /// target id and a result without a second type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestDelGmUserEvtarel_CS")]
    public class RequestDelGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public RequestDelGmUserEvtarel_CS() { }
        private uint _gmid;
        /// <summary>
        /// IsRequired = true makes protobuf-net always write tag 1, even when gmid is 0. Optional
        /// fields that equal their DefaultValue are skipped instead. TwosComplement on a uint gives
        /// a plain varint: 0 to 127 takes one byte, and uint.MaxValue takes five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private uint _retcode;
        /// <summary>
        /// Because DefaultValue is 0, a retcode of 0 is not written at all. A reader that finds no
        /// tag 2 leaves the field at 0, so "absent" and "0" can't be told apart on the receiving
        /// side.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        /// <summary>
        /// Starting at string.Empty means a message decoded without tag 3 still returns "" rather
        /// than null. The DefaultValue("") attribute also keeps an empty string off the wire.
        /// </summary>
        private string _retdesc = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
            get { return _retdesc; }
            set { _retdesc = value; }
        }
        /// <summary>
        /// Holds any fields found on the wire whose tags no property here declares. It stays null
        /// until the serializer or a caller asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passes the field by ref to protobuf-net's Extensible helper. With createIfMissing true,
        /// the helper allocates and stores an extension object on first use. With false, it hands
        /// back whatever is already there, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Needs both gmid and pri on the wire. gameid and zoneid are optional scope values that fall
    /// back to 0, and retcode and retdesc carry a result in the same message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestModifyPriGmUserEvtarel_CS")]
    public class RequestModifyPriGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public RequestModifyPriGmUserEvtarel_CS() { }
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private ulong _pri;
        /// <summary>
        /// pri is a required ulong written as a varint, 7 bits per byte. A value of 1 takes one
        /// byte, 2^32 takes five, and anything at or above 2^63 takes the full ten. Because it is
        /// required, a 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong pri
        {
            get { return _pri; }
            set { _pri = value; }
        }
        private uint _gameid;
        /// <summary>
        /// Optional with default 0, so a gameid of 0 produces no bytes. The receiver then sees the
        /// same 0 it would see if the field had never been set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private uint _retcode;
        /// <summary>
        /// Tag numbers are only unique within one message. retcode is tag 5 here but tag 2 in
        /// RequestDelGmUserEvtarel_CS, so a message's bytes must be decoded with its own type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private string _retdesc = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
            get { return _retdesc; }
            set { _retdesc = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries an optional retcode as tag 1, followed by a gameid and zoneid that are both
    /// required. A reply with retcode 0 still holds a complete gameid/zoneid pair.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SelectGamezoneGmUserEvtarel_SC")]
    public class SelectGamezoneGmUserEvtarel_SC : global::ProtoBuf.IExtensible
    {
        public SelectGamezoneGmUserEvtarel_SC() { }
        private uint _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private uint _gameid;
        /// <summary>
        /// Required, so both gameid and zoneid are written even when 0. A zero here is visible on
        /// the wire, unlike the optional gameid fields in the other messages.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Every field in this record is optional with default 0 or "". A fresh instance therefore
    /// serializes to zero bytes, and only the members set to non-default values add anything to the
    /// wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BroadcastInfo")]
    public class BroadcastInfo : global::ProtoBuf.IExtensible
    {
        public BroadcastInfo() { }
        /// <summary>
        /// taskid is tag 1 here and tag 3 in the return messages. It must be copied by property,
        /// not by tag number.
        /// </summary>
        private uint _taskid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint taskid
        {
            get { return _taskid; }
            set { _taskid = value; }
        }
        private uint _gameid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private uint _countryid;
        /// <summary>
        /// Tag 5 is skipped: countryid follows gmid at tag 6. Any field 5 that arrives for this
        /// record is not bound to a property and lands in the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"countryid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint countryid
        {
            get { return _countryid; }
            set { _countryid = value; }
        }
        private uint _sceneid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"sceneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint sceneid
        {
            get { return _sceneid; }
            set { _sceneid = value; }
        }
        private uint _starttime;
        /// <summary>
        /// starttime, endtime, intervaltime and recordtime are uint values. Each can hold up to
        /// uint.MaxValue and is written as a varint of one to five bytes. Nothing in this class
        /// checks their order against each other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }
        private uint _endtime;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        private uint _intervaltime;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"intervaltime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint intervaltime
        {
            get { return _intervaltime; }
            set { _intervaltime = value; }
        }
        private uint _btype;
        /// <summary>
        /// btype is a bare uint with no enum behind it, so any value round-trips unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"btype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint btype
        {
            get { return _btype; }
            set { _btype = value; }
        }
        private string _content = string.Empty;
        /// <summary>
        /// Encoded as a length-prefixed UTF-8 string under tag 12. An empty string is omitted
        /// because of DefaultValue("").
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private uint _recordtime;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"recordtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint recordtime
        {
            get { return _recordtime; }
            set { _recordtime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps one BroadcastInfo as required field 1 and adds its own gameid, zoneid and gmid as tags
    /// 2 to 4. These outer values are stored on their own. Nothing here copies them into or out of
    /// the nested record, so the two sets can differ.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BroadcastNewGmUserEvtarel_C")]
    public class BroadcastNewGmUserEvtarel_C : global::ProtoBuf.IExtensible
    {
        public BroadcastNewGmUserEvtarel_C() { }
        /// <summary>
        /// No initializer, so data is null on a new instance until a caller assigns it or
        /// deserialization reads tag 1.
        /// </summary>
        private BroadcastInfo _data;
        /// <summary>
        /// DataFormat.Default on a class-typed member encodes the nested BroadcastInfo as a
        /// length-delimited sub-message under tag 1. An empty BroadcastInfo is written as tag 1
        /// with length 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BroadcastInfo data
        {
            get { return _data; }
            set { _data = value; }
        }
        private uint _gameid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Result for the broadcast-creation request. It holds retcode, retdesc, taskid and gmid, all
    /// optional, so an all-default reply is zero bytes long.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReturnBroadcastNewGmUserEvtarel_S")]
    public class ReturnBroadcastNewGmUserEvtarel_S : global::ProtoBuf.IExtensible
    {
        public ReturnBroadcastNewGmUserEvtarel_S() { }
        private uint _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private string _retdesc = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
            get { return _retdesc; }
            set { _retdesc = value; }
        }
        /// <summary>
        /// taskid sits at tag 3 here, after the two result fields, not at tag 1 as in
        /// BroadcastInfo.
        /// </summary>
        private uint _taskid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint taskid
        {
            get { return _taskid; }
            set { _taskid = value; }
        }
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Identifies a broadcast by taskid plus gameid, zoneid and gmid, as four optional fields. If
    /// all of them are 0, the request encodes to nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BroadcastDeleteGmUserEvtarel_C")]
    public class BroadcastDeleteGmUserEvtarel_C : global::ProtoBuf.IExtensible
    {
        public BroadcastDeleteGmUserEvtarel_C() { }
        private uint _taskid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint taskid
        {
            get { return _taskid; }
            set { _taskid = value; }
        }
        private uint _gameid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same field layout and tags as ReturnBroadcastNewGmUserEvtarel_S, but under a different
    /// contract name. Either type can decode the other's bytes, so the expected type has to be
    /// known from context.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReturnBroadcastDeleteGmUserEvtarel_S")]
    public class ReturnBroadcastDeleteGmUserEvtarel_S : global::ProtoBuf.IExtensible
    {
        public ReturnBroadcastDeleteGmUserEvtarel_S() { }
        private uint _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private string _retdesc = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
            get { return _retdesc; }
            set { _retdesc = value; }
        }
        private uint _taskid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint taskid
        {
            get { return _taskid; }
            set { _taskid = value; }
        }
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Combines filter values (gameid, zoneid, sceneid, countryid, btype, endtime) with paging
    /// values (curpage, maxpage, perpage). All nine are optional uints that default to 0 and are
    /// left off the wire when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestBroadcastListGmUserEvtarel_C")]
    public class RequestBroadcastListGmUserEvtarel_C : global::ProtoBuf.IExtensible
    {
        public RequestBroadcastListGmUserEvtarel_C() { }
        private uint _gameid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        /// <summary>
        /// Tag numbers here differ from BroadcastInfo (zoneid is 2 here and 3 there). Copying
        /// filters from a record has to go property by property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private uint _sceneid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sceneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint sceneid
        {
            get { return _sceneid; }
            set { _sceneid = value; }
        }
        private uint _countryid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"countryid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint countryid
        {
            get { return _countryid; }
            set { _countryid = value; }
        }
        private uint _btype;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"btype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint btype
        {
            get { return _btype; }
            set { _btype = value; }
        }
        private uint _endtime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        private uint _curpage;
        /// <summary>
        /// The paging fields are plain numbers. No range checks or relations between curpage,
        /// maxpage and perpage are enforced here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint curpage
        {
            get { return _curpage; }
            set { _curpage = value; }
        }
        private uint _maxpage;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint maxpage
        {
            get { return _maxpage; }
            set { _maxpage = value; }
        }
        private uint _perpage;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint perpage
        {
            get { return _perpage; }
            set { _perpage = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Returns a batch of BroadcastInfo records together with gmid and the same three paging
    /// numbers as the list request, each under its own tag.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReturnBroadcastListGmUserEvtarel_S")]
    public class ReturnBroadcastListGmUserEvtarel_S : global::ProtoBuf.IExtensible
    {
        public ReturnBroadcastListGmUserEvtarel_S() { }
        /// <summary>
        /// Created once and readonly, so data is never null. protobuf-net adds decoded records to
        /// this existing list. Deserializing into an instance that already holds items appends to
        /// them, so clear the list before reuse.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BroadcastInfo> _data = new global::System.Collections.Generic.List<BroadcastInfo>();
        /// <summary>
        /// No IsRequired or DefaultValue, as this is a repeated field. Each element is written as
        /// its own tag-1 sub-message, in list order, and an empty list adds no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BroadcastInfo> data => _data;

        private uint _gmid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private uint _curpage;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint curpage
        {
            get { return _curpage; }
            set { _curpage = value; }
        }
        private uint _maxpage;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint maxpage
        {
            get { return _maxpage; }
            set { _maxpage = value; }
        }
        private uint _perpage;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint perpage
        {
            get { return _perpage; }
            set { _perpage = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Flat record for one punish entry. It mixes uint ids, ulong charid and times, and free-text
    /// charname and reason. All thirteen fields are optional, so unset members cost nothing on the
    /// wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PunishUserInfo")]
    public class PunishUserInfo : global::ProtoBuf.IExtensible
    {
        public PunishUserInfo() { }
        private uint _taskid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint taskid
        {
            get { return _taskid; }
            set { _taskid = value; }
        }
        private uint _gameid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private ulong _charid;
        /// <summary>
        /// DefaultValue(default(ulong)) is 0, so a charid of 0 is not written. A reader that finds
        /// no tag 4 leaves it at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong charid
        {
            get { return _charid; }
            set { _charid = value; }
        }
        private string _charname = string.Empty;
        /// <summary>
        /// charname and reason both start as string.Empty and are sent as length-prefixed UTF-8
        /// only when non-empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string charname
        {
            get { return _charname; }
            set { _charname = value; }
        }
        /// <summary>
        /// ip is kept as a single uint varint. Values of 2^28 or more take five bytes. The class
        /// does no formatting or parsing of it.
        /// </summary>
        private uint _ip;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"ip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private string _reason = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        private uint _ptype;
        /// <summary>
        /// ptype and state are bare uint codes. Any value is accepted and round-trips unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"ptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint ptype
        {
            get { return _ptype; }
            set { _ptype = value; }
        }
        private ulong _starttime;
        /// <summary>
        /// The time fields here are ulong, while BroadcastInfo uses uint. Moving a value from here
        /// into a uint field needs an explicit cast, and anything above uint.MaxValue (4294967295)
        /// loses its high bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }
        private ulong _endtime;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        private ulong _punishtime;
        /// <summary>
        /// punishtime is stored on its own, apart from starttime and endtime. Nothing here works it
        /// out from the other two or checks it against them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"punishtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong punishtime
        {
            get { return _punishtime; }
            set { _punishtime = value; }
        }
        private uint _state;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint state
        {
            get { return _state; }
            set { _state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Follows the same wrapper shape as BroadcastNewGmUserEvtarel_C: a required nested
    /// PunishUserInfo as tag 1, plus outer gameid, zoneid and gmid that are kept apart from the
    /// copies inside data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PunishUserGmUserEvtarel_C")]
    public class PunishUserGmUserEvtarel_C : global::ProtoBuf.IExtensible
    {
        public PunishUserGmUserEvtarel_C() { }
        /// <summary>
        /// Null on a new instance. Assign a PunishUserInfo, or let deserialization fill it from tag
        /// 1.
        /// </summary>
        private PunishUserInfo _data;
        /// <summary>
        /// Encoded as a length-delimited sub-message. The nested record's own tags (1 to 13) are
        /// scoped inside that block and don't clash with this wrapper's tags 2 to 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PunishUserInfo data
        {
            get { return _data; }
            set { _data = value; }
        }
        private uint _gameid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private uint _gmid;
        /// <summary>
        /// The outer gmid is optional here, while the request types at the top require gmid. A 0 in
        /// this field is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
