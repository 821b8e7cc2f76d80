/*
 * Defines two protobuf-net messages: StockData, a record whose fields are all optional with
 * defaults of 0, and RequestStockInfoGmUserEvtarel_CS, which carries required identifiers, an
 * optional gmid and subgameid, and a list of StockData records. Because every StockData field is
 * skipped at 0, an entry whose values are all zero has an empty body and costs only its tag and a
 * zero length prefix, two bytes in total. The records are appended to the request's list in place
 * on decode. Each class keeps unknown fields in its own extension object.
 */
namespace BelvoDor {
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"StockData")]
    public partial class StockData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Optional, with a default of 0; a record with id 0 is still a list entry, only without
        /// this field.
        /// </summary>
        private ulong _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// stock, threshold, lottery and profit are unsigned, so none of them can carry a negative
        /// value, and nothing relates stock to threshold.
        /// </summary>
        private ulong _stock;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"stock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong stock
        {
            get { return _stock; }
            set { _stock = value; }
        }

        private ulong _threshold;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"threshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong threshold
        {
            get { return _threshold; }
            set { _threshold = value; }
        }

        private ulong _lottery;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"lottery", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong lottery
        {
            get { return _lottery; }
            set { _lottery = value; }
        }

        private ulong _profit;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"profit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong profit
        {
            get { return _profit; }
            set { _profit = value; }
        }

        /// <summary>
        /// StockData has its own subgameid at tag 6, separate from the request's subgameid at tag
        /// 5; the two are not kept in step.
        /// </summary>
        private uint _subgameid;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"subgameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint subgameid
        {
            get { return _subgameid; }
            set { _subgameid = value; }
        }
        /// <summary>
        /// Keeps undeclared fields of a StockData record across decode and encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestStockInfoGmUserEvtarel_CS")]
    public partial class RequestStockInfoGmUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required with zoneid, so both are always written, even at 0.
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
        /// Getter-only list filled in place; decoding into a reused instance appends records, and
        /// an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BelvoDor.StockData> _data = new global::System.Collections.Generic.List<BelvoDor.StockData>();
        [global::ProtoBuf.ProtoMember(4, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BelvoDor.StockData> data
        {
            get { return _data; }
        }

        /// <summary>
        /// Declared after the list and numbered 5; the wire order follows tag numbers, not
        /// declaration order.
        /// </summary>
        private uint _subgameid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"subgameid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint subgameid
        {
            get { return _subgameid; }
            set { _subgameid = value; }
        }
        /// <summary>
        /// Lazily created store for fields the request does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
}
