#pragma warning disable 1591, 0612
#region Designer generated code

using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Runtime.InteropServices;
using global::ProtoBuf;
using global::BelvoDor;

namespace BelvoDor
{
    /// <summary>
    /// Values on the wire are identified by field number, not by property name or declaration
    /// order; the contract Name only labels the message in generated schemas. Renumbering a member
    /// here or in any class below makes data written under the old number land in a different
    /// member, or in the extension store, when read back.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="RequestExecGmCommandGmEvtarel_SC")]
    public class RequestExecGmCommandGmEvtarel_SC : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor and then assigns
        /// fields as they are decoded, so a backing field's initializer is the value a reader sees
        /// for any field missing from the input.
        /// </summary>
        public RequestExecGmCommandGmEvtarel_SC() {}

        private uint _gameid;
        /// <summary>
        /// IsRequired = true makes the serializer write this field on every message, even when it
        /// is 0, rather than dropping it as a default; all four members of this class are marked
        /// this way. TwosComplement on a uint is a plain varint: 5 takes one byte, and 300 takes
        /// two (0xAC 0x02).
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }

        private uint _zoneid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name="zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name="gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        /// <summary>
        /// Unlike the string fields of the other classes, _msg has no initializer, so on a fresh
        /// instance msg reads as null rather than an empty string.
        /// </summary>
        private string _msg;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Stores any fields read from the wire whose numbers this class does not declare;
        /// protobuf-net writes them out again on serialization, so a message that is read and
        /// re-sent keeps fields added by a newer peer.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible member. Extensible.GetExtensionObject creates the store lazily,
        /// only when createIfMissing is true, so a message with no unknown fields leaves
        /// extensionObject null and carries no extra allocation.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="RequestExecScriptGmEvtarel_S")]
    public class RequestExecScriptGmEvtarel_S : global::ProtoBuf.IExtensible
    {
        public RequestExecScriptGmEvtarel_S() {}

        private uint _gameid;
        /// <summary>
        /// With IsRequired = false and a DefaultValue of 0, a gameid of 0 is left out when writing,
        /// and a message without field 1 reads back as 0. Because of this, an explicit 0 and an
        /// absent value cannot be told apart. The same rule holds for every optional numeric field
        /// in this file.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }

        private uint _zoneid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        /// <summary>
        /// The initializer matches the DefaultValue of "", so an absent script field reads as an
        /// empty string, never null, and an empty script is not written at all.
        /// </summary>
        private string _script = "";
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="script", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string script
        {
            get { return _script; }
            set { _script = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Shares field numbers 1-3 with RequestExecScriptGmEvtarel_S, and field 4 is also a string
    /// (ret here, script there). Both use the length-delimited wire type, so bytes of one type
    /// parse as the other, with field 4's text ending up under the other property name.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="ReturnExecScriptGmEvtarel_C")]
    public class ReturnExecScriptGmEvtarel_C : global::ProtoBuf.IExtensible
    {
        public ReturnExecScriptGmEvtarel_C() {}

        private uint _gameid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }

        private uint _zoneid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        private string _ret = "";
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Describes one entry of a push recipient list. It is never sent on its own in this file: it
    /// is nested, one length-delimited sub-message per element, inside the data lists of the two
    /// push-request classes.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="PushUserList")]
    public class PushUserList : global::ProtoBuf.IExtensible
    {
        public PushUserList() {}

        private ulong _accid;
        /// <summary>
        /// An unsigned 64-bit varint: values up to 127 take one byte, and the largest ulong takes
        /// ten.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="accid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public ulong accid
        {
            get { return _accid; }
            set { _accid = value; }
        }

        private ulong _cahrid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="cahrid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public ulong cahrid
        {
            get { return _cahrid; }
            set { _cahrid = value; }
        }

        private string _charname = "";
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string charname
        {
            get { return _charname; }
            set { _charname = value; }
        }

        /// <summary>
        /// imei and osname are optional strings with default "", so an entry that leaves them empty
        /// adds only the bytes for its other fields.
        /// </summary>
        private string _imei = "";
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="imei", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string imei
        {
            get { return _imei; }
            set { _imei = value; }
        }

        private string _osname = "";
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="osname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string osname
        {
            get { return _osname; }
            set { _osname = value; }
        }

        private uint _retcode;
        /// <summary>
        /// Each recipient entry carries its own retcode and retdesc, so one list can hold a
        /// different result per entry. These sit alongside the identifying fields 1-5 in the same
        /// sub-message.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private string _retdesc = "";
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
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
    /// Members are declared out of numeric order: timestamp is field 7 but comes after data (8) and
    /// charids (9). protobuf-net writes members sorted by field number, so this order has no effect
    /// on the encoded bytes. It also holds two ways of naming recipients: full PushUserList entries
    /// and bare charids.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="GmRequestPushMessageUserListGmUserEvtarel_CS")]
    public class GmRequestPushMessageUserListGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public GmRequestPushMessageUserListGmUserEvtarel_CS() {}

        private uint _gameid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }

        private uint _zoneid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        /// <summary>
        /// title, desc and script are optional strings. Each is omitted when empty and read back as
        /// "" when absent, so an empty title and a missing one look the same to the receiver.
        /// </summary>
        private string _title = "";
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _desc = "";
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        private string _script = "";
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="script", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string script
        {
            get { return _script; }
            set { _script = value; }
        }

        /// <summary>
        /// A repeated field with a getter only. The readonly list is created once per instance and
        /// never replaced, so data is never null. protobuf-net adds each decoded PushUserList to it
        /// in wire order, so deserializing into an instance that already holds entries appends to
        /// them. An empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PushUserList> _data = new global::System.Collections.Generic.List<PushUserList>();
        [global::ProtoBuf.ProtoMemberAttribute(8, Name="data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PushUserList> data
        {
            get { return _data; }
        }
  
        /// <summary>
        /// Repeated ulong without IsPacked, so each id gets its own tag byte plus a varint. For ids
        /// 1, 2 and 3 under field 9 the tag is (9 &lt;&lt; 3) | 0 = 0x48, giving 0x48 0x01 0x48
        /// 0x02 0x48 0x03, which is six bytes in all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ulong> _charids = new global::System.Collections.Generic.List<ulong>();
        [global::ProtoBuf.ProtoMemberAttribute(9, Name="charids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> charids
        {
            get { return _charids; }
        }

        private uint _timestamp;
        /// <summary>
        /// A 32-bit unsigned varint. The class does not check its value, so any uint, including 0,
        /// is accepted; a value of 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A trimmed variant of the class above, without gameid, zoneid, gmid, script or charids, and
    /// renumbered from 1. title and desc keep their names but move to fields 1 and 2, data moves to
    /// 4 and timestamp to 3, so the two classes cannot read each other's bytes even though their
    /// property names overlap.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="GameRequestPushMessageUserListGmUserEvtarel_C")]
    public class GameRequestPushMessageUserListGmUserEvtarel_C : global::ProtoBuf.IExtensible
    {
        public GameRequestPushMessageUserListGmUserEvtarel_C() {}

        private string _title = "";
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _desc = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        private readonly global::System.Collections.Generic.List<PushUserList> _data = new global::System.Collections.Generic.List<PushUserList>();
        /// <summary>
        /// Uses the same PushUserList element type as the larger request. An entry can be copied
        /// from one message's data list into the other's without conversion, but each list is
        /// filled separately.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, Name="data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PushUserList> data
        {
            get { return _data; }
        }
  
        private uint _timestamp;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Describes one entry of an item history, nested as list elements in
    /// RequestUserItemsHistoryListGmUserEvtarel_CS.data. The class performs no arithmetic: balance
    /// and diff are stored exactly as given, and nothing here checks that they agree with each
    /// other across entries.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="UserItemsHistory")]
    public class UserItemsHistory : global::ProtoBuf.IExtensible
    {
        public UserItemsHistory() {}

        private uint _itemid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        private long _balance;
        /// <summary>
        /// A signed 64-bit varint with plain two's complement rather than ZigZag. Non-negative
        /// values encode compactly, but any negative value, such as -1, takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="balance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long balance
        {
            get { return _balance; }
            set { _balance = value; }
        }

        private long _diff;
        /// <summary>
        /// diff may be negative. With the same encoding as balance, a diff of +5 takes one byte,
        /// while -5 takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="diff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long diff
        {
            get { return _diff; }
            set { _diff = value; }
        }

        private uint _timestamp;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// desc is optional with default "", so an entry without a description costs no bytes for
        /// field 5 and reads back as an empty string.
        /// </summary>
        private string _desc = "";
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Query fields and result fields share one class. Every member except gmid is optional with a
    /// default of 0 or "", so whichever side a sender leaves unset adds no bytes.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="RequestUserItemsHistoryListGmUserEvtarel_CS")]
    public class RequestUserItemsHistoryListGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public RequestUserItemsHistoryListGmUserEvtarel_CS() {}

        private uint _gameid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }

        private uint _zoneid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private uint _gmid;
        /// <summary>
        /// Only gmid is required here, so it is written even when 0. gameid and zoneid stay
        /// optional, unlike RequestExecGmCommandGmEvtarel_SC and the three gameid/zoneid/gmid
        /// command classes further down, where all three are required.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name="gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        private ulong _charid;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public ulong charid
        {
            get { return _charid; }
            set { _charid = value; }
        }

        private string _charname = "";
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string charname
        {
            get { return _charname; }
            set { _charname = value; }
        }

        /// <summary>
        /// Holds history entries in the order they were decoded. This class applies no sorting,
        /// limit or deduplication, so an entry sent twice appears twice.
        /// </summary>
        private readonly global::System.Collections.Generic.List<UserItemsHistory> _data = new global::System.Collections.Generic.List<UserItemsHistory>();
        [global::ProtoBuf.ProtoMemberAttribute(6, Name="data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<UserItemsHistory> data
        {
            get { return _data; }
        }
  
        private uint _retcode;
        /// <summary>
        /// retcode and retdesc are both optional. A retcode of 0 is not written, and a missing
        /// retcode reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private string _retdesc = "";
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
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
    /// Carries only a result and the gmid; it has no gameid or zoneid fields.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="RequestGameZoneErrorGmEvtarel_S")]
    public class RequestGameZoneErrorGmEvtarel_S : global::ProtoBuf.IExtensible
    {
        public RequestGameZoneErrorGmEvtarel_S() {}

        private uint _retcode;
        /// <summary>
        /// retcode is required, so a code of 0 is still written; only retdesc, which is optional,
        /// disappears when empty.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private string _retdesc = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="retdesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string retdesc
        {
            get { return _retdesc; }
            set { _retdesc = value; }
        }

        private uint _gmid;
        /// <summary>
        /// gmid is required as field 3 after the optional field 2, so a serialized instance always
        /// holds fields 1 and 3, and holds field 2 only when retdesc is non-empty.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name="gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// This class and the two after it share an identical layout: required uint gameid, zoneid and
    /// gmid as fields 1-3, plus an optional uint ret as field 4. Their encoded bytes are therefore
    /// interchangeable, and only the type chosen by the reader tells them apart.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="RequestHotRestartGmUserEvtarel_CS")]
    public class RequestHotRestartGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public RequestHotRestartGmUserEvtarel_CS() {}

        private uint _gameid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }

        private uint _zoneid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name="zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name="gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        private uint _ret;
        /// <summary>
        /// ret is the only optional member. It is written only when non-zero, so a message that
        /// leaves ret at 0 encodes just the three required fields.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same four-field layout as RequestHotRestartGmUserEvtarel_CS. Each class declares its members
    /// independently, so a change to one does not apply to the others.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="RequesetScriptUpdateGmUserEvtarel_CS")]
    public class RequesetScriptUpdateGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public RequesetScriptUpdateGmUserEvtarel_CS() {}

        private uint _gameid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }

        private uint _zoneid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name="zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name="gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        private uint _ret;
        /// <summary>
        /// As in the hot-restart message, an unset ret and a ret of 0 both read back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The third class with the gameid/zoneid/gmid/ret layout. Its required fields 1-3 are written
    /// on every message, even when all are 0.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="RequesetRefreshGatewaylistGmUserEvtarel_CS")]
    public class RequesetRefreshGatewaylistGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        public RequesetRefreshGatewaylistGmUserEvtarel_CS() {}

        private uint _gameid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }

        private uint _zoneid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name="zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name="gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        private uint _ret;
        /// <summary>
        /// An absent field 4 leaves ret at 0, and bytes written by either of the two preceding
        /// classes decode here without error.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// All field numbers from 1 to 9 are used, but they are declared out of order: attachment (9)
    /// appears before gmid (7) and limit (8). The writer still emits them sorted by number. Unlike
    /// the other command classes, gmid here is optional.
    /// </summary>
    [global::System.SerializableAttribute, global::ProtoBuf.ProtoContractAttribute(Name="RequestGenerateCodeGmUserEvtarel_C")]
    public class RequestGenerateCodeGmUserEvtarel_C : global::ProtoBuf.IExtensible
    {
        public RequestGenerateCodeGmUserEvtarel_C() {}

        private uint _gameid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="gameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }

        private uint _zoneid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private string _code = "";
        /// <summary>
        /// code is an optional string. An empty code is not written, and a missing one reads back
        /// as "".
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        private uint _codenum;
        /// <summary>
        /// codenum and limit are optional uints. A value of 0 for either is omitted on write, so a
        /// reader cannot tell an explicit 0 from an unset field.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="codenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint codenum
        {
            get { return _codenum; }
            set { _codenum = value; }
        }

        private uint _codetype;
        /// <summary>
        /// codetype is the only required member of this class, so field 5 is written on every
        /// message, even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name="codetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint codetype
        {
            get { return _codetype; }
            set { _codetype = value; }
        }

        private ulong _charid;
        /// <summary>
        /// charid is an optional 64-bit varint. An unset charid (0) is not written, and an absent
        /// one reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public ulong charid
        {
            get { return _charid; }
            set { _charid = value; }
        }
  
        /// <summary>
        /// A list of ItemInfo elements, each written as its own length-delimited sub-message under
        /// field 9. Like the other readonly lists in this file, it is never null and is filled by
        /// appending during deserialization.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemInfo> _attachment = new global::System.Collections.Generic.List<ItemInfo>();
        [global::ProtoBuf.ProtoMemberAttribute(9, Name="attachment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemInfo> attachment
        {
            get { return _attachment; }
        }

        private uint _gmid;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        private uint _limit;
        /// <summary>
        /// limit is field 8 but is declared last. Declaration order does not affect encoding, so it
        /// can be moved in the source without changing the bytes, as long as its number stays 8.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint limit
        {
            get { return _limit; }
            set { _limit = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#endregion
#pragma warning restore 1591, 0612
