/*
 * Plain data holders for guild members, logs, gifts, chat and the guild itself. bsGuildGlobalData
 * is a shared instance, created on first use, that maps numeric join types and career indexes to
 * display labels. bsGuildData owns its lists; clearAll empties them but leaves scalar fields such
 * as id, name and counts untouched.
 */
using System.Collections.Generic;

public class bsGuildTabardData
{
	public int id;
	public string icon;
	public bsGuildTabardData()
	{
	}
}
public class bsGuildExpData
{
	public int level;
	//升级需要的经验
	public int exp;
	//需要的明魂数
	public int requestSoulCount;
	public int requestSoulCount4;
	public int requestSoulCount5;
	//贡献的明魂数量
	public int giveSoulCount;
	
	public bsGuildExpData()
	{
	}
}

public class bsGuildGlobalData
{
	//公会权限，作用为策划定义
	public List<string> guildCareerStr;
	public List<string> joinTypeStr;

	public bsGuildGlobalData()
	{

	}

	/// <summary>
	/// First access builds the instance and fills both label lists through init.
	/// </summary>
	public static bsGuildGlobalData Ins
	{
		get
		{
			if( _ins == null )
			{
				_ins = new bsGuildGlobalData();
				_ins.init();
			}
			return _ins;
		}
	}
	
	private void init()
	{
		// Order matters: indexes 0, 1 and 2 match the joinType values 0, 1 and 2 described on
		// bsGuildData, so GetGuildTypeStr(joinType) yields the label.
		joinTypeStr = new List<string>();
		joinTypeStr.Add( "无限制" );
		joinTypeStr.Add( "需要验证" );
		joinTypeStr.Add( "拒绝任何人加入" );

		//公会职位
		guildCareerStr = new List<string>();
		// Career index 1 maps to an empty label, so GetGuildCareerStr(1) returns the same as an
		// out-of-range index.
		guildCareerStr.Add( "隐藏职位" );
		guildCareerStr.Add( "" );
		guildCareerStr.Add( "长老" );
		guildCareerStr.Add( "会长" );
	}

	//根据Index得到公会类型
	public string GetGuildTypeStr( int typeIndex )
	{
		// Only the upper bound is checked; a negative index makes the list indexer throw
		// ArgumentOutOfRangeException.
		if( typeIndex >= joinTypeStr.Count )
		{
			return string.Empty;
		}

		return joinTypeStr[typeIndex];
	}

	//根据Index得到职位名
	public string GetGuildCareerStr( int typeIndex )
	{
		// Same bounds rule as GetGuildTypeStr, including the unchecked negative index.
		if( typeIndex >= guildCareerStr.Count )
		{
			return string.Empty;
		}

		return guildCareerStr[typeIndex];
	}

	private static bsGuildGlobalData _ins = null;
}

public class bsGuildMemberData
{
	//工会标识
	public int iconId;
	//世界id
	public int worldId;
	//角色名
	public string name = string.Empty;
	//等级
	public int level;
	// 更新时间
	public int updateTime;
	// 级别
	public int uLevel;
	// 经验值
	public int uExp;
	// 职业
	public int career;		

	public int guildScore;
	
	public bsGuildMemberData()
	{
	}
}

public class bsGuildLogData
{
	public int time;
	public string msg;
	
	public bsGuildLogData()
	{
	}
}

public class bsGuildPresentData
{
	public int teamIconId;
	// 世界id
	public int worldId;
	public string name = string.Empty;
	public int level;
	// 更新时间
	public int updateTime;
	public int realId;
	// 贡献度
	public int ulevel;
	// 职业
	public int career;
	public int requestNum;
	public int getNum;
	public int status;
	
	public bsGuildPresentData()
	{
	}
}

public class bsGuildChatData
{
	// 世界id
	public int worldId;
	//标识
	public int teamIconId;
	// 角色名
	public string name = string.Empty;
	//等级
	public int level;
	//更新时间
	public int updateTime;
	//发言
	public string msgContent = string.Empty;
	
	public bsGuildChatData()
	{
	}
}

public class bsGuildGivePresentData
{
	//角色id，用来领取时候发给服务器
	public int realId;
	//赠送名字
	public string name = string.Empty;
	//赠送数量
	public int num;
	
	public bsGuildGivePresentData()
	{
	}
}

public class bsGuildData
{
	//公会Id
	public int id;
	//公会标识
	public int iconId;
	//名字
	public string name = string.Empty;
	//加入公会类型，0：无限制。1：需要验证。2：拒绝任何人加入
	public int joinType = 0;
	//公告
	public string guildAnnoucement = string.Empty;
	//加入公会最低等级
	public int joinMinLv = 0;
	//人数上限
	public int joinMaxPeopleNum = 0;
	//当前人数
	public int currentPeopleNum = 0;
	//公会总贡献度
	public int totalDonate = 0;
	//成员信息
	public List<bsGuildMemberData> listGuildMember = new List<bsGuildMemberData>();
	//申请信息
	public List<bsGuildMemberData> listApplyMember = new List<bsGuildMemberData>();
	//日志信息
	public List<bsGuildLogData> listGuildLog = new List<bsGuildLogData>();
	//公会赠送信息
	public List<bsGuildPresentData> listPresent = new List<bsGuildPresentData>();
	//赠送记录日志
	public List<bsGuildLogData> listPresentLog = new List<bsGuildLogData>();
	//公会频道消息
	public List<bsGuildChatData> listGuildChat = new List<bsGuildChatData>();
	//已赠送人员列表
	public List<bsGuildGivePresentData> listGuildGivePresent = new List<bsGuildGivePresentData>();

	public bsGuildData()
	{
		listGuildMember.Clear();
		listApplyMember.Clear();
		listGuildLog.Clear();
		listPresent.Clear();
		listPresentLog.Clear();
		listGuildChat.Clear();
		listGuildGivePresent.Clear();
	}

	/// <summary>
	/// 清空所有信息
	/// </summary>
	public void clearAll()
	{
		// Only the seven lists are emptied; id, name, the announcement and the counters keep their
		// values.
		listGuildMember.Clear();
		listApplyMember.Clear();
		listGuildLog.Clear();
		listPresent.Clear();
		listPresentLog.Clear();
		listGuildChat.Clear();
		listGuildGivePresent.Clear();
	}
}
