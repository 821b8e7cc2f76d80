/*
 * protobuf-net message that wraps a list of stStateValue entries as repeated field 2. The list is
 * created with the object and has no setter, so reading fills the existing list.
 */
namespace GameCmd
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="stStateValueList")]
    public class stStateValueList : IExtensible
    {
        /// <summary>
        /// The list is never null; callers add entries directly, and a second deserialization into
        /// the same object appends to it.
        /// </summary>
        private readonly List<stStateValue> _data = new List<stStateValue>();
        private IExtension extensionObject;

        /// <summary>
        /// The list uses field number 2 and no member uses 1, so the wire tag for data is 2.
        /// </summary>
        [ProtoMember(2, Name="data", DataFormat=DataFormat.Default)]
        public List<stStateValue> data
        {
            get
            {
                return this._data;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
