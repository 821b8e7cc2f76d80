/// <summary>
/// Defines fixed message-name strings as public static fields grouped by feature. Most fields are
/// named s_Do_ followed by the value's text after do_, and the exceptions are noted below.
/// </summary>
public class gsNetPackItemEventNameCls
{
	/// <summary>
	/// 发送发起副本战斗请求
	/// </summary>
	public static string s_Do_mission_start						= "do_mission_start";
	/// <summary>
	/// The fields are static but neither const nor readonly, so code anywhere can reassign one, and
	/// every later read then sees the new name.
	/// </summary>
	public static string s_Do_activity_mission_start			= "do_activity_mission_start";
	/// <summary>
	/// 发送战斗结束请求
	/// </summary>
	public static string s_Do_mission_over						= "do_mission_over";

	/// <summary>
	/// Values keep their mixed case exactly as written, as in do_Role_StarUp beside
	/// do_role_main_general, so copy the values rather than rebuilding them from field names.
	/// </summary>
	public static string s_Do_Role_StarUp						= "do_Role_StarUp";
	public static string s_Do_role_main_general					= "do_role_main_general";
	public static string s_Do_role_eat_exp						= "do_role_eat_exp";

	/// <summary>
	/// The five FuWen names cover loading, unloading, locking, levelling up and selling, and only
	/// the first two carry role_ in their values.
	/// </summary>
	public static string s_Do_role_loadFuWen					= "do_role_loadFuWen";
	public static string s_Do_role_unloadFuWen					= "do_role_unloadFuWen";
	public static string s_Do_lock_FuWen						= "do_lock_FuWen";
	public static string s_Do_levelup_FuWen						= "do_levelup_FuWen";
	public static string s_Do_sale_FuWen						= "do_sale_FuWen";
	
	public static string s_Do_role_exchangeShengqi				= "do_role_exchangeShengqi";
	public static string s_Do_role_enchantShengqi				= "do_role_enchantShengqi";
	public static string s_Do_role_sellShengqi					= "do_role_sellShengqi";
	public static string s_Do_role_unloadShengqi				= "do_role_unloadShengqi";
	/// <summary>
	/// The value is do_role_unload_all, which has an underscore that the field name lacks.
	/// </summary>
	public static string s_Do_role_unloadall					= "do_role_unload_all";
	public static string s_Do_role_loadShengqi					= "do_role_loadShengqi";
	
	public static string s_Do_create_avatar						= "do_create_avatar";	//发送创建角色信息
	/// <summary>
	/// 发送请求获取玩家信息
	/// </summary>
	public static string s_Do_net_get_playerInfo				= "net_get_playerInfo";
	/// <summary>
	/// Like the player-info name above, this value has no do_ prefix even though its field name has
	/// one.
	/// </summary>
	public static string s_Do_net_get_baby_SB					= "net_get_baby_SB";
	
	/// <summary>
	/// This value also lacks the do_ prefix and starts with ask_ instead.
	/// </summary>
	public static string s_Do_Ask_login_out						= "ask_login_out";
	public static string s_Do_update_activityMap				= "do_update_activityMap";
	
	public static string s_Do_update_mineMapInfo				= "do_update_mineMapInfo";
	public static string s_Do_update_mineCarInfo				= "do_update_mineCarInfo";
	
	/// <summary>
	/// 矿战斗开始
	/// </summary>
	public static string s_Do_mineActivityMission_start			= "do_mineActivityMission_start";
	public static string s_Do_ChouQian_drawLottery				= "do_ChouQian_drawLottery";
	
	public static string s_Do_soulToRole						= "do_soulToRole";
	public static string s_Do_refreshStore						= "do_refreshStore";
	public static string s_Do_buyStoreGoods						= "do_buyStoreGoods";
	

	public static string s_Do_battleStart						= "do_battleStart";		//开始战火
	public static string s_Do_battle_mission_Over				= "do_battle_mission_Over";//战火结束
	/// <summary>
	/// do_battleStart has no underscore after battle, while the other two battle values do, so the
	/// three do not share a do_battle_ prefix.
	/// </summary>
	public static string s_Do_battle_view_scoreRange			= "do_battle_view_scoreRange";
		
		//矿、车
	public static string s_Do_openMineDoor						= "do_openMineDoor";//占领玉矿请求前操作
	/// <summary>
	/// The ore start and over names pair up with the same _start and _over endings as the mission
	/// names at the top.
	/// </summary>
	public static string s_Do_ore_mission_start					= "do_ore_mission_start";	// 矿战斗发起
	public static string s_Do_ore_mission_over					= "do_ore_mission_over";	// 矿战斗结束
	public static string s_Do_getMine							= "do_getMine";
	public static string s_Do_refreshMineArea					= "do_refreshMineArea";
	
	//行囊/物品
	public static string s_Do_sell_item							= "do_sell_item";
	public static string s_Do_use_item							= "do_use_item";

