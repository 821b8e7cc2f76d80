/*
 * Defines a protobuf-net message of five fields: two unsigned 64-bit numbers, two strings and a
 * flag. Optional members that equal their declared default are skipped when serializing. An
 * instance left at its defaults therefore writes only info, the one member marked required.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace BelvoDor
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PrivateChatUserEvtarel_CS")]
    public class PrivateChatUserEvtarel_CS : global::ProtoBuf.IExtensible
    {
        private ulong _id;
        /// <summary>
        /// Starts as the empty string to match the declared default. An unset name is then skipped
        /// on the wire and reads back as empty rather than null.
        /// </summary>
        private string _name = "";
        private bool _sexman;
        /// <summary>
        /// Has no initializer and no DefaultValue, so it starts null. Because the member is
        /// required, it is not skipped the way the optional fields are.
        /// </summary>
        private string _info;
        private ulong _time;
        private global::ProtoBuf.IExtension extensionObject;

        public PrivateChatUserEvtarel_CS() {}
        
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong id
        {
            get { return _id; }
            set { _id = value; }
        }
        
      
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sexman", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool sexman
        {
            get { return _sexman; }
            set { _sexman = value; }
        }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }
        
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// Lazily allocates the store for unknown fields when createIfMissing is true; otherwise it
        /// may return null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
