/*
 * Declares protocol enums that protobuf-net reads through each ProtoEnum attribute. The attribute
 * Value is the number sent on the wire, and the member value is what C# code compares and casts.
 * Each enum here that shares a name with an Evtarel enum holds the same numbers member for member.
 * FrameHeader and GMToolRightKey are bit sets whose non-zero members are distinct powers of two,
 * so several can be held in one value. The rest are plain codes, and no methods or state are
 * defined, only names and numbers.
 */
using ProtoBuf;

namespace BelvoDor
{
	/// <summary>
	/// Only 2 is declared, so a ChatType field left at its default holds 0, which names no member.
	/// A cast from any other integer still compiles and keeps that number.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ChatType")]
	public enum ChatType
	{
		[global::ProtoBuf.ProtoEnum(Name="ChatType_Map", Value=2)]
		ChatType_Map = 2
	}

	/// <summary>
	/// Each non-zero member is its own bit, so one header can carry several: Compress | Encrypt
	/// gives 3, and adding Header gives 7. Such combined values have no name of their own, so
	/// testing a flag works with a mask such as (h &amp; FrameHeader.Bitmask_Encrypt) != 0 rather
	/// than with equality. Bitmask_None, being 0, matches only a value with no bits set.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="FrameHeader")]
	public enum FrameHeader
	{
		[global::ProtoBuf.ProtoEnum(Name="Bitmask_None", Value=0)]
		Bitmask_None = 0,
		[global::ProtoBuf.ProtoEnum(Name="Bitmask_Compress", Value=1)]
		Bitmask_Compress = 1,
		[global::ProtoBuf.ProtoEnum(Name="Bitmask_Encrypt", Value=2)]
		Bitmask_Encrypt = 2,
		[global::ProtoBuf.ProtoEnum(Name="Bitmask_Header", Value=4)]
		Bitmask_Header = 4,
		[global::ProtoBuf.ProtoEnum(Name="Bitmask_NoHeadLen", Value=8)]
		Bitmask_NoHeadLen = 8,
		[global::ProtoBuf.ProtoEnum(Name="Bitmask_Reconnect", Value=16)]
		Bitmask_Reconnect = 16
	}

	/// <summary>
	/// The members carry no C# values, so they count from 0 to 4 in written order. They agree with
	/// the attribute values only while that order holds, and a member inserted in the middle would
	/// shift the C# numbers but not the wire numbers.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GMOptKey")]
	public enum GMOptKey
	{
		[global::ProtoBuf.ProtoEnum(Name="AccountNone", Value=0)]
		AccountNone,
		[global::ProtoBuf.ProtoEnum(Name="AccountCreate", Value=1)]
		AccountCreate,
		[global::ProtoBuf.ProtoEnum(Name="AccountDelete", Value=2)]
		AccountDelete,
		[global::ProtoBuf.ProtoEnum(Name="AccountPasswordModify", Value=3)]
		AccountPasswordModify,
		[global::ProtoBuf.ProtoEnum(Name="AccountPriModify", Value=4)]
		AccountPriModify
	}

	/// <summary>
	/// Rights are single bits from 1 (bit 0) to 8192 (bit 13), fourteen in all, so a set of rights
	/// fits in one integer and holding every right gives 16383. For example, Login | Broadcast |
	/// Punish is 1 + 4 + 32 = 37, and checking one right means masking with its bit. A further
	/// right would need the next unused power of two, 16384, in both the member and its attribute.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GMToolRightKey")]
	public enum GMToolRightKey
	{
		[global::ProtoBuf.ProtoEnum(Name="RightKey_Login", Value=1)]
		RightKey_Login = 1,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_AccountManage", Value=2)]
		RightKey_AccountManage = 2,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_Broadcast", Value=4)]
		RightKey_Broadcast = 4,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_ChatMonitor", Value=8)]
		RightKey_ChatMonitor = 8,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_ShutDownNotify", Value=16)]
		RightKey_ShutDownNotify = 16,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_Punish", Value=32)]
		RightKey_Punish = 32,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_PlayerInfo", Value=64)]
		RightKey_PlayerInfo = 64,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_LogQuery", Value=128)]
		RightKey_LogQuery = 128,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_OnlineQA", Value=256)]
		RightKey_OnlineQA = 256,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_ProductionCenter", Value=512)]
		RightKey_ProductionCenter = 512,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_Namecontrol", Value=1024)]
		RightKey_Namecontrol = 1024,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_SetRecvQuestion", Value=2048)]
		RightKey_SetRecvQuestion = 2048,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_NewVersion", Value=4096)]
		RightKey_NewVersion = 4096,
		[global::ProtoBuf.ProtoEnum(Name="RightKey_GMCommand", Value=8192)]
		RightKey_GMCommand = 8192
	}

