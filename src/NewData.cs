/*
 * Tracks "new" markers for runes, artifacts and activated roles, and works out which roles can
 * awaken or evolve and which piece items can be combined. The constructor restores the saved
 * marker lists from LocalDoc when the stored player ID matches the current player. Otherwise it
 * stores the new ID, keeps empty lists and then registers server callbacks that add or remove
 * markers. CheckNewExec rebuilds the derived lists from current player data,
 * CheckNewDataValidation drops markers whose items left the bag, and Close writes the marker lists
 * back and saves. The getters return the live lists, so any caller shares and can change this
 * state.
 */
using System.Collections.Generic;
public class NewData
{
    static NewData _instance = null;
    /// <summary>
    /// Created on first access; the constructor dereferences gameServerLinker.Ins.curPlayerInfo, so
    /// a current player must exist by then.
    /// </summary>
    public static NewData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NewData();
            }
            return _instance;
        }
    }
    List<string> _lstNewRune = new List<string>();
    public List<string> lstNewRuen
    {
        get { return _lstNewRune; }
    }
    /// <summary>
    /// The uuid is appended with no duplicate check, so one rune can appear more than once.
    /// </summary>
    void _addNewRune(int returnCode, string uuid)
    {
        _lstNewRune.Add(uuid);
    }

    //artifact
    List<string> _lstNewArtifact = new List<string>();
    public List<string> lstNewArtifact
    {
        get { return _lstNewArtifact; }
    }
    /// <summary>
    /// While bsPlayerPag.isRefine is set, the next artifact modify event clears the flag and is not
    /// recorded; later events add the uuid once only.
    /// </summary>
    void _addNewArtifact(int returnCode, string uuid)
    {
        if (bsPlayerPag.isRefine)
        {
            bsPlayerPag.isRefine = false;
            return;
        }
        if (!_lstNewArtifact.Contains(uuid))
        {
            _lstNewArtifact.Add(uuid);
        }
    }
    void _removeNewArtifact(int returnCode, string uuid)
    {
        if (_lstNewArtifact.Contains(uuid))
        {
            _lstNewArtifact.Remove(uuid);
        }
    }
    //role
    List<int> _lstNewAttendant = new List<int>();
    public List<int> lstNewAttendant
    {
        get { return _lstNewAttendant; }
    }
    /// <summary>
    /// The recorded value is returnCode; the uuid argument is not stored for roles.
    /// </summary>
    void _addNewAttendant(int returnCode, string uuid)
    {
        _lstNewAttendant.Add(returnCode);
    }

    List<bsRoleRunData> _lstEvolve = new List<bsRoleRunData>();
    public List<bsRoleRunData> lstEvolve
    {
        get { return _lstEvolve; }
    }

    List<bsRoleRunData> _lstAwake = new List<bsRoleRunData>();
    public List<bsRoleRunData> lstAwake
    {
        get { return _lstAwake; }
    }

    /// <summary>
    /// Only meaningful after CheckAwake has filled _lstAwake.
    /// </summary>
    public bool CheckSpecifiedAwake(bsRoleRunData data)
    {
        if (_lstAwake.Contains(data))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Only meaningful after CheckEvolve has filled _lstEvolve.
    /// </summary>
    public bool CheckSpecifiedEvolve(bsRoleRunData data)
    {
        if (_lstEvolve.Contains(data))
        {
            return true;
        }
        return false;
    }
    List<bsItemData> _lstArtifactSyn = new List<bsItemData>();
    public List<bsItemData> lstArtifactSyn
    {
        get { return _lstArtifactSyn; }
    }

    private NewData()
    {
        // A missing stored ID reads as 0, which takes the mismatch branch unless the current
        // player_id is 0.
        int playerId = LocalDoc.instance.GetInt(LocalDoc.enKey.PlayerID, 0);
        // On a different player the saved lists are not loaded, and the next Close overwrites them
        // with this player's empty lists.
        if (playerId != gameServerLinker.Ins.curPlayerInfo.player_id)
        {
            LocalDoc.instance.SetInt(LocalDoc.enKey.PlayerID, gameServerLinker.Ins.curPlayerInfo.player_id);
        }
        else
        {
            _lstNewRune = LocalDoc.instance.GetStrings(LocalDoc.enKey.Rune);
            _lstNewArtifact = LocalDoc.instance.GetStrings(LocalDoc.enKey.Artifact);
            _lstNewAttendant = LocalDoc.instance.GetInts(LocalDoc.enKey.Attendant);
        }

        // These callbacks are registered once, because the constructor only runs for the single
        // instance.
        gameServerLinker.Ins.addACallBackMsg("do_ModifyPagFuwen", _addNewRune);
        //artifact
        gameServerLinker.Ins.addACallBackMsg("do_ModifyShengqiFuwen", _addNewArtifact);
        gameServerLinker.Ins.addACallBackMsg(gsNetPackItemEventNameCls.s_Do_ModifyRemoveShengqiFuwen, _removeNewArtifact);
        //role
        gameServerLinker.Ins.addACallBackMsg("do_ModifyRoleActivated", _addNewAttendant);
    }

    /// <summary>
    /// 检查不需要评比但随着再时间而变化的数据
    /// </summary>
    public void CheckNewExec()
    {

        //evolve
        CheckEvolve();

        CheckAwake();

        CheckPieces();
    }

    public void CheckNewDataValidation()
    {
        // Walks backwards so RemoveAt does not shift entries that are still to be checked.
        for (int i = _lstNewRune.Count - 1; i >= 0; i--)
        {
            string runeId = _lstNewRune[i];
            bool bIsVlaid = false;
            foreach (bsFuWenRunData rune in gameServerLinker.Ins.curPlayerInfo.myPag.fuWenPagList)
            {
                if (rune.uuid == runeId)
                {
                    bIsVlaid = true;
                    break;
                }
            }
            if (!bIsVlaid)
            {
                _lstNewRune.RemoveAt(i);
            }
        }
        for (int i = _lstNewArtifact.Count - 1; i >= 0; i--)
        {
            string Id = _lstNewArtifact[i];
            bool bIsVlaid = false;
            foreach (bsRoleEquitmentRunData artifact in gameServerLinker.Ins.curPlayerInfo.myPag.equitmentPagList)
            {
                if (artifact.uuid_d == Id)
                {
                    bIsVlaid = true;
                    break;
                }
            }
            if (!bIsVlaid)
            {
                _lstNewArtifact.RemoveAt(i);
            }
        }
    }
    //artifact
    public bool CheckSpecifiedTypeArtifact(int pos)
    {
        // Collects the bag artifacts in slot pos first, then returns true as soon as any of them
        // carries a new marker.
        List<bsRoleEquitmentRunData> lst = new List<bsRoleEquitmentRunData>();
        foreach (bsRoleEquitmentRunData artifact in gameServerLinker.Ins.curPlayerInfo.myPag.equitmentPagList)
        {
            if (artifact.tplData.pos_od == pos)
            {
                lst.Add(artifact);
            }
        }
        foreach (bsRoleEquitmentRunData temp in lst)
        {
            foreach (string uuid in _lstNewArtifact)
            {
                if (uuid == temp.uuid_d)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool CheckSpecifiedArtifactNew(bsRoleEquitmentRunData data)
    {
        foreach (string uuid in _lstNewArtifact)
        {
            if (uuid == data.uuid_d)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each list is written only if non-null, and a single save commits all three.
    /// </summary>
    public void Close()
    {
        if (_lstNewRune != null)
        {
            LocalDoc.instance.SetStrings(LocalDoc.enKey.Rune, _lstNewRune);
        }
        if (_lstNewArtifact != null)
        {
            LocalDoc.instance.SetStrings(LocalDoc.enKey.Artifact, _lstNewArtifact);
        }
        if (_lstNewAttendant != null)
        {
            LocalDoc.instance.SetInts(LocalDoc.enKey.Attendant, _lstNewAttendant);
        }
        LocalDoc.instance.save();
    }
    public void CheckAwake()
    {
        // Rebuilt from scratch on each call. It keeps activated roles below max star whose every
        // required item count for the current star is met.
        _lstAwake.Clear();
        Dictionary<int, int> items = gameServerLinker.Ins.curPlayerInfo.role_item;
        foreach (bsRoleRunData temp in bsTeamMgr.Ins.myTroopTemplet)
        {
            if (!temp.isActivated)
            {
                continue;
            }
            if (temp.star >= temp.maxStar_od)
            {
                continue;
            }
            bool bFlag = true;
            // Refreshes awake_required_od for the role's current star before it is read.
            temp.tplData.FreshCurAwake_required_od(temp.star);
            foreach (bsItemCountData data in temp.tplData.awake_required_od)
            {
                // Example: a requirement of 10 of some item with 12 held passes, and 8 held fails.
                // role_item must contain every required item id for the indexer to succeed.
                if (items[data.item_id] < data.item_count)
                {
                    bFlag = false;
                }
            }
            if (bFlag)
            {
                _lstAwake.Add(temp);
            }
        }
    }
    //update
    public void CheckEvolve()
    {
        _lstEvolve.Clear();
        foreach (bsRoleRunData role in bsTeamMgr.Ins.myTroopTemplet)
        {
            if (!role.isActivated)
            {
                continue;
            }
            // Looks up the evolve step for the role's quality and revlQuality in the star config
            // table.
            starCfg devl = (starCfg)bsConfigDB.Ins.getConfig((int)bsConfigTableId.ci_baby_star);
            EvolveData data = devl.GetEvolveData(role.quality, role.revlQuality);
            // No step, or a step needing zero soul, means the role has no evolve to offer.
            if (data == null || data.need_soul == 0)
            {
                continue;
            }
            int limit_evolve_soul = data.need_soul;
            // Both limits must hold. Example: need_soul 30 and need_coin 1000 with soul 35 and
            // coin 900 leaves the role out.
            if (role.soul >= limit_evolve_soul)
            {
                if (data.need_coin <= gameServerLinker.Ins.curPlayerInfo.coin)
                {
                    if (!_lstEvolve.Contains(role))
                    {
                        _lstEvolve.Add(role);
                    }
                }
            }
        }
    }
    public void CheckPieces()
    {
        // Adds type-14 items whose held count reaches using_param; for example, using_param 10
        // with 12 held is added.
        _lstArtifactSyn.Clear();
        foreach (bsItemData item in bsResourceAndItem.Ins.itemDataTplList)
        {
            if (item.type == 14)
            {
                int count = gameServerLinker.Ins.curPlayerInfo.role_item[item.id];
                // The count > 0 check means an item whose using_param is 0 or less still needs at
                // least one held piece.
                if (count > 0)
                {
                    if (count >= item.using_param)
                    {
                        if (!_lstArtifactSyn.Contains(item))
                        {
                            _lstArtifactSyn.Add(item);
                        }
                    }
                }
            }
        }
    }
    //main ui
    public bool CheckSynthesis()
    {
        // Returns true as soon as one role that is not yet activated holds enough soul to be
        // unlocked.
        foreach (bsRoleRunData temp in bsTeamMgr.Ins.myTroopTemplet)
        {
            if (!temp.isActivated)
            {
                int curSoulCount = temp.soul;
                int needSoulCount = temp.soulToRoleNeedSoulCount();
                if (curSoulCount >= needSoulCount)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public bool CheckSroll()
    {
        // True when the player holds at least one of item 1001; role_item must contain that key.
        if (gameServerLinker.Ins.curPlayerInfo.role_item[1001] > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Checks 1004, then 1003, then 1002, and returns the first id held. Example: holding only 1003
    /// and 1002 returns 1003, and holding none returns 0.
    /// </summary>
    public int CheckStone()
    {
        if (gameServerLinker.Ins.curPlayerInfo.role_item[1004] > 0)
        {
            return 1004;
        }
        if (gameServerLinker.Ins.curPlayerInfo.role_item[1003] > 0)
        {
            return 1003;
        }
        if (gameServerLinker.Ins.curPlayerInfo.role_item[1002] > 0)
        {
            return 1002;
        }
        return 0;
    }
}
