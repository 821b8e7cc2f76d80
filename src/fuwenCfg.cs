/*
 * Loads per-quality rune rules from the rune array, which must be present: sale price, feed
 * experience, a conversion factor, a level cap, and per-level experience and coin-per-experience
 * tables. init appends one rule per entry, and get_rule returns the first rule whose quality
 * matches, or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;


public class fuwenRule
{
    public int qua;
    public int saleGold;
    public int byFoodExp;
    public int maxFuwenLv;
    public float byFoodExpTran;
    public int[] lvUpExp;
    public int[] lvUpNeedGoldInOneExp;
}

public class fuwenCfg : bsBaseConfig
{
    public List<fuwenRule> list_cfg = new List<fuwenRule>();

    public fuwenCfg()
        : base()
    { }

    public override void init()
    {
        IDictionary data = Json.Deserialize(config) as IDictionary;

        List<object> prodList = data["rune"] as List<object>;
        for (int i = 0,length = prodList.Count; i < length; ++i)
        {
            IDictionary itemdata = prodList[i] as IDictionary;
            fuwenRule rule  = new fuwenRule();
            rule.qua        = Convert.ToInt32(itemdata["qlt"]);
            rule.saleGold   = Convert.ToInt32(itemdata["price"]);
            rule.byFoodExp  = Convert.ToInt32(itemdata["exp"]);
            rule.maxFuwenLv = Convert.ToInt32(itemdata["maxLevel"]);
            // Invariant culture makes a textual value such as 0.5 parse the same on any device
            // locale.
            rule.byFoodExpTran  = Convert.ToSingle(itemdata["tran"], System.Globalization.CultureInfo.InvariantCulture);
            // A cap of 0 or less leaves both tables null, so callers must null-check them.
            // Otherwise levelUp needs at least maxLevel entries, and any extra ones are ignored.
            if (rule.maxFuwenLv > 0)
            {
                List<object> ll = itemdata["levelUp"] as List<object>;
                rule.lvUpExp = new int[rule.maxFuwenLv];
                rule.lvUpNeedGoldInOneExp = new int[rule.maxFuwenLv];
                for (int j = 0; j < rule.maxFuwenLv; j++)
                {
                    var dd          = ll[j] as IDictionary;
                    rule.lvUpExp[j] = Convert.ToInt32(dd["levelExp"]);
                    rule.lvUpNeedGoldInOneExp[j]    = Convert.ToInt32(dd["levelCoin"]);
                    // Turns total level coin into coin per experience point by integer division:
                    // levelCoin 250 and levelExp 100 give 2, losing the remaining 50. A levelExp
                    // below 1 gives 0 instead of dividing by zero.
                    rule.lvUpNeedGoldInOneExp[j]    = rule.lvUpExp[j] < 1 ? 0 : rule.lvUpNeedGoldInOneExp[j] / rule.lvUpExp[j];
                }
            }
            else
            {
                rule.lvUpExp                = null;
                rule.lvUpNeedGoldInOneExp   = null;
            }

            list_cfg.Add(rule);
        }
    }

    public fuwenRule get_rule(int qua)
    {
        for (int i = 0,length = list_cfg.Count; i < length; i++)
        {
            fuwenRule element = list_cfg[i];
            if (element.qua == qua)
                return element;
        }

        return null;
    }




}
