using System.Collections.Generic;
using ProtoBuf;

namespace Evtarel
{
    /// <summary>
    /// Basic question data. The spelling countyrid is part of the property name and must stay as
    /// written.
    /// </summary>
    public class QuestionBaseData
    {
		public uint time { get; set; }
		public uint id { get; set; }
		public uint userid { get; set; }
		public uint zoneid { get; set; }
		public uint countyrid { get; set; }
		public uint sceneid { get; set; }
		public string name { get; set; }
	}

	/* GM服封号管理 Start */
	/// <summary>
	/// 封号信息【服务器发送】
	/// </summary>
    public class ForbidAccountData
    {
        /// <summary>
        /// The numeric values 0 and 1 are what is carried on the wire in forbidType.
        /// </summary>
        public enum ForbidType {
ForbidType_AllZone	= 0,		/* 全区 */
ForbidType_CurrentZone = 1,		/* 当前区 */
        }

		public uint zoneid { get; set; }	/* 游戏分区 */
		public uint gmid { get; set; }	/* 操作GM账号id */
		public string gmname { get; set; }		/* 操作GM账号名 */
		/// <summary>
		/// accid and charid are 32-bit here, but 64-bit in UserInfo and PunishUserInfo. Copying
		/// from those types can truncate.
		/// </summary>
		public uint accid { get; set; }	/* 被封账号id */
		public uint ip { get; set; }	/* 被封ip */
		/// <summary>
		/// Stored as uint, not ForbidType. A cast is needed, and values other than 0 and 1 are not
		/// rejected here.
		/// </summary>
		public uint forbidType { get; set; }	/* ForbidType */
		public string reserved { get; set; }		/* 封号分区类型，预留 */
		public uint charid { get; set; }	/* 被封角色id */
		public string charname { get; set; }		/* 被封角色名 */
		/// <summary>
		/// Times are 32-bit uint, as in BroadcastInfo.
		/// </summary>
		public uint begtime { get; set; }	/* 禁用开始时间 */
		public uint endtime { get; set; }	/* 禁用结束时间 */
		public string desc { get; set; }		/* 备注 */
	}
	/* GM服封号管理 End */

	/// <summary>
	/// 小于9040600的tc没用协议
	/// </summary>
    public class stRequestLoginGmUserCmd
	{
		/// <summary>
		/// 管理员用户名
		/// </summary>
		public string name { get; set; }
		/// <summary>
		/// 密码
		/// </summary>
		public string password { get; set; }
		/// <summary>
		/// GM工具版本号
		/// </summary>
		public uint version { get; set; }
	}

	/// <summary>
	/// 小于9040600的tc没用协议
	/// </summary>
    public class stReturnLoginGmUserCmd
	{
		/// <summary>
		/// 返回码
		/// </summary>
		public uint retcode { get; set; }
		/// <summary>
		/// gm账号id
		/// </summary>
		public uint gmID { get; set; }
		/// <summary>
		/// 账号权限
		/// </summary>
		public uint pri { get; set; }
		/// <summary>
		/// 提问单容量
		/// </summary>
		public uint qMaxNum { get; set; }
		/// <summary>
		/// 自动提取0自动 1手动
		/// </summary>
		public uint autoRecv { get; set; }
		/// <summary>
		/// 0离线 1在线 2离开
		/// </summary>
		public uint workState { get; set; }
		/// <summary>
		/// 提问单提取数量
		/// </summary>
		public uint winNum { get; set; }
	}

	/// <summary>
	/// 账号配置，不用了
	/// </summary>
    public class stConfigGmUserCmd
	{
		/// <summary>
		/// 配置长度
		/// </summary>
		public uint num { get; set; }
		/// <summary>
		/// 配置内容
		/// </summary>
		public byte[] config { get; set; }
	}

	/// <summary>
	/// 修改密码【客户端发送】
	/// </summary>
    public class stSetPasswordGmUserCmd
	{
		/// <summary>
		/// 旧密码
		/// </summary>
		public string oldpasswd { get; set; }
		/// <summary>
		/// 新密码
		/// </summary>
		public string newpasswd { get; set; }
	}

