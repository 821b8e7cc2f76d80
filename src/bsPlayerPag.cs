/*
 * Keeps the client-side copy of a player's bag of runes and artifacts, and applies server replies
 * to it. Each reply handler that takes a return code changes the bag or a team member's gear only
 * when the code is 0. It then passes the code, which it may have changed to 30, to the callback
 * registered under its own name in gameServerLinker.Ins.netPackItemCallBackList. The do_update_
 * methods rebuild whole lists from server records, while the add and remove helpers change single
 * entries and notify modifyItemCallBackList listeners. ask_levelup_FuWen_Ready fills the preview
 * fields and cailiaoFwStr that do_levelup_FuWen later compares against and resets. The static
 * curRole and lstDockAllData are only ever set to null here, so they must be filled before the
 * matching artifact reply arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Holds an id and an icon name; it has no methods, so both fields are filled in by whoever creates
/// it.
/// </summary>
public class bsPlayerIconData
{
    public int id_d;
    public string icon_name_d = string.Empty;
 }

// 玩家包裹信息。
public class bsPlayerPag
{
    /// <summary>
    /// Owning account, set by reInit. Sell and level-up replies overwrite its coin field, and
    /// exchange replies write into its role_item table.
    /// </summary>
    public bsPlayerAccountInfo parent;
    
    /// <summary>
    /// do_update_fuwen replaces this list with a new list object, so anything holding a reference
    /// to the old list will not see later changes.
    /// </summary>
    public List<bsFuWenRunData> fuWenPagList = new List<bsFuWenRunData>(0); // 玩家背包里的符文。

    /// <summary>
    /// Set to the artifact created by the latest successful exchange reply. It is cleared at the
    /// start of every exchange reply and by reInit.
    /// </summary>
    public bsRoleEquitmentRunData tempNewEquitment;

    /// <summary>
    /// 背包中的圣器
    /// </summary>
    public List<bsRoleEquitmentRunData> equitmentPagList = new List<bsRoleEquitmentRunData>(0); 

    /// <summary>
    /// 圣器日志
    /// </summary>
    public List<int> equitmentPagLogList = new List<int>(0);
    /// <summary>
    /// Cleared by reInit and do_update_fuwen, and after each rune reply's callback, so listeners
    /// still see its contents during the callback.
    /// </summary>
    List<bsFuWenRunData> fuWenADList = new List<bsFuWenRunData>(0);
    /// <summary>
    /// Uuids of the material runes chosen in ask_levelup_FuWen_Ready, joined with ';', for example
    /// "a;b;c". do_levelup_FuWen compares the server's param to it and then empties it.
    /// </summary>
    public string cailiaoFwStr = string.Empty;

    /// <summary>
    /// Rune that came off a team member and went back into the bag during the last successful rune
    /// equip, or null when nothing was swapped.
    /// </summary>
    public bsFuWenRunData ReplaceRune;

    #region 强化符文
    /// <summary>
    /// Preview of the target rune after a level-up, computed by ask_levelup_FuWen_Ready and zeroed
    /// by do_levelup_FuWen. It holds the exp within the level reached, that level, and the coins
    /// needed.
    /// </summary>
    public int qianghuaExp;
    public int qianghuaLevel;
    public int qianghuaNeedGold;
    /// <summary>
    /// Each whole level gained adds 1 and a partly filled level adds its fraction; for example, one
    /// level plus three quarters of the next gives 1.75.
    /// </summary>
    public float qianghuaLeijiaPre;
    #endregion


    #region 锻造
    public bsRoleEquitmentRunData curRefine_artifact;
    /// <summary>
    /// Artifact rebuilt from the latest successful refine or lock reply; both handlers overwrite
    /// it.
    /// </summary>
    public bsRoleEquitmentRunData refine_artifact;
    #endregion

    /// <summary>
    /// Artifact displaced from a team member by the last successful artifact equip and put back in
    /// the bag, or null when nothing was swapped.
    /// </summary>
    public bsRoleEquitmentRunData ReplaceArtifact;

    #region 静态变量
    /// <summary>
    /// Static, so it is shared by every instance. Refine and lock replies equip the rebuilt
    /// artifact on this member instead of bagging it, and do_role_loadAll equips its batch here.
    /// </summary>
    static public bsRoleRunData curRole;
    /// <summary>
    /// Artifacts to equip together on curRole in one do_role_loadAll reply; that reply clears the
    /// list whatever its code.
    /// </summary>
    static public List<bsRoleEquitmentRunData> lstDockAllData;
    static public bool isRefine = false;
    #endregion

    /// <summary>
    /// Empties both bags, fuWenADList and tempNewEquitment. equitmentPagLogList, ReplaceRune, the
    /// level-up preview fields and the static fields keep their values.
    /// </summary>
    public void reInit(bsPlayerAccountInfo acc)
    {
        this.parent = acc;

        fuWenPagList.Clear();
        equitmentPagList.Clear();
        fuWenADList.Clear();
        tempNewEquitment = null;
    }

    // 装备符文。
    public void do_role_loadFuWen(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == 0) {
            // 执行装备成功。
            int realid = System.Convert.ToInt32(d["realid"]);
            string uuid = System.Convert.ToString(d["uuid"]);
            string reuuid = System.Convert.ToString(d["reuuid"]);

            // May be null. It is only checked once the rune is found in the bag; a missing member
            // then turns the code into 30 and leaves the bag unchanged.
            bsRoleRunData role = bsTeamMgr.Ins.get_baby_by_realid_SB(realid);

            for (int i = 0; i < fuWenPagList.Count; i++)
            {
                bsFuWenRunData fwRunData = fuWenPagList[i];
                if (fwRunData.uuid == uuid) {
                    if (role == null) {
                        returnCode = 30; 
                        break;
                    }
                    // The returned rune is treated as the one displaced from the member.
                    bsFuWenRunData reFwRunData = role.loadFuWen(fwRunData);
                    // Removing while looping over the list is fine here because the loop breaks
                    // right after.
                    fuWenPagList.Remove(fwRunData);
                    ReplaceRune = null;
                    // The displaced rune returns to the bag only when its uuid equals the
                    // non-empty reuuid sent by the server; otherwise ReplaceRune stays null.
                    if (reFwRunData != null && reuuid == reFwRunData.uuid && reuuid != string.Empty) {
                        #region 卸载其他宝贝身上(替换)卸下的符文
                        fuWenPagList.Add(reFwRunData);
                        ReplaceRune = reFwRunData;
                        #endregion
                    }
                                       
                    break;
                }
            }
        } else if(returnCode == 1) {
            // 指定的符文UUID找不到 !
        }

        // The callback runs for every code, after the bag has been updated, so a listener sees the
        // final bag and the possibly changed code.
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_role_loadFuWen")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_role_loadFuWen"];
            icb(returnCode, d, pack);
        }

        fuWenADList.Clear();
    }

    // 卸载符文。
    public void do_role_unloadFuWen(int returnCode, IDictionary d, packItem pack)
    {

        if (returnCode == 0) {
            // 执行卸载成功。
            int realid = System.Convert.ToInt32(d["realid"]);
            string uuid = System.Convert.ToString(d["uuid"]);

            bsRoleRunData role = bsTeamMgr.Ins.get_baby_by_realid_SB(realid);

            // A missing team member is reported to the callback as code 30, and the bag stays
            // unchanged.
            if (role == null) {
                returnCode = 30;
            } else {
                // The removed rune is added to the bag only if no bag entry already has its uuid,
                // so a repeated reply does not create a duplicate.
                bsFuWenRunData unFw = role.unloadFuWen(uuid);
                for (int i = 0; i < fuWenPagList.Count; i++) {
                    if (fuWenPagList[i].uuid == unFw.uuid) {
                        unFw = null;
                        break;
                    }
                }

                if (unFw != null) {
                    fuWenPagList.Add(unFw);
                }
            }
          
        } else if(returnCode == 1) {
            // 指定的符文UUID找不到 !
        } else if(returnCode == 2) {
            // 指定的宝贝身上已经没有该符文了 !
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_role_unloadFuWen")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_role_unloadFuWen"];
            icb(returnCode, d, pack);
        }

        fuWenADList.Clear();
    }

    // 卖出符文。
    public void do_sale_FuWen(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == 0) {
            // 卖出符文成功。
            int realid = System.Convert.ToInt32(d["realid"]);
            int coin = System.Convert.ToInt32(d["coin"]);
            string uuid = System.Convert.ToString(d["uuid"]);

            // The coin total is taken from the reply as an absolute value, not added, and is set
            // before the sold rune is located.
            parent.coin = coin;
            // realid 0 means the rune sits in the bag; any other value identifies the team member
            // wearing it.
            if (realid == 0) {
                // 符文在玩家背包里面。
                for (int i = 0; i < fuWenPagList.Count; i++) {
                    bsFuWenRunData fwRunData = fuWenPagList[i];
                    if (fwRunData.uuid == uuid) {
                        fuWenPagList.Remove(fwRunData);
                        break;
                    }
                }
            } else {
                // 符文是在某个宝贝的身上。
                bsRoleRunData role = bsTeamMgr.Ins.get_baby_by_realid_SB(realid);

                // The rune taken off the member is not put in the bag, since it has been sold.
                role.unloadFuWen(uuid);
            }
        } else if (returnCode == 1) {
            // 出售符文中出现问题。
        } else if (returnCode == 2) {
            // 指定的符文UUID不存在。
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_sale_FuWen")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_sale_FuWen"];
            icb(returnCode, d, pack);
        }

        fuWenADList.Clear();
    }

    // 锁定符文。
    public void do_lock_FuWen(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == 0) {
            // 锁定符文成功。
            int antifood = System.Convert.ToInt32(d["lock"]);
            int realid = System.Convert.ToInt32(d["realid"]);
            string uuid = System.Convert.ToString(d["uuid"]);
            if (realid == 0) {
                // 符文在玩家背包里。
                for (int i = 0; i < fuWenPagList.Count; i++) {
                    bsFuWenRunData fwRun = fuWenPagList[i];
                    if (fwRun.uuid == uuid) {
                        fwRun.isByFoodLock = (antifood > 0) ? true : false;
                        break;
                    }
                }
            } else {
                // 符文在某个宝贝身上。
                bsRoleRunData role = bsTeamMgr.Ins.get_baby_by_realid_SB(realid);
                bsFuWenRunData fwRun = role.getFuWen(uuid);
                fwRun.isByFoodLock = (antifood > 0) ? true : false;
            }
        } else if (returnCode == 1)/**符文数据找不到*/ {
        } 
        
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_lock_FuWen")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_lock_FuWen"];
            icb(returnCode, d, pack);
        }
    }
    //提升符文级数。
    public void do_levelup_FuWen(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == 0) {
            // 强化符文 成功 ！
            int coin = System.Convert.ToInt32(d["coin"]);
            int realid = System.Convert.ToInt32(d["realid"]);
            string uuid = System.Convert.ToString(d["uuid"]);
            // Uuids of the consumed material runes, joined with ';' in the same way as
            // cailiaoFwStr.
            string param = System.Convert.ToString(d["param"]);
            IDictionary runedic = (IDictionary)d["rune"];
            int level = System.Convert.ToInt32(runedic["level"]);
            int exp = System.Convert.ToInt32(runedic["exp"]);
            int ifLock = System.Convert.ToInt32(runedic["lock"]);
            int prefix = System.Convert.ToInt32(runedic["pre"]);

            parent.coin = coin;

            // A mismatch with the materials chosen in ask_levelup_FuWen_Ready is only logged; the
            // server's list is still applied below.
            if (param != cailiaoFwStr) {
                Debuger.Log("强化出现异常!");
            }

            // Each listed material is removed from the bag; uuids that are not in the bag are
            // skipped.
            string[] uuidList = param.Split(';');
            foreach (string r_uuid in uuidList) {
            for (int i = 0; i < fuWenPagList.Count; i++) {
                    bsFuWenRunData fw = fuWenPagList[i];
                    if (fw.uuid == r_uuid) {
                        fuWenPagList.Remove(fw);
                        break;
                        }
                    }
                }

			// The target is updated in place after the materials are removed, either in the bag or
			// on the member given by realid.
			if (realid == 0) {
				// 强化玩家背包里的符文。
				for (int i = 0; i < fuWenPagList.Count; i++) {
					bsFuWenRunData fw = fuWenPagList [i];
					if (fw.uuid == uuid) {
                        fw.reinfoMe(prefix,level,uuid, exp, ifLock);
						break;
					}
				}
			} else {
				// 强化宝贝身上的符文。
				bsRoleRunData role = bsTeamMgr.Ins.get_baby_by_realid_SB (realid);
				bsFuWenRunData fw = role.getFuWen (uuid);
                fw.reinfoMe(prefix, level, uuid, exp, ifLock);
			}
        } else if (returnCode == 1) {
            // 金币不足。
        } else if (returnCode == 2)/*提炼失败，材料不足*/ {
        } else if (returnCode == 3)/*目标符文已达到该品质的最大等级*/ {
        } 

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_levelup_FuWen")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_levelup_FuWen"];
            icb(returnCode, d, pack);
        }

        // The preview is reset after the callback, so listeners can still read it. This happens
        // for every code, so a new attempt needs a new ask_levelup_FuWen_Ready call.
        cailiaoFwStr = string.Empty;
        qianghuaExp = 0;
        qianghuaLevel = 0;
        qianghuaNeedGold = 0;
        qianghuaLeijiaPre = 0;

        fuWenADList.Clear();
    }

	//提升符文级数--请准备好提升所需数据
	public void ask_levelup_FuWen_Ready(bsFuWenRunData fw, List<bsFuWenRunData> cailiaoFw)
	{
		// When the target is null or the material list is null or empty, nothing is computed and
		// the previous preview is kept.
		if (fw == null || cailiaoFw == null || cailiaoFw.Count < 1)
			return;
		
        // The preview starts from the target's own exp and level, with no gold and no progress.
        qianghuaExp = fw.fuwenExp;
        qianghuaLevel = fw.level;
        
        qianghuaNeedGold = 0;

        qianghuaLeijiaPre = 0;
        cailiaoFwStr = string.Empty;

        int sum = 0;
        for (int i=0; i<cailiaoFw.Count; ++i)
		{
			//符文经验
			bsFuWenRunData fuwen = cailiaoFw[i];
            int fuwenSum = 0;
            // Config 25 holds one rule per quality, indexed by qua_od minus 1.
            fuwenCfg cfg = (fuwenCfg)bsConfigDB.Ins.getConfig(25);
            fuwenRule rule = cfg.list_cfg[fuwen.tplData.qua_od - 1];
            // A material's total exp is the lvUpExp of every level it has already passed plus its
            // current exp.
            if (fuwen.level >= 1) {
                for (int j = 0; j < fuwen.level; j++)
                fuwenSum += rule.lvUpExp[j];
                fuwenSum += fuwen.fuwenExp;
            } else {
                fuwenSum = fuwen.fuwenExp;
            }
            // Only part of a material's exp carries over. For example, a level-2 material with exp
            // 5, lvUpExp starting 10, 20, byFoodExp 3 and byFoodExpTran 50 gives 10 + 20 + 5 = 35,
            // then 3 + ceil(17.5) = 21.
            fuwenSum = rule.byFoodExp + Mathf.CeilToInt(fuwenSum * rule.byFoodExpTran * 0.01f);
            sum += fuwenSum;
            // The first uuid starts the string and each later one is appended after a ';'.
            if (i == 0) {
                cailiaoFwStr = fuwen.uuid;
            } else {
                cailiaoFwStr = cailiaoFwStr + ";" + fuwen.uuid;
            }
		}
        // If the materials give no exp, the preview stays at the target's exp and level with zero
        // gold, but cailiaoFwStr is already filled.
        if (sum < 1) {
            return;
        }

        fuwenCfg cfgfw = (fuwenCfg)bsConfigDB.Ins.getConfig(25);
        fuwenRule rulefw = cfgfw.list_cfg[fw.tplData.qua_od - 1];
        // A target already at or above maxFuwenLv can only fill the last level's bar. Exp is
        // capped at lvUpExp[maxFuwenLv - 1] and no gold is charged.
        if (qianghuaLevel >= rulefw.maxFuwenLv) {
            int curNeedExp = rulefw.lvUpExp[rulefw.maxFuwenLv - 1];
            // Progress is the share of that bar the gained exp can still fill; it is limited to
            // the free part when the sum would overflow.
            qianghuaLeijiaPre = (qianghuaExp + sum > curNeedExp) ? (curNeedExp - qianghuaExp)/(float)curNeedExp : sum/(float)curNeedExp;
            qianghuaExp = Mathf.Min(qianghuaExp + sum, curNeedExp);
            return;
        } else {
            int curNeedExp = rulefw.lvUpExp[qianghuaLevel];
            int lastNeedExp = 0;
            int lastSum = qianghuaExp + sum;
            // There is enough exp to finish the current level, so gold is paid only for the
            // missing part and the rest carries into the loop.
            if (lastSum >= curNeedExp) {
                sum -= (curNeedExp - qianghuaExp);
                qianghuaNeedGold += (curNeedExp - qianghuaExp) * rulefw.lvUpNeedGoldInOneExp[qianghuaLevel];
                qianghuaExp = 0;
                qianghuaLevel++;
                qianghuaLeijiaPre += 1;
                // Example: target level 0 with exp 4, sum 21, lvUpExp 10, 20 and gold rates 2, 3.
                // Six exp finish level 0 for 12 gold, leaving 15. Those 15 stay at level 1 for 45
                // more gold, giving 57 gold, exp 15 and progress 1.75.
                while (sum > 0) {
                    // Reaching the cap ends the loop, with the remaining exp capped at the last
                    // bar and again no gold charged.
                    if (qianghuaLevel >= rulefw.maxFuwenLv) {
                        int curNeedExp2 = rulefw.lvUpExp[rulefw.maxFuwenLv - 1];
                        qianghuaLeijiaPre += (qianghuaExp + sum > curNeedExp2) ? (curNeedExp2 - qianghuaExp)/(float)curNeedExp2 : sum/(float)curNeedExp2;
                        qianghuaExp = Mathf.Min(qianghuaExp + sum, curNeedExp2);
                        return;
                    } else {
                        lastNeedExp = rulefw.lvUpExp[qianghuaLevel];
                        // A whole level consumes its full lvUpExp and is charged at the gold rate
                        // of the level being filled.
                        if (sum >= lastNeedExp) {
                            sum -= lastNeedExp;
                            qianghuaExp = 0;
                            qianghuaNeedGold += lastNeedExp * rulefw.lvUpNeedGoldInOneExp[qianghuaLevel];
                            qianghuaLevel++;
                            qianghuaLeijiaPre += 1;
                        } else {
                            // A remainder smaller than the next level stays as exp and is charged
                            // at that level's rate.
                            qianghuaExp = sum;
                            qianghuaNeedGold += sum * rulefw.lvUpNeedGoldInOneExp[qianghuaLevel];
                            qianghuaLeijiaPre += sum/(float)rulefw.lvUpExp[qianghuaLevel];
                            return;
                        }
                    }
                }
            } else{
                // There is not enough exp to level, so exp simply accumulates and gold is charged
                // for all of the gained exp.
                qianghuaExp = lastSum;
                qianghuaNeedGold += sum * rulefw.lvUpNeedGoldInOneExp[qianghuaLevel];
                qianghuaLeijiaPre += qianghuaExp/(float)rulefw.lvUpExp[qianghuaLevel];
            }
        }
    }

    #region 锻造
    /// <summary>
    /// Rebuilds the refined artifact from the reply. It is equipped on curRole at its template
    /// position, or else put in the bag, replacing any bag entry with the same uuid.
    /// </summary>
    public void do_refine_artifact(int returnCode, IDictionary d, packItem pack) {
        if (returnCode == 0) {
            // 锻造成功 ！
            IDictionary artifact = d["artifact"] as IDictionary;
            string r_uuid = System.Convert.ToString(artifact["uuid"]);
            int xid = System.Convert.ToInt32(artifact["id"]);
            int pos = System.Convert.ToInt32(artifact["pos"]);
            int ent = System.Convert.ToInt32(artifact["ent"]);
            int level = System.Convert.ToInt32(artifact["level"]);
            int ifLock = System.Convert.ToInt32(artifact["lock"]);

            this.refine_artifact = bsRoleEquitmentRunData.createEquitmentRunData(xid, ent, pos, r_uuid);
            this.refine_artifact.level = level;
            this.refine_artifact.n_lock = ifLock;
            
            if (curRole != null) {
                curRole.loadShengqi(this.refine_artifact, this.refine_artifact.tplData.pos_od);
                // curRole is cleared only on this success path; after a failure code it stays set.
                curRole = null;
            }else {
                addShengqiToPag(this.refine_artifact);
            }            
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_refine_artifact")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_refine_artifact"];
            icb(returnCode, d, pack);
        }
    }

    /// <summary>
    /// Handled like a refine reply: the artifact is rebuilt with its new lock value and stored in
    /// the same way.
    /// </summary>
    public void do_lock_artifact(int returnCode, IDictionary d, packItem pack) {
        if (returnCode == 0) {
            // 锁定成功 ！
            IDictionary artifact = d["artifact"] as IDictionary;
            string r_uuid = System.Convert.ToString(artifact["uuid"]);
            int xid = System.Convert.ToInt32(artifact["id"]);
            int pos = System.Convert.ToInt32(artifact["pos"]);
            int ent = System.Convert.ToInt32(artifact["ent"]);
            int level = System.Convert.ToInt32(artifact["level"]);
            int ifLock = System.Convert.ToInt32(artifact["lock"]);

            this.refine_artifact = bsRoleEquitmentRunData.createEquitmentRunData(xid, ent, pos, r_uuid);
            this.refine_artifact.level = level;
            this.refine_artifact.n_lock = ifLock;

            if (curRole != null) {
                curRole.loadShengqi(this.refine_artifact, this.refine_artifact.tplData.pos_od);
                curRole = null;
            } else {
                addShengqiToPag(this.refine_artifact);
            }
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_lock_artifact")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_lock_artifact"];
            icb(returnCode, d, pack);
        }
    }
    #endregion

    #region 穿戴圣器，圣器符文锦囊一体穿
    public void do_role_loadAll(int returnCode, IDictionary d, packItem pack) {
        if (returnCode == 0) {
            if (curRole != null && lstDockAllData != null) {
                foreach (var item in lstDockAllData) {
                    // The artifact each item displaces goes back to the bag, and the item is
                    // removed from the bag whether or not it was there.
                    bsRoleEquitmentRunData re = curRole.loadShengqi(item, item.tplData.pos_od);

                    equitmentPagList.Remove(item);
                    if (re != null) {
                        equitmentPagList.Add(re);
                    }
                }
            }
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_role_loadAll")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_role_loadAll"];
            icb(returnCode, d, pack);
        }
        // Both statics are cleared after the callback for every code, so the next batch must be
        // set again.
        curRole = null;
        lstDockAllData = null;
    }
    //穿戴圣器，替换下来的放回背包
    public void do_role_loadShengqi(int returnCode, IDictionary d, packItem pack) {
        if (returnCode == 0) {
            // 执行装备成功。
            int realid = System.Convert.ToInt32(d["realid"]);
            int pos = System.Convert.ToInt32(d["pos"]);
            string uuid = System.Convert.ToString(d["uuid"]);
            string reuuid = System.Convert.ToString(d["reuuid"]);

            bsRoleRunData role = bsTeamMgr.Ins.get_baby_by_realid_SB(realid);

            for (int i = 0; i < equitmentPagList.Count; i++) {
                bsRoleEquitmentRunData seRunData = equitmentPagList[i];
                if (seRunData.uuid_d == uuid) {
                    // A missing team member turns the code into 30 and leaves the bag unchanged.
                    if (role == null) {
                        returnCode = 30; break;
                    }
                    // The slot comes from the reply's pos, not from the artifact's template
                    // position.
                    bsRoleEquitmentRunData reSeRunData = role.loadShengqi(seRunData,pos);
                    equitmentPagList.Remove(seRunData);
                    ReplaceArtifact = null;
                    if (reSeRunData != null) {
                        // The displaced artifact returns to the bag only when its uuid equals the
                        // non-empty reuuid.
                        if (reuuid == reSeRunData.uuid_d && reuuid != string.Empty) {
                            ReplaceArtifact = reSeRunData;
                            equitmentPagList.Add(reSeRunData);                              
                        }
                    }
                    break;
                }
            }
        } else if (returnCode == 1) {
            // 指定的圣器UUID找不到 !
        } else if (returnCode == 2) {
            // 对应的符文位置中出现异常、无效的符文 !
        } else if (returnCode == 3) {
            // 指定的宝贝已经装备了相同类型的圣器或符文 !
        } else if (returnCode == 4) {
            // 该圣器和装备符文槽的品质不符 !<品质不符合>
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_role_loadShengqi")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_role_loadShengqi"];
            icb(returnCode, d, pack);
        }
    }
    #endregion

    #region 卸载圣器，圣器符文锦囊一体脱
    public void do_role_unload_all(int returnCode, IDictionary d, packItem pack) {
        if (returnCode == 0) {
            // 执行卸载成功。
            int realid = System.Convert.ToInt32(d["realid"]);
            // A list of dictionaries carrying the uuids to take off the member; each artifact the
            // member gives back is added to the bag.
            List<object> artifact = d["artifact"] as List<object>;

            bsRoleRunData role = bsTeamMgr.Ins.get_baby_by_realid_SB(realid);
            foreach (object obj in artifact) {
                IDictionary arti = obj as IDictionary;
                string uuid = System.Convert.ToString(arti["uuid"]);
                bsRoleEquitmentRunData unse = role.unloadShengqi(uuid);
                if (unse != null) {
                    equitmentPagList.Add(unse);
                }
            }
        }
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_role_unload_all")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_role_unload_all"];
            icb(returnCode, d, pack);
        }
    }

    public void do_role_unloadShengqi(int returnCode, IDictionary d, packItem pack) {
        if (returnCode == 0) {
            // 执行卸载成功。
            int realid = System.Convert.ToInt32(d["realid"]);
            string uuid = System.Convert.ToString(d["uuid"]);

            bsRoleRunData role = bsTeamMgr.Ins.get_baby_by_realid_SB(realid);

            if (role == null) {
                returnCode = 30;
            } else {
                // The removed artifact goes to the bag without a duplicate check.
                bsRoleEquitmentRunData unse = role.unloadShengqi(uuid);
                if (unse != null) {
                    equitmentPagList.Add(unse);
                }
            }         

        } else if (returnCode == 1) {
            // 指定的圣器UUID找不到 !
        } else if (returnCode == 2) {
            // 指定的宝贝身上已经没有类型的圣器了 !
        } else if (returnCode == 3) {
            // 该宝贝有锁定的符文 !
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_role_unloadShengqi")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_role_unloadShengqi"];
            icb(returnCode, d, pack);
        }
    }
    #endregion

    // 售卖圣器。
    public void do_role_sellShengqi(int returnCode, IDictionary d, packItem pack)
    {
        if (returnCode == 0) {
            // 卖出圣器成功。
            int realid = System.Convert.ToInt32(d["realid"]);
            int coin = System.Convert.ToInt32(d["coin"]);
            string uuid = System.Convert.ToString(d["uuid"]);

            if (realid == 0) {
                // 圣器在玩家背包里面。
                for (int i = 0; i < equitmentPagList.Count; i++) {
                    bsRoleEquitmentRunData seRunData = equitmentPagList[i];
                    if (seRunData.uuid_d == uuid) {
                        equitmentPagList.Remove(seRunData);
                        break;
                    }
                }
            } else {
                // 圣器是在某个宝贝的身上。
                bsRoleRunData role = bsTeamMgr.Ins.get_baby_by_realid_SB(realid);

                if (role == null) {
                    returnCode = 30;
                } else {
                    role.unloadShengqi(uuid);
                }
            }

            // Coins are applied unless the member lookup failed. A bag uuid that is not found
            // still counts as success.
            if (returnCode == 0) {
                parent.coin = coin;
            }
        } else if (returnCode == 1) {
            // 指定的圣器不存在。
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_role_sellShengqi")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_role_sellShengqi"];
            icb(returnCode, d, pack);
        }
    }

    #region 灵器吸附
    public void do_role_enchantShengqi(int returnCode, IDictionary d, packItem pack) {
        if (returnCode == 0) {
            // 执行吸附成功。
            int realid = System.Convert.ToInt32(d["realid"]);
            string uuid = System.Convert.ToString(d["uuid"]);
            string param = System.Convert.ToString(d["param"]);
            IDictionary artifact = (IDictionary)d["artifact"];

            // The target artifact is looked up in the bag for realid 0 and on the member
            // otherwise; if it is not found, the code becomes 30.
            bsRoleEquitmentRunData se = null;
            if (realid == 0) {
                for (int i = 0; i < equitmentPagList.Count; i++) {
                    bsRoleEquitmentRunData seRunData = equitmentPagList[i];
                    if (seRunData.uuid_d == uuid) {
                        se = seRunData;
                        break;
                    }
                }
            }else {
                bsRoleRunData role = bsTeamMgr.Ins.get_baby_by_realid_SB(realid);
                if (role == null) {
                    returnCode = 30;
                } else {
                    se = role.getShengqi(uuid);
                }
            }
            if (se == null) {
                returnCode = 30;
            } else {
                int enchant_id = System.Convert.ToInt32(artifact["ent"]);
                string use_uuid = System.Convert.ToString(artifact["uuid"]);
                // The enchant is applied only when the reply's artifact uuid matches the target
                // and its ent value is positive.
                if (enchant_id > 0 && use_uuid == uuid && use_uuid != string.Empty) {
                    bsRoleEquitmentEnchantData enchantData = bsIdBuildingMan.getShengqiEnchantDataTpl(enchant_id);
                    se.enchantData = enchantData;
                    se.enchantId_d = enchant_id;
                }

                // The artifact named by param is consumed, so it is removed from the bag.
                for (int i = 0; i < equitmentPagList.Count; i++) {
                    bsRoleEquitmentRunData seRunData = equitmentPagList[i];
                    if (seRunData.uuid_d == param) {
                        equitmentPagList.Remove(seRunData);
                        shengqiCfg cfg = (shengqiCfg)bsConfigDB.Ins.getConfig(26);
                        shengqiRule rule = cfg.get_rule(seRunData.tplData.qua_od);
                        break;
                    }
                }
            }
        } else if (returnCode == 1) {
            // 指定的圣器UUID找不到 !
        } else if (returnCode == 2) {
            // 指定的宝贝身上没有装备圣器 !
        } else if (returnCode == 3) {
            // 被吃掉、吸附圣器未找到.
        }

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_role_enchantShengqi")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_role_enchantShengqi"];
            icb(returnCode, d, pack);
        }
    }
    #endregion

    #region 灵器兑换
    public void do_role_exchangeShengqi(int returnCode, IDictionary d, packItem pack) {
        // Reset first, so the field is non-null only after a successful exchange.
        tempNewEquitment = null;
        if (returnCode == 0) {
            int id = System.Convert.ToInt32(d["id"]);
            int qtt = System.Convert.ToInt32(d["qtt"]);

            IDictionary artifact = (IDictionary)d["artifact"];

            // The quantity is overwritten only for items already in role_item; unknown ids are not
            // added.
            if (parent.role_item.ContainsKey(id))
                parent.role_item[id] = qtt;

            int xid = System.Convert.ToInt32(artifact["id"]);
            string r_uuid = System.Convert.ToString(artifact["uuid"]);

            // A null result is treated as a failure and reported as code 30.
            bsRoleEquitmentRunData se = bsRoleEquitmentRunData.createEquitmentRunData(xid, 0, 0, r_uuid);
            if (se == null) {
                returnCode = 30;
            } else {
                tempNewEquitment = se;
                equitmentPagList.Add(se);
            }
        } else if (returnCode == 1) {
            // 指定的兑换码UUID找不到 !
        } else if (returnCode == 2) {
            // 指定的兑换码type异常 !
        } else if (returnCode == 3) {
            // 表示该类型兑换码的数量不足 !
        } else if (returnCode == 4) {
            // 背包中圣器超上限 !
        }       

        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_role_exchangeShengqi")) {
            packItemCallback icb = gameServerLinker.Ins.netPackItemCallBackList["do_role_exchangeShengqi"];
            icb(returnCode, d, pack);
        }
    }
    #endregion

    /**
     * 更新列表。
     *
     * @param   netData   消息
     */
    public void do_update_fuwen(object netData)
    {
        // The bag is emptied before parsing, so an empty or non-list message leaves it empty.
        fuWenPagList.Clear();
        List<object> fuwenList = netData as List<object>;
        if (fuwenList == null || fuwenList.Count < 1) {
            return;
        }

        this.fuWenADList.Clear();
        // Runes are gathered in a new list that replaces fuWenPagList at the end, so the field
        // points to a different list afterwards.
        List<bsFuWenRunData> localPagList = new List<bsFuWenRunData>(0);

        int fwNum = fuwenList.Count;
        for (int i = 0; i < fwNum; i++) {
            IDictionary record = (IDictionary)fuwenList[i];
            int fwid = System.Convert.ToInt32(record["id"]);
            int prefix = System.Convert.ToInt32(record["pre"]);
            int level = System.Convert.ToInt32(record["level"]);
            int ifLock = System.Convert.ToInt32(record["lock"]);
            string fwuuid = System.Convert.ToString(record["uuid"]);

            bsFuWenRunData fuwen = null;

            for (int j = 0; j < fuWenPagList.Count; j++) {
                if (fuWenPagList[j].uuid == fwuuid) {
                    fuwen = fuWenPagList[j];
                    fuwen.id = fwid;
                    fuwen.level = level;
                    fuwen.fuWenQianzhuiId = prefix;
                    fuwen.runThisData(fwid);
                    fuwen.isByFoodLock = (ifLock > 0) ? true : false;
                    fuwen.fuwenExp = System.Convert.ToInt32(record["exp"]);
                    break;
                }
            }

            if (fuwen == null) {
                fuwen = bsFuWenRunData.createFuWenRunData(fwid, prefix, level, fwuuid);
            }
            // Records for which no run data object is produced are dropped.
            if (fuwen != null) {
                fuwen.isByFoodLock = (ifLock > 0) ? true : false;
                fuwen.fuwenExp = System.Convert.ToInt32(record["exp"]);
                localPagList.Add(fuwen);
            }
        }
        fuWenPagList = localPagList;
    }

    /// <summary>
    /// 圣器删除
    /// </summary>
    /// <param name="netData"></param>
    public void do_update_artifact_del(object netData) {
        // Each record removes at most one bag entry with its uuid. Unknown uuids are ignored, and
        // the log list is not touched.
        List<object> list = netData as List<object>;
        if (list != null) {
            for (int i = 0; i < list.Count; i++) {
                IDictionary obj = list[i] as IDictionary;
                int id = System.Convert.ToInt32(obj["id"]);
                string uuid = System.Convert.ToString(obj["uuid"]);

                for(int j = 0; j < equitmentPagList.Count; ++j) {
                    if(equitmentPagList[j].uuid_d == uuid) {
                        equitmentPagList.RemoveAt(j);
                        break;
                    }
                }
            }
        }
    }

	/**
	 * 更新圣器列表。
	 *
	 * @param   netData   消息对象
	 */
	public void do_update_shengqi(object netData)
	{
		// The bag and the log list are both cleared first, so an empty message leaves both empty.
		equitmentPagList.Clear();
        equitmentPagLogList.Clear();

		List<object> shengqiList = netData as List<object>;
		if(shengqiList == null || shengqiList.Count < 1)
        {
			return;
		}

		List<bsRoleEquitmentRunData> localList = new List<bsRoleEquitmentRunData>(0);

		int sqNum = shengqiList.Count;
		for(int i = 0; i < sqNum; i++)
        {
			IDictionary record = (IDictionary)shengqiList[i];
			int seid = System.Convert.ToInt32(record["id"]);
			int seatRolePos = System.Convert.ToInt32(record["pos"]);
            int enchantId = System.Convert.ToInt32(record["ent"]);
			string seuuid = System.Convert.ToString(record["uuid"]);
            int level = System.Convert.ToInt32(record["level"]);
            int ifLock = System.Convert.ToInt32(record["lock"]);
            
			bsRoleEquitmentRunData se = null;
			for(int j = 0; j < equitmentPagList.Count; j++)
            {
				//是否已经存在滤过
				if(equitmentPagList[j].uuid_d == seuuid)
                {
					se = equitmentPagList[j];
					se.id_d = seid;
					se.atRolePos_d = seatRolePos;
                    se.level = level;
                    se.n_lock = ifLock;
                    se.enchantId_d = enchantId;
					se.runThisData(seid);
					break;
				}
			}

			if(se == null)
            {
				se = bsRoleEquitmentRunData.createEquitmentRunData(seid, enchantId, seatRolePos, seuuid);
            }

			if(se != null)
            {
                se.level = level;
                se.n_lock = ifLock;
				localList.Add(se);
                // The log receives one id per artifact, so artifacts sharing a template id add
                // repeated entries.
                equitmentPagLogList.Add(se.id_d);
			}
		}
		// The field is replaced by the new list object, as in do_update_fuwen.
		equitmentPagList = localList;
	}

    /// <summary>
    /// Adds each id from the message to the log at most once, using the created object's id_d. The
    /// bag is not touched and earlier log entries are kept; ids whose creation returns null are
    /// skipped.
    /// </summary>
    public void do_update_shengqi_log(object netData)
    {
        List<object> shengqiList = netData as List<object>;
        if (shengqiList == null || shengqiList.Count < 1) {
            return;
        }

        int sqNum = shengqiList.Count;
        for (int i = 0; i < sqNum; i++) {
            int seid = System.Convert.ToInt32(shengqiList[i]);
            bsRoleEquitmentRunData se = null;
            if (se == null) {
                se = bsRoleEquitmentRunData.createEquitmentRunData(seid, 0, 0, string.Empty);
            }
            if (se != null && !equitmentPagLogList.Contains(se.id_d)) {
                equitmentPagLogList.Add(se.id_d);
            }
        }
    }

    //================================================
    public void addFuWenToPag(bsFuWenRunData fw)
    {
        // A null rune, or one whose uuid is already in the bag, is ignored without notifying.
        // Otherwise do_ModifyPagFuwen listeners get code 0 and the uuid.
        if (fw == null) {
            return;
        }

        for (int i = 0; i < fuWenPagList.Count; ++i) {
            if (fuWenPagList[i].uuid == fw.uuid) {
                return;
            }
        }

        fuWenPagList.Add(fw);

        if (gameServerLinker.Ins.modifyItemCallBackList.ContainsKey("do_ModifyPagFuwen")) {
            modifyItemCallback icb = gameServerLinker.Ins.modifyItemCallBackList["do_ModifyPagFuwen"];
            icb(0, fw.uuid);
        }
    }
    /// <summary>
    /// Listeners get code 1 before the removal, even when fw is not in the bag.
    /// </summary>
    public void removeFuWenToPag(bsFuWenRunData fw)
    {
        if (gameServerLinker.Ins.modifyItemCallBackList.ContainsKey("do_ModifyPagFuwen")) {
            modifyItemCallback icb = gameServerLinker.Ins.modifyItemCallBackList["do_ModifyPagFuwen"];
            icb(1, fw.uuid);
        }

        fuWenPagList.Remove(fw);
    }

    /// <summary>
    /// An artifact whose uuid is already bagged replaces that entry with no log update or
    /// notification. A new one is appended, its id is logged once, and listeners get code 0.
    /// </summary>
    public void addShengqiToPag(bsRoleEquitmentRunData sq)
    {
        if (sq == null) {
            return;
        }

        for (int i = 0; i < equitmentPagList.Count; ++i)
        {
            if (equitmentPagList[i].uuid_d == sq.uuid_d)
            {
                equitmentPagList[i] = sq;
                return;
            }
        }
        equitmentPagList.Add(sq);

        if (!equitmentPagLogList.Contains(sq.id_d)) {
            equitmentPagLogList.Add(sq.id_d);
        }

        if (gameServerLinker.Ins.modifyItemCallBackList.ContainsKey("do_ModifyShengqiFuwen")) {
            modifyItemCallback icb = gameServerLinker.Ins.modifyItemCallBackList["do_ModifyShengqiFuwen"];
            icb(0, sq.uuid_d);
        }
    }

    /// <summary>
    /// Removes the first bag artifact with this uuid, notifies listeners with code 0 and returns
    /// true; it returns false when nothing matches.
    /// </summary>
    public bool removeEquip(string equipUid)
    {
        for (int i = 0; i < equitmentPagList.Count; i++) {
            if (equitmentPagList[i].uuid_d == equipUid) {
                equitmentPagList.RemoveAt(i);
               
                if (gameServerLinker.Ins.modifyItemCallBackList.ContainsKey(gsNetPackItemEventNameCls.s_Do_ModifyRemoveShengqiFuwen)) {
                    modifyItemCallback icb = gameServerLinker.Ins.modifyItemCallBackList[gsNetPackItemEventNameCls.s_Do_ModifyRemoveShengqiFuwen];
                    icb(0, equipUid);
                }

                return true;
            }
        }
        return false;
    }
}
