/*
 * protobuf-net message holding four unsigned values, x1, y1, x2 and y2, at field numbers 1 to 4.
 * Each is optional on the wire, and a value equal to its default of zero is not written. Fields
 * from the stream that match no member are kept in the extension object, so a read and rewrite
 * carries them along.
 */
namespace GameCmd
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The contract name ties this type to the message name used when protobuf-net describes it;
    /// Serializable also allows the runtime's own binary serialization.
    /// </summary>
    [Serializable, ProtoContract(Name="ImageCheckData")]
    public class ImageCheckData : IExtensible
    {
        private uint _x1;
        private uint _y1;
        private uint _x2;
        private uint _y2;
        /// <summary>
        /// Storage for unknown fields, created only when protobuf-net asks for it with
        /// createIfMissing set.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement writes the uint as a plain varint; because IsRequired is false and the
        /// default is 0, x1 = 0 is skipped when written and reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="x1", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint x1
        {
            get
            {
                return this._x1;
            }
            set
            {
                this._x1 = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="y1", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint y1
        {
            get
            {
                return this._y1;
            }
            set
            {
                this._y1 = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="x2", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint x2
        {
            get
            {
                return this._x2;
            }
            set
            {
                this._x2 = value;
            }
        }

        /// <summary>
        /// Field 4 follows the same rule as the other three: a value of zero is left out of the
        /// output.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="y2", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint y2
        {
            get
            {
                return this._y2;
            }
            set
            {
                this._y2 = value;
            }
        }

        /// <summary>
        /// Explicit interface method; protobuf-net calls it to store or fetch unknown fields, and
        /// the helper creates the storage only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
