/*
 * Plain integer enums with no serialization attributes, used as codes inside the program. Many
 * members take no explicit number and count on from the one before, and that count is how most of
 * these lists reach the same numbers as the BelvoDor enums of the same names. Reordering or
 * inserting members therefore changes the numbers. ServerType also carries a second set of
 * mixed-case names that reuse numbers of its upper-case ones.
 */
namespace Evtarel
{
	/// <summary>
	/// Members without an explicit value take the previous value plus one, so NoGatewaytDown gets
	/// 17, the same as NoGatewayDown below. Casts to and from BelvoDor.HttpReturnCode rely on
	/// both lists keeping the same numbers.
	/// </summary>
	public enum HttpReturnCode
	{
		HttpReturnCode_Null,
		HttpReturnCode_DbError = 2,
		HttpReturnCode_LuaScriptError = 4,
		/// <summary>
		/// GameZoneListError follows 4 and so is 5. After SignError at 11, the run gives
		/// ServerShutDown 12 through WaiGuaUidError 16.
		/// </summary>
		HttpReturnCode_GameZoneListError,
		HttpReturnCode_SignError = 11,
		HttpReturnCode_ServerShutDown,
		HttpReturnCode_JsonSyntaxError,
		HttpReturnCode_JsonMessageError,
		HttpReturnCode_TokenValueError,
		HttpReturnCode_WaiGuaUidError,
		HttpReturnCode_NoGatewaytDown,
		HttpReturnCode_NoGatewayDown = 17,
		/// <summary>
		/// After the explicit 17, the run resumes: NoSdkServer is 18 up to GatewayErr at 22, and
		/// Timeout is 23.
		/// </summary>
		HttpReturnCode_NoSdkServer,
		HttpReturnCode_SdkCheckSignErr,
		HttpReturnCode_Sdk3PartyServerErr,
		HttpReturnCode_ProtobufErr,
		HttpReturnCode_GatewayErr,
		HttpReturnCode_Timeout
	}

	/// <summary>
	/// Password is 1, so the rest run from 2 to 9 and 0 names no reason.
	/// </summary>
	public enum LoginReturnFailReason
	{
		Password = 1,
		ServerShutdown,
		VersionTooLow,
		UserTokenFind,
		UserTokenTempId,
		UserTokenTimeOut,
		LoginDulicate,
		NoGatewaytDown,
		AccountUsing
	}

	public enum MonitorServerMessageType
	{
		MonitorServerMessageType_Info,
		MonitorServerMessageType_Warning,
		MonitorServerMessageType_Error,
		MonitorServerMessageType_Notify
	}

	public enum NameOperateType
	{
		NameOperateType_Rolename,
		NameOperateType_Army,
		NameOperateType_Corps
	}

	public enum NetType
	{
		NetType_near,
		NetType_far,
		NetType_CTC,
		NetType_CNC
	}

	public enum PlatCommand
	{
		/// <summary>
		/// Null is 0, and Logger starts a fresh run at 245. Chat lands on 253 only while exactly
		/// seven members stand between them.
		/// </summary>
		PlatCommand_Null,
		PlatCommand_Logger = 245,
		PlatCommand_Lobby,
		PlatCommand_Push,
		PlatCommand_Gm,
		PlatCommand_Monitor,
		PlatCommand_Login,
		PlatCommand_Forward,
		PlatCommand_Sdk,
		PlatCommand_Chat
	}

	public enum PlatType
	{
		/// <summary>
		/// UC jumps to 4, and each later explicit value restarts the count: the member after 133
		/// becomes 134, and the two after 151 become 152 and 153.
		/// </summary>
		PlatType_Normal,
		PlatType_UC = 4,
		PlatType_LeZhuan = 67,
		PlatType_WeChat,
		PlatType_Play68,
		PlatType_AiBei,
		PlatType_Facebook,
		PlatType_GooglePlay,
		PlatType_XingZhiZhu,
		PlatType_HuoWu,
		PlatType_CaiGuo = 77,
		PlatType_1758 = 79,
		PlatType_DAPAI,
		PlatType_HILE = 82,
		PlatType_AAY = 86,
		PlatType_WEIYOU = 90,
		PlatType_9g = 99,
		PlatType_MOBILE = 129,
		PlatType_XueChi = 133,
		PlatType_Egret,
		PlatType_AoXin = 140,
		PlatType_HUOSU = 145,
		PlatType_RONGQIANG = 151,
		PlatType_WXApp,
		PlatType_RongQiangApp
	}

