/*
 * Rank-mode message types with the same class names and fields as the TcpMsg set, kept in their
 * own namespace. Ask classes carry request fields; Req classes carry a return code, some with a
 * JSON string. AskPVPOver's constructor sets the plain fields, then builds teamInfo from parallel
 * role-ID and alive lists.
 */
using System.Collections.Generic;

namespace TcpMsgRank
{
	public class AskMatchingPVP
	{
		public int worldId;
		public int teamIconId;
		public string curServerIP;
		public int level;
		public float winRate;
		public string teamInfo;//"teamId1|iSurvived1|roleId1|roleId2,teamId2|iSurvived2|roleId1|roleId2"
		public string name;
		public int rankLevel;
		public int legendLevel;
		public int battleItemId;
	}

	public class ReqMatchingPVP
	{
		public int iRet = 0;
	}

	public class AskStopMatchingPVP
	{
		public int worldId;
	}

	public class ReqStopMatchingPVP
	{
		public int iRet = 0;
	}
	//ready
	public class AskReadyPVP
	{
		public int worldId;
	}
	public class ReqReadyPVP
	{
		public int iRet = 0;
		public string strJson;
	}
	//over
	public class AskPVPOver
	{
		public int worldId;
		public int iWin;
		public int tcpRoom;
		public string teamInfo;//"roleId1|iSurvived1;roleId2|iSurvived2;roleId3|iSurvived3"
		public int killNum;
		public int battleItemId;//战斗道具id
		public int battleItemNum;//战斗道具数量
		public AskPVPOver(int _worldId, int _iWin, int _tcpRoom, List<int> _teamRoleIdList, List<bool> _roleIdIsLiveList,int _killNum, int _battleItemId = 0, int _battleItemNum = 0)
		{
			worldId = _worldId;
			iWin = _iWin;
			tcpRoom = _tcpRoom;
			killNum = _killNum;
			battleItemId = _battleItemId;
			battleItemNum = _battleItemNum;

			// teamInfo stays null when either list is null or empty, or when their lengths differ.
			// The other fields are assigned before these checks.
			if (_teamRoleIdList == null || _teamRoleIdList.Count < 1)
				return;
			
			if (_roleIdIsLiveList == null || _roleIdIsLiveList.Count < 1)
				return;
			
			if (_teamRoleIdList.Count != _roleIdIsLiveList.Count)
				return;
			// Each entry is the role ID and 1 or 0 for alive, joined by "|", with entries
			// separated by ";". IDs [7, 8, 9] with [false, true, true] give "7|0;8|1;9|1".
			int iLive = _roleIdIsLiveList[0] ? 1 : 0;
			teamInfo = _teamRoleIdList[0] + "|"+iLive;
			for (int i = 1; i < _teamRoleIdList.Count; i++)
			{
				iLive = _roleIdIsLiveList[i] ? 1 : 0;
				teamInfo += ";" + _teamRoleIdList[i] + "|"+iLive;
			}
		}
	}
	
	public class ReqPVPOver
	{
		public int iRet = 0;
		public string strJson;
	}
	//battle start
	public class AskPVPBattleGoGoGo
	{
		public int worldId;
		public int tcpRoomId;
	}
	
	public class RoomPVPBattleGoGoGo
	{
		public int roomId;
	}
}
