/*
 * Routes server sync messages to the client managers that own each kind of data. The Ins singleton
 * builds itself on first use and fills dic_sysc_handle with one handler per message type key.
 * sysc_data_from_net and sysc_data_from_net_end walk a list of dictionaries, reading each
 * message's type from "t" and its payload from "i", then look up the handler and pass it the
 * payload. Handlers are thin forwards to bsMapInfoMgr, bsTeamMgr, the current player info on
 * gameServerLinker and other managers, so the payload format is decided by those receivers. Adding
 * a message type takes one Add line and one handler method.
 */
using System.Collections;
using System.Collections.Generic;
public class bsNetDataReceive
{
	/// <summary>
	/// Created on the first read of Ins, which also registers every handler, so the table is filled
	/// before any lookup made through Ins.
	/// </summary>
	private static bsNetDataReceive		_ins = null;
	public static bsNetDataReceive Ins
	{
		get
		{
			if(_ins == null)
			{
				_ins = new bsNetDataReceive();
				_ins.init_sysc_net_handle();
			}
			return _ins;
		}
	}

	/// <summary>
	/// Keys are the "t" strings of incoming messages. Dictionary.Add throws on a duplicate key, so
	/// each type can be registered only once, and init_sysc_net_handle must not run twice on the
	/// same instance.
	/// </summary>
	public	Dictionary<string,handle_net_sysc_data> dic_sysc_handle = new  Dictionary<string, handle_net_sysc_data>();
	
	/// <summary>
	/// Each key is the server's type name and maps to a method of this class. Key and method names
	/// do not always match; for example, "quest" goes to sys_update_paiqieQuest while "task" goes
	/// to sys_update_task.
	/// </summary>
	public void init_sysc_net_handle()
	{
		
		dic_sysc_handle.Add("info",sysc_net_info);
		dic_sysc_handle.Add("troop",sysn_troopTemplet_SB);
		dic_sysc_handle.Add("troopStatus",sysn_init_team_SB);
		dic_sysc_handle.Add("specialSoul",sysn_specialSoul);
		dic_sysc_handle.Add("resource",sysn_item_resources);
		dic_sysc_handle.Add("notice",get_broadcast);
		dic_sysc_handle.Add("item",sysn_item_normal);
		dic_sysc_handle.Add("rune_items",sysn_fuwen_info);
		dic_sysc_handle.Add("artifact_items",sysn_shengqi_info);
		dic_sysc_handle.Add("artifact_log",sysn_shengqi_loginfo);
		dic_sysc_handle.Add("chapter_gate",sysn_mapProcess_info);
		dic_sysc_handle.Add("chapter_activity",sys_activityMap_info);
		dic_sysc_handle.Add("chapter_star",sys_starMap_info);
		dic_sysc_handle.Add("chapter_starbox",sys_starBoxMap_info);
		dic_sysc_handle.Add("chapter_capbox",sys_capBoxMap_info);
		dic_sysc_handle.Add("battle_season",sys_update_battleInfo);
		dic_sysc_handle.Add("ore_gate",sys_update_oreInfo);
		dic_sysc_handle.Add("ore_mainCity",sys_update_oreMainCity);
		dic_sysc_handle.Add("ore_car",sys_update_oreCarInfo);
		dic_sysc_handle.Add("ore_report",sys_update_oreReportInfo);
		dic_sysc_handle.Add("ore_activity",sys_update_oreActivity);
		dic_sysc_handle.Add("task",sys_update_task);
		dic_sysc_handle.Add("workShop",sys_update_workShop);
		dic_sysc_handle.Add("shop",sys_update_shop);
		dic_sysc_handle.Add("artifact_del",sys_update_artifact_del);
		dic_sysc_handle.Add("quest",sys_update_paiqieQuest);
		dic_sysc_handle.Add("avatar",sys_update_avatarIcon);
		dic_sysc_handle.Add("friend",sys_update_FriendData);
		dic_sysc_handle.Add("mail",sys_update_MailData);
		dic_sysc_handle.Add("mailAdd",sys_update_MailAddData);
		dic_sysc_handle.Add("tower",sys_update_pataData);
		dic_sysc_handle.Add("recharge",sys_update_rechargeData);
		dic_sysc_handle.Add("on_sale",sys_update_OnSaleDta);
		dic_sysc_handle.Add("playerUnion",sys_update_playerUnionData);
		dic_sysc_handle.Add("union",sys_update_UnionData);
		dic_sysc_handle.Add("memberUnion",sys_update_UnionMemberData);
		dic_sysc_handle.Add("worldUnion",sys_update_recommend_UnionData);
		dic_sysc_handle.Add("logUnion",sys_update_log_UnionData);
		dic_sysc_handle.Add("requestUnion",sys_update_apply_guildMember);
		dic_sysc_handle.Add("trooptUnion",sys_update_guildMember_firstHero);
		dic_sysc_handle.Add("donateUnion",sys_update_getGuildPresentList);
		dic_sysc_handle.Add("donateLogUnion",sys_update_getGuildPresentLogList);
		dic_sysc_handle.Add("msgUnion",sys_update_getGuildChatList);
		dic_sysc_handle.Add("unionAlertLog",sys_update_getGuildGivePresentList);
		dic_sysc_handle.Add("battle_box",sys_update_getPvpBattleRewardBox);
		dic_sysc_handle.Add("welfare",sys_welfare_init);
        dic_sysc_handle.Add("gameGuard", sys_gameGuard);
        dic_sysc_handle.Add("vip_buy", sys_update_vip_buy);
    }
	
