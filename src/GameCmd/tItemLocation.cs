/*
 * protobuf-net message with a single optional unsigned loc field; ItemSerialize uses it as its
 * nested pos member.
 */
namespace GameCmd
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="tItemLocation")]
    public class tItemLocation : IExtensible
    {
        private uint _loc;
        private IExtension extensionObject;

        /// <summary>
        /// loc is a varint at field 1; a loc of 0 is not written, so an item with pos set to loc 0
        /// writes pos as an empty nested message.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="loc", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint loc
        {
            get
            {
                return this._loc;
            }
            set
            {
                this._loc = value;
            }
        }

        /// <summary>
        /// Unknown fields read into this location are held here and written back on the next save.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
