/*
 * Defines a small protobuf-net message of two required identifiers, an optional gmid and a
 * repeated list of GameZoneInfo entries. The required pair is always written, gmid is skipped
 * while it is 0, and the list is filled in place when the message is decoded. Unknown fields are
 * kept in the extension object.
 */
namespace BelvoDor {
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestedSubgameListGmUserEvtarel_CS")]
    public partial class RequestedSubgameListGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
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
        /// A gmid of 0 equals the default and is not serialized.
        /// </summary>
        private uint _gmid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }

        /// <summary>
        /// No setter: protobuf-net adds decoded entries to this list, so reusing an instance for a
        /// second decode appends to the first result. An empty list adds nothing to the encoding.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BelvoDor.GameZoneInfo> _data = new global::System.Collections.Generic.List<BelvoDor.GameZoneInfo>();
        [global::ProtoBuf.ProtoMember(4, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BelvoDor.GameZoneInfo> data
        {
            get { return _data; }
        }
        /// <summary>
        /// Stays null until protobuf-net, or a caller passing createIfMissing as true, needs
        /// somewhere to keep undeclared fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
}