	/// <summary>
	/// The implicit C# values 0 and 1 come from member order and match the attribute values.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GameClientMessageType")]
	public enum GameClientMessageType
	{
		[global::ProtoBuf.ProtoEnum(Name="MessageType_Box", Value=0)]
		MessageType_Box,
		[global::ProtoBuf.ProtoEnum(Name="MessageType_MiniSize", Value=1)]
		MessageType_MiniSize
	}

	/// <summary>
	/// Info, Warning and Error count 0, 1 and 2 by order.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GmServerMessageType")]
	public enum GmServerMessageType
	{
		[global::ProtoBuf.ProtoEnum(Name="GmServerMessageType_Info", Value=0)]
		GmServerMessageType_Info,
		[global::ProtoBuf.ProtoEnum(Name="GmServerMessageType_Warning", Value=1)]
		GmServerMessageType_Warning,
		[global::ProtoBuf.ProtoEnum(Name="GmServerMessageType_Error", Value=2)]
		GmServerMessageType_Error
	}

	/// <summary>
	/// The numbers here must match Evtarel.HttpReturnCode for casts between the two to work.
	/// protobuf-net writes the attribute Value, so the C# value and the attribute have to agree.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="HttpReturnCode")]
	public enum HttpReturnCode
	{
		/// <summary>
		/// Codes 1, 3 and 6 to 10 are not defined, so casting those integers yields a value with no
		/// name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_Null", Value=0)]
		HttpReturnCode_Null = 0,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_DbError", Value=2)]
		HttpReturnCode_DbError = 2,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_LuaScriptError", Value=4)]
		HttpReturnCode_LuaScriptError = 4,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_GameZoneListError", Value=5)]
		HttpReturnCode_GameZoneListError = 5,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_SignError", Value=11)]
		HttpReturnCode_SignError = 11,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_ServerShutDown", Value=12)]
		HttpReturnCode_ServerShutDown = 12,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_JsonSyntaxError", Value=13)]
		HttpReturnCode_JsonSyntaxError = 13,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_JsonMessageError", Value=14)]
		HttpReturnCode_JsonMessageError = 14,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_TokenValueError", Value=15)]
		HttpReturnCode_TokenValueError = 15,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_WaiGuaUidError", Value=16)]
		HttpReturnCode_WaiGuaUidError = 16,
		/// <summary>
		/// NoGatewaytDown and NoGatewayDown are two names for 17, so they compare equal, and
		/// Enum.ToString or a name lookup on 17 may return either one.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_NoGatewaytDown", Value=17)]
		HttpReturnCode_NoGatewaytDown = 17,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_NoGatewayDown", Value=17)]
		HttpReturnCode_NoGatewayDown = 17,
		/// <summary>
		/// NoSdkServer through GatewayErr take no C# value, so each counts on from the 17 above,
		/// giving 18, 19, 20, 21 and 22, as their attributes state. Timeout is set to 23
		/// explicitly, the same number the count would have given.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_NoSdkServer", Value=18)]
		HttpReturnCode_NoSdkServer,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_SdkCheckSignErr", Value=19)]
		HttpReturnCode_SdkCheckSignErr,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_Sdk3PartyServerErr", Value=20)]
		HttpReturnCode_Sdk3PartyServerErr,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_ProtobufErr", Value=21)]
		HttpReturnCode_ProtobufErr,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_GatewayErr", Value=22)]
		HttpReturnCode_GatewayErr,
		[global::ProtoBuf.ProtoEnum(Name="HttpReturnCode_Timeout", Value=23)]
		HttpReturnCode_Timeout = 23
	}