	/// <summary>
	/// 修改密码返回【服务器返回】
	/// </summary>
    public class stReturnPasswordGmUserCmd
	{
		/// <summary>
		/// 返回码
		/// </summary>
		public uint retcode { get; set; }
	}

	/// <summary>
	/// 添加GM【客户端发送】
	/// </summary>
    public class stAddNewGmUserCmd
	{
		/// <summary>
		/// 账号名
		/// </summary>
		public string name { get; set; }
		/// <summary>
		/// 密码
		/// </summary>
		public string password { get; set; }
		/// <summary>
		/// 权限
		/// </summary>
		public uint pri { get; set; }
		/// <summary>
		/// 提问单容量
		/// </summary>
		public uint qMaxNum { get; set; }
		/// <summary>
		/// 自动提取0自动 1手动
		/// </summary>
		public uint autoRecv { get; set; }
		/// <summary>
		/// 0离线 1在线 2离开
		/// </summary>
		public uint workState { get; set; }
		/// <summary>
		/// 提问单提取数量
		/// </summary>
		public uint winNum { get; set; }
	}

	/// <summary>
	/// 添加GM返回【服务器发送】
	/// </summary>
    public class stReturnAddNewGmUserCmd
	{
		/// <summary>
		/// 返回码
		/// </summary>
		public uint retcode { get; set; }
	}

	/// <summary>
	/// 已不使用
	/// </summary>
    public class stQueryListGmUserCmd
	{
	}

	/// <summary>
	/// 已不使用
	/// </summary>
    public class stReturnListGmUserCmd
	{
		/// <summary>
		/// 数量
		/// </summary>
		public uint num { get; set; }
		/// <summary>
		/// 帐号数据
		/// </summary>
    public class Data
		{
			/// <summary>
			/// 账号id
			/// </summary>
			public uint id { get; set; }
			/// <summary>
			/// 账号名
			/// </summary>
			public uint name { get; set; }
			/// <summary>
			/// 权限
			/// </summary>
			public uint pri { get; set; }
			/// <summary>
			/// 提问单容量
			/// </summary>
			public uint qMaxNum { get; set; }
			/// <summary>
			/// 自动提取0自动 1手动
			/// </summary>
			public uint autoRecv { get; set; }
			/// <summary>
			/// 0离线 1在线 2离开
			/// </summary>
			public uint workState { get; set; }
			/// <summary>
			/// 提问单提取数量
			/// </summary>
			public uint winNum { get; set; }
		}

		/// <summary>
		/// num in this class is not derived from data.Count. Set both when building a message.
		/// </summary>
		private List<Data> _data;
		[System.Diagnostics.DebuggerNonUserCode]
		public List<Data> data
		{
			// The first read stores an empty list.
			get { return _data ?? (_data = new List<Data>()); }
			set { _data = value; } 
		}
	}

	/// <summary>
	/// 请求已开在游戏评定的服务器列表
	/// </summary>
    public class stRequestZoneConfigGmUserCmd
	{
		/// <summary>
		/// 游戏ID,目前固定为0
		/// </summary>
		public uint zoneid { get; set; }
	}

	/// <summary>
	/// 返回已开在游戏评定的服务器列表
	/// </summary>
    public class stReturnZoneDicCountryGmUserCmd
	{
		/// <summary>
		/// 游戏id
		/// </summary>
		public uint zoneid { get; set; }
		/// <summary>
		/// 数量
		/// </summary>
		public uint num { get; set; }
		/// <summary>
		/// 配置数据
		/// </summary>
    public class Data
		{
			/// <summary>
			/// 国家ID
			/// </summary>
			public uint countryid { get; set; }
			/// <summary>
			/// 游戏分区中文别名
			/// </summary>
			public uint name { get; set; }
		}

