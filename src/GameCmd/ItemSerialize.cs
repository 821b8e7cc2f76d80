/*
 * protobuf-net message for one item: two repeated lists of id/value pairs, three unsigned ids, a
 * count and an optional nested location. The lists are fixed at construction and exposed without
 * setters, so deserializing appends into them rather than replacing them. Scalar fields use varint
 * encoding and are omitted when equal to their declared defaults. Unknown fields go to the
 * extension object.
 */
namespace GameCmd
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ItemSerialize")]
    public class ItemSerialize : IExtensible
    {
        /// <summary>
        /// Readonly and created up front: the list is never null, and an item that is read twice
        /// from streams accumulates entries from both.
        /// </summary>
        private readonly List<PairNumber> _numbers = new List<PairNumber>();
        private readonly List<PairString> _strings = new List<PairString>();
        private uint _qwThisID;
        private uint _dwObjectID;
        private ulong _createid;
        /// <summary>
        /// Starts null; a null pos is treated as absent and not written.
        /// </summary>
        private tItemLocation _pos;
        private uint _dwNum;
        private IExtension extensionObject;

        /// <summary>
        /// Repeated field 1 has no default: an empty list writes nothing, and each PairNumber in it
        /// is written as its own entry in order.
        /// </summary>
        [ProtoMember(1, Name="numbers", DataFormat=DataFormat.Default)]
        public List<PairNumber> numbers
        {
            get
            {
                return this._numbers;
            }
        }

        /// <summary>
        /// Repeated field 2 works the same way as numbers, but holds PairString entries.
        /// </summary>
        [ProtoMember(2, Name="strings", DataFormat=DataFormat.Default)]
        public List<PairString> strings
        {
            get
            {
                return this._strings;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="qwThisID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint qwThisID
        {
            get
            {
                return this._qwThisID;
            }
            set
            {
                this._qwThisID = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="dwObjectID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint dwObjectID
        {
            get
            {
                return this._dwObjectID;
            }
            set
            {
                this._dwObjectID = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="createid", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
        public ulong createid
        {
            get
            {
                return this._createid;
            }
            set
            {
                this._createid = value;
            }
        }

        /// <summary>
        /// pos is a nested message, written with its own length prefix; DefaultValue(null) means a
        /// missing pos stays null after a read, so readers must check for null.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="pos", DataFormat=DataFormat.Default), DefaultValue(null)]
        public tItemLocation pos
        {
            get
            {
                return this._pos;
            }
            set
            {
                this._pos = value;
            }
        }

        /// <summary>
        /// dwNum equal to 0 is not written, so a missing count and a zero count read back alike.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="dwNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint dwNum
        {
            get
            {
                return this._dwNum;
            }
            set
            {
                this._dwNum = value;
            }
        }

        /// <summary>
        /// Lets protobuf-net keep fields that this contract does not declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
