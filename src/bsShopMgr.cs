/*
 * Applies server replies for shop purchases, shop refreshes, soul-to-role conversion, lottery
 * draws and quest completion to client state, then hands each reply to the callback registered
 * under the handler's own name in gameServerLinker.Ins.netPackItemCallBackList. Three bsGameShop
 * instances hold the store lists, chosen by store id 1, 2 or 3. The purchase, lottery and quest
 * handlers first empty the reward lists and then run ansyGetDongxi, which credits the player's
 * items, souls, runes and artifacts and records each grant, so a callback can read what the last
 * reply granted from the singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// One goods slot of a store as sent by do_refreshStore; hasBuyNum is then raised locally on each
/// successful purchase.
/// </summary>
public class bsShopGoods
{
    public int id;
    public int type;
    public int goods_id;
    public int goods_count;
    public int pre;
    public int unitTypeId;
    public int unitCount;
    public int canBuyNum = 0; // 购买数量 -1 无限制, 0 已售完, >0 可购买数量
    public int hasBuyNum = 0; // 已经购买数量
}

/// <summary>
/// The state of one store, filled from a refresh reply's record.
/// </summary>
public class bsGameShop
{
    public int id;              // ID
    public int isOpen;			// 是否开放
    public int openLimit_accLv;	// 不开放的最低玩家等级
    public int unitRefreshTypeId;	// 刷新消耗的物品ID
    public int unitRefreshCount;	// 刷新一次消耗个数
    public int refreshedTimes;		// 当日已经刷新的次数
    /// <summary>
    /// Copied as a 64-bit value straight from the refresh reply's nextTime field.
    /// </summary>
    public long flashTime;	// 下一次自动刷新的时间 , 秒计数
    public List<bsShopGoods> goods = new List<bsShopGoods>(0);		// 物品列表

    /// <summary>
    /// Resets a store before it is refilled; unitRefreshTypeId and unitRefreshCount are not reset
    /// and keep their values until the next refresh reply overwrites them.
    /// </summary>
    public void clearAll()
    {
        id = 0;
        isOpen = 0;
        openLimit_accLv = 0;
        refreshedTimes = 0;
        flashTime = 0;
        goods.Clear();
    }
}

public class bsShopMgr
{
    /// <summary>
    /// The three stores are matched to the server's store id as normalShop = 1, meritShop = 2,
    /// GuildShop = 3.
    /// </summary>
    public bsGameShop normalShop = new bsGameShop();
    public bsGameShop meritShop = new bsGameShop();
    public bsGameShop GuildShop = new bsGameShop();

    /// <summary>
    /// 转化为魂魄的角色列表
    /// key:	转化前的角色
    /// val:	获得的魂魄数
    /// </summary>
    public Dictionary<bsRoleRunData, int> roleTransToSoul = new Dictionary<bsRoleRunData, int>();
    /// <summary>
    /// Each pair is a role named in the reply's troop list and the soul it gained, which is 0 when
    /// the reply activated the role instead.
    /// </summary>
    public List<KeyValuePair<bsRoleRunData, int>> roleList = new List<KeyValuePair<bsRoleRunData, int>>(0);
    /// <summary>
    /// The reward lists below hold only what the most recent purchase, lottery or quest reply
    /// granted.
    /// </summary>
    public List<bsItemCountData> itemRewardList = new List<bsItemCountData>(0);	// 抽取一次后获得的物品的列表
    public List<bsItemCountData> resRewardList = new List<bsItemCountData>(0);	// 抽取后获得的技能材料的列表
    public List<bsFuWenRunData> fuwenRewardList = new List<bsFuWenRunData>(0);	// 抽取后获得的符文列表
    public List<bsRoleEquitmentRunData> shengqiRewardList = new List<bsRoleEquitmentRunData>(0);	// 抽取后获得的圣器列表

    #region Single

    /// <summary>
    /// Created lazily by Ins; nothing here locks, so first access is expected from one thread.
    /// </summary>
    static bsShopMgr _ins = null;

    /// <summary>
    /// Get Instance
    /// </summary>
    public static bsShopMgr Ins
    {
		get {
            if ( _ins == null ) {
				_ins = new bsShopMgr();
				_ins.init();
			}
			return _ins;
		}
	}

    #endregion

	public void init()
	{
	}

    /// <summary>
    /// Empties every reward list and all three stores.
    /// </summary>
    public void clearAll()
    {
        roleTransToSoul.Clear();
        roleList.Clear();
        itemRewardList.Clear();
        resRewardList.Clear();
        fuwenRewardList.Clear();
        shengqiRewardList.Clear();

        normalShop.clearAll();
        meritShop.clearAll();
        GuildShop.clearAll();
    }

    // 商店: 购买商品:
	public void do_buyStoreGoods(int returnCode,IDictionary d,packItem pack)
	{
        // The reward lists are emptied before the return code is checked, so after a failed
        // purchase the callback sees empty lists rather than an older reward.
        roleTransToSoul.Clear();
        roleList.Clear();
        itemRewardList.Clear();
        resRewardList.Clear();
        fuwenRewardList.Clear();
        shengqiRewardList.Clear();

        IDictionary result = null;
		// Only a success reply is read; every other code leaves state untouched apart from the
		// cleared lists.
		if(returnCode == bsGameDefine.GameServerReturnCode.Success)
		{
			result = d["result"] as IDictionary;
			bsPlayerAccountInfo p = gameServerLinker.Ins.curPlayerInfo;

			// The reply carries storeId and goodsId, which name the store and the slot that was
			// bought.
			int storeId = System.Convert.ToInt32(d["storeId"]);
			
			int goodsId = System.Convert.ToInt32(d["goodsId"]);
			
			int showItem = System.Convert.ToInt32(d["showItem"]);

            bsGameShop shop = null;
            // A store id other than 1, 2 or 3 leaves shop null, so no purchase count changes, but
            // the rewards are still credited.
            switch (storeId)
            {
                case 1:
                    shop = normalShop;
                    break;
                case 2:
                    shop = meritShop;
                    break;
                case 3:
                    shop = GuildShop;
                    break;
            }
            if (shop != null)
            {
                List<bsShopGoods> goods = shop.goods;
                for (int i = 0; i < goods.Count; i++ )
                {
                    bsShopGoods g = goods[i];
                    // Every slot with a matching id is counted, not just the first.
                    if (g.id == goodsId)
                    {
                        // Only hasBuyNum is raised; canBuyNum keeps the value sent by the last
                        // refresh.
                        g.hasBuyNum++;
                    }
                }
            }

			// Credits the reply's result dictionary to the current player and fills the reward
			// lists.
			ansyGetDongxi(result,p);
		}
		else if(returnCode == bsGameDefine.GameServerReturnCode.NotEnoughMoney)
		{
			//金币不足
		}
		else if(returnCode == bsGameDefine.GameServerReturnCode.NoEnoughSpace)
		{
			//空间不足
		}

        //宝石不足
        //该商品被购买完了
        //刷新列表异常，请刷新后再试
        //商品ID错误(找不到)
        //商品配置错误
        //商品购买错误
		
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_buyStoreGoods"))
		{
			packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_buyStoreGoods"];
			// The callback gets the reply dictionary but no packet.
			cb(returnCode,d,null);
		}		
	}

    // 刷新商店列表
    public void do_refreshStore(int returnCode, IDictionary d, packItem pack)
	{
        // On success all three stores are emptied first, so a store missing from the reply's list
        // stays zeroed with no goods.
        if (returnCode == bsGameDefine.GameServerReturnCode.Success)
        {
            normalShop.clearAll();
            meritShop.clearAll();
            GuildShop.clearAll();

            // The reply's result.list holds one record per store, each with id, isOpen, minLv,
            // refreshTimes, a refresh dictionary and selGoods.
            IDictionary result = d["result"] as IDictionary;
            IList<object> datalist = result["list"] as IList<object>;
            if(datalist != null)
            {
                for (int i = 0; i < datalist.Count; i++)
                {
                    IDictionary record = datalist[i] as IDictionary;
                    int id = System.Convert.ToInt32(record["id"]);

                    // A record with an id other than 1, 2 or 3 is skipped.
                    bsGameShop shop = null;
                    switch (id)
                    {
                        case 1:
                            shop = normalShop;
                            break;
                        case 2:
                            shop = meritShop;
                            break;
                        case 3:
                            shop = GuildShop;
                            break;
                    }
                    if (shop != null)
                    {
                        // The refresh dictionary supplies the refresh cost and the next automatic
                        // refresh time.
                        IDictionary refresh = record["refresh"] as IDictionary;
                        shop.id = id;
                        shop.isOpen = System.Convert.ToInt32(record["isOpen"]);
                        shop.openLimit_accLv = System.Convert.ToInt32(record["minLv"]);

                        shop.unitRefreshTypeId = System.Convert.ToInt32(refresh["need_unit"]);
                        shop.unitRefreshCount = System.Convert.ToInt32(refresh["need_qtt"]);
                        shop.refreshedTimes = System.Convert.ToInt32(record["refreshTimes"]);
                        shop.flashTime = System.Convert.ToInt64(refresh["nextTime"]);

                        // Goods are appended in the order the reply lists them.
                        IList<object> goods = record["selGoods"] as IList<object>;
                        if (goods != null)
                        {
                            for (int j = 0; j < goods.Count; j++)
                            {
                                IDictionary g = goods[j] as IDictionary;
                                bsShopGoods good = new bsShopGoods();
                                // The slot is added before its fields are set; it is the same
                                // object, so the stored entry receives the values below.
                                shop.goods.Add(good);
                                good.id = System.Convert.ToInt32(g["id"]);
                                good.type = System.Convert.ToInt32(g["type"]);
                                good.goods_id = System.Convert.ToInt32(g["content_id"]);
                                good.goods_count = System.Convert.ToInt32(g["goods_count"]);
                                good.pre = System.Convert.ToInt32(g["pre"]);
                                good.unitTypeId = System.Convert.ToInt32(g["need_unit"]);
                                good.unitCount = System.Convert.ToInt32(g["need_qtt"]);

                                // CanBuyNum and HasBuyNum are read with these capitalised keys,
                                // unlike the other fields.
                                good.canBuyNum = System.Convert.ToInt32(g["CanBuyNum"]);
                                good.hasBuyNum = System.Convert.ToInt32(g["HasBuyNum"]);
                            }
                        }
                    }
                }
            }
        }
        else if(returnCode == bsGameDefine.GameServerReturnCode.TemplateIdError)
        {

        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_refreshStore"))
        {
            packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_refreshStore"];
            // The callback gets no data, so listeners read the refreshed stores from this manager.
            cb(returnCode, null, null);
        }
	}

    // 魂魄转化为角色
	public void do_soulToRole(int returnCode,IDictionary d,packItem pack)
	{
        // This handler does not touch the reward lists, which keep what the previous reply
        // granted.
        if (returnCode == bsGameDefine.GameServerReturnCode.Success)
        {
            int realId = System.Convert.ToInt32(d["realId"]);
            // The reply's realId names the role to activate.
            bsRoleRunData baby = bsTeamMgr.Ins.get_baby_by_realid_SB(realId);
            if (baby != null)
            {
                // Activates the role at the star value it already holds.
                baby.setActiveMe(baby.star);
            }
            else
            {
                // When the role cannot be found locally, the callback receives 30 instead of the
                // server's success code.
                returnCode = 30;
            }
        }
        else if (returnCode == bsGameDefine.GameServerReturnCode.NotEnoughMoney)
        {
            //魂魄不足
        }
        else if (returnCode == bsGameDefine.GameServerReturnCode.TemplateIdError)
        {
            //参数错误或没有找到指定的角色
        }
        else if (returnCode == bsGameDefine.GameServerReturnCode.overLimit)
        {
            //已达到角色星级上限
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_soulToRole"))
        {
            packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_soulToRole"];
            // Only the return code is passed on; no data or packet.
            cb(returnCode, null, null);
        }
	}

    // 抽签
    public void do_ChouQian_drawLottery(int returnCode, IDictionary d, packItem pack)
    {
        // The lists are cleared first, so a failed draw leaves them empty for the callback.
        roleTransToSoul.Clear();
        roleList.Clear();
        itemRewardList.Clear();
        resRewardList.Clear();
        fuwenRewardList.Clear();
        shengqiRewardList.Clear();

        if (returnCode == bsGameDefine.GameServerReturnCode.Success)
        {
            // The granted rewards come from the reply's result dictionary.
            IDictionary result = d["result"] as IDictionary;
            bsPlayerAccountInfo p = gameServerLinker.Ins.curPlayerInfo;
            
            ansyGetDongxi(result, p);
        }
        else if (returnCode == bsGameDefine.GameServerReturnCode.NotEnoughMoney)
        {
        }
        else if (returnCode == bsGameDefine.GameServerReturnCode.TemplateIdError)
        {
        }
        else if (returnCode == bsGameDefine.GameServerReturnCode.overLimit)
        {
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_ChouQian_drawLottery"))
        {
            packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_ChouQian_drawLottery"];
            // The callback gets no data; the draw's rewards are read from the reward lists.
            cb(returnCode, null, null);
        }
    }

    // 完成任务
    public void do_done_quest(int returnCode,IDictionary d,packItem pack)
	{
        // Cleared before the return code check, as in the other reward handlers.
        roleTransToSoul.Clear();
        roleList.Clear();
        itemRewardList.Clear();
        resRewardList.Clear();
        fuwenRewardList.Clear();
        shengqiRewardList.Clear();

        if (returnCode == bsGameDefine.GameServerReturnCode.Success)
        {
            bsPlayerAccountInfo p = gameServerLinker.Ins.curPlayerInfo;

            // The whole reply dictionary is parsed here, not a nested result entry.
            ansyGetDongxi(d, p);

        }
        else if (returnCode == bsGameDefine.GameServerReturnCode.NotEnoughMoney)
        {
        }
        else if (returnCode == bsGameDefine.GameServerReturnCode.overLimit)
        {
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_done_quest"))
        {
            packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_done_quest"];
            // Unlike the lottery and refresh handlers, the callback gets the reply and the packet.
            cb(returnCode, d, pack);
        }
	}

    // 解析返回的物品和资源列表
    private void ansyGetDongxi(IDictionary r, bsPlayerAccountInfo playAcc)
    {
        // 物品
        if (r == null)
            return;
        // A null dictionary returns at once, leaving the lists as the caller cleared them; each
        // section below is skipped when its key does not hold a list.
        IList<object> itemlist = r["item"] as IList<object>;
        if (itemlist != null)
        {
            for (int i = 0; i < itemlist.Count; i++)
            {
                // Each item record gives an id and a quantity qtt.
                IDictionary rd = itemlist[i] as IDictionary;
                int item_id = System.Convert.ToInt32(rd["id"]);
                int item_cnt = System.Convert.ToInt32(rd["qtt"]);
                // Adds to an existing count or creates the entry, for example 3 held plus qtt 2
                // gives 5.
                if (playAcc.role_item.ContainsKey(item_id))
                {
                    playAcc.role_item[item_id] += item_cnt;
                }
                else
                {
                    playAcc.role_item.Add(item_id, item_cnt);
                }

                // Every item record is also recorded in itemRewardList.
                bsItemCountData ic = new bsItemCountData();
                ic.item_id = item_id;
                ic.item_count = item_cnt;
                itemRewardList.Add(ic);
            }
        }
        // 资源
        IList<object> resourcelist = r["itemResource"] as IList<object>;
        // Resource records are handled by id range.
        if (resourcelist != null)
        {
            for (int i = 0; i < resourcelist.Count; i++)
            {
                IDictionary rd = resourcelist[i] as IDictionary;
                int res_id = System.Convert.ToInt32(rd["id"]);
                int res_cnt = System.Convert.ToInt32(rd["qtt"]);
                // Ids from 20000 up to 29999 are soul resources: the item template's using_type is
                // used as a role's realId and the quantity is added to that role's soul.
                if (res_id >= 20000 && res_id < 30000)
                {
                    // The template is dereferenced without a null check, so the lookup must
                    // succeed for every id in this range.
                    bsItemData itemRes = bsResourceAndItem.Ins.getItemResourceTpl(res_id);
                    // If no role matches using_type the soul is not credited, but the record is
                    // still listed below.
                    bsRoleRunData baby = bsTeamMgr.Ins.get_baby_by_realid_SB(itemRes.using_type);
                    if (baby != null)
                    {
                        baby.soul += res_cnt;
                    }

                }
                else if (res_id >= 1000)
                {
                    // Ids of 1000 or more outside the soul range go into the player's item counts,
                    // for example 1500 with qtt 4 adds 4; ids below 1000 are not stored anywhere.
                    if (playAcc.role_item.ContainsKey(res_id))
                    {
                        playAcc.role_item[res_id] += res_cnt;
                    }
                    else
                    {
                        playAcc.role_item.Add(res_id, res_cnt);
                    }

                }

                // Every resource record, whichever branch it took, is recorded in resRewardList.
                bsItemCountData ic = new bsItemCountData();
                ic.item_id = res_id;
                ic.item_count = res_cnt;
                resRewardList.Add(ic);
            }
        }

        // 魂魄
        IList<object> rolelist = r["troop"] as IList<object>;
        // Each troop record names a role by realId with a soul amount.
        if (rolelist != null)
        {
            starCfg star = (starCfg)bsConfigDB.Ins.getConfig(15);//星级表
            for (int i = 0; i < rolelist.Count; i++)
            {
                IDictionary rd = rolelist[i] as IDictionary;
                // The star value is read from the record but not used.
                int id = System.Convert.ToInt32(rd["realId"]);
                int s = System.Convert.ToInt32(rd["star"]);
                int soul = System.Convert.ToInt32(rd["soul"]);
                // Records whose role cannot be found are skipped and not listed.
                bsRoleRunData babyrr = bsTeamMgr.Ins.get_baby_by_realid_SB(id);
                if (babyrr != null)
                {
                    // len is the soul credited to the role, so a newly activated role is listed
                    // with 0.
                    int len = 0;
                    // A role not yet activated is activated at its template's star_od and its soul
                    // amount is not added; an activated role instead gains the soul, for example
                    // 10 soul on a role holding 40 gives 50.
                    if (!babyrr.isActivated)
                    {
                        babyrr.setActiveMe(babyrr.tplData.star_od);
                    }
                    else
                    {
                        babyrr.soul += soul;
                        len = soul;
                    }
                    // The role and its soul gain are listed in roleList.
                    roleList.Add(new KeyValuePair<bsRoleRunData, int>(babyrr, len));
                }
                
            }

        }

        // 圣器
        IList<object> shengqilist = r["artifact"] as IList<object>;
        // Each artifact record gives a uuid, an item id, an owner ent, a position pos and a mail
        // flag.
        if (shengqilist != null)
        {
            for (int i = 0; i < shengqilist.Count; i++)
            {
                IDictionary rd = shengqilist[i] as IDictionary;
                string sid = System.Convert.ToString(rd["uuid"]);	// 物品标示
                int item_id = System.Convert.ToInt32(rd["id"]);		// 物品ID
                int ent = System.Convert.ToInt32(rd["ent"]);		// 所有者 0为自己
                int pos = System.Convert.ToInt32(rd["pos"]);		// 装备位置
                int is_mail = System.Convert.ToInt32(rd["mail"]);		// 是否邮寄到包裹 0 否 1 是

                // A record for which no equipment object is created is skipped entirely.
                bsRoleEquitmentRunData em = bsRoleEquitmentRunData.createEquitmentRunData(item_id, ent, pos, sid);
                if (em != null)
                {
                    // Only mail 0 places the artifact in the player's bag; mail 1 leaves it out of
                    // the bag.
                    if (is_mail == 0)     // 是否邮寄到包裹 0 否 1 是
                    {
                        playAcc.myPag.addShengqiToPag(em);
                    }
                    // Every created artifact is listed, mailed or not.
                    shengqiRewardList.Add(em);
                }
            }
        }

        // 符文
        IList<object> fuwenlist = r["rune"] as IList<object>;
        // Each rune record carries uuid, id, level, pre, exp, lock and mail.
        if (fuwenlist != null)
        {
            for (int i = 0; i < fuwenlist.Count; i++)
            {
                IDictionary rd = fuwenlist[i] as IDictionary;
                string s_id = System.Convert.ToString(rd["uuid"]);//物品标示
                int item_id = System.Convert.ToInt32(rd["id"]);	//物品ID
                int lv = System.Convert.ToInt32(rd["level"]);		//当前级数
                int pre = System.Convert.ToInt32(rd["pre"]);		//当前阶数
                int exp = System.Convert.ToInt32(rd["exp"]);//当前经验值
                int is_lock = System.Convert.ToInt32(rd["lock"]);		//是否锁定 (0 未锁定 1 锁定)
                int is_mail = System.Convert.ToInt32(rd["mail"]);		//是否邮寄	0 否 1 是

                // Creation takes the item id, the grade pre, the level and the uuid; a null result
                // skips the record.
                bsFuWenRunData fw = bsFuWenRunData.createFuWenRunData(item_id, pre, lv, s_id);
                if (fw != null)
                {
                    // Any lock value above 0 counts as locked.
                    fw.isByFoodLock = is_lock > 0 ? true : false;
                    fw.fuwenExp = exp;
                    // As with artifacts, only mail 0 puts the rune in the bag, while every created
                    // rune is listed.
                    if (is_mail == 0)
                    {
                        playAcc.myPag.addFuWenToPag(fw);
                    }
                    fuwenRewardList.Add(fw);
                }
            }
        }
    }

}
