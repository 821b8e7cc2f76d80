/*
 * Declares nine protobuf-net message contracts that the ProtoBuf serializer turns into protocol
 * buffer bytes and back; the classes only store property values and contain no other logic. Each
 * contract has a required PlatBaseData at tag 1, followed by its own order, role, goods, money and
 * result fields. Field numbers for members with the same name differ from class to class, so
 * always read a member's tag from its own attribute. Each optional member has a DefaultValue that
 * matches its field initializer, so the serializer skips it at zero or empty text and a reader
 * gets the initializer value back. Each class keeps an extension object, so fields it does not
 * declare are kept through a read and rewrite.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace BelvoDor
{

    /// <summary>
    /// Carries the result of a login exchange: the PlatBaseData block, a numeric ret and a text
    /// retdesc. Both ret and retdesc are left off the wire at their defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserLoginPlatReturnSdkEvtarel_S")]
    public class UserLoginPlatReturnSdkEvtarel_S : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No initializer, so this stays null until a caller sets it or a read fills it.
        /// </summary>
        private PlatBaseData _data;
        /// <summary>
        /// Tag 1 is marked required rather than optional, so it carries no DefaultValue attribute
        /// and the serializer writes it without the default-value check that the optional members
        /// get.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlatBaseData data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// The initializer and the DefaultValue attribute must stay equal. If they differ, a value
        /// equal to the attribute is not written, and the reader then gets the initializer value
        /// instead of what was sent.
        /// </summary>
        private uint _ret = default(uint);
        /// <summary>
        /// TwosComplement on a uint gives a plain varint. For example, ret = 300 is written as key
        /// 0x10 (tag 2, wire type 0) then 0xAC 0x02. A ret of 0 matches the default and is not
        /// written, so a reader cannot tell "0" from "not sent".
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Starts as "", which matches DefaultValue(""). Empty text therefore costs no bytes, and a
        /// missing field reads back as "" rather than null.
        /// </summary>
        private string _retdesc = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
            get { return _retdesc; }
            set { _retdesc = value; }
        }
        /// <summary>
        /// Storage for fields on the wire that this class does not declare. It stays null until the
        /// serializer first asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passes the field by ref so the library helper can create the store on demand and write
        /// it back into extensionObject; with createIfMissing false nothing is allocated.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Order creation payload with thirteen members. Tags run from 1 to 13 with rolename at 4, so
    /// the money, goods and later members sit one tag higher than in
    /// CreatePlatOrderReturnSdkEvtarel_S.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreatePlatOrderRequestSdkEvtarel_C")]
    public class CreatePlatOrderRequestSdkEvtarel_C : global::ProtoBuf.IExtensible
    {
        private PlatBaseData _data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlatBaseData data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// Text is written as a length-prefixed UTF-8 field. For example, gameorder "A1" becomes
        /// 0x12 0x02 0x41 0x31: key for tag 2 with wire type 2, length 2, then the two bytes.
        /// </summary>
        private string _gameorder = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameorder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gameorder
        {
            get { return _gameorder; }
            set { _gameorder = value; }
        }
        /// <summary>
        /// A ulong varint uses 7 bits per byte, so a role id can take from one byte up to ten bytes
        /// for ulong.MaxValue.
        /// </summary>
        private ulong _roleid = default(ulong);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong roleid
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        private string _rolename = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rolename", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string rolename
        {
            get { return _rolename; }
            set { _rolename = value; }
        }
        /// <summary>
        /// FixedSize writes the float as four little-endian bytes after key 0x2D (tag 5, wire type
        /// 5). For example, 6.0f becomes 0x2D 00 00 C0 40. A value of 0f is not written.
        /// </summary>
        private float _originalmoney = default(float);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"originalmoney", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float originalmoney
        {
            get { return _originalmoney; }
            set { _originalmoney = value; }
        }
        /// <summary>
        /// Held as a 32-bit float, which keeps about seven significant digits. A value of 0.1 is
        /// stored as 0.100000001490116, so compare round-tripped amounts as float, not as double or
        /// decimal.
        /// </summary>
        private float _ordermoney = default(float);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ordermoney", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float ordermoney
        {
            get { return _ordermoney; }
            set { _ordermoney = value; }
        }
        private uint _goodid = default(uint);
        /// <summary>
        /// Small values fit in one varint byte: goodnum = 1 at tag 8 becomes key 0x40 then 0x01.
        /// The same member sits at tag 7 in the return class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"goodid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint goodid
        {
            get { return _goodid; }
            set { _goodid = value; }
        }
        private uint _goodnum = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"goodnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint goodnum
        {
            get { return _goodnum; }
            set { _goodnum = value; }
        }
        private string _goodname = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"goodname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string goodname
        {
            get { return _goodname; }
            set { _goodname = value; }
        }
        private string _gooddesc = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"gooddesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gooddesc
        {
            get { return _gooddesc; }
            set { _gooddesc = value; }
        }
        /// <summary>
        /// Only plain text carried at tag 11; nothing here checks or changes its content.
        /// </summary>
        private string _redirecturl = string.Empty;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"redirecturl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string redirecturl
        {
            get { return _redirecturl; }
            set { _redirecturl = value; }
        }
        /// <summary>
        /// The return class carries payplatid at tag 13 and RechargeQueryRequestIOSSdkEvtarel_C at
        /// tag 8, so the same name has three different tags in this file.
        /// </summary>
        private uint _payplatid = default(uint);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"payplatid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint payplatid
        {
            get { return _payplatid; }
            set { _payplatid = value; }
        }
        /// <summary>
        /// Last member of this contract. Unknown tags from the other side still survive a rewrite
        /// through the extension object below.
        /// </summary>
        private string _extdata = string.Empty;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"extdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extdata
        {
            get { return _extdata; }
            set { _extdata = value; }
        }
        /// <summary>
        /// A separate store for each message instance, so unknown fields read into one object are
        /// not shared with another.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Result of order creation. It repeats the request's order, role, money and goods values, but
    /// without rolename, so originalmoney moves from tag 5 to 4 and every following shared member
    /// moves down one. Copy values between request and return by property name, never by tag.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreatePlatOrderReturnSdkEvtarel_S")]
    public class CreatePlatOrderReturnSdkEvtarel_S : global::ProtoBuf.IExtensible
    {
        private PlatBaseData _data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlatBaseData data
        {
            get { return _data; }
            set { _data = value; }
        }
        private string _gameorder = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameorder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gameorder
        {
            get { return _gameorder; }
            set { _gameorder = value; }
        }
        /// <summary>
        /// Tag 3, the same as in the request; from here on the tags of the two classes drift apart.
        /// </summary>
        private ulong _roleid = default(ulong);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong roleid
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        /// <summary>
        /// Tag 4 here gives key 0x25 rather than the 0x2D used for the request's originalmoney.
        /// </summary>
        private float _originalmoney = default(float);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"originalmoney", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float originalmoney
        {
            get { return _originalmoney; }
            set { _originalmoney = value; }
        }
        private float _ordermoney = default(float);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ordermoney", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float ordermoney
        {
            get { return _ordermoney; }
            set { _ordermoney = value; }
        }
        private uint _goodid = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"goodid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint goodid
        {
            get { return _goodid; }
            set { _goodid = value; }
        }
        private uint _goodnum = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"goodnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint goodnum
        {
            get { return _goodnum; }
            set { _goodnum = value; }
        }
        /// <summary>
        /// A numeric result at tag 8. NotifyRechargeRequestSdkEvtarel_S puts its result at tag 9
        /// and NotifyRechargeReturnSdkEvtarel_C at tag 5.
        /// </summary>
        private uint _result = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint result
        {
            get { return _result; }
            set { _result = value; }
        }
        private string _noticeurl = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"noticeurl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string noticeurl
        {
            get { return _noticeurl; }
            set { _noticeurl = value; }
        }
        /// <summary>
        /// Text at tag 10. The notify classes carry the same name at tag 2.
        /// </summary>
        private string _platorder = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"platorder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platorder
        {
            get { return _platorder; }
            set { _platorder = value; }
        }
        /// <summary>
        /// Only stored and serialized as text; no code here produces or checks it.
        /// </summary>
        private string _sign = string.Empty;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        private string _redirecturl = string.Empty;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"redirecturl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string redirecturl
        {
            get { return _redirecturl; }
            set { _redirecturl = value; }
        }
        private uint _payplatid = default(uint);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"payplatid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint payplatid
        {
            get { return _payplatid; }
            set { _payplatid = value; }
        }
        private string _extdata = string.Empty;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"extdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extdata
        {
            get { return _extdata; }
            set { _extdata = value; }
        }
        /// <summary>
        /// Text at tag 15, unlike the numeric goodid at tag 6 in the same message. The two are
        /// separate fields and are not converted into each other.
        /// </summary>
        private string _appgoodid = string.Empty;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"appgoodid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string appgoodid
        {
            get { return _appgoodid; }
            set { _appgoodid = value; }
        }
        /// <summary>
        /// Tag 16 is the first tag that needs a two-byte key: (16 &lt;&lt; 3) | 2 = 130, written as
        /// 0x82 0x01 before the length and the text.
        /// </summary>
        private string _gamemoneyold = string.Empty;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"gamemoneyold", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gamemoneyold
        {
            get { return _gamemoneyold; }
            set { _gamemoneyold = value; }
        }
        /// <summary>
        /// A ulong varint at tag 17 with key 0x88 0x01. It is a separate field from the text member
        /// at tag 16, and nothing here keeps the two in step.
        /// </summary>
        private ulong _gamemoney = default(ulong);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"gamemoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong gamemoney
        {
            get { return _gamemoney; }
            set { _gamemoney = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Recharge notification sent from the server (_S). The client answers with
    /// NotifyRechargeReturnSdkEvtarel_C, which reuses tags 1 to 4 for data, platorder, gameorder and
    /// roleid, but puts result at 5 rather than 9.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyRechargeRequestSdkEvtarel_S")]
    public class NotifyRechargeRequestSdkEvtarel_S : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required at tag 1 like every other contract in this file, and starts null.
        /// </summary>
        private PlatBaseData _data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlatBaseData data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// Tag 2 here, where the create-order classes use tag 10 for the same name.
        /// </summary>
        private string _platorder = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"platorder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platorder
        {
            get { return _platorder; }
            set { _platorder = value; }
        }
        /// <summary>
        /// Tag 3 here, against tag 2 in the create-order and query classes.
        /// </summary>
        private string _gameorder = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gameorder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gameorder
        {
            get { return _gameorder; }
            set { _gameorder = value; }
        }
        /// <summary>
        /// A ulong varint at tag 4. A role id of 0 is not written and reads back as 0.
        /// </summary>
        private ulong _roleid = default(ulong);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong roleid
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        /// <summary>
        /// Tag 5 with key 0x2D, the same placement as in the order request but not as in the order
        /// return.
        /// </summary>
        private float _originalmoney = default(float);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"originalmoney", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float originalmoney
        {
            get { return _originalmoney; }
            set { _originalmoney = value; }
        }
        private float _ordermoney = default(float);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ordermoney", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float ordermoney
        {
            get { return _ordermoney; }
            set { _ordermoney = value; }
        }
        /// <summary>
        /// Varint at tag 7, the same number the order request uses for goodid.
        /// </summary>
        private uint _goodid = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"goodid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint goodid
        {
            get { return _goodid; }
            set { _goodid = value; }
        }
        private uint _goodnum = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"goodnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint goodnum
        {
            get { return _goodnum; }
            set { _goodnum = value; }
        }
        private uint _result = default(uint);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Text at tag 10. The reply class moves extdata to tag 6.
        /// </summary>
        private string _extdata = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"extdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extdata
        {
            get { return _extdata; }
            set { _extdata = value; }
        }
        /// <summary>
        /// A uint at tag 11. A zero type is not written, so a reader sees 0 both when 0 was sent
        /// and when nothing was sent.
        /// </summary>
        private uint _type = default(uint);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Each message keeps its own unknown-field store, created on first demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply to the recharge notification, with six members. Its extdata sits at tag 6 rather than
    /// the request's tag 10.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyRechargeReturnSdkEvtarel_C")]
    public class NotifyRechargeReturnSdkEvtarel_C : global::ProtoBuf.IExtensible
    {
        private PlatBaseData _data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlatBaseData data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// Tag 2, the same as in the request, so the value can be copied across directly by name.
        /// </summary>
        private string _platorder = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"platorder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platorder
        {
            get { return _platorder; }
            set { _platorder = value; }
        }
        private string _gameorder = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gameorder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gameorder
        {
            get { return _gameorder; }
            set { _gameorder = value; }
        }
        private ulong _roleid = default(ulong);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong roleid
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        /// <summary>
        /// A result of 0 is not written, so a receiver cannot tell "0" from "not set" by looking at
        /// the bytes.
        /// </summary>
        private uint _result = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Last member; any extra tags a peer sends are kept in the extension object rather than
        /// dropped.
        /// </summary>
        private string _extdata = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"extdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extdata
        {
            get { return _extdata; }
            set { _extdata = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Query payload with eight members: order and role identifiers, two float amounts, a token,
    /// extdata and payplatid.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RechargeQueryRequestIOSSdkEvtarel_C")]
    public class RechargeQueryRequestIOSSdkEvtarel_C : global::ProtoBuf.IExtensible
    {
        private PlatBaseData _data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlatBaseData data
        {
            get { return _data; }
            set { _data = value; }
        }
        private string _gameorder = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameorder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gameorder
        {
            get { return _gameorder; }
            set { _gameorder = value; }
        }
        private ulong _roleid = default(ulong);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong roleid
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        /// <summary>
        /// Tag 4 with key 0x25 and four little-endian bytes; 0f is not written.
        /// </summary>
        private float _originalmoney = default(float);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"originalmoney", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float originalmoney
        {
            get { return _originalmoney; }
            set { _originalmoney = value; }
        }
        private float _ordermoney = default(float);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ordermoney", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float ordermoney
        {
            get { return _ordermoney; }
            set { _ordermoney = value; }
        }
        /// <summary>
        /// Plain text at tag 6, written length-prefixed. Empty text is not written and reads back
        /// as "".
        /// </summary>
        private string _token = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        /// <summary>
        /// Text at tag 7; the same name sits at tag 13 in the order request.
        /// </summary>
        private string _extdata = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"extdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extdata
        {
            get { return _extdata; }
            set { _extdata = value; }
        }
        /// <summary>
        /// Unlike in CreatePlatOrderRequestSdkEvtarel_C, where payplatid is field 12, here it is field
        /// 8.
        /// </summary>
        private uint _payplatid = default(uint);
        /// <summary>
        /// Varint at tag 8; key 0x40 followed by the value, with 0 left off.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"payplatid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint payplatid
        {
            get { return _payplatid; }
            set { _payplatid = value; }
        }
        /// <summary>
        /// Created lazily through the accessor below. Until then it stays null for messages that
        /// carried no unknown tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Smallest request here, with only the required block at tag 1 and an optional order text at
    /// tag 2. A message with only data set writes just tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestQueryPlatPointSdkEvtarel_C")]
    public class RequestQueryPlatPointSdkEvtarel_C : global::ProtoBuf.IExtensible
    {
        private PlatBaseData _data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlatBaseData data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// Empty text is not written, so a receiver sees "" for both an empty order and a missing
        /// one.
        /// </summary>
        private string _gameorder = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameorder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gameorder
        {
            get { return _gameorder; }
            set { _gameorder = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with four required members (data, gameorder, balance and ret) and two optional ones.
    /// Because of the required members, a zero balance or ret is still written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReturnQueryPlatPointSdkEvtarel_S")]
    public class ReturnQueryPlatPointSdkEvtarel_S : global::ProtoBuf.IExtensible
    {
        private PlatBaseData _data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlatBaseData data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// Has no initializer and no DefaultValue, unlike the other gameorder members, so it reads
        /// as null until it is set or read from the wire.
        /// </summary>
        private string _gameorder;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gameorder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string gameorder
        {
            get { return _gameorder; }
            set { _gameorder = value; }
        }
        /// <summary>
        /// Required and has no DefaultValue, so a balance of 0 is still written as key 0x18 then
        /// 0x00.
        /// </summary>
        private ulong _balance;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"balance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong balance
        {
            get { return _balance; }
            set { _balance = value; }
        }
        /// <summary>
        /// Also required, so a ret of 0 is always encoded here, whereas in
        /// UserLoginPlatReturnSdkEvtarel_S a zero ret is simply left off the wire.
        /// </summary>
        private uint _ret;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Optional, unlike ret just above, so an empty retdesc is not written.
        /// </summary>
        private string _retdesc = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string retdesc
        {
            get { return _retdesc; }
            set { _retdesc = value; }
        }
        /// <summary>
        /// A float at tag 6 with key 0x35 and four little-endian bytes; 0f is not written.
        /// </summary>
        private float _money = default(float);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float money
        {
            get { return _money; }
            set { _money = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Redeem request: order text, goods id, a float amount and extdata after the required block.
    /// The amount sits at tag 4 here, but at tag 6 in the query reply.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestRedeemPlatPointSdkEvtarel_C")]
    public class RequestRedeemPlatPointSdkEvtarel_C : global::ProtoBuf.IExtensible
    {
        private PlatBaseData _data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlatBaseData data
        {
            get { return _data; }
            set { _data = value; }
        }
        private string _gameorder = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameorder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gameorder
        {
            get { return _gameorder; }
            set { _gameorder = value; }
        }
        /// <summary>
        /// Varint at tag 3 with key 0x18. A goodid of 0 is not written and reads back as 0.
        /// </summary>
        private uint _goodid = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goodid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint goodid
        {
            get { return _goodid; }
            set { _goodid = value; }
        }
        /// <summary>
        /// Tag 4 with key 0x25. A value such as 0.1 is stored as the nearest float,
        /// 0.100000001490116.
        /// </summary>
        private float _money = default(float);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float money
        {
            get { return _money; }
            set { _money = value; }
        }
        /// <summary>
        /// Text at tag 5 and the last declared tag in this contract.
        /// </summary>
        private string _extdata = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"extdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extdata
        {
            get { return _extdata; }
            set { _extdata = value; }
        }
        /// <summary>
        /// Same lazy unknown-field store as every other contract here, kept separately for each
        /// instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
