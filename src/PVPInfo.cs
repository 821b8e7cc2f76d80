/*
 * Holds one side's match data: player and team values, room-owner flag and role list.
 * PVPManager.InitData copies the UID, owner flag and role list from it.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

public class PVPInfo {

    public int m_iUID = 0; //玩家UID
    public int m_iTeamLevel = 0; //队伍等级
    public string m_strTeamName = null; //队伍名字
    public int m_iRankLevel = 0; //玩家军衔
    public int m_iLegendLevel = 0;//个人传说等级
    public bool m_bIsRoomOwner = false; //房间拥有者
    public int m_iTeamIconID = 0; //队伍头像ID

    public int m_iBattleItemID = 0;
    public List<bsRoleRunData> mRoleDataList = new List<bsRoleRunData>();
}
