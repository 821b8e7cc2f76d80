/*
 * Keeps mail records and turns server replies about mail, redeem codes and rewards into changes on
 * gameServerLinker.Ins.curPlayerInfo. bsMailData stores one mail and parses its attachment text on
 * demand. The bsMailMgr singleton's reply handlers update the account where the reply calls for
 * it, then call the callback registered under a fixed key in netPackItemCallBackList, and skip
 * that step when no callback is registered. Open and claim replies find their mail through buffId
 * and buffId2, so those ids must be set before the reply is handled. getHuowu is the shared step
 * that applies a reward payload to the account and fills netRewardInfo for display.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class bsMailData
{
    public string title = string.Empty;
    public string describe = string.Empty;
    public int id;
    public string sendHost = string.Empty;
    public int type;
    /// <summary>
    /// Starts at 0; a successful open reply sets it to 1.
    /// </summary>
    public int status = 0;
    public string rewardContent = string.Empty;
    public long bornTime;
    public long validTime;
    public bsRewardContentData reward;

    public bsMailData()
    {
        reward = null;
    }

    // 解析附件
    public void dbToGDB()
    {
        // Parses only when rewardContent is non-empty: a new bsRewardContentData receives the text
        // in data_d and parses it itself. Otherwise reward keeps its current value, which is null
        // for a new mail. Each call replaces reward with a newly parsed object.
        if (rewardContent != string.Empty)
        {
            reward = new bsRewardContentData();
            reward.data_d = rewardContent;
            reward.dbToGDB();
        }
    }
}

public class bsMailMgr
{
    private static bsMailMgr _ins = null;
    public static bsMailMgr Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new bsMailMgr();
                _ins.init();
            }
            return _ins;
        }
    }

    public void init()
    { }

    /// <summary>
    /// Id of the mail that do_MailOnClick matches against mailList.
    /// </summary>
    public int buffId;
    /// <summary>
    /// Id of the mail that do_MailReceiveReward removes from mailList after a successful claim.
    /// </summary>
    public int buffId2;
    public void clearAll()
    {
        buffId = 0;
        buffId2 = 0;
    }

    public void do_MailRefresh(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_MailRefresh"))
        {
            packItemCallback back = gameServerLinker.Ins.netPackItemCallBackList["do_MailRefresh"];
            back(returnCode, d, pack);
        }
    }

    /// <summary>
    /// Updates the local mail list according to the reply code before notifying listeners. Success
    /// stamps the new validTime and status 1 on the mail with id buffId; MailInvalid, MailLoadErr
    /// and MailAlreadyExpired remove that mail; any other code leaves the list untouched. The
    /// "do_MailOnClick" callback runs in every case, after the list has changed.
    /// </summary>
    public void do_MailOnClick(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == (int)popMsgCode.Success)
        {
            long validTime = System.Convert.ToInt64(d["validTime"]);

            bsPlayerAccountInfo accountInfo = gameServerLinker.Ins.curPlayerInfo;
            for (int i = 0; i < accountInfo.mailList.Count; i++)
            {
                if (buffId == accountInfo.mailList[i].id)
                {
                    accountInfo.mailList[i].validTime = validTime;
                    accountInfo.mailList[i].status = 1;
                }
            }
        }
        else if (returnCode == (int)popMsgCode.MailInvalid || returnCode == (int)popMsgCode.MailLoadErr)
        {
            bsPlayerAccountInfo accountInfo = gameServerLinker.Ins.curPlayerInfo;
            for (int i = 0; i < accountInfo.mailList.Count; i++)
            {
                if (buffId == accountInfo.mailList[i].id)
                {
                    accountInfo.mailList.Remove(accountInfo.mailList[i]      );
                }
            }
        }
        else if (returnCode == (int)popMsgCode.MailAlreadyExpired)
        {
            bsPlayerAccountInfo accountInfo = gameServerLinker.Ins.curPlayerInfo;
            for (int i = 0; i < accountInfo.mailList.Count; i++)
            {
                if (buffId == accountInfo.mailList[i].id)
                {
                    accountInfo.mailList.Remove(accountInfo.mailList[i]);
                }
            }
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_MailOnClick"))
        {
            packItemCallback back = gameServerLinker.Ins.netPackItemCallBackList["do_MailOnClick"];
            back(returnCode, d, pack);
        }
    }


    /// <summary>
    /// On success it applies the rewards through getHuowu, then forwards to the callback registered
    /// as "do_welfare_coupon", a key that differs from this method's name, so the listener must
    /// register under that key.
    /// </summary>
    public void do_RedeemCode(int returnCode, IDictionary d, packItem pack)
    {

        if (returnCode == (int)popMsgCode.Success)
        {
            Ins.getHuowu(d);
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_welfare_coupon"))
        {
            packItemCallback back = gameServerLinker.Ins.netPackItemCallBackList["do_welfare_coupon"];
            back(returnCode, d, pack);
        }
    }

    public void do_MailReceiveReward(int returnCode, IDictionary d, packItem pack)
    {
        // Rewards are applied before the mail with id buffId2 is removed, so netRewardInfo is
        // filled when the callback runs; a failed reply skips both steps but still reaches the
        // callback.
        if (returnCode == (int)popMsgCode.Success)
        {
            getHuowu(d);
          
            bsPlayerAccountInfo accountInfo = gameServerLinker.Ins.curPlayerInfo;
            for (int i = 0; i < accountInfo.mailList.Count; i++)
            {
                if (buffId2 == accountInfo.mailList[i].id)
                {
                    accountInfo.mailList.Remove(accountInfo.mailList[i]);
                }
            }
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_MailReceiveReward"))
        {
            packItemCallback back = gameServerLinker.Ins.netPackItemCallBackList["do_MailReceiveReward"];
            back(returnCode, d, pack);
        }
    }

    /// <summary>
    /// Applies a reward payload to the account. netRewardInfo is cleared first so it holds only
    /// this reward, while souls, item counts, welfare status, runes and artifacts are added to the
    /// account itself. Each section is skipped when its value is not a list.
    /// </summary>
    public void getHuowu(IDictionary d)
    {
        bsPlayerAccountInfo accountInfo = gameServerLinker.Ins.curPlayerInfo;

        accountInfo.netRewardInfo.Clear();

        IList<object> roleList = d["troop"] as IList<object>;
        if (roleList != null)
        {
            starCfg cfg = (starCfg)bsConfigDB.Ins.getConfig((int)bsConfigTableId.ci_baby_star);

            for (int i = 0; i < roleList.Count; i++)
            {
                IDictionary data = roleList[i] as IDictionary;

                int realId = System.Convert.ToInt32(data["realId"]);
                int addSoulCount = System.Convert.ToInt32(data["soul"]);
                bool bActived = System.Convert.ToBoolean(data["isActivated"]);
                // The role is looked up by realId; even a null result goes into roleList below, so
                // the reward list keeps one slot per troop entry.
                bsRoleRunData runData = bsTeamMgr.Ins.get_baby_by_realid_SB(realId);
    
                if (runData != null)
                {
                    // bNew is set only when the reply activates a role that was inactive locally;
                    // this check must come before isActivated is overwritten.
                    if (bActived && !runData.isActivated)
                    {
                        runData.bNew = true;
                    }

                    runData.isActivated = bActived;

                    // Soul is added, not assigned: a role with 10 soul that receives 5 ends at 15.
                    runData.soul += addSoulCount;
                }

                accountInfo.netRewardInfo.roleList.Add(runData);

                // Each newly activated role sends its realId and an empty string to the
                // "do_ModifyRoleActivated" callback, if one is registered.
                if (runData != null && runData.bNew)
                {
                    if(gameServerLinker.Ins.modifyItemCallBackList.ContainsKey("do_ModifyRoleActivated"))
                    {
                        modifyItemCallback back = gameServerLinker.Ins.modifyItemCallBackList["do_ModifyRoleActivated"];
                        back(realId, string.Empty);
                    }
                }
            }
        }

        List<object> itemList = d["item"] as List<object>;
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                IDictionary data = itemList[i] as IDictionary;
                if (data != null)
                {
                    bsItemCountData itemData = new bsItemCountData();
                    accountInfo.netRewardInfo.itemRewardList.Add(itemData);

                    itemData.item_id = System.Convert.ToInt32(data["id"]);
                    itemData.item_count = System.Convert.ToInt32(data["qtt"]);

                    // Quantities are summed into role_item: with 3 held and qtt 2 the entry
                    // becomes 5, and an unseen id is added with qtt as its count.
                    if (accountInfo.role_item.ContainsKey(itemData.item_id))
                    {
                        accountInfo.role_item[itemData.item_id] += System.Convert.ToInt32(data["qtt"]);
                    }
                    else
                    {
                        accountInfo.role_item.Add(itemData.item_id, itemData.item_count);
                    }
                }
            }
        }

        //接受金币钻石
        accountInfo.netRewardInfo.goldReward = System.Convert.ToInt32(d["coin"]);
        // Coin and diamond are only recorded in netRewardInfo here; this method adds them to no
        // balance.
        accountInfo.netRewardInfo.diamondReward = System.Convert.ToInt32(d["diamond"]);

        // itemResource entries are listed in resRewardList but summed into the same role_item
        // dictionary as ordinary items.
        List<object> itemResourceList = d["itemResource"] as List<object>;
        if (itemResourceList != null)
        {
            for (int i = 0; i < itemResourceList.Count; i++)
            {
                IDictionary data = itemResourceList[i] as IDictionary;
                if (data != null)
                {
                    bsItemCountData itemData = new bsItemCountData();
                    accountInfo.netRewardInfo.resRewardList.Add(itemData);

                    itemData.item_id = System.Convert.ToInt32(data["id"]);
                    itemData.item_count = System.Convert.ToInt32(data["qtt"]);

                    if (accountInfo.role_item.ContainsKey(itemData.item_id))
                    {
                        accountInfo.role_item[itemData.item_id] += System.Convert.ToInt32(data["qtt"]);
                    }
                    else
                    {
                        accountInfo.role_item.Add(itemData.item_id, itemData.item_count);
                    }
                }
            }
        }

        // Each welfare entry passes its day and status to SetWelfare.
        List<object> welfareList = d[@"welfare"] as List<object>;
        if (welfareList != null)
        {
            foreach(object idx in welfareList)
            {
                IDictionary data = idx as IDictionary;               
                int day = System.Convert.ToInt32(data[@"day"]);
                int status = System.Convert.ToInt32(data[@"status"]);
                gameServerLinker.Ins.curPlayerInfo.SetWelfare(day, status);
            }
        }

        //符文
        List<object> runeList = d["rune"] as List<object>;
        if (runeList != null)
        {
            for (int i = 0; i < runeList.Count; i++)
            {
                IDictionary data = runeList[i] as IDictionary;

                int id = System.Convert.ToInt32(data["id"]);
                int level = System.Convert.ToInt32(data["level"]);
                int pre = System.Convert.ToInt32(data["pre"]);
                string uuid = System.Convert.ToString(data["uuid"]);
                // A rune is built from id, pre, level and uuid; when the factory returns null it
                // is neither put in the bag nor listed as a reward.
                bsFuWenRunData runData = bsFuWenRunData.createFuWenRunData(id, pre, level, uuid);
                if (runData != null)
                {
                    accountInfo.myPag.addFuWenToPag(runData);
                    accountInfo.netRewardInfo.fuwenRewardList.Add(runData);
                }
            }
        }

        //圣器
        List<object> shengqiList = d["artifact"] as List<object>;
        if (shengqiList != null)
        {
            for (int i = 0; i < shengqiList.Count; i++)
            {
                IDictionary data = shengqiList[i] as IDictionary;

                string uuid = System.Convert.ToString(data["uuid"]);
                int id = System.Convert.ToInt32(data["id"]);
                int ent = System.Convert.ToInt32(data["ent"]);
                int pos = System.Convert.ToInt32(data["pos"]);
                // Artifacts follow the same pattern, built from id, ent, pos and uuid.
                bsRoleEquitmentRunData runData = bsRoleEquitmentRunData.createEquitmentRunData(id, ent, pos, uuid);
                if (runData != null)
                {
                    accountInfo.myPag.addShengqiToPag(runData);
                    accountInfo.netRewardInfo.shengqiRewardList.Add(runData);
                }
            }
        }
    }
}