		/// <summary>
		/// num in this class is set independently of data.Count.
		/// </summary>
		private List<Data> _data;
		[System.Diagnostics.DebuggerNonUserCode]
		public List<Data> data
		{
			// The first read stores an empty list.
			get { return _data ?? (_data = new List<Data>()); }
			set { _data = value; } 
		}
	}

	/// <summary>
	/// 返回已开在游戏评定的地图列表
	/// </summary>
    public class stReturnZoneDicMapGmUserCmd
	{
		/// <summary>
		/// 游戏id
		/// </summary>
		public uint zoneid { get; set; }
		/// <summary>
		/// 数量
		/// </summary>
		public uint num { get; set; }
		/// <summary>
		/// 配置数据
		/// </summary>
    public class Data
		{
			/// <summary>
			/// 游戏分区MAPid
			/// </summary>
			public uint sceneid { get; set; }
			/// <summary>
			/// 游戏分区中文别名
			/// </summary>
			public uint name { get; set; }
		}

		/// <summary>
		/// num in this class is set independently of data.Count.
		/// </summary>
		private List<Data> _data;
		[System.Diagnostics.DebuggerNonUserCode]
		public List<Data> data
		{
			// The first read stores an empty list.
			get { return _data ?? (_data = new List<Data>()); }
			set { _data = value; } 
		}
	}

	/// <summary>
	/// 给所有GM服玩家发送消息
	/// </summary>
    public class stForwardToAllGmUserCmd
	{
		/// <summary>
		/// 发送的目标分区（为0无目标）
		/// </summary>
		public uint dwZoneID { get; set; }
		/// <summary>
		/// uint16无目标
		/// </summary>
		public uint wCountryID { get; set; }
		/// <summary>
		/// uint16无目标
		/// </summary>
		public uint wSceneID { get; set; }
		/// <summary>
		/// 0无目标
		/// </summary>
		public uint dwUserID { get; set; }
		/// <summary>
		/// 无目标
		/// </summary>
		public uint dwProvinceID { get; set; }
		/// <summary>
		/// 无目标
		/// </summary>
		public uint dwCityID { get; set; }
		/// <summary>
		/// The target player name, used alongside the id fields.
		/// </summary>
		public string userName { get; set; }
		/// <summary>
		/// 数据长度，最大4096
		/// </summary>
		public uint num { get; set; }
		/// <summary>
		/// 数据
		/// </summary>
		public byte[] data { get; set; }
	}

	/// <summary>
	/// 给特定GM广播消息
	/// </summary>
    public class stForwardToOnlyGmUserCmd
	{
		/// <summary>
		/// 发送的目标分区（为0无目标）
		/// </summary>
		public uint dwZoneID { get; set; }
		/// <summary>
		/// uint16无目标
		/// </summary>
		public uint wCountryID { get; set; }
		/// <summary>
		/// uint16无目标
		/// </summary>
		public uint wSceneID { get; set; }
		/// <summary>
		/// 0无目标
		/// </summary>
		public uint dwUserID { get; set; }
		/// <summary>
		/// 发送给指定玩家名字
		/// </summary>
		public string userName { get; set; }
		/// <summary>
		/// gmID
		/// </summary>
		public uint gmID { get; set; }
		/// <summary>
		/// gm名字
		/// </summary>
		public string gmName { get; set; }
		/// <summary>
		/// 数据长度，最大4096
		/// </summary>
		public uint num { get; set; }
		/// <summary>
		/// 数据
		/// </summary>
		public byte[] data { get; set; }
	}


