using System.Collections.Generic;

// The lock-step commands carried as JSON in Cmd.RPCPackage.msg. Their type ids are MsgTypes.MSG_*.

/// <summary>MsgTypes.MSG_ENTERROOM_REQ: join a room with the role list ("id,level,star..." strings).</summary>
public class EnterRoomReq
{
	public int m_iRoomID;
	public List<string> mRoleInfoList = new List<string>();
}

/// <summary>MsgTypes.MSG_PLAYERINFO_NOTICE: a player in the room, with that player's role list.</summary>
public class PlayerInfoNotice
{
	public int m_iUID;
	public int m_iRoomID;
	public bool m_bIsRoomOwner;
	public List<string> mRoleInfoList = new List<string>();
}

/// <summary>MsgTypes.MSG_GAMESTART_NOTICE: the shared random seed.</summary>
public class GameStartNotice
{
	public int m_iSeed;
}

/// <summary>MsgTypes.MSG_PLAYERMOVE_REQ; userMove is 1 for a touch move.</summary>
public class PlayerMoveReq
{
	public int m_iBattleID;
	public MyVector3 mTargetPosition = new MyVector3();
	public int userMove;
}

/// <summary>MsgTypes.MSG_CHASETARGET_REQ.</summary>
public class ChaseTargetReq
{
	public int m_iChaserBattleID;
	public int m_iTargetBattleID;
}

/// <summary>MsgTypes.MSG_USESKILL_REQ; target 0 means a position target.</summary>
public class UseSkillReq
{
	public int m_iUserBattleID;
	public int m_iTargetBattleID;
	public int m_iSkillID;
	public MyVector3 mTargetPosition = new MyVector3();
}

/// <summary>MsgTypes.MSG_PUTROLE_REQ: place a role on the field.</summary>
public class PutRoleReq
{
	public int m_iUID;
	public int m_iRoleID;
	public int m_iLevel;
	public int m_iStar;
	public int m_iCampID;
	public MyVector3 mPutPosition = new MyVector3();
}

/// <summary>MsgTypes.MSG_ALLFIRE_REQ: every role attacks one target.</summary>
public class AllFireReq
{
	public int m_iUID;
	public int m_iTargetID;
}

/// <summary>MsgTypes.MSG_AUTOSKILL_REQ (12): autoSkill 1 switches a side to automatic play.</summary>
public class AutoSkillReq
{
	public int autoSkill;
	public int m_iTargetID;
}

/// <summary>MsgTypes.MSG_BEGINACTIONOVER_REQ (13): a side has finished its opening and starts the game.</summary>
public class BeginActionOverReq
{
	public int actionOver;
	public int m_iVirtualRoleID;
	public int autoPlayMode;
}
