/*
 * protobuf-net message with four unsigned fields, baseid, thisid, ltime and level, at field
 * numbers 1 to 4. Each is optional and written as a varint only when it differs from zero.
 * stStateValueList carries a list of these, and unknown fields are kept in the extension object.
 */
namespace GameCmd
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The contract name given here is the message name protobuf-net uses for this type.
    /// </summary>
    [Serializable, ProtoContract(Name="stStateValue")]
    public class stStateValue : IExtensible
    {
        /// <summary>
        /// All four backing fields start at 0, which equals their declared defaults, so a new
        /// instance serializes to an empty message.
        /// </summary>
        private uint _baseid;
        private uint _thisid;
        private uint _ltime;
        private uint _level;
        private IExtension extensionObject;

        /// <summary>
        /// Field number 1 identifies baseid on the wire; renaming the property is harmless, but
        /// changing this number breaks reading of existing data.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="baseid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint baseid
        {
            get
            {
                return this._baseid;
            }
            set
            {
                this._baseid = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="thisid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint thisid
        {
            get
            {
                return this._thisid;
            }
            set
            {
                this._thisid = value;
            }
        }

        /// <summary>
        /// ltime is a uint written as a varint, so small values take fewer bytes; for example 300
        /// takes two bytes.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="ltime", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint ltime
        {
            get
            {
                return this._ltime;
            }
            set
            {
                this._ltime = value;
            }
        }

        /// <summary>
        /// level equal to 0 is skipped on write and indistinguishable from a missing level on read.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        /// <summary>
        /// protobuf-net stores fields it does not recognise here and writes them back out later.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
