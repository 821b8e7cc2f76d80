/*
 * Handles the server's friend responses through one shared instance that is created on first use.
 * Each do_ handler reads the return code and updates its own fields or the current player's
 * haveFriendList and requestFriendList on gameServerLinker.Ins. It then invokes any callback
 * registered in netPackItemCallBackList under the handler's own name, passing the same arguments.
 * The invitation and deletion handlers match players by the world id in friendBuffId or
 * friendBuffId2 and reset that field to 0 after the callback, so the id has to be set before the
 * response arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 好友系统
/// </summary>
public class bsFriendMgr
{
	//***********************************

	//***********************************
	private static bsFriendMgr _ins = null;

	//好友查询的结果，0-正常，1，对象不存在，2-被查询是自己，3-该用户级别不满足好友申请，4-重复请求，5-需要从请求日志里面清除	6-超出请求列表上限【20个】 7-超出好友列表上限 
	public bsFriendData searchedFriend = null;

	/// <summary>
	/// The friend most recently added through a request or a processed invitation.
	/// do_Request_Friend resets it to null first, while do_ProcessInvitation_Friend only overwrites
	/// it on success.
	/// </summary>
	public bsFriendData sameAddFriend = null;

	/// <summary>
	/// World id matched against requestFriendList by do_ProcessInvitation_Friend; it is cleared
	/// after each such response.
	/// </summary>
	public int friendBuffId = 0;
	/// <summary>
	/// World id matched against haveFriendList by do_Delete_Friend; it is cleared after each such
	/// response.
	/// </summary>
	public int friendBuffId2 = 0;

	/// <summary>
	/// Among these handlers only clearAll touches it, setting it back to 0.
	/// </summary>
	public int lastRequestFriendCount = 0;

	public bsFriendMgr ()
	{
	}

	/// <summary>
	/// Created on first access with init run once; clearAll resets the state without replacing the
	/// instance.
	/// </summary>
	public static bsFriendMgr Ins 
	{
		get{
			if (_ins == null)
			{
				_ins = new bsFriendMgr();
				_ins.init();
			}
			return _ins;
		}
	}

	public void init()
	{

	}

	public void clearAll()
	{
		searchedFriend = null;
		sameAddFriend = null;
		friendBuffId = 0;
		friendBuffId2 = 0;
		lastRequestFriendCount = 0;
	}

	public void do_Begin_Friend(int returnCode,  IDictionary d , packItem pack)
	{
		if (returnCode == 0)
		{
			
		}
		else if (returnCode == 1)
		{

		}
		
		
		// Called whatever the return code, after local state is updated, so the callback sees the
		// new lists.
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_Begin_Friend"))
		{
			packItemCallback cbFunc = gameServerLinker.Ins.netPackItemCallBackList["do_Begin_Friend"];
			cbFunc(returnCode, d, pack);
		}
	}//end of do_Begin_Friend
	
	/// <summary>
	/// 从服务器返回的数据中获取好友数据
	/// </summary>
	public void do_Search_Friend(int returnCode,  IDictionary d , packItem pack)
	{
		//重置清除数据
		searchedFriend = null;

		// On success the player summary is under d["friend"] and the partner role under its
		// "general" entry, and the result is stored with xiangType 1. Any other code leaves
		// searchedFriend null because it was cleared above.
		if (returnCode == 0)
		{
			IDictionary netData = d["friend"] as IDictionary;
			bsFriendData friendData = new bsFriendData ();

			friendData.world_id = Convert.ToInt32(netData["world_id"]);
			friendData.avatar_id = Convert.ToInt32(netData["avatar_id"]);
				
			friendData.playerName = Convert.ToString(netData["name"]);
			friendData.playerLv = Convert.ToInt32(netData["level"]);
			friendData.updateTime = Convert.ToInt64(netData["updateTime"]);
			
			friendData.xiangType = 1;
	
			IDictionary general = netData["general"] as IDictionary ;
			friendData.dbToGDB(general, true);
			
			searchedFriend = friendData;
		}
		else if (returnCode == 1)
		{			
			
		}
		else if (returnCode == 2)
		{			
			
		}
		else if (returnCode == 3)
		{			
			
		}
		else if (returnCode == 4)
		{			
			
		}
		else if (returnCode == 5)
		{
			
		}
		else if (returnCode == 6)
		{
			
		}
		else if (returnCode == 7)
		{
			
		}
		
		//看是否有回调函数
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_Search_Friend"))
		{
			packItemCallback cbFunc = gameServerLinker.Ins.netPackItemCallBackList["do_Search_Friend"];
			cbFunc(returnCode, d, pack);
		}
	}//end of do_Search_Friend

	/// <summary>
	/// 从服务器返回的数据中处理邀请 忽略
	/// </summary>
	public void do_ProcessInvitation_Friend(int returnCode,  IDictionary d , packItem pack)
	{
		if (returnCode == 0)
		{
			// When data is present, the inviter goes straight into haveFriendList with xiangType
			// 0. The request-list cleanup below runs even when d is null.
			if(d != null)
			{
				IDictionary netData = d["friend"] as IDictionary;
				bsFriendData friendData = new bsFriendData ();
				
				friendData.world_id = Convert.ToInt32(netData["world_id"]);
				friendData.avatar_id = Convert.ToInt32(netData["avatar_id"]);
				
				friendData.playerName = Convert.ToString(netData["name"]);
				friendData.playerLv = Convert.ToInt32(netData["level"]);
				friendData.updateTime = Convert.ToInt64(netData["updateTime"]);
				
				friendData.xiangType = 0;
				
				IDictionary general = netData["general"] as IDictionary ;
				friendData.dbToGDB(general, true);
				
				sameAddFriend = friendData;
				gameServerLinker.Ins.curPlayerInfo.haveFriendList.Add(friendData);
			}
			List<bsFriendData> reqLst = gameServerLinker.Ins.curPlayerInfo.requestFriendList;
			for (int i = 0; i < reqLst.Count; ++i)
			{
				if (friendBuffId == reqLst[i].world_id)
				{
					reqLst.Remove(reqLst[i]);
				}
			}
		}
		else if (returnCode == 1)
		{			
			
		}
		else if (returnCode == 2)
		{			
			
		}
		else if (returnCode == 3)
		{			
			
		}
		else if (returnCode == 4)
		{			
			
		}
		else if (returnCode == 5)
		{
			
		}
		else if (returnCode == 6)
		{			
			// Code 6 still drops the pending request that matches friendBuffId from
			// requestFriendList, although nothing is added to the friend list.
			List<bsFriendData> reqLst = gameServerLinker.Ins.curPlayerInfo.requestFriendList;
			for (int i = 0; i < reqLst.Count; ++i)
			{
				if (friendBuffId == reqLst[i].world_id)
				{
					reqLst.Remove(reqLst[i]);
				}
			}
		}
		else if (returnCode == 7)
		{
			
		}
		
		//看是否有回调函数
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_ProcessInvitation_Friend"))
		{
			packItemCallback cbFunc = gameServerLinker.Ins.netPackItemCallBackList["do_ProcessInvitation_Friend"];
			cbFunc(returnCode, d, pack);
		}
		
		// Reset after the callback, so the callback can still read the id that was matched.
		friendBuffId = 0;
	}//end of do_ProcessInvitation_Friend

	public void do_Delete_Friend(int returnCode,  IDictionary d , packItem pack)
	{
		if (returnCode == 0)
		{
			// Removes the friend whose world_id equals friendBuffId2; other return codes leave the
			// list unchanged.
			List<bsFriendData> haveLst = gameServerLinker.Ins.curPlayerInfo.haveFriendList;
			for (int i = 0; i < haveLst.Count; ++i)
			{
				if (friendBuffId2 == haveLst[i].world_id)
				{
					haveLst.Remove(haveLst[i]);
				}
			}
		}
		else if (returnCode == 1)
		{
			
		}
		else if (returnCode == 3)
		{
			
		}
		
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_Delete_Friend"))
		{
			packItemCallback cbFunc = gameServerLinker.Ins.netPackItemCallBackList["do_Delete_Friend"];
			cbFunc(returnCode, d, pack);
		}
		
		friendBuffId2 = 0;
	}//end of do_Delete_Friend

	public void do_Request_Friend(int returnCode,  IDictionary d , packItem pack)
	{
		// Cleared first so that a failed request leaves sameAddFriend null.
		sameAddFriend = null;
		
		if (returnCode == 0)
		{
			if(d != null)
			{
				IDictionary netData = d["friend"] as IDictionary;
				bsFriendData friendData = new bsFriendData ();
				
				friendData.world_id = Convert.ToInt32(netData["world_id"]);
				friendData.avatar_id = Convert.ToInt32(netData["avatar_id"]);
				
				friendData.playerName = Convert.ToString(netData["name"]);
				friendData.playerLv = Convert.ToInt32(netData["level"]);
				friendData.updateTime = Convert.ToInt64(netData["updateTime"]);
				
				friendData.xiangType = 0;
				
				IDictionary general = netData["general"] as IDictionary ;
				friendData.dbToGDB(general, true);
				
				sameAddFriend = friendData;
				gameServerLinker.Ins.curPlayerInfo.haveFriendList.Add(friendData);

				// Here the pending request is matched by the new friend's own world_id rather than
				// by friendBuffId.
				List<bsFriendData> reqLst = gameServerLinker.Ins.curPlayerInfo.requestFriendList;
				for (int i = 0; i < reqLst.Count; ++i)
				{
					if (friendData.world_id == reqLst[i].world_id)
					{
						reqLst.Remove(reqLst[i]);
					}
				}
			}
		}
		else if (returnCode == 1)
		{			
			
		}
		else if (returnCode == 2)
		{			
			
		}
		else if (returnCode == 3)
		{			
			
		}
		else if (returnCode == 4)
		{			
			
		}
		else if (returnCode == 5)
		{
			
		}
		else if (returnCode == 6)
		{
			
		}
		else if (returnCode == 7)
		{
			
		}
		
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_Request_Friend"))
		{
			packItemCallback cbFunc = gameServerLinker.Ins.netPackItemCallBackList["do_Request_Friend"];
			cbFunc(returnCode, d, pack);
		}
	}//end of do_Request_Friend

	public void do_Invite_Friend(int returnCode,  IDictionary d , packItem pack)
	{
		//重置清除数据
		searchedFriend = null;
		
		if (returnCode == 0)
		{
			
		}
		else if (returnCode == 1)
		{			
			
		}
		else if (returnCode == 2)
		{			
			
		}
		else if (returnCode == 3)
		{			
			
		}
		else if (returnCode == 4)
		{			
			
		}
		else if (returnCode == 5)
		{
			
		}
		else if (returnCode == 6)
		{
			
		}
		else if (returnCode == 7)
		{
			
		}
		
		//看是否有回调函数
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_Invite_Friend"))
		{
			packItemCallback cbFunc = gameServerLinker.Ins.netPackItemCallBackList["do_Invite_Friend"];
			cbFunc(returnCode, d, pack);
		}
	}//end of do_Invite_Friend


}
