/*
 * Defines protobuf-net message contracts that carry GM data: a five-number work-state record, two
 * command packets that pair a number with a raw byte payload, an empty marker message, and a
 * record pairing a 64-bit value with an account number. Each class maps its properties to fixed
 * field tags, and the serializer reads and writes through those properties, so each tag must stay
 * unchanged for peers to agree. Optional numeric fields use varint encoding and are left off the
 * wire when they equal their default of zero. Every class also keeps unknown incoming fields in an
 * extension store that is created only when needed, so they survive re-serialization.
 */
#pragma warning disable CS1591, CS0612
namespace BelvoDor
{
  
    [global::ProtoBuf.ProtoContract(Name=@"stReturnResetGmWorkStateGmUserCmd")]
    [global::System.Serializable]
    public partial class stReturnResetGmWorkStateGmUserCmd : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All five values are plain uint fields starting at 0; since each property skips zero on
        /// write, a zero and an absent field read back the same, so a receiver cannot tell them
        /// apart.
        /// </summary>
        private uint _id;
        private uint _qMaxNum;
        private uint _autoRecv;
        private uint _workState;
        private uint _winNum;
        /// <summary>
        /// TwosComplement writes the value as a plain varint: 5 fits in one byte, 300 takes two
        /// (0xAC 0x02), and the largest uint takes five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"qMaxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint qMaxNum
        {
            get { return _qMaxNum; }
            set { _qMaxNum = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"autoRecv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint autoRecv
        {
            get { return _autoRecv; }
            set { _autoRecv = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"workState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint workState
        {
            get { return _workState; }
            set { _workState = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"winNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint winNum
        {
            get { return _winNum; }
            set { _winNum = value; }
        }
        /// <summary>
        /// Null until the serializer or a caller asks for it with createIfMissing true; it then
        /// holds fields whose tags this class does not declare, so they are written back out
        /// unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
  
    /// <summary>
    /// GM命令包
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"stGmCommandUserCmd")]
    [global::System.Serializable]
    public partial class stGmCommandUserCmd : global::ProtoBuf.IExtensible
    {
        private uint _num;
        /// <summary>
        /// Tag 2 carries the bytes as they are, with a length prefix and no text encoding applied,
        /// so sender and receiver must agree on how any text inside is encoded; a null array is not
        /// written.
        /// </summary>
        private byte[] _str;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint num
        {
            get { return _num; }
            set { _num = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"str", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] str
        {
            get { return _str; }
            set { _str = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
  
    /// <summary>
    /// GM命令包
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"stGmCommandToSceneUserCmd")]
    [global::System.Serializable]
    public partial class stGmCommandToSceneUserCmd : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags and wire types match stGmCommandUserCmd exactly, a varint at 1 and bytes at 2, so
        /// bytes serialized from one parse as the other with num and gmid exchanged.
        /// </summary>
        private uint _gmid;
        private byte[] _str;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gmid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gmid
        {
            get { return _gmid; }
            set { _gmid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"str", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] str
        {
            get { return _str; }
            set { _str = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
  
    /// <summary>
    /// GM命令修改性别
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"stForceChangeSexGmUserCmd")]
    [global::System.Serializable]
    public partial class stForceChangeSexGmUserCmd : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// With no declared members, a fresh instance serializes to zero bytes; only fields
        /// received from a peer and held in this store are written back.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
  
    /// <summary>
    /// GM命令改变角色账号手机信息
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"stRequestMobileInfoGmUserCmd")]
    [global::System.Serializable]
    public partial class stRequestMobileInfoGmUserCmd : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 is a ulong varint, which can take up to ten bytes on the wire, unlike the uint
        /// accid at tag 2, which takes at most five.
        /// </summary>
        private ulong _mobile;
        private uint _accid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mobile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"accid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint accid
        {
            get { return _accid; }
            set { _accid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

#pragma warning restore CS1591, CS0612
