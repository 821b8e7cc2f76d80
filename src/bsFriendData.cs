/*
 * Holds one other player's summary. dbToGDB fills the partner role fields from a server dictionary
 * and resolves both icon names through template lookups.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 好友数据类
/// </summary>
public class bsFriendData {

	#region 数据区
	//Main
	public int id_d;
	public string playerName = string.Empty;
	public int world_id;//世界ID
	public int avatar_id;//机器人图标
	public string playerIcon = string.Empty;//名称
	public int xiangType;//0-无关系；1-好友；2-仇人
	public int playerLv;

	//first
	public int firstRoleId;//戒灵伙伴ID
	public int firstRoleLv;//戒灵伙伴等级	
	public string firstIcon = string.Empty;//icon	
	
	public long updateTime;//更新时间
	public int firstStar;//星级
	public string unionName = "无";
	public long battleTime;//战力更新时间
	public long timeDelta;
	
	public bsRoleRunData firstRole = null;
	#endregion
	
	public bsFriendData ()
	{
	}
	
	public void dbToGDB(System.Collections.IDictionary netData, bool readFullRole)
	{
		firstRoleId = System.Convert.ToInt32(netData["realId"]);
		firstRoleLv = System.Convert.ToInt32(netData["level"]);
		firstStar = System.Convert.ToInt32(netData["star"]);

		roleBaseData tRoleBaseData = bsIdBuildingMan.getRoleDataTpl(firstRoleId);
		// The icon is picked by star, counting from one, so star 3 selects icon_od[2]. It stays
		// empty when the template is missing or the star exceeds the icon count.
		if(tRoleBaseData != null && firstStar <= tRoleBaseData.icon_od.Length){
			firstIcon = tRoleBaseData.icon_od[firstStar-1];
		}

		// avatar_id must be assigned before this call; values below 1 fall back to 1101.
		if (avatar_id < 1)
		{
			avatar_id = 1101;
		}
		bsPlayerIconData tIcon = bsIdBuildingMan.getPlayerIconDataTpl(avatar_id);
		if(tIcon != null){
			playerIcon = tIcon.icon_name_d;
		}
		
		if (readFullRole == true)
		{
			firstRole = bsRoleRunData.create_role_form_net_msg_SB(netData);
		}
	}//end of dbToGDB
}
