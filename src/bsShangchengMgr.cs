/*
 * Keeps the list of mall entries that can be bought with VIP diamonds, built from the template
 * pool merged with the server's per-entry price and purchase counts. update_vip_buy rebuilds the
 * list from a server reply, and do_shangchengBuyWithDiamond passes a purchase reply on to whatever
 * callback is registered for it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class bsShangchengMgr
{
    /// <summary>
    /// Filled only by update_vip_buy, and emptied at the start of every call to it.
    /// </summary>
    public List<bsShangchengData> shangChengList = new List<bsShangchengData>(0);

    private static bsShangchengMgr _ins = null;

    public static bsShangchengMgr Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new bsShangchengMgr();
                // init runs once, when the instance is first created.
                _ins.init();
            }
            return _ins;
        }
    }
	
	public void init()
	{
        shangChengList.Clear();
	}

    public void clearAll()
    {
        shangChengList.Clear();
    }

    /// <summary>
    /// The reply is ignored and the list stays as it is.
    /// </summary>
    public void update_Shangcheng(object d)
    {
    }

    public void update_vip_buy(object d)
    {
        // The reply is expected to be a dictionary whose "buy" entry is a list of records with id,
        // price, times and limit.
        IDictionary dd = d as IDictionary;
        // The list is emptied before the null check, so a null reply leaves no entries at all.
        shangChengList.Clear();
        if (d != null)
        {
            List<object> returnList = dd["buy"] as List<object>;
            // Maps an entry id to the server's price and counts so that each template can be
            // looked up by its id.
            Dictionary<int, shangchengData_q> shang = new Dictionary<int, shangchengData_q>(0);
            if (returnList != null)
            {
                for (int i = 0; i < returnList.Count;i++)
                {
                    IDictionary dict = returnList[i] as IDictionary;
                    int id = System.Convert.ToInt32(dict["id"]);
                    // The record's times becomes buyTimes and limit becomes buyTimesMax.
                    shangchengData_q shanghcengQ = new shangchengData_q(System.Convert.ToInt32(dict["price"]), System.Convert.ToInt32(dict["times"]), System.Convert.ToInt32(dict["limit"]));
                    // Dictionary.Add throws if the reply lists the same id twice.
                    shang.Add(id,shanghcengQ);
                }
            }

            // The iterated template objects themselves are overwritten and added to the list, so
            // the list and the pool share the same entries.
            foreach (bsShangchengData shangcheng in bsDataTempletPool.Inst.shangchengTplList)
            {
                if(shang.ContainsKey(shangcheng.id))
                {
                    shangcheng.price = shang[shangcheng.id].price;
                    shangcheng.buyTimes = shang[shangcheng.id].buyTimes;
                    shangcheng.buyTimesMax = shang[shangcheng.id].buyTimesMax;
                }
                else
                {
                    // An entry the server did not mention is given its full allowance, for example
                    // buyTimesMax 5 gives buyTimes 5, while its price stays at the template value.
                    shangcheng.buyTimes = shangcheng.buyTimesMax;
                }
                shangChengList.Add(shangcheng);
            }
            shang.Clear();
        }
    }

    /// <summary>
    /// Carries one reply record's values between the parsing loop and the merge loop.
    /// </summary>
    public class shangchengData_q
    {
        public int price;
        public int buyTimes;
        public int buyTimesMax;

        public shangchengData_q(int _price, int _buyTimes, int _buyTimesMax)
        {
            price = _price;
            buyTimes = _buyTimes;
            buyTimesMax = _buyTimesMax;
        }
    }
	// 钻石购买积分商城物品
	public void do_shangchengBuyWithDiamond(int returnCode,IDictionary d,packItem pack)
    {
        // No branch changes any state here; the return code is only passed on to the callback.
        if (returnCode == bsGameDefine.GameServerReturnCode.BuySucceed)
        {
        }
        else if (returnCode == bsGameDefine.GameServerReturnCode.NoEnoughSpace)
        {
            //背包空间不足
        }
        else if (returnCode == bsGameDefine.GameServerReturnCode.overLimit)
        {
            //超过每日限购
             
        }
        else if (returnCode == bsGameDefine.GameServerReturnCode.TemplateIdError)
        {
        }

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_shangchengBuyWithDiamond"))
		{
			packItemCallback cb = gameServerLinker.Ins.netPackItemCallBackList["do_shangchengBuyWithDiamond"];
			// The callback gets the server's code, data and packet unchanged.
			cb(returnCode,d,pack);
		}
	}
}