	public enum ReturnLoginGmType
	{
		ReturnLoginGmType_OK,
		ReturnLoginGmType_Error_Passwd,
		ReturnLoginGmType_Error_NoUser,
		ReturnLoginGmType_Error_None,
		ReturnLoginGmType_Error_Using,
		ReturnLoginGmType_Error_Version,
		ReturnLoginGmType_End
	}

	public enum RobotUid
	{
		RobotUid_begin = 10000,
		RobotUid_end = 20000
	}

	public enum ServerInfoState
	{
		ServerInfoState_DoubleExp = 1,
		/// <summary>
		/// Takes 2 by counting on from 1.
		/// </summary>
		ServerInfoState_DoubleExp_Task
	}

	/// <summary>
	/// The mixed-case names reuse 0, 10, 22 to 32, 40 and 43 to 45, so HttpsServer equals
	/// HTTPSERVER (24) and GmServer equals GMSERVER (30). Enum.ToString on a shared number may
	/// return either name. MAX_SERVERTYPE, at 46, is one above every other value.
	/// </summary>
	public enum ServerType
	{
		UNKNOWNSERVER = 0,
		SUPERSERVER = 1,
		LOGINSERVER = 10,
		RECORDSERVER = 11,
		SESSIONSERVER = 20,
		SCENESSERVER = 21,
		GATEWAYSERVER = 22,
		INFOSERVER = 23,
		HTTPSERVER = 24,
		CHANGESERVER = 25,
		USERSERVER = 26,
		BILLSERVER = 27,
		NAMESERVER = 28,
		MONITORSERVER = 29,
		GMSERVER = 30,
		STATERSERVER = 31,
		SOUNDSERVER = 32,
		BILLSERVER_ALIPAY = 33,
		BILLSERVER_JUNKA = 34,
		BILLSERVER_TIANXIATONG = 35,
		BILLSERVER_ZONGYOU = 36,
		BILLSERVER_OFFLINE = 37,
		BILLSERVER_MESSAGE = 38,
		BILLSERVER_ZQB = 39,
		WEBGATESERVER = 40,
		BILLSERVER_BAIDU = 41,
		BILLSERVER_SHUN = 42,
		SDKSERVER = 43,
		LOGGERSERVER = 44,
		UNILIGHT = 45,
		MAX_SERVERTYPE = 46,
		UnknownServer = 0,
		LoginServer = 10,
		GatewayServer = 22,
		InfoServer = 23,
		HttpsServer = 24,
		ChangeServer = 25,
		UserServer = 26,
		BillServer = 27,
		NameServer = 28,
		MonitorServer = 29,
		GmServer = 30,
		StateServer = 31,
		SoundServer = 32,
		WebGateServer = 40,
		SdkServer = 43,
		LoggerServer = 44,
		UniServer = 45
	}

	public enum TaskType
	{
		TaskType_Null,
		TaskType_Monitor,
		TaskType_Login,
		TaskType_NameS,
		TaskType_Sdk,
		TaskType_Gm,
		TaskType_Gateway,
		TaskType_GameZone
	}

	public enum UserType
	{
		UserType_None,
		UserType_VIP1,
		UserType_VIP2,
		UserType_VIP3
	}

	public enum VerifyReturnReason
	{
		LoginOk,
		TokenFindError,
		TokenDiffError,
		VersionError
	}

	public enum ZoneInfoBitMask
	{
		/// <summary>
		/// The members are 0, 1, 2 and an explicit 4, so the non-zero ones are separate bits;
		/// Normal | NoOpen, for example, is 5.
		/// </summary>
		ZoneInfoBitMask_None,
		ZoneInfoBitMask_Normal,
		ZoneInfoBitMask_SandBox,
		ZoneInfoBitMask_NoOpen = 4
	}

	public enum ZoneState
	{
		Shutdown,
		Normal,
		Fullly,
		Starting
	}

	public enum dbtype
	{
		/// <summary>
		/// dbushort and dbuint count on to 2 and 3, then dbvarstr4 jumps to 8 and the last member
		/// is 9.
		/// </summary>
		dbbyte = 1,
		dbushort,
		dbuint,
		dbvarstr4 = 8,
		dbfixstr_MAX_NAMESIZE
	}

	public enum enumQuestionOver
	{
		enumQuestionOver_unknown,
		enumQuestionOver_userDel,
		enumQuestionOver_gmDel,
		enumQuestionOver_gmProcess,
		enumQuestionOver_gmPreProcess
	}
}
