/*
 * Defines protobuf-net message contracts in which each property's ProtoMember number is its field
 * tag on the wire, so changing a number breaks compatibility with peers already encoding these
 * messages. Request classes carry query or target fields, and matching return classes carry a
 * result code along with echoed identifiers. ItemInfo is nested in ItemTypeInfo and ItemBag, and
 * ItemTypeInfo is nested in the item-type message. Every class keeps an extension object so the
 * serializer can hold fields it does not recognise.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace BelvoDor
{
	/// <summary>
	/// Reply to a punish action. retcode and retdesc sit beside the echoed taskid and gmid.
	/// </summary>
	[ProtoContract(Name="ReturnPunishUserGmUserEvtarel_S")]
	[Serializable]
	public class ReturnPunishUserGmUserEvtarel_S : IExtensible
	{
		/// <summary>
		/// Created lazily by Extensible.GetExtensionObject. Unknown tags read from the wire are
		/// kept here so they can be written back out.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// retdesc starts as the empty string, which matches its DefaultValue. An unset description
		/// is therefore neither serialized nor read back as null.
		/// </summary>
		public ReturnPunishUserGmUserEvtarel_S()
		{
			this.retdesc = string.Empty;
		}
		/// <summary>
		/// Optional fields equal to their DefaultValue are skipped when writing. A zero retcode
		/// produces no bytes, so a reader cannot tell zero from absent.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="retcode", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint retcode
		{
			get;
			set;
		}
		[ProtoMember(2, IsRequired=false, Name="retdesc", DataFormat=DataFormat.Default)]
		[DefaultValue("")]
		public string retdesc
		{
			get;
			set;
		}
		[ProtoMember(3, IsRequired=false, Name="taskid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint taskid
		{
			get;
			set;
		}
		[ProtoMember(4, IsRequired=false, Name="gmid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint gmid
		{
			get;
			set;
		}
		/// <summary>
		/// Explicit IExtensible implementation that protobuf-net calls. When createIfMissing is
		/// false and nothing is stored, no extension object is allocated.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Request to delete a punishment, keyed by taskid. gameid, zoneid and gmid are optional.
	/// </summary>
	[ProtoContract(Name="DeletePunishUserGmUserEvtarel_C")]
	[Serializable]
	public class DeletePunishUserGmUserEvtarel_C : IExtensible
	{
		private IExtension extensionObject;
		/// <summary>
		/// IsRequired=true makes the serializer write this tag even when the value is zero. With
		/// tag 1 and varint wire type the key byte is (1&lt;&lt;3)|0 = 0x08, so taskid 0 encodes as
		/// 08 00.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="taskid", DataFormat=DataFormat.TwosComplement)]
		public uint taskid
		{
			get;
			set;
		}
		[ProtoMember(2, IsRequired=false, Name="gameid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint gameid
		{
			get;
			set;
		}
		[ProtoMember(3, IsRequired=false, Name="zoneid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint zoneid
		{
			get;
			set;
		}
		[ProtoMember(4, IsRequired=false, Name="gmid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint gmid
		{
			get;
			set;
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Reply to a delete. It has no retdesc, so failures are reported through retcode alone.
	/// </summary>
	[ProtoContract(Name="ReturnDeletePunishUserGmUserEvtarel_S")]
	[Serializable]
	public class ReturnDeletePunishUserGmUserEvtarel_S : IExtensible
	{
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=false, Name="retcode", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint retcode
		{
			get;
			set;
		}
		[ProtoMember(2, IsRequired=false, Name="taskid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint taskid
		{
			get;
			set;
		}
		[ProtoMember(3, IsRequired=false, Name="zoneid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint zoneid
		{
			get;
			set;
		}
		[ProtoMember(4, IsRequired=false, Name="gmid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint gmid
		{
			get;
			set;
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Filtered, paged query for punishment records. Only gameid and zoneid are required, and every
	/// other filter is optional.
	/// </summary>
	[ProtoContract(Name="RequestPunishListGmUserEvtarel_C")]
	[Serializable]
	public class RequestPunishListGmUserEvtarel_C : IExtensible
	{
		private IExtension extensionObject;
		/// <summary>
		/// Only charname needs an initial value, because the other members are numeric and default
		/// to zero.
		/// </summary>
		public RequestPunishListGmUserEvtarel_C()
		{
			this.charname = string.Empty;
		}
		/// <summary>
		/// Required like zoneid below, so both are written even when zero.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="gameid", DataFormat=DataFormat.TwosComplement)]
		public uint gameid
		{
			get;
			set;
		}
		[ProtoMember(2, IsRequired=true, Name="zoneid", DataFormat=DataFormat.TwosComplement)]
		public uint zoneid
		{
			get;
			set;
		}
		/// <summary>
		/// TwosComplement on a ulong is a plain varint without zigzag, so large ids take up to ten
		/// bytes.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="charid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong charid
		{
			get;
			set;
		}
		[ProtoMember(4, IsRequired=false, Name="charname", DataFormat=DataFormat.Default)]
		[DefaultValue("")]
		public string charname
		{
			get;
			set;
		}
		[ProtoMember(5, IsRequired=false, Name="gmid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint gmid
		{
			get;
			set;
		}
		[ProtoMember(6, IsRequired=false, Name="ptype", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint ptype
		{
			get;
			set;
		}
		[ProtoMember(7, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint state
		{
			get;
			set;
		}
		[ProtoMember(8, IsRequired=false, Name="starttime", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong starttime
		{
			get;
			set;
		}
		[ProtoMember(9, IsRequired=false, Name="endtime", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong endtime
		{
			get;
			set;
		}
		/// <summary>
		/// The paging fields use tags 10 to 12 here but 3 to 5 in the reply. Tags are scoped to
		/// their own message, so the two do not need to match.
		/// </summary>
		[ProtoMember(10, IsRequired=false, Name="curpage", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint curpage
		{
			get;
			set;
		}
		[ProtoMember(11, IsRequired=false, Name="maxpage", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint maxpage
		{
			get;
			set;
		}
		[ProtoMember(12, IsRequired=false, Name="perpage", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint perpage
		{
			get;
			set;
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Page of punishment records plus echoed paging values.
	/// </summary>
	[ProtoContract(Name="ReturnPunishListGmUserEvtarel_S")]
	[Serializable]
	public class ReturnPunishListGmUserEvtarel_S : IExtensible
	{
		private IExtension extensionObject;
		public ReturnPunishListGmUserEvtarel_S()
		{
			// The list is created up front and has a private setter, so callers and the
			// deserializer add entries to this instance rather than replacing it.
			this.data = new List<PunishUserInfo>();
		}
		/// <summary>
		/// A repeated sub-message: each element is written as its own length-delimited tag 1 entry,
		/// and an empty list writes nothing.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="data", DataFormat=DataFormat.Default)]
		public List<PunishUserInfo> data
		{
			get;
			private set;
		}
		[ProtoMember(2, IsRequired=false, Name="gmid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint gmid
		{
			get;
			set;
		}
		[ProtoMember(3, IsRequired=false, Name="curpage", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint curpage
		{
			get;
			set;
		}
		[ProtoMember(4, IsRequired=false, Name="maxpage", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint maxpage
		{
			get;
			set;
		}
		[ProtoMember(5, IsRequired=false, Name="perpage", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint perpage
		{
			get;
			set;
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// One item entry, reused by ItemTypeInfo and ItemBag.
	/// </summary>
	[ProtoContract(Name="ItemInfo")]
	[Serializable]
	public class ItemInfo : IExtensible
	{
		private IExtension extensionObject;
		public ItemInfo()
		{
			this.itemname = string.Empty;
		}
		/// <summary>
		/// The only required member of this message, so an item with id 0 still emits its tag.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="itemid", DataFormat=DataFormat.TwosComplement)]
		public uint itemid
		{
			get;
			set;
		}
		[ProtoMember(2, IsRequired=false, Name="itemname", DataFormat=DataFormat.Default)]
		[DefaultValue("")]
		public string itemname
		{
			get;
			set;
		}
		[ProtoMember(3, IsRequired=false, Name="itemnum", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint itemnum
		{
			get;
			set;
		}
		[ProtoMember(4, IsRequired=false, Name="itemtype", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint itemtype
		{
			get;
			set;
		}
		[ProtoMember(5, IsRequired=false, Name="bind", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint bind
		{
			get;
			set;
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Groups items under one itemtype, with an optional display name.
	/// </summary>
	[ProtoContract(Name="ItemTypeInfo")]
	[Serializable]
	public class ItemTypeInfo : IExtensible
	{
		private IExtension extensionObject;
		public ItemTypeInfo()
		{
			this.typename = string.Empty;
			// Initialised so data is never null before items are added or decoded.
			this.data = new List<ItemInfo>();
		}
		[ProtoMember(1, IsRequired=true, Name="itemtype", DataFormat=DataFormat.TwosComplement)]
		public uint itemtype
		{
			get;
			set;
		}
		[ProtoMember(2, IsRequired=false, Name="typename", DataFormat=DataFormat.Default)]
		[DefaultValue("")]
		public string typename
		{
			get;
			set;
		}
		/// <summary>
		/// Each nested ItemInfo is serialized in full inside this message, including its own
		/// required itemid.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="data", DataFormat=DataFormat.Default)]
		public List<ItemInfo> data
		{
			get;
			private set;
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Container with a ulong id, a type, a grid count and its items. No field is required, so an
	/// empty bag can encode to zero bytes.
	/// </summary>
	[ProtoContract(Name="ItemBag")]
	[Serializable]
	public class ItemBag : IExtensible
	{
		private IExtension extensionObject;
		public ItemBag()
		{
			this.data = new List<ItemInfo>();
		}
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong id
		{
			get;
			set;
		}
		[ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint type
		{
			get;
			set;
		}
		[ProtoMember(3, IsRequired=false, Name="gridnum", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint gridnum
		{
			get;
			set;
		}
		/// <summary>
		/// gridnum and the length of this list are separate fields, and nothing here makes them
		/// agree.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name="data", DataFormat=DataFormat.Default)]
		public List<ItemInfo> data
		{
			get;
			private set;
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// One message type for both directions. gameid, zoneid and gmid form the query, while data,
	/// retcode and retdesc carry the answer.
	/// </summary>
	[ProtoContract(Name="RequestItemTypeInfoGmUserEvtarel_CS")]
	[Serializable]
	public class RequestItemTypeInfoGmUserEvtarel_CS : IExtensible
	{
		private IExtension extensionObject;
		/// <summary>
		/// Both reply members are initialised so a request built locally serializes without a data
		/// list or description.
		/// </summary>
		public RequestItemTypeInfoGmUserEvtarel_CS()
		{
			this.data = new List<ItemTypeInfo>();
			this.retdesc = string.Empty;
		}
		/// <summary>
		/// Required, so even a reply built from this class must set or carry gameid.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="gameid", DataFormat=DataFormat.TwosComplement)]
		public uint gameid
		{
			get;
			set;
		}
		[ProtoMember(2, IsRequired=false, Name="zoneid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint zoneid
		{
			get;
			set;
		}
		[ProtoMember(3, IsRequired=false, Name="gmid", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint gmid
		{
			get;
			set;
		}
		[ProtoMember(4, IsRequired=false, Name="data", DataFormat=DataFormat.Default)]
		public List<ItemTypeInfo> data
		{
			get;
			private set;
		}
		/// <summary>
		/// Result fields follow the query fields at tags 5 and 6. A request leaves them at default,
		/// so they add no bytes.
		/// </summary>
		[ProtoMember(5, IsRequired=false, Name="retcode", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint retcode
		{
			get;
			set;
		}
		[ProtoMember(6, IsRequired=false, Name="retdesc", DataFormat=DataFormat.Default)]
		[DefaultValue("")]
		public string retdesc
		{
			get;
			set;
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