	/// <summary>
	/// Starts at 1, so 0 names no reason, and ServerShutdown through AccountUsing count on as 2 to
	/// 9.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="LoginReturnFailReason")]
	public enum LoginReturnFailReason
	{
		[global::ProtoBuf.ProtoEnum(Name="Password", Value=1)]
		Password = 1,
		[global::ProtoBuf.ProtoEnum(Name="ServerShutdown", Value=2)]
		ServerShutdown,
		[global::ProtoBuf.ProtoEnum(Name="VersionTooLow", Value=3)]
		VersionTooLow,
		[global::ProtoBuf.ProtoEnum(Name="UserTokenFind", Value=4)]
		UserTokenFind,
		[global::ProtoBuf.ProtoEnum(Name="UserTokenTempId", Value=5)]
		UserTokenTempId,
		[global::ProtoBuf.ProtoEnum(Name="UserTokenTimeOut", Value=6)]
		UserTokenTimeOut,
		[global::ProtoBuf.ProtoEnum(Name="LoginDulicate", Value=7)]
		LoginDulicate,
		[global::ProtoBuf.ProtoEnum(Name="NoGatewaytDown", Value=8)]
		NoGatewaytDown,
		[global::ProtoBuf.ProtoEnum(Name="AccountUsing", Value=9)]
		AccountUsing
	}

	/// <summary>
	/// The same 0 to 2 as GmServerMessageType, with Notify added at 3.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="MonitorServerMessageType")]
	public enum MonitorServerMessageType
	{
		[global::ProtoBuf.ProtoEnum(Name="MonitorServerMessageType_Info", Value=0)]
		MonitorServerMessageType_Info,
		[global::ProtoBuf.ProtoEnum(Name="MonitorServerMessageType_Warning", Value=1)]
		MonitorServerMessageType_Warning,
		[global::ProtoBuf.ProtoEnum(Name="MonitorServerMessageType_Error", Value=2)]
		MonitorServerMessageType_Error,
		[global::ProtoBuf.ProtoEnum(Name="MonitorServerMessageType_Notify", Value=3)]
		MonitorServerMessageType_Notify
	}

	[global::ProtoBuf.ProtoContract(Name="NameOperateType")]
	public enum NameOperateType
	{
		[global::ProtoBuf.ProtoEnum(Name="NameOperateType_Rolename", Value=0)]
		NameOperateType_Rolename = 0,
		[global::ProtoBuf.ProtoEnum(Name="NameOperateType_Army", Value=1)]
		NameOperateType_Army = 1,
		[global::ProtoBuf.ProtoEnum(Name="NameOperateType_Corps", Value=2)]
		NameOperateType_Corps = 2
	}

	/// <summary>
	/// All four values are explicit, 0 to 3, so reordering does not change them.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="NetType")]
	public enum NetType
	{
		[global::ProtoBuf.ProtoEnum(Name="NetType_near", Value=0)]
		NetType_near = 0,
		[global::ProtoBuf.ProtoEnum(Name="NetType_far", Value=1)]
		NetType_far = 1,
		[global::ProtoBuf.ProtoEnum(Name="NetType_CTC", Value=2)]
		NetType_CTC = 2,
		[global::ProtoBuf.ProtoEnum(Name="NetType_CNC", Value=3)]
		NetType_CNC = 3
	}

	/// <summary>
	/// These commands keep Evtarel.PlatCommand's numbers 245 to 253. Chat is pinned to 253 so the
	/// implicit run above must end exactly there.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="PlatCommand")]
	public enum PlatCommand
	{
		[global::ProtoBuf.ProtoEnum(Name="PlatCommand_Null", Value=0)]
		PlatCommand_Null = 0,
		/// <summary>
		/// Lobby through Sdk count on from 245 to 252, one each in written order. Chat's explicit
		/// 253 equals what the count would give, and 1 to 244 name no command.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="PlatCommand_Logger", Value=245)]
		PlatCommand_Logger = 245,
		[global::ProtoBuf.ProtoEnum(Name="PlatCommand_Lobby", Value=246)]
		PlatCommand_Lobby,
		[global::ProtoBuf.ProtoEnum(Name="PlatCommand_Push", Value=247)]
		PlatCommand_Push,
		[global::ProtoBuf.ProtoEnum(Name="PlatCommand_Gm", Value=248)]
		PlatCommand_Gm,
		[global::ProtoBuf.ProtoEnum(Name="PlatCommand_Monitor", Value=249)]
		PlatCommand_Monitor,
		[global::ProtoBuf.ProtoEnum(Name="PlatCommand_Login", Value=250)]
		PlatCommand_Login,
		[global::ProtoBuf.ProtoEnum(Name="PlatCommand_Forward", Value=251)]
		PlatCommand_Forward,
		[global::ProtoBuf.ProtoEnum(Name="PlatCommand_Sdk", Value=252)]
		PlatCommand_Sdk,
		[global::ProtoBuf.ProtoEnum(Name="PlatCommand_Chat", Value=253)]
		PlatCommand_Chat = 253
	}

