/*
 * Loads three per-quality artifact tables from the config JSON: enchant cost, smelt rules with the
 * item IDs a smelt can yield, and refine material needs. init requires the artifact, smelt and
 * refine arrays and appends one rule per entry to the matching list. Each lookup scans its list,
 * takes the first rule whose quality matches, and returns null when none does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class shengqiCfg : bsBaseConfig
{
    public List<shengqiRule> list_cfg = new List<shengqiRule>();
    public List<bsSmeltRule> listSmeltRule = new List<bsSmeltRule>();//神器熔炼
    public List<bsRefineRule> lstRefineRule = new List<bsRefineRule>();//神器精炼

    public shengqiCfg()
        : base()
    { }

    public override void init()
    {
        IDictionary data = Json.Deserialize(config) as IDictionary;
        
        //神器强化
        List<object> artList = data["artifact"] as List<object>;
        for (int i = 0,length = artList.Count; i < length; i++)
        {
            IDictionary itemdata = artList[i] as IDictionary;
            shengqiRule sqrule = new shengqiRule();
            sqrule.qua                                      = Convert.ToInt32(itemdata["qlt"]);
            sqrule.enchantCost                              = Convert.ToInt32(itemdata["price"]);
            list_cfg.Add(sqrule);
        }

        //神器熔炼
        List<object> smeltList = data["smelt"] as List<object>;
        for (int i = 0; i < smeltList.Count; i++)
        {
            IDictionary iDic = smeltList[i] as IDictionary;
            bsSmeltRule bsSmelt = new bsSmeltRule();
            bsSmelt.qua = Convert.ToInt32(iDic["qlt"]);
            bsSmelt.num = Convert.ToInt32(iDic["num"]);
            bsSmelt.id = Convert.ToInt32(iDic["id"]);
            // The result array is optional; without it nothing is added to itemIdL.
            List<object> resultList = iDic["result"] as List<object>;
            if (resultList != null)
            { 
                for (int j = 0; j < resultList.Count; j++)
                {
                    IDictionary itemDic = resultList[j] as IDictionary;
                    bsSmelt.itemIdL.Add(Convert.ToInt32(itemDic["id"]));
                }
            }
            listSmeltRule.Add(bsSmelt);
        }

        //神器精炼
        List<object> refineList = data["refine"] as List<object>;
        // refine must be present, because foreach over a null list throws.
        foreach (var item in refineList)
        {
            IDictionary iDic = item as IDictionary;
            bsRefineRule bsRefine = new bsRefineRule();
            bsRefine.qua = Convert.ToInt32(iDic["qlt"]);
            bsRefine.id = Convert.ToInt32(iDic["id"]);
            bsRefine.num = Convert.ToInt32(iDic["num"]);
            bsRefine.max = Convert.ToInt32(iDic["max"]);
            lstRefineRule.Add(bsRefine);
        }
    }

    /// <summary>
    /// Builds a new bsItemCountData from the first refine rule of that quality, copying id, num as
    /// item_count, and max. Because each call makes a new object, the caller may change it without
    /// touching the rule. Returns null when no rule matches.
    /// </summary>
    public bsItemCountData GetRefineMaterial(int qua)
    {
        bsItemCountData data = null;
        foreach (var item in lstRefineRule)
        {
            if (item.qua == qua)
            { 
                data = new bsItemCountData();
                data.item_id = item.id;
                data.max = item.max;
                data.item_count = item.num;
                break;
            }
        }
        return data;
    }

    /// <summary>
    /// Returns the stored rule object itself, not a copy.
    /// </summary>
    public bsSmeltRule getSmeltRule(int qua)
    {
        for (int i = 0; i < listSmeltRule.Count; i++)
        {
            bsSmeltRule rule = listSmeltRule[i];
            if (rule.qua == qua)
            { 
                return rule;
            }
        }
        return null;
    }

    public shengqiRule get_rule(int qua)
    {
        for (int i = 0,length = list_cfg.Count; i < length; i++)
        {
            shengqiRule element = list_cfg[i];
            if (element.qua == qua)
            {
                return element;
            }
        }

        return null;
    }
}