	//Quest任务
	public static string s_Do_done_quest						= "do_done_quest";
	
	public static string s_Do_update_quest						= "do_update_quest";
	
	//BattleReport
	public static string s_Do_battleReport						= "do_battleReport";
	/// <summary>
	/// This field's prefix is s_do_ in lowercase, unlike every other field in the class, while its
	/// value still follows the do_ pattern.
	/// </summary>
	public static string s_do_OreBack = "do_OreBack";							//矿战报撤退	
	public static string s_Do_setMineGuardTroop					= "do_setMineGuardTroop";	//更换玉矿镇守部队
	public static string s_Do_net_init_team_SB					= "do_net_init_team_SB";//第一次调用的   发送玩家的帅哥 美女给客户端
	
	public static string s_Do_workshop_Make						= "do_workshop_Make";
	public static string s_Do_workshop_Study					= "do_workshop_Study";

	/// <summary>
	/// 发送请求获取玩家信息
	/// </summary>
	public static string s_Do_net_update_playerInfo				= "net_update_playerInfo";
	
	/// <summary>
	/// The five paiqieQuest names differ only in the verb before it: update, Refresh, Begin, Done
	/// and Reward, and only update is lowercase.
	/// </summary>
	public static string s_Do_update_paiqieQuest				= "do_update_paiqieQuest";
	public static string s_Do_Refresh_paiqieQuest				= "do_Refresh_paiqieQuest";
	public static string s_Do_Begin_paiqieQuest					= "do_Begin_paiqieQuest";
	public static string s_Do_Done_paiqieQuest					= "do_Done_paiqieQuest";
	public static string s_Do_Reward_paiqieQuest				= "do_Reward_paiqieQuest";
	
	public static string s_Do_setAccIcon						= "do_setAccIcon";
	public static string s_Do_setAccName						= "do_setAccName";
	
	/// <summary>
	/// The six Friend names all end in _Friend, with the verb before it.
	/// </summary>
	public static string s_Do_Begin_Friend						= "do_Begin_Friend";
	public static string s_Do_Search_Friend						= "do_Search_Friend";
	public static string s_Do_Invite_Friend						= "do_Invite_Friend";
	public static string s_Do_Request_Friend					= "do_Request_Friend";
	public static string s_Do_Delete_Friend						= "do_Delete_Friend";
	public static string s_Do_ProcessInvitation_Friend			= "do_ProcessInvitation_Friend";
	
	/// <summary>
	/// These three mail actions share the do_Mail prefix, but do_update_MailData further down does
	/// not.
	/// </summary>
	public static string s_Do_MailOnClick						= "do_MailOnClick";
	public static string s_Do_MailRefresh						= "do_MailRefresh";
	public static string s_Do_MailReceiveReward					= "do_MailReceiveReward";
	
	public static string s_Do_RoleEvolve						= "do_RoleEvolve";
	public static string s_Do_RoleEvolveReset					= "do_RoleEvolveReset";
	
	/// <summary>
	/// Each of these four values is do_Modify followed by the rest of its field name.
	/// </summary>
	public static string s_Do_ModifyPagFuwen					= "do_ModifyPagFuwen";
	public static string s_Do_ModifyShengqiFuwen				= "do_ModifyShengqiFuwen";
	public static string s_Do_ModifyRemoveShengqiFuwen			= "do_ModifyRemoveShengqiFuwen";
	public static string s_Do_ModifyRoleActivated				= "do_ModifyRoleActivated";
	
	public static string s_Do_GoPataRank						= "do_GoPataRank";
	public static string s_Do_PataBattleStart					= "do_PataBattleStart";
	public static string s_Do_PataBattleOver					= "do_PataBattleOver";
	public static string s_Do_update_item_resources				= "do_update_item_resources";
	
	public static string s_Do_shangchengBuyWithDiamond			= "do_shangchengBuyWithDiamond";
	public static string s_Do_markYinDaoComplete				= "do_markYinDaoComplete";
	
	public static string s_Do_update_MailData						= "do_update_MailData";	//更新邮箱数据

	public static string s_Do_android_apply_finish							= "do_android_apply_finish";	//验证安卓收据
	public static string s_Do_android_in_app_purchase							= "do_android_in_app_purchase";
	public static string s_Do_netMsgError						= "do_netMsgError";
	
	/// <summary>
	/// 签到
	/// </summary>
	public static string s_Do_Welfare_init						= "do_welfare_init";
	/// <summary>
	/// The welfare and reward values are fully lowercase although their field names capitalise
	/// Welfare and Reward, so they also break the field-name pattern.
	/// </summary>
	public static string s_Do_Welfare_receive					= "do_welfare_receive";
	public static string s_Do_Reward_receive					= "do_reward_receive";
	public static string s_Do_zuobiReport						= "do_zuobiReport" ;
}
