/*
 * Describes a protobuf-net message of four unsigned numbers and one string. Each member is
 * optional with a zero or empty default, so only values that differ from those defaults reach the
 * wire. A reader fills in the rest with the defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace BelvoDor
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="stAddHideButtonBookChatUserEvtarel_S")]
    public class stAddHideButtonBookChatUserEvtarel_S : global::ProtoBuf.IExtensible
    {
        private uint _lifetime;
        /// <summary>
        /// Initialized to empty to match DefaultValue(""), so a fresh message omits tips.
        /// </summary>
        private string _tips = "";
        private uint _bookid;
        private uint _iconid;
        private uint _close;
        private global::ProtoBuf.IExtension extensionObject;
        public stAddHideButtonBookChatUserEvtarel_S() {}
        
        /// <summary>
        /// TwosComplement writes the uint as a plain varint. For example, 300 takes two bytes,
        /// while zero is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lifetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lifetime
        {
            get { return _lifetime; }
            set { _lifetime = value; }
        }
        
        /// <summary>
        /// Tag numbers, not declaration order, fix the wire layout. tips is declared second among
        /// the fields but carries tag 5, so renumbering any member breaks compatibility with bytes
        /// already encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bookid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint bookid
        {
            get { return _bookid; }
            set { _bookid = value; }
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
        /// Part of IExtensible; keeps unrecognized fields so they can be written back on a round
        /// trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
