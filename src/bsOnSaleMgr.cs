/*
 * Keeps the on-sale offers the server reports and picks one to show. sys_update_OnSaleDta rebuilds
 * the list from server data, joining each entry with its configuration and parsing its reward.
 * SetonSaleListTime expires one offer locally. netOnSaleDta sorts by configuration id and returns
 * the first unbought, unexpired offer, trying offers gated by player level first. All access goes
 * through the lazily created Ins singleton.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class bsOnSaleMgr
{
    static bsOnSaleMgr _ins = null;
    /// <summary>
    /// Created and initialised on first access.
    /// </summary>
    public static bsOnSaleMgr Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new bsOnSaleMgr();
                _ins.init();
            }
            return _ins;
        }
    }
    #region field

    public List<bsOnSaleRunData> onSaleList = new List<bsOnSaleRunData>(0);
    #endregion

    #region predef func

    public void init()
    {
        onSaleList.Clear();
    }

    public void clearAll()
    {
        onSaleList.Clear();
    }


    public void sys_update_OnSaleDta(object netData)
    {
        List<object> onSaleListData = netData as List<object>;

        // The list is cleared before the null check, so null or non-list data leaves it empty.
        onSaleList.Clear();
        if (onSaleListData != null)
        {
            for (int i = 0; i < onSaleListData.Count; ++i)
            {
                IDictionary obj = onSaleListData[i] as IDictionary;
                int id = Convert.ToInt32(obj["id"]);
                bsOnSaleData configData = bsIdBuildingMan.getOnSaleTplList(id);
                // Server entries whose id has no configuration are dropped.
                if(configData == null)
                {
                    continue;
                }

                bsOnSaleRunData netData1 = new bsOnSaleRunData();
                netData1._id = id;
                netData1.endTime = Convert.ToInt32(obj["invalidTime"]);
                netData1.status = Convert.ToInt32(obj["status"]);
                netData1._data = configData;
                if (netData1._data != null)
                {
                    netData1._data.solveReardData();
                }
                
                onSaleList.Add(netData1);
            }
        }
    }

    public void SetonSaleListTime(int id)
    {
        for( int i = 0; i < Ins.onSaleList.Count; ++i)
        {
            // Only the first unbought entry whose configuration id matches is changed. Setting
            // endTime to 0 makes netOnSaleDta treat it as expired.
            if(Ins.onSaleList[i].status == 0 && Ins.onSaleList[i]._data.id == id)
            {
                Ins.onSaleList[i].endTime = 0;
                break;
            }
        }
    }

    public bsOnSaleRunData netOnSaleDta()
    {
        bsOnSaleRunData newOnSaleData = null;
        Ins.onSaleList.Sort(compareList);
        for (int i = 0; i < Ins.onSaleList.Count; i++)
        {
            // First pass covers open_type 2 offers, which need player level at least open_param.
            // Example: with ids 3 (type 1) and 5 (type 2, open_param 30) and a level 20 player,
            // this pass finds nothing and the next returns id 3.
            if (Ins.onSaleList[i]._data.open_type == 2 && Ins.onSaleList[i]._data.open_param <= gameServerLinker.Ins.curPlayerInfo.level
                && Ins.onSaleList[i].status == 0 && Ins.onSaleList[i].endTime > CurrentTime.instance.NowSeconds)
            {
                newOnSaleData = Ins.onSaleList[i];
                break;
            }
        }

        if (newOnSaleData == null)
        {
            for (int i = 0; i < Ins.onSaleList.Count; i++)
            {
                // The second pass skips open_type 2 entries entirely, so a gated offer the player
                // has not reached is never returned.
                if (Ins.onSaleList[i]._data.open_type != 2  &&
                    Ins.onSaleList[i].status == 0 && Ins.onSaleList[i].endTime > CurrentTime.instance.NowSeconds)
                {
                    newOnSaleData = Ins.onSaleList[i];
                    break;
                }
            }
        }
        return newOnSaleData;
    }

    public int compareList(bsOnSaleRunData left, bsOnSaleRunData right)
    {
        // Orders ascending by configuration id.
        if (left._data.id > right._data.id)
            return 1;
        else if (left._data.id < right._data.id)
            return -1;
        return 0;
    }

    #endregion
}
