/*
 * Lays out a protobuf-net message of six unsigned numbers and a tips string, tagged 1 to 7. Every
 * member is optional with a zero or empty default, so a sender sets only what it needs and the
 * rest stays off the wire. It has the lifetime, iconid, close and tips members of the book,
 * new-function and server-hotkey messages. Here, though, close is tag 6 and tips is tag 7 rather
 * than 4 and 5, so the tags are not interchangeable between these types.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace BelvoDor
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="stAddHideButtonChatUserEvtarel_S")]
    public class stAddHideButtonChatUserEvtarel_S : global::ProtoBuf.IExtensible
    {
        private uint _lifetime;
        /// <summary>
        /// Empty rather than null, matching DefaultValue(""), so an untouched message omits field
        /// 7.
        /// </summary>
        private string _tips = "";
        private uint _hotkeyid;
        private uint _iconid;
        private uint _tabid;
        private uint _tabframe;
        private uint _close;
        /// <summary>
        /// Backing store for unknown fields, allocated only when GetExtensionObject is asked to
        /// create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        public stAddHideButtonChatUserEvtarel_S() {}
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lifetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lifetime
        {
            get { return _lifetime; }
            set { _lifetime = value; }
        }
        
        /// <summary>
        /// hotkeyid, tabid and tabframe appear only in this message. Like the other members they
        /// default to zero, so after reading, a zero value cannot be told apart from an absent one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hotkeyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint hotkeyid
        {
            get { return _hotkeyid; }
            set { _hotkeyid = value; }
        }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iconid
        {
            get { return _iconid; }
            set { _iconid = value; }
        }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tabid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint tabid
        {
            get { return _tabid; }
            set { _tabid = value; }
        }
        
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tabframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint tabframe
        {
            get { return _tabframe; }
            set { _tabframe = value; }
        }
        
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"close", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint close
        {
            get { return _close; }
            set { _close = value; }
        }
        
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string tips
        {
            get { return _tips; }
            set { _tips = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