	/// <summary>
	/// 发布公告
	/// </summary>
    public class stBroadcastNewGmUserCmd
	{
		/// <summary>
		/// 任务的唯一ID
		/// </summary>
		public uint taskID { get; set; }
		/// <summary>
		/// 操作者id
		/// </summary>
		public uint gmID { get; set; }
		/// <summary>
		/// 操作者名称
		/// </summary>
		public string gmName { get; set; }
		/// <summary>
		/// 大区的ID
		/// </summary>
		public uint dwZoneID { get; set; }
		/// <summary>
		/// 国家ID 0为全国
		/// </summary>
		public uint wCountryID { get; set; }
		/// <summary>
		/// 场景ID 0 为全地图
		/// </summary>
		public uint wSceneID { get; set; }
		/// <summary>
		/// 起始时间
		/// </summary>
		public uint dwTimeFrom { get; set; }
		/// <summary>
		/// 结束时间 
		/// </summary>
		public uint dwTimeEnd { get; set; }
		/// <summary>
		/// 间隔时间，广播时间最小1，最大3600,缺省为60
		/// </summary>
		public uint dwIntervalTime { get; set; }
		/// <summary>
		/// Nothing in this class limits byPriority.
		/// </summary>
		public uint byPriority { get; set; }
		/// <summary>
		/// 数据长度，最大4096
		/// </summary>
		public uint num { get; set; }
		/// <summary>
		/// 数据
		/// </summary>
		public byte[] data { get; set; }
	}

	/// <summary>
	/// 删除公告
	/// </summary>
    public class stBroadcastDeleteGmUserCmd
	{
		/// <summary>
		/// 广播ID
		/// </summary>
		public uint taskID { get; set; }
	}

	/// <summary>
	/// 请求广播列表，已不用
	/// </summary>
    public class stBroadcastRequestGmUserCmd
	{
		/// <summary>
		/// 游戏服ID
		/// </summary>
		public uint dwZoneID { get; set; }
		/// <summary>
		/// 国家ID
		/// </summary>
		public uint wCountryID { get; set; }
		/// <summary>
		/// 场景ID
		/// </summary>
		public uint wSceneID { get; set; }
		/// <summary>
		/// 请求截止时间
		/// </summary>
		public uint dwTimeEnd { get; set; }
	}

	/// <summary>
	/// 客户端请求测试用
	/// </summary>
    public class stRequestTimeGmUserCmd
	{
	}

	/// <summary>
	/// 服务器返回测试用
	/// </summary>
    public class stReturnTimeGmUserCmd
	{
		/// <summary>
		/// Test reply time, as a 32-bit value.
		/// </summary>
		public uint time { get; set; }
	}

	/// <summary>
	/// 服务请求关闭服务器，不用
	/// </summary>
    public class stServerShutdownGmUserCmd
	{
		/// <summary>
		/// 游戏区ID
		/// </summary>
		public uint zoneid { get; set; }
		/// <summary>
		/// 各个游戏服的唯一ID（后台定义）
		/// </summary>
		public uint serverid { get; set; }
		/// <summary>
		/// 服务器类型id
		/// </summary>
		public uint servertype { get; set; }
		/// <summary>
		/// 服务器名字
		/// </summary>
		public string servername { get; set; }
		/// <summary>
		/// 32 bits, the width of an IPv4 address.
		/// </summary>
		public uint serverip { get; set; }
		/// <summary>
		/// The user count is a plain uint, with no limit set here.
		/// </summary>
		public uint usernum { get; set; }
		/// <summary>
		/// 预警维护剩余时间
		/// </summary>
		public uint time { get; set; }
	}

	/// <summary>
	/// 客户端请求获取游戏区列表
	/// </summary>
    public class stRequestZoneDicGmUserCmd
	{
	}

	/// <summary>
	/// 服务器返回游戏ID列表
	/// </summary>
    public class stReturnZoneDicGmUserCmd
	{
		/// <summary>
		/// 数据数量
		/// </summary>
		public uint num { get; set; }
		/// <summary>
		/// 游戏的结构数据，可扩充，当前服务器只使用游戏ID
		/// </summary>
    public class Data
		{
			/// <summary>
			/// gm分区ID
			/// </summary>
			public uint zoneid { get; set; }
			/// <summary>
			/// gm分区名称
			/// </summary>
			public uint name { get; set; }
		}

		/// <summary>
		/// num in this class is not tied to data.Count.
		/// </summary>
		private List<Data> _data;
		[System.Diagnostics.DebuggerNonUserCode]
		public List<Data> data
		{
			// The first read stores an empty list.
			get { return _data ?? (_data = new List<Data>()); }
			set { _data = value; } 
		}
	}

