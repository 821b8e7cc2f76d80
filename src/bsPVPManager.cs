/*
 * Holds the player's PVP reward-box state and applies server messages to it. Four numbered slots
 * (server keys "1" to "4") live in listBox at index key minus one. Key "5" describes a separate
 * battle box tracked by id, kill count and time. Handlers rebuild or patch slots as RewardBox
 * objects and call refreshBoxState to cache each box's state, which bBoxOpen and bPracticeBoxOpen
 * read. Unlock, open and battle-over results update the slots, and the unlock and open handlers
 * then forward the raw response to the callback registered under their own name in
 * gameServerLinker.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System;

public class bsPVPManager
{
    /// <summary>
    /// Holds four entries once constructed. An empty slot is null rather than removed, so indices
    /// stay aligned with server slot numbers.
    /// </summary>
    public List<RewardBox> listBox;
    /// <summary>
    /// battleBoxId, battleBoxKillNum and battleBoxTime come from the server's key "5" entry.
    /// bBoxOpen compares the kill count with config 5 and the time with the current server time.
    /// </summary>
    public int battleBoxId;
    public int battleBoxKillNum;
    public int battleBoxTime;
    /// <summary>
    /// Starts at 25 here and is set back to 25 by Clear.
    /// </summary>
    public int rankLevel = 25;

    public bsRewardContentData _tempReward;//最终打开时，可能为一个或多个获得的物品

    public int winNum;
    public int loseNum;
    public int drawNum;
    public int rankStar;
    public int legendLevel;

    /// <summary>
    /// Slot number (1 to 4) of the most recent box granted by PVPBattleOver_getPvpBattleRewardBox.
    /// -1 means none since construction or Clear.
    /// </summary>
    public int newGetBoxPos = -1;
    /// <summary>
    /// One slot's box as the server sends it. id 0 means an empty slot, touch non-zero means
    /// unlocking has started, and unlockTime is the server time from which the box counts as
    /// unlocked.
    /// </summary>
    public class RewardBox
    {
        public enum BoxState
        {
            e_none = 0,
            e_lock = 1,
            e_beingUnlock = 2,
            e_unlock = 3,
            e_max = 4,
        }
        public int pos = 1;
        public BoxState state;

        public int id;
        public int touch;
        public int unlockTime;
        public double needTime;
        public RewardBox()
        {
            pos = 1;
            id = 0;
            touch = 0;
            unlockTime = 0;
            needTime = 0;
        }
        /// <summary>
        /// Checks in order: empty id, then not started, then the time check. Example: with touch 1
        /// and unlockTime 1000, now 999 gives e_beingUnlock and now 1000 gives e_unlock. The result
        /// is stored in state and changes only when this is called again.
        /// </summary>
        public void refreshBoxState()
        {
            if (id == 0)
            {
                state = BoxState.e_none;
            }
            else
            {

                if (touch == 0)
                {
                    state = BoxState.e_lock;
                }
                else
                {
                    if (CurrentTime.instance.NowSeconds >= unlockTime)
                    {
                        state = BoxState.e_unlock;
                    }
                    else
                    {
                        state = BoxState.e_beingUnlock;
                    }
                }
            }
        }
    }

    public bsPVPManager()
    {
        listBox = new List<RewardBox>();
        // The four null placeholders let handlers assign listBox[i] by index, because List indexer
        // assignment throws at or beyond Count.
        for (int i = 0; i < 4; ++i)
        {
            listBox.Add(null);
        }
        newGetBoxPos = -1;
    }

    public void Clear()
    {
        // Nulls the slots in place instead of clearing the list, so the four entries remain.
        for (int i = 0; i < 4; ++i)
        {
            listBox[i] = null;
        }
        battleBoxId = 0;
        battleBoxTime = 0;
        battleBoxKillNum = 0;
        winNum = 0;
        loseNum = 0;
        drawNum = 0;

        rankLevel = 25;
        rankStar = 0;
        legendLevel = 0;

        newGetBoxPos = -1;
    }

    /// <summary>
    /// Returns true when any slot's cached state is e_unlock. It also returns true when the battle
    /// box's time has passed and its kill count reaches battleBoxKillNum from config 5.
    /// </summary>
    public bool bBoxOpen()
    {
        for(int i = 0; i < listBox.Count; i++)
        {
            if (listBox[i] != null && listBox[i].state == RewardBox.BoxState.e_unlock)
                return true;
        }

        battleRewardCfg _battleReward = (battleRewardCfg)bsConfigDB.Ins.getConfig(5);
        if ( battleBoxTime <= CurrentTime.instance.NowSeconds && battleBoxKillNum >= _battleReward.battleBoxKillNum )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same slot check as bBoxOpen, without the battle-box condition.
    /// </summary>
    public bool bPracticeBoxOpen()
    {
        for (int i = 0; i < listBox.Count; i++)
        {
            if (listBox[i] != null && listBox[i].state == RewardBox.BoxState.e_unlock)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Full refresh: every slot is rewritten, and a slot absent from the message becomes null,
    /// unlike the battle-over and unlock handlers, which patch only the slots present. Data that is
    /// not a dictionary leaves everything unchanged.
    /// </summary>
    public void do_update_getPvpBattleRewardBox(object netData)
    {
        IDictionary recvData = netData as IDictionary;
        if (recvData == null)
            return;

        for (int i = 1; i <= 4; i++)
        {
            IDictionary boxData = recvData[i.ToString()] as IDictionary;
            if (boxData != null)
            {
                RewardBox tmpBox = new RewardBox();
                tmpBox.pos = i;
                tmpBox.id = Convert.ToInt32(boxData["id"]);
                tmpBox.touch = Convert.ToInt32(boxData["unlock"]);
                tmpBox.needTime = Convert.ToDouble(boxData["boxtime"], System.Globalization.CultureInfo.InvariantCulture);
                tmpBox.unlockTime = Convert.ToInt32(boxData["time"]);
                listBox[i - 1] = tmpBox;
                listBox[i - 1].refreshBoxState();
            }
            else//位置上没有数据
            {
                listBox[i - 1] = null;
            }
        }

        // Battle-box fields keep their previous values when key "5" is missing.
        IDictionary boxData2 = recvData["5"] as IDictionary;
        if (boxData2 != null)
        {
            battleBoxId = Convert.ToInt32(boxData2["id"]);
            battleBoxKillNum = Convert.ToInt32(boxData2["killNum"]);
            battleBoxTime = Convert.ToInt32(boxData2["time"]);
        }

        // Missing win, lose or draw keys read as 0 through Convert.ToInt32.
        winNum = Convert.ToInt32(recvData["win"]);
        loseNum = Convert.ToInt32(recvData["lose"]);
        drawNum = Convert.ToInt32(recvData["draw"]);


        //技巧局，擂台赛的日常任务的完成度
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("net_update_playerInfo"))
        {
            // The player-info callback is invoked with return code 0 and no data, after the
            // counters above are stored.
            packItemCallback _callback = gameServerLinker.Ins.netPackItemCallBackList["net_update_playerInfo"];
            _callback(0, null, null);
        }
       
    }

    /// <summary>
    /// Applied after a PVP battle. Only slots present in the message are replaced, and the others
    /// keep their boxes. newGetBoxPos ends as the highest slot number present, since later slots
    /// overwrite it. The box id and kill count are also copied into PVPManager.Instance, and no
    /// callback is forwarded.
    /// </summary>
    public void PVPBattleOver_getPvpBattleRewardBox(object netData)
    {
        IDictionary recvData = netData as IDictionary;
        if (recvData == null)
            return;


        for (int i = 0; i < 4; i++)
        {
            IDictionary boxData = recvData[(i + 1).ToString()] as IDictionary;
            if(boxData == null)
                continue;

            if( boxData != null )
            {

                RewardBox tmpBox = new RewardBox();
                tmpBox.pos = i + 1;
                tmpBox.id = Convert.ToInt32(boxData["id"]);
                PVPManager.Instance.m_iBoxId = tmpBox.id;
                tmpBox.touch = Convert.ToInt32(boxData["unlock"]);
                tmpBox.needTime = Convert.ToDouble(boxData["boxtime"], System.Globalization.CultureInfo.InvariantCulture);
                tmpBox.unlockTime = Convert.ToInt32(boxData["time"]);
                listBox[i] = tmpBox;
                listBox[i].refreshBoxState();
                newGetBoxPos = tmpBox.pos;
            }

        }

        IDictionary boxData2 = recvData["5"] as IDictionary;
        if (boxData2 != null)
        {
            battleBoxId = Convert.ToInt32(boxData2["id"]);
            battleBoxKillNum = Convert.ToInt32(boxData2["killNum"]);
            PVPManager.Instance.m_iKillNum  = battleBoxKillNum;
            battleBoxTime = Convert.ToInt32(boxData2["time"]);
        }
       
    }

    /// <summary>
    /// 解锁宝箱
    /// </summary>
    /// <param name="returnCode"></param>
    /// <param name="d"></param>
    public void do_pvp_unlock_box(int returnCode, IDictionary d, packItem pack)
    {
        // On success, rebuilds only the slots listed under "box" and leaves the others as they
        // are. If "box" is missing, the method returns before the callback. In every other case
        // the callback gets returnCode, d and pack.
        if (returnCode == 0)
        {
            IDictionary boxData = d["box"] as IDictionary;
            if (boxData == null)
                return;

            for (int i = 1; i <= 4; i++)
            {
                IDictionary boxDataTmp = boxData[i.ToString()] as IDictionary;
                if (boxDataTmp != null)
                {
                    RewardBox tmpBox = new RewardBox();
                    tmpBox.pos = i;
                    tmpBox.id = Convert.ToInt32(boxDataTmp["id"]);
                    tmpBox.touch = Convert.ToInt32(boxDataTmp["unlock"]);
                    tmpBox.needTime = Convert.ToDouble(boxDataTmp["boxtime"], System.Globalization.CultureInfo.InvariantCulture);
                    tmpBox.unlockTime = Convert.ToInt32(boxDataTmp["time"]);
                    listBox[i - 1] = tmpBox;
                    listBox[i - 1].refreshBoxState();
                }
            }
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_pvp_unlock_box"))
        {
            packItemCallback _callback = gameServerLinker.Ins.netPackItemCallBackList["do_pvp_unlock_box"];
            _callback(returnCode, d, pack);
        }
    }

    /// <summary>
    /// 打开宝箱
    /// </summary>
    /// <param name="returnCode"></param>
    /// <param name="d"></param>
    public void do_pvp_open_box(int returnCode, IDictionary d, packItem pack)
    {
        // On success, records the rewards in _tempReward and also applies them to player data:
        // items and resource items go into role_item and artifacts go to the bag. The opened slots
        // are then emptied. The callback runs for every return code.
        if (returnCode == 0)
        {
            _tempReward = new bsRewardContentData();
            //掉铜
            int coin = Convert.ToInt32(d["coin"]);
            _tempReward.coin_od = coin;
            if (d["diamond"] != null)
            {
                int diamond = Convert.ToInt32(d["diamond"]);
                _tempReward.diamond_od = diamond;
            }

            if (d["merit"] != null)
            {
                int merit = Convert.ToInt32(d["merit"]);
                _tempReward.merit_od = merit;
            }

            if(d["sta"] != null)
            {
                int sta = Convert.ToInt32(d["sta"]);
                _tempReward.sta_od = sta;
            }

            List<object> item = d["item"] as List<object>;
            if (item != null)
            {
                for (int i = 0; i < item.Count; i++)
                {
                    IDictionary itemData = item[i] as IDictionary;
                    if (itemData != null)
                    {
                        bsItemCountData newItemCountData = new bsItemCountData();
                        _tempReward.itemList_od.Add(newItemCountData);
                        //掉道具
                        newItemCountData.item_id = Convert.ToInt32(itemData["id"]);
                        newItemCountData.item_count = Convert.ToInt32(itemData["qtt"]);

                        // Adds the quantity to an existing role_item count or inserts a new key,
                        // so repeated ids in the list accumulate.
                        if (gameServerLinker.Ins.curPlayerInfo.role_item.ContainsKey(newItemCountData.item_id))
                        {
                            gameServerLinker.Ins.curPlayerInfo.role_item[newItemCountData.item_id] += Convert.ToInt32(itemData["qtt"]);
                        }
                        else
                        {
                            gameServerLinker.Ins.curPlayerInfo.role_item.Add(newItemCountData.item_id, newItemCountData.item_count);
                        }
                    }
                }
            }

            List<object> itemResource = d["itemResource"] as List<object>;
            if (itemResource != null)
            {
                for (int i = 0; i < itemResource.Count; i++)
                {
                    IDictionary itemData = itemResource[i] as IDictionary;
                    if (itemData != null)
                    {

                        bsItemCountData newItemCountData = new bsItemCountData();
                        _tempReward.resItemList_od.Add(newItemCountData);
                        //掉道具
                        newItemCountData.item_id = Convert.ToInt32(itemData["id"]);
                        newItemCountData.item_count = Convert.ToInt32(itemData["qtt"]);

                        // Resource items share the role_item dictionary with ordinary items.
                        if (gameServerLinker.Ins.curPlayerInfo.role_item.ContainsKey(newItemCountData.item_id))
                        {
                            gameServerLinker.Ins.curPlayerInfo.role_item[newItemCountData.item_id] += Convert.ToInt32(itemData["qtt"]);
                        }
                        else
                        {
                            gameServerLinker.Ins.curPlayerInfo.role_item.Add(newItemCountData.item_id, newItemCountData.item_count);
                        }
                    }
                }
            }

            List<object> artifact = d["artifact"] as List<object>;
            if (artifact != null)
            {
                for (int i = 0; i < artifact.Count; i++)
                {
                    IDictionary itemData = artifact[i] as IDictionary;

                    // Each artifact arrives as a full instance with uuid, template id, ent level
                    // and pos. A null result from createEquitmentRunData is skipped.
                    string roleEquitId = Convert.ToString(itemData["uuid"]);
                    int eqTplId = Convert.ToInt32(itemData["id"]);
                    int eqEnchantLevel = Convert.ToInt32(itemData["ent"]);
                    int eqWeared_RorlRunId = Convert.ToInt32(itemData["pos"]);
                    int mail = Convert.ToInt32(itemData["mail"]);

                    bsRoleEquitmentRunData equitData = bsRoleEquitmentRunData.createEquitmentRunData(eqTplId, eqEnchantLevel, eqWeared_RorlRunId, roleEquitId);
                    if (equitData != null)
                    {
                        // When mail is non-zero, the artifact still appears in the reward but is
                        // not added to the bag here.
                        if (mail == 0)
                        {
                            gameServerLinker.Ins.curPlayerInfo.myPag.addShengqiToPag(equitData);
                        }

                        _tempReward.artifactList_od.Add(equitData);
                    }
                }
            }
            IDictionary boxData = d["box"] as IDictionary;
            if (boxData != null)
            {
                // Keys other than "5" name slots to empty. Example: key "2" sets listBox[1] to
                // null, and keys outside 1 to listBox.Count are ignored.
                foreach (string key in boxData.Keys)
                {
                    if( key == "5")
                    {
                        IDictionary boxData2 = boxData["5"] as IDictionary;
                        if (boxData2 != null)
                        {
                            battleBoxId = Convert.ToInt32(boxData2["id"]);
                            battleBoxKillNum = Convert.ToInt32(boxData2["killNum"]);
                            battleBoxTime = Convert.ToInt32(boxData2["time"]);
                        }
                        continue;
                    }
                    int index = Convert.ToInt32(key);
                    if (index <= listBox.Count && index > 0)
                    {
                        listBox[index - 1] = null;
                    }
                }
            }
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_pvp_open_box"))
        {
            packItemCallback _callback = gameServerLinker.Ins.netPackItemCallBackList["do_pvp_open_box"];
            _callback(returnCode, d, pack);
        }
    }

    public void do_pvp_practice_start(string str, int returnCode, string error)
    {
        // Only return code 0 reaches the registered message callback. Codes 1 to 6 just log an
        // error message describing the rejection, and any other code does nothing.
        if (returnCode == 0)
        {
            UnityEngine.Debug.Log("====================>>>>>>>>>>>>>>>" + str);
            if (gameServerLinker.Ins.netMsgCallBackList.ContainsKey("do_pvp_practice_start"))
            {
                bsRequestCallback _callback = gameServerLinker.Ins.netMsgCallBackList["do_pvp_practice_start"];
                _callback(str, returnCode, error);
            }

        }
        else if (returnCode == 1)
        {
            UnityEngine.Debug.LogError("随从上线数量不足");
        }
        else if (returnCode == 2)
        {
            UnityEngine.Debug.LogError("上阵的角色非自身可上阵角色");
        }
        else if (returnCode == 3)
        {
            UnityEngine.Debug.LogError("系统错误");
        }
        else if (returnCode == 4)
        {
            UnityEngine.Debug.LogError("当前模式战场未开放");
        }
        else if (returnCode == 5)
        {
            UnityEngine.Debug.LogError("数据错误");
        }
        else if (returnCode == 6)
        {
            UnityEngine.Debug.LogError("当前段位不允许匹配机器人");
        }
    }
}