	/// <summary>
	/// TryGetValue leaves the out value at null for an unknown type, so this returns null instead
	/// of throwing, and both callers check for it.
	/// </summary>
	public handle_net_sysc_data get_net_sysc_handle(string syscName)
	{
		handle_net_sysc_data _h_n = null;
		dic_sysc_handle.TryGetValue(syscName,out _h_n);
		return _h_n;
	}
	
    public void sys_gameGuard(object netData)
    {
    }

    /// <summary>
    /// "vip_buy" payloads go to bsShangchengMgr unchanged.
    /// </summary>
    public void sys_update_vip_buy(object netData)
    {
        bsShangchengMgr.Ins.update_vip_buy(netData);
    }

	/// <summary>
	/// Handles items in list order, one handler call each, and skips unknown types without any
	/// message. comData must be a List&lt;object&gt; whose items are IDictionary objects carrying a
	/// "t" value; the as-cast gives null for any other type, and reading Count then fails.
	/// </summary>
	public void sysc_data_from_net(object comData)
	{
		List<object> _l_net_data = comData as List<object>;
		int _count = _l_net_data.Count;
		for(int ix = 0 ; ix < _count ; ix++)
		{
			IDictionary _oneData = (IDictionary)_l_net_data[ix];
			string _type = _oneData["t"].ToString();
			object _info = _oneData["i"];
			handle_net_sysc_data _h_n = get_net_sysc_handle(_type);
			if(_h_n != null)
			{
				_h_n(_info);
			}
		}
	}
	/// <summary>
	/// Same walk as sysc_data_from_net, with two differences: items whose type is an empty string
	/// are skipped before lookup, and an unknown non-empty type is logged as an error instead of
	/// being ignored.
	/// </summary>
	public void sysc_data_from_net_end(object comData)
	{
		List<object> _l_net_data = comData as List<object>;
		int _count = _l_net_data.Count;
		for(int ix = 0 ; ix < _count ; ix++)
		{
			IDictionary _oneData = (IDictionary)_l_net_data[ix];
			string _type = _oneData["t"].ToString();
			object _info = _oneData["i"];
			if(_type == string.Empty)
			{
				continue;
			}
			
			
			handle_net_sysc_data _h_n = get_net_sysc_handle(_type);
			if(_h_n != null)
			{
				_h_n(_info);
			}
			else
			{
				Debuger.LogError("找不到网络信息同步处理"+_type);
			}
		}
	}
	
