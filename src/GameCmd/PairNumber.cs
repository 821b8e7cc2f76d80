/*
 * protobuf-net message pairing an unsigned id with an unsigned value, both optional varint fields.
 * ItemSerialize holds a list of these.
 */
namespace GameCmd
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="PairNumber")]
    public class PairNumber : IExtensible
    {
        private uint _id;
        private uint _value;
        private IExtension extensionObject;

        /// <summary>
        /// With DefaultValue 0 and IsRequired false, an id of 0 is omitted from the stream and
        /// comes back as 0 on read.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// The property name value shadows the setter's implicit parameter only in name; the setter
        /// assigns the incoming value to the field.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="value", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        /// <summary>
        /// Unknown fields read into a PairNumber are kept here so they survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