	[global::ProtoBuf.ProtoContract(Name="PlatType")]
	public enum PlatType
	{
		/// <summary>
		/// The values have gaps. A member with no C# value is one above the member before it: 68 to
		/// 74 after 67, 80 after 79, 134 after 133, and 152 and 153 after 151. The attribute values
		/// record the same results.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="PlatType_Normal", Value=0)]
		PlatType_Normal = 0,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_UC", Value=4)]
		PlatType_UC = 4,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_LeZhuan", Value=67)]
		PlatType_LeZhuan = 67,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_WeChat", Value=68)]
		PlatType_WeChat,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_Play68", Value=69)]
		PlatType_Play68,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_AiBei", Value=70)]
		PlatType_AiBei,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_Facebook", Value=71)]
		PlatType_Facebook,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_GooglePlay", Value=72)]
		PlatType_GooglePlay,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_XingZhiZhu", Value=73)]
		PlatType_XingZhiZhu,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_HuoWu", Value=74)]
		PlatType_HuoWu,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_CaiGuo", Value=77)]
		PlatType_CaiGuo = 77,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_1758", Value=79)]
		PlatType_1758 = 79,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_DAPAI", Value=80)]
		PlatType_DAPAI,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_HILE", Value=82)]
		PlatType_HILE = 82,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_AAY", Value=86)]
		PlatType_AAY = 86,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_WEIYOU", Value=90)]
		PlatType_WEIYOU = 90,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_9g", Value=99)]
		PlatType_9g = 99,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_MOBILE", Value=129)]
		PlatType_MOBILE = 129,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_XueChi", Value=133)]
		PlatType_XueChi = 133,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_Egret", Value=134)]
		PlatType_Egret,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_AoXin", Value=140)]
		PlatType_AoXin = 140,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_HUOSU", Value=145)]
		PlatType_HUOSU = 145,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_RONGQIANG", Value=151)]
		PlatType_RONGQIANG = 151,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_WXApp", Value=152)]
		PlatType_WXApp,
		[global::ProtoBuf.ProtoEnum(Name="PlatType_RongQiangApp", Value=153)]
		PlatType_RongQiangApp
	}

	[global::ProtoBuf.ProtoContract(Name="ReturnLoginGmType")]
	public enum ReturnLoginGmType
	{
		/// <summary>
		/// OK is 0 and the error codes run from 1 to 5 by order, and End, at 6, comes after the
		/// last of them.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="ReturnLoginGmType_OK", Value=0)]
		ReturnLoginGmType_OK,
		[global::ProtoBuf.ProtoEnum(Name="ReturnLoginGmType_Error_Passwd", Value=1)]
		ReturnLoginGmType_Error_Passwd,
		[global::ProtoBuf.ProtoEnum(Name="ReturnLoginGmType_Error_NoUser", Value=2)]
		ReturnLoginGmType_Error_NoUser,
		[global::ProtoBuf.ProtoEnum(Name="ReturnLoginGmType_Error_None", Value=3)]
		ReturnLoginGmType_Error_None,
		[global::ProtoBuf.ProtoEnum(Name="ReturnLoginGmType_Error_Using", Value=4)]
		ReturnLoginGmType_Error_Using,
		[global::ProtoBuf.ProtoEnum(Name="ReturnLoginGmType_Error_Version", Value=5)]
		ReturnLoginGmType_Error_Version,
		[global::ProtoBuf.ProtoEnum(Name="ReturnLoginGmType_End", Value=6)]
		ReturnLoginGmType_End
	}

	/// <summary>
	/// The two bounds mark the robot uid range shared with Evtarel.RobotUid.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="RobotUid")]
	public enum RobotUid
	{
		[global::ProtoBuf.ProtoEnum(Name="RobotUid_begin", Value=10000)]
		RobotUid_begin = 10000,
		[global::ProtoBuf.ProtoEnum(Name="RobotUid_end", Value=20000)]
		RobotUid_end = 20000
	}

	[global::ProtoBuf.ProtoContract(Name="ServerInfoState")]
	public enum ServerInfoState
	{
		/// <summary>
		/// Both values are explicit, 1 and 2, and 0 names no state.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="ServerInfoState_DoubleExp", Value=1)]
		ServerInfoState_DoubleExp = 1,
		[global::ProtoBuf.ProtoEnum(Name="ServerInfoState_DoubleExp_Task", Value=2)]
		ServerInfoState_DoubleExp_Task = 2
	}
}
