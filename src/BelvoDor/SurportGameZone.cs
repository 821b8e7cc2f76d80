/*
 * Declares three protobuf-net messages. The two SurportGameZone types have no members, so an
 * instance without extension data encodes to zero bytes and carries nothing beyond its type.
 * ReconnectKickoutGmSmd_S holds a single optional desc string.
 */
using System;
using System.ComponentModel;
using ProtoBuf;


namespace BelvoDor
{
    [global::System.Serializable, ProtoContract(Name=@"SurportGameZoneRequestGmEvtarel_C")]
    public class SurportGameZoneRequestGmEvtarel_C : global::ProtoBuf.IExtensible
    {
        public SurportGameZoneRequestGmEvtarel_C() {}
        
        /// <summary>
        /// With no declared members, any tag read from a stream lands here as extension data.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"SurportGameZoneReturnGmEvtarel_S")]
    public class SurportGameZoneReturnGmEvtarel_S : global::ProtoBuf.IExtensible
    {
        public SurportGameZoneReturnGmEvtarel_S() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"ReconnectKickoutGmSmd_S")]
    public class ReconnectKickoutGmSmd_S : global::ProtoBuf.IExtensible
    {
        public ReconnectKickoutGmSmd_S() {}
        
        /// <summary>
        /// An empty desc is omitted on write and reads back as empty, not null.
        /// </summary>
        private string _desc = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
