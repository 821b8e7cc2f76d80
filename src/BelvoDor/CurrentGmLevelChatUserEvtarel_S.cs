/*
 * Carries one unsigned number, gmlevel, as a protobuf-net message. It is written as field 1 and
 * left off the wire when it equals zero, so a reader that finds the field absent gets zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace BelvoDor
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CurrentGmLevelChatUserEvtarel_S")]
    public class CurrentGmLevelChatUserEvtarel_S : global::ProtoBuf.IExtensible
    {
        private uint _gmlevel;
        /// <summary>
        /// Holds fields read from the wire that match no member here, so they survive a
        /// read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        public CurrentGmLevelChatUserEvtarel_S() {}
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gmlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gmlevel
        {
            get { return _gmlevel; }
            set { _gmlevel = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
