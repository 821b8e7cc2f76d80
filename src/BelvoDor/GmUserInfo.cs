#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace BelvoDor {
    
    
    /// <summary>
    /// Every member of UserInfo is optional with a zero or empty default, so a serialized UserInfo
    /// holds only the members that differ from those defaults. An instance with nothing set encodes
    /// to zero bytes, and a reader cannot tell a member sent as 0 or "" from one that was absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserInfo")]
    public class UserInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// protobuf-net builds instances through this public parameterless constructor when it
        /// deserializes, so the field initializers have already set every string to empty and every
        /// number to zero before any tag from the stream is applied.
        /// </summary>
        public UserInfo() {}
        
        /// <summary>
        /// The wire identity of each member is its tag number, here 1, not its name. Renaming a
        /// property keeps compatibility with peers, while changing or reusing a number does not.
        /// </summary>
        private uint _gameid;
        /// <summary>
        /// TwosComplement on an unsigned type is plain varint encoding: 0 to 127 take one byte, 300
        /// takes two (AC 02), and uint.MaxValue takes five. With key byte 08 for tag 1, gameid =
        /// 300 is written as 08 AC 02, and gameid = 0 is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gameid {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint zoneid {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        /// <summary>
        /// _charid is a ulong, so its varint runs to ten bytes for values at or above 2^63, against
        /// at most five for the uint members.
        /// </summary>
        private ulong _charid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong charid {
            get { return _charid; }
            set { _charid = value; }
        }
        /// <summary>
        /// Strings start as string.Empty, matching the DefaultValueAttribute of "". An empty
        /// charname is therefore left off the wire, and a reader that gets no tag 4 also ends up
        /// with an empty string rather than null.
        /// </summary>
        private string _charname = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string charname {
            get { return _charname; }
            // The setter stores whatever it is given, including null, so after charname = null the
            // getter returns null instead of the empty default. Nothing in this class turns it
            // back into "", and the same holds for every string member here.
            set { _charname = value; }
        }
        private string _profession = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string profession {
            get { return _profession; }
            set { _profession = value; }
        }
        private string _countryname = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"countryname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string countryname {
            get { return _countryname; }
            set { _countryname = value; }
        }
        private uint _level;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint level {
            get { return _level; }
            set { _level = value; }
        }
        private uint _viplevel;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint viplevel {
            get { return _viplevel; }
            set { _viplevel = value; }
        }
        private uint _oldzoneid;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"oldzoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint oldzoneid {
            get { return _oldzoneid; }
            set { _oldzoneid = value; }
        }
        /// <summary>
        /// _lastofftime, like _createtime, _gagtime and _kicktime, is a uint whose range, 0 to
        /// 4294967295, is all the code fixes; no unit is set here, and 0 is both the default and
        /// the value omitted on write.
        /// </summary>
        private uint _lastofftime;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"lastofftime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint lastofftime {
            get { return _lastofftime; }
            set { _lastofftime = value; }
        }
        private uint _lastloginip;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"lastloginip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint lastloginip {
            get { return _lastloginip; }
            set { _lastloginip = value; }
        }
        private uint _gmlevel;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"gmlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gmlevel {
            get { return _gmlevel; }
            set { _gmlevel = value; }
        }
        private uint _createtime;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"createtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint createtime {
            get { return _createtime; }
            set { _createtime = value; }
        }
        /// <summary>
        /// isonline is a uint rather than a bool, so it can hold values other than 0 and 1. For a
        /// stored 2, a reader that compares with 1 and one that tests for nonzero reach different
        /// answers.
        /// </summary>
        private uint _isonline;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"isonline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint isonline {
            get { return _isonline; }
            set { _isonline = value; }
        }
        /// <summary>
        /// Tag 15 is the last tag whose key fits in one byte: for a varint field the key is (15
        /// &lt;&lt; 3) | 0 = 120.
        /// </summary>
        private uint _glodnum;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"glodnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint glodnum {
            get { return _glodnum; }
            set { _glodnum = value; }
        }
        /// <summary>
        /// From tag 16 on, every key takes two bytes: (16 &lt;&lt; 3) | 0 = 128, which as a varint
        /// is 80 01. Members 16 to 36 therefore cost one more byte each when present than members 1
        /// to 15.
        /// </summary>
        private uint _money;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint money {
            get { return _money; }
            set { _money = value; }
        }
        /// <summary>
        /// _totalwin is the one signed member of UserInfo. TwosComplement writes a negative long as
        /// its 64-bit two's-complement pattern, so -1 becomes a ten-byte varint (nine FF bytes then
        /// 01) while 5 takes one byte. Switching this DataFormat to ZigZag would change those
        /// bytes, and they would no longer match a peer that reads tag 17 as a plain varint.
        /// </summary>
        private long _totalwin;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"totalwin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long totalwin {
            get { return _totalwin; }
            set { _totalwin = value; }
        }
        /// <summary>
        /// accid and account are independent members. The class keeps no link between the numeric
        /// and the text form, so either can be set while the other stays at its default.
        /// </summary>
        private ulong _accid;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"accid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong accid {
            get { return _accid; }
            set { _accid = value; }
        }
        private string _account = string.Empty;
        /// <summary>
        /// String members use wire type 2, length-delimited UTF-8. For tag 19 the key is (19
        /// &lt;&lt; 3) | 2 = 154, two bytes, followed by a varint length and then the encoded text.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string account {
            get { return _account; }
            set { _account = value; }
        }
        private ulong _power;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong power {
            get { return _power; }
            set { _power = value; }
        }
        private ulong _strength;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"strength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong strength {
            get { return _strength; }
            set { _strength = value; }
        }
        private string _gangname = string.Empty;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"gangname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string gangname {
            get { return _gangname; }
            set { _gangname = value; }
        }
        private ulong _gangid;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"gangid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong gangid {
            get { return _gangid; }
            set { _gangid = value; }
        }
        /// <summary>
        /// chargemoney and chargegold are ulong, while money and glodnum are uint. Assigning a
        /// ulong value to one of the uint members needs an explicit cast in C#, and in an unchecked
        /// context that cast drops the high 32 bits.
        /// </summary>
        private ulong _chargemoney;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"chargemoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong chargemoney {
            get { return _chargemoney; }
            set { _chargemoney = value; }
        }
        private ulong _chargegold;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"chargegold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong chargegold {
            get { return _chargegold; }
            set { _chargegold = value; }
        }
        private uint _gagtime;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"gagtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gagtime {
            get { return _gagtime; }
            set { _gagtime = value; }
        }
        private uint _kicktime;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"kicktime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint kicktime {
            get { return _kicktime; }
            set { _kicktime = value; }
        }
        private uint _gender;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gender {
            get { return _gender; }
            set { _gender = value; }
        }
        /// <summary>
        /// guid here is a uint, not System.Guid, and is written as a varint like the other
        /// counters.
        /// </summary>
        private uint _guid;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint guid {
            get { return _guid; }
            set { _guid = value; }
        }
        private uint _sceneid;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"sceneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint sceneid {
            get { return _sceneid; }
            set { _sceneid = value; }
        }
        private string _location = string.Empty;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string location {
            get { return _location; }
            set { _location = value; }
        }
        private uint _platid;
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"platid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint platid {
            get { return _platid; }
            set { _platid = value; }
        }
        private uint _bankglodnum;
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"bankglodnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint bankglodnum {
            get { return _bankglodnum; }
            set { _bankglodnum = value; }
        }
        private string _imei = string.Empty;
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"imei", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string imei {
            get { return _imei; }
            set { _imei = value; }
        }
        private string _osname = string.Empty;
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"osname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string osname {
            get { return _osname; }
            set { _osname = value; }
        }
        /// <summary>
        /// _notrecv is tag 36, the highest in UserInfo. Tags 1 to 36 are all taken, so a new member
        /// needs a number not already in this list, such as 37 or above.
        /// </summary>
        private ulong _notrecv;
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"notrecv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong notrecv {
            get { return _notrecv; }
            set { _notrecv = value; }
        }
        /// <summary>
        /// extensionObject starts null and stays null until protobuf-net meets a tag this contract
        /// does not declare, or until GetExtensionObject is called with createIfMissing true.
        /// Unknown fields collected there are written back out on the next serialize, so a message
        /// passed through this class keeps members that only a newer peer knows.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference. With
        /// createIfMissing false it returns the current field, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// gameid and zoneid are required and so are always written, even as 0. charid, charname and
    /// gmid are written only when they differ from their defaults, so a request that sets neither
    /// charid nor charname carries no per-character key at all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"RequestUserInfoGmUserEvtarel_C")]
    public class RequestUserInfoGmUserEvtarel_C : global::ProtoBuf.IExtensible {
        public RequestUserInfoGmUserEvtarel_C() {}
        
        private uint _gameid;
        /// <summary>
        /// IsRequired = true means the value is written whatever it is: gameid = 0 still produces
        /// the two bytes 08 00, and zoneid = 0 produces 10 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gameid {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zoneid {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private ulong _charid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong charid {
            get { return _charid; }
            set { _charid = value; }
        }
        private string _charname = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string charname {
            get { return _charname; }
            set { _charname = value; }
        }
        /// <summary>
        /// gmid is optional here, so a gmid of 0 is not written. In ReturnUserInfoGmUserEvtarel_S the
        /// same name is required, so it is always present in that message.
        /// </summary>
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gmid {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// retcode, data and gmid are required here, while retdesc and bag are optional. data nests a
    /// whole UserInfo as a length-delimited sub-message under tag 3, key (3 &lt;&lt; 3) | 2 = 0x1A,
    /// so every non-default UserInfo member travels inside that one field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReturnUserInfoGmUserEvtarel_S")]
    public class ReturnUserInfoGmUserEvtarel_S : global::ProtoBuf.IExtensible {
        public ReturnUserInfoGmUserEvtarel_S() {}
        
        private uint _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint retcode {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private string _retdesc = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string retdesc {
            get { return _retdesc; }
            set { _retdesc = value; }
        }
        /// <summary>
        /// _data starts null. A UserInfo left at all defaults still appears on the wire as 1A 00, a
        /// key and a zero length, because the sub-message itself is present even though it holds
        /// nothing.
        /// </summary>
        private UserInfo _data = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UserInfo data {
            get { return _data; }
            set { _data = value; }
        }
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gmid {
            get { return _gmid; }
            set { _gmid = value; }
        }
        /// <summary>
        /// _bag has DefaultValueAttribute(null), so it is omitted while null. A reader that
        /// receives no tag 5 keeps null and must check for it before using the bag.
        /// </summary>
        private ItemBag _bag = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ItemBag bag {
            get { return _bag; }
            set { _bag = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same identifying members as RequestUserInfoGmUserEvtarel_C, plus an optional ItemBag under tag
    /// 6. When data is null, the message carries only gameid, zoneid and whichever optional keys
    /// were set to non-default values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"RequestUserPackageGmUserEvtarel_CS")]
    public class RequestUserPackageGmUserEvtarel_CS : global::ProtoBuf.IExtensible {
        public RequestUserPackageGmUserEvtarel_CS() {}
        
        private uint _gameid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gameid {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zoneid {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private ulong _charid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong charid {
            get { return _charid; }
            set { _charid = value; }
        }
        private string _charname = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string charname {
            get { return _charname; }
            set { _charname = value; }
        }
        /// <summary>
        /// gmid here is optional at tag 5, as in the user-info request, so 0 does not reach the
        /// reader.
        /// </summary>
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gmid {
            get { return _gmid; }
            set { _gmid = value; }
        }
        /// <summary>
        /// In this class data is an ItemBag under tag 6. In ReturnUserInfoGmUserEvtarel_S a member
        /// called data is a UserInfo under tag 3, and the ItemBag there is bag under tag 5, so code
        /// that maps between the two must match by type and tag, not by name.
        /// </summary>
        private ItemBag _data = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ItemBag data {
            get { return _data; }
            set { _data = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// gameid, zoneid, charid and optype are all required here, unlike the lookup requests where
    /// charid is optional; charname, opnum and gmid are optional. The class places no range or
    /// meaning on optype or opnum and only carries them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"RequestModifyUserInfoGmUserEvtarel_C")]
    public class RequestModifyUserInfoGmUserEvtarel_C : global::ProtoBuf.IExtensible {
        public RequestModifyUserInfoGmUserEvtarel_C() {}
        
        private uint _gameid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gameid {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zoneid {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private ulong _charid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong charid {
            get { return _charid; }
            set { _charid = value; }
        }
        private uint _optype;
        /// <summary>
        /// optype is always written, so a value of 0 reaches the reader as an explicit tag 4 with
        /// value 0 rather than as a missing field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"optype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint optype {
            get { return _optype; }
            set { _optype = value; }
        }
        private string _charname = string.Empty;
        /// <summary>
        /// Here charname is tag 5 and gmid tag 7, while in the lookup requests charname is tag 4
        /// and gmid tag 5. Tag numbers therefore cannot be copied between these classes by position
        /// or by member name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string charname {
            get { return _charname; }
            set { _charname = value; }
        }
        private uint _opnum;
        /// <summary>
        /// opnum is a uint with 0 omitted, so its range is 0 to 4294967295. A reader sees 0 both
        /// when opnum was 0 and when it was never set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"opnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint opnum {
            get { return _opnum; }
            set { _opnum = value; }
        }
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gmid {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Every member here is optional, including retcode. A retcode of 0 is not written and reads
    /// back as 0 either way, so a reader cannot tell a 0 code from a missing one. This differs from
    /// ReturnUserInfoGmUserEvtarel_S, where retcode is required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReturnModifyUserInfoGmUserEvtarel_S")]
    public class ReturnModifyUserInfoGmUserEvtarel_S : global::ProtoBuf.IExtensible {
        public ReturnModifyUserInfoGmUserEvtarel_S() {}
        
        private uint _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint retcode {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private string _retdesc = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string retdesc {
            get { return _retdesc; }
            set { _retdesc = value; }
        }
        private uint _zoneid;
        /// <summary>
        /// zoneid, charid and gmid sit after retdesc at tags 3 to 5 in this reply, whereas the
        /// requests put zoneid at tag 2 and charid at tag 3. A reader has to use this class's own
        /// numbering.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint zoneid {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private ulong _charid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong charid {
            get { return _charid; }
            set { _charid = value; }
        }
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gmid {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Shares the required gameid, zoneid and optype with RequestModifyUserInfoGmUserEvtarel_C, but
    /// charid is optional here, so the record query may name no character. It adds recordtime and
    /// three paging members.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"RequestUserRecordGmUserEvtarel_C")]
    public class RequestUserRecordGmUserEvtarel_C : global::ProtoBuf.IExtensible {
        public RequestUserRecordGmUserEvtarel_C() {}
        
        private uint _gameid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gameid {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private uint _zoneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zoneid {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private ulong _charid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong charid {
            get { return _charid; }
            set { _charid = value; }
        }
        private uint _optype;
        /// <summary>
        /// optype is required even though charid before it is optional, so tag ordering and
        /// requiredness are independent; each member is checked on its own attribute.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"optype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint optype {
            get { return _optype; }
            set { _optype = value; }
        }
        private string _charname = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string charname {
            get { return _charname; }
            set { _charname = value; }
        }
        private uint _recordtime;
        /// <summary>
        /// recordtime is written only when nonzero, and this code fixes no unit for it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"recordtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint recordtime {
            get { return _recordtime; }
            set { _recordtime = value; }
        }
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gmid {
            get { return _gmid; }
            set { _gmid = value; }
        }
        private uint _curpage;
        /// <summary>
        /// curpage, maxpage and perpage are optional uints that default to 0, and the class relates
        /// none of them to the others. A receiver that divides by perpage or compares curpage with
        /// maxpage has to handle the 0 it gets when a value was unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint curpage {
            get { return _curpage; }
            set { _curpage = value; }
        }
        private uint _maxpage;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"maxpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint maxpage {
            get { return _maxpage; }
            set { _maxpage = value; }
        }
        private uint _perpage;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"perpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint perpage {
            get { return _perpage; }
            set { _perpage = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// recordid, state and starttime are required and always present. gold, coin and endtime are
    /// optional, so any of them at 0 is not written and reads back as 0. No member of this class
    /// refers to another message type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"RecordInfo")]
    public class RecordInfo : global::ProtoBuf.IExtensible {
        public RecordInfo() {}
        
        private uint _recordid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"recordid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint recordid {
            get { return _recordid; }
            set { _recordid = value; }
        }
        private uint _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint state {
            get { return _state; }
            set { _state = value; }
        }
        private uint _gold;
        /// <summary>
        /// gold and coin are separate uint counters with no link to each other, each omitted when
        /// 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gold {
            get { return _gold; }
            set { _gold = value; }
        }
        private uint _coin;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint coin {
            get { return _coin; }
            set { _coin = value; }
        }
        private uint _starttime;
        /// <summary>
        /// starttime and endtime are independent uints, and the class accepts any pair. An unset
        /// endtime reads as 0, which is less than any nonzero starttime, so code comparing the two
        /// must treat 0 as its own case.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint starttime {
            get { return _starttime; }
            set { _starttime = value; }
        }
        private uint _endtime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint endtime {
            get { return _endtime; }
            set { _endtime = value; }
        }
        /// <summary>
        /// Each instance keeps its own unknown fields in this object, so fields carried by one
        /// RecordInfo are never seen by another.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
