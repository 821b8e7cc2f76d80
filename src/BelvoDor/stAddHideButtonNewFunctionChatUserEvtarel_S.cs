/*
 * Defines a protobuf-net message with lifetime, functionid, iconid and close as unsigned varints
 * (tags 1 to 4) and tips as a string (tag 5). The layout matches the book message except tag 2,
 * which here is functionid. Bytes encoded from one type therefore decode into the other, with tag
 * 2 landing in that type's own id member.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace BelvoDor
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="stAddHideButtonNewFunctionChatUserEvtarel_S")]
    public class stAddHideButtonNewFunctionChatUserEvtarel_S : global::ProtoBuf.IExtensible
    {
        private uint _lifetime;
        /// <summary>
        /// Initialized to empty so a fresh instance matches the declared default and does not write
        /// tips.
        /// </summary>
        private string _tips = "";
        /// <summary>
        /// Zero is both the default and the value of an unset field, so a receiver cannot
        /// distinguish functionid 0 from a missing one.
        /// </summary>
        private uint _functionid;
        private uint _iconid;
        private uint _close;
        private global::ProtoBuf.IExtension extensionObject;
        public stAddHideButtonNewFunctionChatUserEvtarel_S() {}
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lifetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lifetime
        {
            get { return _lifetime; }
            set { _lifetime = value; }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"functionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint functionid
        {
            get { return _functionid; }
            set { _functionid = value; }
        }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iconid
        {
            get { return _iconid; }
            set { _iconid = value; }
        }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"close", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint close
        {
            get { return _close; }
            set { _close = value; }
        }
        
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string tips
        {
            get { return _tips; }
            set { _tips = value; }
        }

        /// <summary>
        /// Explicit IExtensible implementation, reachable only through the interface. It lazily
        /// creates the holder for fields this class does not know.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