	/// <summary>
	/// The forwarding handlers from here down pass the "i" payload on unchanged; each one only
	/// decides which manager receives it.
	/// </summary>
	public void sys_update_pataData(object  netData)
	{
		bsPataMgr.Ins.do_update_pataData(netData);
	}
	
	/// <summary>
	/// Recharge and on-sale payloads go to their own singleton managers.
	/// </summary>
	public void sys_update_rechargeData(object  netData)
	{
		bsRechargeMgr.Ins.do_update_rechargeData(netData);
	}
	
	public void sys_update_OnSaleDta(object  netData)
	{
		bsOnSaleMgr.Ins.sys_update_OnSaleDta(netData);
	}
	/// <summary>
	/// Each union handler reads gameServerLinker.Ins.curPlayerInfo at call time, so the update
	/// lands on whatever player info is current when the message is handled.
	/// </summary>
	public void sys_update_playerUnionData(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_playerUnionData(netData);
	}
	public void sys_update_UnionData(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_UnionData(netData);
	}
	public void sys_update_UnionMemberData(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_UnionMemberData(netData);
	}
	public void sys_update_recommend_UnionData(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_recommend_UnionData(netData);
	}
	public void sys_update_log_UnionData(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_log_UnionData(netData);
	}
	public void sys_update_apply_guildMember(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_apply_guildMember(netData);
	}
	
	public void sys_update_guildMember_firstHero(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_guildMember_firstHero(netData);
	}
	
	public void sys_update_getGuildPresentList(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_getGuildPresentList(netData);
	}
	
	public void sys_update_getGuildPresentLogList(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_getGuildPresentLogList(netData);
	}
	public void sys_update_getGuildChatList(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_getGuildChatList(netData);
	}
	public void sys_update_getGuildGivePresentList(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_getGuildGivePresentList(netData);
	}
	/// <summary>
	/// The PvP battle reward box goes to the pvpMgr held on the current player info.
	/// </summary>
	public void sys_update_getPvpBattleRewardBox(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.pvpMgr.do_update_getPvpBattleRewardBox(netData);
	}
	
	public void sys_welfare_init(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_commoninfo_welfare_init(netData);
	}
	
	/// <summary>
	/// "mail" and "mailAdd" share do_update_MailData and differ only by the flag: true for "mail",
	/// false for "mailAdd".
	/// </summary>
	public void sys_update_MailData(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_MailData(netData,true);
	}	
	
	public void sys_update_MailAddData(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_MailData(netData,false);
	}
	
	public void sys_update_FriendData(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_FriendData(netData);
	}
	
	public void sys_update_workShop(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_workShop(netData);
	}
	
	/// <summary>
	/// Reads the shop payload here instead of forwarding it. The "summon" list updates the
	/// remaining summon counts first, then "expire_t", converted to int, sets the next summon
	/// refresh time. netData must be an IDictionary, since the as-cast gives null otherwise.
	/// </summary>
	public void sys_update_shop(object  netData)
	{	
		IDictionary _a = netData as IDictionary;
		gameServerLinker.Ins.curPlayerInfo.do_update_summonTimesLeft(_a["summon"] as List<object>);
		gameServerLinker.Ins.curPlayerInfo.nextSmnRefreshTime = System.Convert.ToInt32(_a["expire_t"]);
	}
	
	public void sys_update_paiqieQuest(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_paiqieQuest(netData);
	}
	
	public void sys_update_avatarIcon(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_avatarIcon(netData);
	}
	
	public void sys_update_task(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_quest(netData);
	}
	
	
	