	/// <summary>
	/// 添加某一类型的渠道，，，不使用
	/// </summary>
    public class stAddChatConfigGmUserCmd
	{
		/// <summary>
		/// 大区ID
		/// </summary>
		public uint zoneid { get; set; }
		/// <summary>
		/// 国家ID
		/// </summary>
		public uint countyrid { get; set; }
		/// <summary>
		/// 场景ID
		/// </summary>
		public uint sceneid { get; set; }
		/// <summary>
		/// 频道ID
		/// </summary>
		public uint channel { get; set; }
	}

	/// <summary>
	/// 取消某一类型渠道，，不使用
	/// </summary>
    public class stCancelChatConfigGmUserCmd
	{
		/// <summary>
		/// 大区ID
		/// </summary>
		public uint zoneid { get; set; }
		/// <summary>
		/// 国家ID
		/// </summary>
		public uint countyrid { get; set; }
		/// <summary>
		/// 场景ID
		/// </summary>
		public uint sceneid { get; set; }
		/// <summary>
		/// 频道ID
		/// </summary>
		public uint channel { get; set; }
	}

	/// <summary>
	/// 已不使用
	/// </summary>
    public class stRequestChatTypesGmUserCmd
	{
	}

	/// <summary>
	/// 已不使用
	/// </summary>
    public class stReturnChatTypesGmUserCmd
	{
		/// <summary>
		/// 数量
		/// </summary>
		public uint num { get; set; }
		/// <summary>
		/// 频道类型
		/// </summary>
    public class Data
		{
			/// <summary>
			/// 频道ID
			/// </summary>
			public uint chatType { get; set; }
			/// <summary>
			/// 频道名字
			/// </summary>
			public uint name { get; set; }
		}

		/// <summary>
		/// num in this class is not tied to data.Count.
		/// </summary>
		private List<Data> _data;
		[System.Diagnostics.DebuggerNonUserCode]
		public List<Data> data
		{
			// The first read stores an empty list.
			get { return _data ?? (_data = new List<Data>()); }
			set { _data = value; } 
		}
	}
	/// <summary>
	/// 不使用
	/// </summary>
    public class stServerStartupGmUserCmd
	{
		/// <summary>
		/// 游戏区ID
		/// </summary>
		public uint zoneid { get; set; }
		/// <summary>
		/// 各个游戏服的唯一ID（后台定义）
		/// </summary>
		public uint serverid { get; set; }
		/// <summary>
		/// 服务器类型id（自己定义）
		/// </summary>
		public uint servertype { get; set; }
		/// <summary>
		/// 服务器名字
		/// </summary>
		public string servername { get; set; }
		/// <summary>
		/// 32 bits, the width of an IPv4 address.
		/// </summary>
		public uint serverip { get; set; }
		/// <summary>
		/// 服务器上线时间
		/// </summary>
		public uint time { get; set; }
	}

	/// <summary>
	/// 不使用
	/// </summary>
    public class stNotifyShutdownGmUserCmd
	{
		/// <summary>
		/// GM账号ID gmID渠道的客户端没有这个值
		/// </summary>
		public uint gmid { get; set; }
		/// <summary>
		/// GM账号 预留
		/// </summary>
		public string gmName { get; set; }
		/// <summary>
		/// 游戏区ID它的值是要关闭的GM服的区ID
		/// </summary>
		public uint zoneid { get; set; }
		/// <summary>
		/// 预警维护剩余时间
		/// </summary>
		public uint leftTime { get; set; }
		/// <summary>
		/// 关闭时间戳
		/// </summary>
		public uint shutdownTime { get; set; }
		/// <summary>
		/// Free text sent with the shutdown notice.
		/// </summary>
		public string data { get; set; }
	}

	/// <summary>
	/// 不使用
	/// </summary>
    public class stCancelShutdownGmUserCmd
	{
		/// <summary>
		/// 游戏区ID
		/// </summary>
		public uint zoneid { get; set; }
	}

