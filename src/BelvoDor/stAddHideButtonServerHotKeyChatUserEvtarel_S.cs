/*
 * Declares a protobuf-net message with the same tag layout as the book and new-function messages,
 * differing only in tag 2, here serverhotkeyid. All five members are optional and are skipped on
 * the wire when they hold zero or an empty string. The parameterless constructor lets protobuf-net
 * create an instance before filling its members during a read.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace BelvoDor
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="stAddHideButtonServerHotKeyChatUserEvtarel_S")]
    public class stAddHideButtonServerHotKeyChatUserEvtarel_S : global::ProtoBuf.IExtensible
    {
        private uint _lifetime;
        /// <summary>
        /// Kept equal to the declared default of "", so an unset tips is omitted rather than
        /// written as an empty string.
        /// </summary>
        private string _tips = "";
        private uint _serverhotkeyid;
        private uint _iconid;
        private uint _close;
        private global::ProtoBuf.IExtension extensionObject;
        public stAddHideButtonServerHotKeyChatUserEvtarel_S() {}
        
        /// <summary>
        /// Written as an unsigned varint. A value such as 4294967295 (uint.MaxValue) takes five
        /// bytes, while zero is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lifetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lifetime
        {
            get { return _lifetime; }
            set { _lifetime = value; }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"serverhotkeyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint serverhotkeyid
        {
            get { return _serverhotkeyid; }
            set { _serverhotkeyid = value; }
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
        /// Returns the stored unknown-field holder, creating it first only when createIfMissing is
        /// true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
