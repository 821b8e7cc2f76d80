/*
 * Keeps the player's roles and team line-ups in a lazily created singleton and updates them from
 * server replies. bsTeamInfo is a team of baby_max slots, where a null slot means empty and slot
 * positions are 1-based in addTeamr. bsTeamMgr fills myTroopTemplet from role messages and looks
 * roles up there by realId. It also builds myTroopList from the team message. Each reply handler
 * updates local state, then calls any callback registered under its key in
 * gameServerLinker.Ins.netPackItemCallBackList. Feeding experience items is a batch: eatExpBall
 * applies each item locally and records the original values. ask_role_eat_exp sends the batch, and
 * do_role_eat_exp confirms it or rolls it back, then empties the buffers.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class bsTeamInfo
{
    public int teamID;// 队伍id
    public int captain_id;

    /// <summary>
    /// Slot j holds the role at position j+1, and null marks an empty slot. initSelf sizes the list
    /// to baby_max.
    /// </summary>
    public List<bsRoleRunData> myTroop = new List<bsRoleRunData>(0);
    public bsTeamInfo() { }

    /// <summary>
    /// The copy gets its own slot list, but the role objects in it are shared with the original.
    /// </summary>
    public bsTeamInfo clone()
    {
        bsTeamInfo t = new bsTeamInfo();
        t.teamID = this.teamID;
        t.captain_id = this.captain_id;
        t.myTroop = new List<bsRoleRunData>(0);
        for (int i = 0; i < this.myTroop.Count; i++)
        {
            t.myTroop.Add(this.myTroop[i]);
        }
        return t;
    }

	//先初始化空的队伍数据
	public void initEmptyTeam(int index)
	{
        // Sets the id, then empties all slots.
        teamID = index;
        initSelf();
	}
	//清除队伍 helper新手教学时重新编队用
	public void initSelf()
	{
		myTroop.Clear();
        // Reads the singleton, which creates it on first use. With baby_max 4 the list becomes
        // four null slots.
        for (int i = 0; i < bsTeamMgr.Ins.baby_max; i++)
		{
			myTroop.Add(null);
		}
	}

	//检查role是否在队伍中 返回bool
	public bool is_have(bsRoleRunData role)
	{
        for (int i = myTroop.Count, j = 0; j < i; j++)
		{
			bsRoleRunData emRole = myTroop[j];
            if (emRole == null)
                continue;
            // Matches by realId rather than by reference and skips empty slots; role itself must
            // not be null.
            if (myTroop[j].realId == role.realId)
            {
                return true;
            }
		}

		return false;
	}
	//添加一个新变化到队伍
    public int addTeamr(bsRoleRunData role, int pos)
    {
        // pos is 1-based: pos 1 writes slot 0, and pos equal to baby_max writes the last slot.
        // Only positions above baby_max return -1. Any role already in the slot is overwritten.
        if (pos > bsTeamMgr.Ins.baby_max)
            return -1;

        myTroop[pos - 1] = role;
        return 0;
    }

    //从队伍移除 调用前先检查is_have == true
    public int removeTeamr(bsRoleRunData role)
    {
        // Unlike is_have, this matches by reference. It clears only the first matching slot and
        // returns -1 when the role is not present.
        for (int i = myTroop.Count, j = 0; j < i; j++)
        {
            if (role == myTroop[j])
            {
				myTroop[j] = null;
                return 0;
            }
        }
        return -1;
    }

}

public class bsTeamMgr
{
    /// <summary>
    /// Set from the "current" field of the team message.
    /// </summary>
    public int cur_team_id;
	public bsTeamInfo curTeamInfo;
    public List<int> curTeamInfoSettlement;
    public bsRoleRunData playerMain;
    /// <summary>
    /// Set by do_role_main_general and by the "general" field in net_init_team_SB, but only when
    /// that role is found.
    /// </summary>
    public bsRoleRunData troopMainGeneral;
	/// <summary>
	/// The only role in the pending experience batch; eatExpBall refuses any other role until the
	/// batch is cleared.
	/// </summary>
	public bsRoleRunData curEatFoodRole;
 
	/// <summary>
	/// Slot count of every team, read whenever a bsTeamInfo is emptied.
	/// </summary>
	public int baby_max = 4;

	//我的baby数据
	public List<bsRoleRunData> myTroopTemplet = new List<bsRoleRunData>(0);
	public List<bsTeamInfo> myTroopList = new List<bsTeamInfo>(0);// 队伍队列

	public int roleIdBuff; //因为角色进化命令返回必须回来用 这个buff下realID
	/// <summary>
	/// Must hold the role's realId before do_RoleEvolveReset runs, since that handler finds the
	/// role from it. Zero makes the lookup return null.
	/// </summary>
	public int roleIdBuff2; //因为角色进化保护命令返回必须回来用 这个buff下realID

    private static bsTeamMgr _ins = null;
	public static bsTeamMgr Ins
	{
		get
		{
			// Created on first access, and initSelf runs once then.
			if (_ins == null)
			{
				_ins = new bsTeamMgr();
				_ins.initSelf();
			}
			return _ins;
		}
	}

	//////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////
	//SB格式的协议回调和功能函数 
    public class expFood
	{
        public int itemId;
        public int itemCount;
    }

    public void clearAll()
    {
        // Empties roles, teams and the whole experience batch. It does not reset baby_max or
        // cur_team_id.
        this.myTroopTemplet.Clear();
		this.myTroopList.Clear();

        this.playerMain = null;
        this.troopMainGeneral = null;
        this.curEatFoodRole = null;

		this.orgFoodList.Clear();
        this.curReadyEatFoodList.Clear();
        this.prevExpFoodLevel = 0;
        this.prevExpFoodExp = 0;
        this.nowExpFoodLevel = 0;
        this.nowExpFoodExp = 0;

        roleIdBuff = 0;
        roleIdBuff2 = 0;


        // Cleared here; net_get_baby_SB sets it back to 1 once roles arrive.
        gameServerLinker.Ins.heartPackOpen = 0;
    }

    public void initSelf()
    {
        // Unlike clearAll, this leaves playerMain, the level and exp snapshots and the id buffers
        // untouched.
        this.myTroopTemplet.Clear();
        this.myTroopList.Clear();

        this.curReadyEatFoodList.Clear();
        this.orgFoodList.Clear();

        this.troopMainGeneral = null;
        this.curEatFoodRole = null;
    }

    public bsTeamInfo getTeamInfoByIndex(int index)
    {
        bsTeamInfo teaminfo = null;
        // Matches teamID, not list position, and returns the first match or null.
        for (int i = 0; i < Ins.myTroopList.Count; i++)
        {
            if (Ins.myTroopList[i].teamID == index)
            {
                teaminfo = Ins.myTroopList[i];
                break;
            }
        }
        return teaminfo;
    }


    public void do_setMineGuardTroop(int succ, IDictionary netMsg, packItem pack)
    {
        if (succ == 0)
        {
        }
        else
            switch (succ)
            {
                case 1:
                    break;
                case 2:
                    break;
            }

        // The shared reply pattern: a callback registered under the handler's key gets the same
        // code, message and packet.
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_setMineGuardTroop"))
        {
            packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_setMineGuardTroop"];
            cb(succ, netMsg, pack);
        }

    }

    public void do_role_main_general(int succ, IDictionary netMsg, packItem pack)
    {
        if (succ == 0)
        {
            // The role id is read from the request's P field, not from the reply, so P must be a
            // bare integer for this handler.
            int realid = int.Parse(pack.P);
            bsRoleRunData role = get_baby_by_realid_SB(realid);
            if (role != null)
            {
                troopMainGeneral = role;
            }
            else
            {
            }
        }
        else
        {
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_role_main_general"))
        {
            packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_role_main_general"];
            cb(succ, netMsg, pack);
        }
    }
    /// <summary>
    /// 角色升星的处理函数
    /// </summary>
    /// <param name="succ"></param>
    /// <param name="netMsg"></param>
    /// <param name="pack"></param>
    public void do_Role_StarUp(int succ, IDictionary netMsg, packItem pack)
    {
        if (succ == 0)
        {
        }
        else
        {
            if (succ == 1)
            {

            }
            else if (succ == 2)
            {

            }
            else if (succ == 3)
            {

            }
            else if (succ == 4)
            {

            }
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_Role_StarUp"))
        {
            packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_Role_StarUp"];
            cb(succ, netMsg, pack);
        }
    }
    /// <summary>
    /// 角色进化的处理函数
    /// </summary>
    /// <param name="returnCode"></param>
    /// <param name="d"></param>
    /// <param name="pack"></param>
    public void do_RoleEvolve(int returnCode, IDictionary d, packItem pack)
    {
        bsRoleRunData role = null;
        if (returnCode == 0)
        {
            // On success the reply supplies the role id, the soul spent and the new quality level,
            // which are applied to the role.
            int realId = Convert.ToInt32(d["realId"]);
            int soul = Convert.ToInt32(d["soul"]);
            int coin = Convert.ToInt32(d["coin"]);
            int qlevel = Convert.ToInt32(d["qlevel"]);
            role = get_baby_by_realid_SB(realId);
            roleIdBuff = 0;
            // Subtracts the reply's soul cost from the role's current soul. For example 200 held
            // and 50 spent leaves 150.
            role.soul = role.soul - soul;
            role.revlQuality = qlevel;
            role.copySoulPropToLocal2(); //完成可以替换。
        }
        else
        {
            switch (returnCode)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
            }
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_RoleEvolve"))
        {
            packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_RoleEvolve"];
            cb(returnCode, d, pack);
        }


        // Runs only on success, and after the callback, so the callback sees the role before
        // clearSoulPropReady.
        if (role != null)
        {
            role.clearSoulPropReady();
        }
    }
    /// <summary>
    /// 角色进化重置的处理函数
    /// </summary>
    /// <param name="returnCode"></param>
    /// <param name="d"></param>
    /// <param name="pack"></param>
    public void do_RoleEvolveReset(int returnCode, IDictionary d, packItem pack)
    {
        // The id buffer is zeroed whatever the result, so each reset reply consumes the stored id
        // once.
        bsRoleRunData role = get_baby_by_realid_SB(roleIdBuff2);
        roleIdBuff2 = 0;

        if (returnCode == 0)
        {
            if (role != null)
            {
                // The refund is added to the current soul before the two calls below, and the sum
                // is written back after them. For example 100 plus 30 leaves 130.
                int soul = role.soul + Convert.ToInt32(d["soul"]);

                role.clearSoulPropReady();
                role.copySoulPropToLocal();

                role.soul = soul;
            }
        }
        else
        {
            switch (returnCode)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
            }
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_RoleEvolveReset"))
        {
            packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_RoleEvolveReset"];
            cb(returnCode, d, pack);
        }
    }

	public void do_role_eat_exp(int returnCode, IDictionary d, packItem pack)
	{
		if (returnCode == 0)
		{
			int lvl = System.Convert.ToInt32(d["lvl"]);
			int exp = System.Convert.ToInt32(d["exp"]);
			string itemlist = System.Convert.ToString(d["items"]);

			// Compares the server's level and exp with the local prediction. A mismatch is only
			// logged, and the server values are applied below anyway.
			if (lvl != nowExpFoodLevel)
			{
                Debuger.LogError("吃经验丹升级错误: " + this.curEatFoodRole.showName);
			}
			if (exp != nowExpFoodExp)
			{
                Debuger.LogError("吃经验丹升级错误: " + this.curEatFoodRole.showName);
			}
			// Rebuilds the item string from the pending list, as in the request. If it differs
			// from the server's "items", inventory counts go back to their pre-batch values.
			string recheck_str = builder_eat_exp();
			if (recheck_str != itemlist)
			{
				for (int i = 0; i < orgFoodList.Count; i++)
				{
					int itemId = orgFoodList[i].itemId;
					gameServerLinker.Ins.curPlayerInfo.role_item[itemId] = orgFoodList[i].itemCount;
				}
                Debuger.LogError("吃经验丹升级错误,经验丹数量不dui : " + this.curEatFoodRole.showName);
			}

			this.curEatFoodRole.setRoleToSmLevel(lvl);
			this.curEatFoodRole.exp = exp;

		}
		else
		{
			// On failure the role returns to the level and exp recorded before the first eat, and
			// every touched item count is restored.
			this.curEatFoodRole.setRoleToSmLevel(prevExpFoodLevel);
			this.curEatFoodRole.exp = prevExpFoodExp;
			for (int i = 0; i < orgFoodList.Count; i++)
			{
				int itemId = orgFoodList[i].itemId;
				gameServerLinker.Ins.curPlayerInfo.role_item[itemId] = orgFoodList[i].itemCount;
			}

			if (returnCode == 1)
			{
			}
			if (returnCode == 2)
			{
			}
			if (returnCode == 3)
			{
			}
		}

		if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_role_eat_exp"))
		{
			packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_role_eat_exp"];
			cb(returnCode, d, pack);
		}

		//用完了生成新命令的数据初始化掉，为下一次命令做准备
		nowExpFoodLevel = 0;
		nowExpFoodExp = 0;
		prevExpFoodLevel = 0;
		prevExpFoodExp = 0;
		curEatFoodRole = null;
        curReadyEatFoodList.Clear();
		orgFoodList.Clear();
	}

	public int ask_role_eat_exp()
	{
		// Returns -2 with no batch role, -1 with no items, and NM_REPERT_SEND_PACK while a
		// troop/useExpItem packet is pending. Otherwise it sends and returns 0.
		if (curEatFoodRole == null)
		{
			return -2;
		}
		if (curReadyEatFoodList.Count <= 0)
		{
			return -1;
		}
		if (packMgr.Ins.checkExistPackItem("troop", "useExpItem"))
		{
			return net_msg_id_define.NM_REPERT_SEND_PACK;
		}
		int id = packMgr.Ins.applyPackID();
		packItem item = new packItem();
		item.id = id;
		item.A = "useExpItem";
		item.M = "troop";
		// For role 7 with items 101×2 and 105×1, P is "7,105_1_101_2".
		item.P = curEatFoodRole.realId + "," + builder_eat_exp();
		item.setCallBack(do_role_eat_exp);

		packMgr.Ins.limitSendPack(item);

		return 0;
	}


	//////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////
	//参数
	private List<expFood> orgFoodList = new List<expFood>(0);
    private List<expFood> curReadyEatFoodList = new List<expFood>(0);
	/// <summary>
	/// Level and exp before the first eat of the batch; a level of 0 means no snapshot has been
	/// taken yet.
	/// </summary>
	private int prevExpFoodLevel = 0;
	private int prevExpFoodExp = 0;
	/// <summary>
	/// Predicted level and exp after the local eats, capped at the player's level.
	/// </summary>
	private int nowExpFoodLevel = 0;
	private int nowExpFoodExp = 0;
	//我吃经验包备吃队列（因为可以一次吃多颗）
	private string builder_eat_exp() //按道具ID从大到小排序
	{
        // Sorts the pending list in place by descending item id, then joins "id_count" pairs with
        // underscores. Items 101×2 and 105×1 give "105_1_101_2".
        this.curReadyEatFoodList.Sort((left, right) => { return right.itemId - left.itemId; });
        
		int cou = curReadyEatFoodList.Count;
		string tempstr = string.Empty;
		for (int j = 0; j < cou; j++)
		{
			if (j > 0)
			{
			    tempstr += "_";
			}
			expFood food = curReadyEatFoodList[j];
			tempstr += (food.itemId.ToString() + "_" + food.itemCount.ToString());
		}
		return tempstr;
	}

	/// <summary>
	/// Drops the batch without restoring inventory counts or the role's level and exp.
	/// </summary>
	public void clearEatBuff()
	{
		nowExpFoodLevel = 0;
		nowExpFoodExp = 0;
		prevExpFoodLevel = 0;
		prevExpFoodExp = 0;
		curEatFoodRole = null;

        curReadyEatFoodList.Clear();
		orgFoodList.Clear();

	}

	/// <summary>
	/// 一个role吃多个经验球
	/// </summary>
	public int eatExpBall(bsRoleRunData eatRole, int eatItemId, int eatCount)
	{
		// Returns 0 when the role is null, when another role holds the batch, or when the item is
		// unknown. It returns -1 when the role is capped and 1 after a successful eat.
		if (eatRole == null)
		{
			return 0;
		}
		if (curEatFoodRole != null && curEatFoodRole != eatRole)
		{
			return 0;
		}
		curEatFoodRole = eatRole;

		int me_role_level = gameServerLinker.Ins.curPlayerInfo.level;


		bsRoleExpData expInLevel = bsIdBuildingMan.getRoleExpInLevel(curEatFoodRole.level);
		// A role is capped when it is above the player's level, or at that level with exp at least
		// the table exp minus one. Player 30, role 30, table 1000 and exp 999 returns -1.
		int roleexpMax = expInLevel.exp - 1;
		if ((curEatFoodRole.level == me_role_level && curEatFoodRole.exp >= roleexpMax) || (curEatFoodRole.level > me_role_level))
		{
			nowExpFoodLevel = curEatFoodRole.level;
			nowExpFoodExp = curEatFoodRole.exp;
			return -1;
		}


		// The snapshot is taken only once, before the first eat of a batch.
		if (prevExpFoodLevel == 0)
		{
			prevExpFoodLevel = curEatFoodRole.level;
			prevExpFoodExp = curEatFoodRole.exp;
		}

		bsItemData itemData = bsResourceAndItem.Ins.getItemResourceTpl(eatItemId);
		if (itemData == null)
		{
			// By this point the role already holds the batch and the snapshot is taken, even
			// though nothing was eaten.
			return 0;
		}

		// Experience gained is the item's using_param times the count, cast to int; 50 × 3 gives
		// 150.
		eatRole.eatExpBall((int)itemData.using_param * eatCount);

		//首先刷新第一关buff数据
		int totalCou = curReadyEatFoodList.Count;
		expFood hadeatFood = null;
		for (int i = 0; i < totalCou; i++)
		{
			expFood oritem = curReadyEatFoodList[i];
			if (oritem.itemId == eatItemId)
			{
				hadeatFood = oritem;
				break;
			}
		}
		if (hadeatFood != null)
		{
			hadeatFood.itemCount += eatCount;
		}
		else
		{
			hadeatFood = new expFood();
			hadeatFood.itemId = eatItemId;
			hadeatFood.itemCount = eatCount;
            this.curReadyEatFoodList.Add(hadeatFood);

			//collect org buff
			expFood orgFoodInfo = new expFood();
			orgFoodInfo.itemId = hadeatFood.itemId;
			// The original count is saved only when an item first enters the batch, so a rollback
			// restores the count from before the batch.
			orgFoodInfo.itemCount = gameServerLinker.Ins.curPlayerInfo.role_item[orgFoodInfo.itemId];
			orgFoodList.Add(orgFoodInfo);
		}
		//真实的奖品数量先减了
		gameServerLinker.Ins.curPlayerInfo.role_item[eatItemId] -= eatCount;




		//刷新数据到最新
		this.nowExpFoodLevel = curEatFoodRole.level;
		this.nowExpFoodExp = curEatFoodRole.exp;

		// Overflow past the player's level is trimmed: the role is set to the player's level with
		// that level's table exp minus one.
		if (this.nowExpFoodLevel > me_role_level)
		{
			nowExpFoodLevel = me_role_level;
			nowExpFoodExp = bsIdBuildingMan.getRoleExpInLevel(me_role_level).exp - 1;

			this.curEatFoodRole.level = this.nowExpFoodLevel;
			this.curEatFoodRole.exp = this.nowExpFoodExp;
			this.curEatFoodRole.setRoleToSmLevel(nowExpFoodLevel);
		}

		return 1;
	}
    /// <summary>
    /// 通过realid找到大号role
    /// </summary>
    /// <param name="role_id"></param>
    /// <returns></returns>
    public bsRoleRunData get_baby_by_realid_SB(int role_id)
    {
        // Id 0 never matches and returns null; otherwise this returns the first role with that
        // realId.
        if (role_id == 0)
            return null;

        for (int i = myTroopTemplet.Count, j = 0; j < i; j++)
        {
            bsRoleRunData em_data = myTroopTemplet[j];
            if (em_data.realId == role_id)
            {
                return em_data;
            }
        }
        return null;
    }
    /// <summary>
    /// 通过realid找到role并返回其位置
    /// </summary>
    /// <param name="role_id"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bsRoleRunData get_baby_by_realid_SB(int role_id, ref int pos)
    {
        if (role_id == 0)
            return null;

        // pos is written only when a role is found, so on a miss the caller's value is left
        // unchanged.
        for (int i = myTroopTemplet.Count, j = 0; j < i; j++)
        {
            bsRoleRunData em_data = myTroopTemplet[j];
            if (em_data.realId == role_id)
            {
                pos = j;
                return em_data;
            }
        }
        return null;
    }
    /// <summary>
    /// 获取玩家的角色
    /// </summary>
    /// <returns></returns>
    public bsRoleRunData get_me_SB()
    {
        for (int i = myTroopTemplet.Count, j = 0; j < i; j++)
        {
            bsRoleRunData em_data = myTroopTemplet[j];
            // Returns the first role flagged as main; init_me_net_data sets that flag.
            if (em_data.isMainRole)
            {
                return em_data;
            }
        }
        return null;
    }
    /// <summary>
    /// 初始化玩家的角色
    /// </summary>
    /// <param name="msg"></param>
    public void init_me_net_data(IDictionary msg)
    {
        bsRoleRunData obj = bsRoleRunData.create_role_form_net_msg_SB(msg);
        if (obj == null)
            return;

        // Nothing checks for an existing main role, so each call appends another.
        obj.isMainRole = true;
        playerMain = obj;
        myTroopTemplet.Add(obj);

    }

    public void net_get_baby_SB(object netMsg)
    {
        // The message must be a list of dictionaries, each with a "realId".
        List<object> temp = netMsg as List<object>;

        for (int i = temp.Count, j = 0; j < i; j++)
        {
            IDictionary infoIndictionary = temp[j] as IDictionary;
            int realid = System.Convert.ToInt32(infoIndictionary["realId"]);
            int whichIndex = 0;
            bsRoleRunData inList = get_baby_by_realid_SB(realid, ref whichIndex);
            bsRoleRunData roledata = null;

            // A known realId is updated in place; an unknown one creates a new role, and a null
            // result is dropped.
            if (inList != null)
            {
                roledata = bsRoleRunData.update_role_form_net_msg_SB(infoIndictionary, inList);
            }
            else
            {
                roledata = bsRoleRunData.create_role_form_net_msg_SB(infoIndictionary);
                if (roledata != null)
                {
                    myTroopTemplet.Add(roledata);
                }
                else
                {
                }
            }
        }
        

        gameServerLinker.Ins.heartPackOpen = 1;

		//回调
		if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("net_get_baby_SB"))
		{
			packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["net_get_baby_SB"];
			// Callbacks here receive code 0 and null message and packet.
			cb(0, null, null);
		}

	}

	//////////////////////////////////////////
	//第一次请求team 协议的返回
    public void net_init_team_SB(object team)
    {
		// The team list is cleared first. A zero "current" or a missing "table" returns early with
		// the list empty and no callback.
		myTroopList.Clear();

        IDictionary teamInfoTable = team as IDictionary;
        int curTeamID = Convert.ToInt32(teamInfoTable["current"]);
        if (curTeamID == 0)
        {
            return;
        }

        //主角色
        int mainGeneralID = Convert.ToInt32(teamInfoTable["general"]);
        bsRoleRunData mainRole = get_baby_by_realid_SB(mainGeneralID);
        if (mainRole != null)
        {
            troopMainGeneral = mainRole;
        }

        //出战角色ID
        cur_team_id = curTeamID;

        object tableinfo = teamInfoTable["table"];
        List<object> tableList = teamInfoTable["table"] as List<object>;
        if (tableList == null)
        {
            return;
        }

        for (int i = tableList.Count, j = 0; j < i; j++)
        {
            bsTeamInfo teamInfo = new bsTeamInfo();
            teamInfo.initSelf();

            //第i个队伍信息
            IDictionary item = tableList[j] as IDictionary;
            // Each team is pre-filled with null slots, so skipped ids leave their slot empty.
            teamInfo.teamID = Convert.ToInt32(item["id"]);//第几个队伍
            teamInfo.captain_id = Convert.ToInt32(item["captain"]);//队长

            List<object> rowTroopList = item["row"] as List<object>;
            // Row index l goes to position l+1. With baby_max 4, the row [12,0,-1,15] gives slots
            // [role 12, empty, empty, role 15].
            for (int k = rowTroopList.Count, l = 0; l < k; l++)
            {
                int emRoleid = Convert.ToInt32(rowTroopList[l]);
                if (emRoleid == 0)
                {
                    teamInfo.addTeamr(null, l + 1);
                    continue;
                }
                if (emRoleid == -1)
                {
                    continue;
                }

                int whichIndex = 0;
                bsRoleRunData emBaby = get_baby_by_realid_SB(emRoleid, ref whichIndex);
                if (emBaby == null)
                {
                    continue;
                }
                // Roles that are not activated are logged and left out of the team.
                if (!emBaby.isActivated)
                {
                    Debuger.LogError("出战队伍中有未召唤的英雄 错误" + emRoleid);
                    continue;
                }
                teamInfo.addTeamr(emBaby, l + 1);
            }

            myTroopList.Add(teamInfo);

            if (teamInfo.teamID == 1)
            {
            }

            if (teamInfo.teamID != 1)
            {
            }

        }

        //回调
		if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_net_init_team_SB"))
        {
            packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_net_init_team_SB"];
            cb(0, null, null);
        }
    }

	public bool addTeam(bsTeamInfo team)
	{
		for (int i = 0; i < myTroopList.Count; i++)
		{
			// A team whose teamID is already present is rejected and false is returned.
			if (myTroopList[i].teamID == team.teamID)
			{
				return false;
			}
		}
		myTroopList.Add(team);
		return true;
	}


}