	/// <summary>
	/// 不使用
	/// </summary>
    public class stGmServerMessageGmUserCmd
	{
		/// <summary>
		/// 消息类型 
		/// </summary>
		public uint type { get; set; }
		/// <summary>
		/// 请求人
		/// </summary>
		public uint gmid { get; set; }
		/// <summary>
		/// The payload is raw bytes whose meaning depends on type.
		/// </summary>
		public byte[] data { get; set; }
	}

	/// <summary>
	/// GM删除其他GM
	/// </summary>
    public class stRequestDelGmUserGmUserCmd
	{
		/// <summary>
		/// 账号ID
		/// </summary>
		public uint id { get; set; }
	}

	/// <summary>
	/// GM重置GM密码
	/// </summary>
    public class stRequestResetGmUserPasswordGmUserCmd
	{
		/// <summary>
		/// 账号ID
		/// </summary>
		public uint id { get; set; }
	}

	/// <summary>
	/// GM工具请求关闭服务器【客户端请求】
	/// </summary>
    public class stQequestShutDownGmUserCmd
	{
		/// <summary>
		/// 游戏ID
		/// </summary>
		public uint zoneid { get; set; }
	}

	/// <summary>
	/// 封号【客户端发送】
	/// </summary>
    public class stRequestForbidAccountGmUserCmd
	{
	/// <summary>
	/// The request and the query share ForbidAccountData, so the fields stay in one shape.
	/// </summary>
	private ForbidAccountData _data;
	[System.Diagnostics.DebuggerNonUserCode]
	public ForbidAccountData data
	{
		// Reading data creates and stores an empty ForbidAccountData with forbidType 0, which is
		// ForbidType_AllZone.
		get { return _data ?? (_data = new ForbidAccountData()); }
		set { _data = value; } 
	}
	}

	/// <summary>
	/// （客服的格式要与上面一致）查询封号列表【客户端发送】
	/// </summary>
    public class stQueryForbidAccountGmUserCmd
	{
	/// <summary>
	/// Same shape as the ban request, as the summary requires.
	/// </summary>
	private ForbidAccountData _data;
	[System.Diagnostics.DebuggerNonUserCode]
	public ForbidAccountData data
	{
		// An untouched query reads as an empty ForbidAccountData with every field zero or null.
		get { return _data ?? (_data = new ForbidAccountData()); }
		set { _data = value; } 
	}
	}

	/// <summary>
	/// 返回封号列表【服务器返回】
	/// </summary>
    public class stReturnForbidAccountListGmUserCmd
	{
		/// <summary>
		/// 总量
		/// </summary>
		public uint num { get; set; }
	}

	/// <summary>
	/// 请求GM工具解封账号【客户端发送】
	/// </summary>
    public class stRequestUnForbidAccountGmUserCmd
	{
	/// <summary>
	/// Unbanning reuses ForbidAccountData to name the target.
	/// </summary>
	private ForbidAccountData _data;
	[System.Diagnostics.DebuggerNonUserCode]
	public ForbidAccountData data
	{
		// The first read stores an empty ForbidAccountData, so data is never null after a get.
		get { return _data ?? (_data = new ForbidAccountData()); }
		set { _data = value; } 
	}
	}

	/// <summary>
	/// 大区停运广播本期情况不做
	/// </summary>
    public class stBroadcastDeleteZoneGmUserCmd
	{
		/// <summary>
		/// 大区ID
		/// </summary>
		public uint zoneID { get; set; }
	}

	/// <summary>
	/// 请求敏感名字数据【客户端发送】
	/// </summary>
    public class stRequestNameAccountGmUserCmd
	{
		/// <summary>
		/// Only a count is carried; this class has no name list.
		/// </summary>
		public uint num { get; set; }
	}

	/// <summary>
	/// 返回敏感名字数据【服务器返回】
	/// </summary>
    public class stReturnNameAccountGmUserCmd
	{
		/// <summary>
		/// Only a count is returned; this class has no name data.
		/// </summary>
		public uint num { get; set; }
	}
}