	/// <summary>
	/// All five ore message types ("ore_gate", "ore_mainCity", "ore_car", "ore_report",
	/// "ore_activity") go to bsMapInfoMgr.
	/// </summary>
	public void sys_update_oreInfo(object  netData)
	{
		bsMapInfoMgr.Ins.do_update_mineMapInfo(netData);
	}
	public void sys_update_oreMainCity(object  netData)
	{
		bsMapInfoMgr.Ins.do_update_oreMainCity(netData);
	}
	public void sys_update_oreCarInfo(object  netData)
	{
		bsMapInfoMgr.Ins.do_update_mineCarInfo(netData);
	}
	public void sys_update_oreReportInfo(object  netData)
	{
		bsMapInfoMgr.Ins.do_update_oreReportInfo(netData);
	}
	public void sys_update_oreActivity(object  netData)
	{
		bsMapInfoMgr.Ins.do_update_oreActivity(netData);		
	}
	
	/// <summary>
	/// "battle_season" updates the current player info.
	/// </summary>
	public void sys_update_battleInfo(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_battleInfo(netData);		
	}
	
	/// <summary>
	/// Chapter progress, activity, star, star box and cap box messages all go to bsMapInfoMgr.
	/// </summary>
	public void sysn_mapProcess_info(object  netData)
	{
		bsMapInfoMgr.Ins.do_update_mapProcess(netData);
	}
	
	public void sys_activityMap_info(object netData)
	{
		bsMapInfoMgr.Ins.do_update_activityMap(netData);
	}

    public void sys_starMap_info(object netData)
    {
        bsMapInfoMgr.Ins.do_update_starMap(netData);
	}
	public void sys_starBoxMap_info(object netData)
	{
		bsMapInfoMgr.Ins.do_update_starBoxMap(netData);
	}

    public void sys_capBoxMap_info(object netData)
    {
        bsMapInfoMgr.Ins.do_update_capBoxMap(netData);
    }

	/// <summary>
	/// Artifact, artifact log, artifact delete and rune payloads go to the myPag object on the
	/// current player info.
	/// </summary>
	public void sysn_shengqi_info(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.myPag.do_update_shengqi(netData);
	}
	
	public void sysn_shengqi_loginfo(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.myPag.do_update_shengqi_log(netData);
	}
	
	public void sys_update_artifact_del(object  netData)
	{
		gameServerLinker.Ins.curPlayerInfo.myPag.do_update_artifact_del(netData);
	}
	public void sysn_fuwen_info(object netData)
	{
		gameServerLinker.Ins.curPlayerInfo.myPag.do_update_fuwen(netData);
	}
	
	/// <summary>
	/// The "info" type updates the player's own info through net_update_playerInfo.
	/// </summary>
	public void sysc_net_info(object netData)
	{
		gameServerLinker.Ins.curPlayerInfo.net_update_playerInfo(netData);
	}
	
	/// <summary>
	/// "troop" and "troopStatus" go to bsTeamMgr.
	/// </summary>
	public void sysn_troopTemplet_SB(object netData)
	{
		bsTeamMgr.Ins.net_get_baby_SB(netData);
	}
	public void sysn_init_team_SB(object netData)
	{
		bsTeamMgr.Ins.net_init_team_SB(netData);
	}
	/// <summary>
	/// Normal items and resources take separate paths on the current player info.
	/// </summary>
	public void sysn_item_normal(object netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_item_normal(netData);
	}
	
	public void sysn_item_resources(object netData)
	{
		gameServerLinker.Ins.curPlayerInfo.do_update_item_resources(netData);
	}
	/// <summary>
	/// "notice" payloads go to bsBroadcastTip.
	/// </summary>
	public void get_broadcast(object netData)
	{
		bsBroadcastTip.Ins.do_commonInfo_broadcast(netData);
	}
	
	/// <summary>
	/// The only forwarding handler that casts the payload itself; it passes an IDictionary, which
	/// is null when the payload is another type.
	/// </summary>
	public void sysn_specialSoul(object netData)
	{
		IDictionary _a = netData as IDictionary;		
		gameServerLinker.Ins.curPlayerInfo.do_update_soul_form_net_msg(_a);
	}
}
