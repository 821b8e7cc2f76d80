/*
 * Declares two protobuf-net contracts: Lobby, which has no fields of its own and only nests the
 * Param enum, and DELETE_ME, which carries one optional string at tag 1. Both keep unread fields
 * in an extension store.
 */
using System;

#pragma warning disable CS1591, CS0612
namespace BelvoDor
{
  
    /// <summary>
    /// 大厅类Cmd
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Lobby")]
    [global::System.Serializable]
    public partial class Lobby : global::ProtoBuf.IExtensible
    {
      
        [global::ProtoBuf.ProtoContract(Name=@"Param")]
        public enum Param
        {
            /// <summary>
            /// ProtoEnum fixes the wire value of DELETE_ME at 1, so this number, not the member's
            /// position, is what a peer sees.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"DELETE_ME", Value=1)]
            DELETE_ME = 1
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
  
    [global::ProtoBuf.ProtoContract(Name=@"DELETE_ME")]
    [global::System.Serializable]
    public partial class DELETE_ME : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as an empty string, so a message without tag 1 reads back as empty rather than
        /// null; an empty value is skipped on write.
        /// </summary>
        private string _mid = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

#pragma warning restore CS1591, CS0612
