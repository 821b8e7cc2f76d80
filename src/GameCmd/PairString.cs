/*
 * protobuf-net message pairing an unsigned id with a string value, both optional. The string
 * starts as empty, which matches its declared default, so an unset value is neither written nor
 * read back as null.
 */
namespace GameCmd
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="PairString")]
    public class PairString : IExtensible
    {
        private uint _id;
        private IExtension extensionObject;
        /// <summary>
        /// Starting at string.Empty, not null, keeps the field equal to its DefaultValue(""), so a
        /// new pair writes no value field.
        /// </summary>
        private string _value = string.Empty;

        /// <summary>
        /// id uses varint encoding; an id of 0 is skipped on write and reads back as 0.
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
        /// DataFormat.Default writes the string as length-prefixed UTF-8; an empty string equals
        /// the default and is left out.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="value", DataFormat=DataFormat.Default), DefaultValue("")]
        public string value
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
        /// Holds any fields not declared on this contract, created only when needed.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
