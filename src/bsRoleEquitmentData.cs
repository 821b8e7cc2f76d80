/*
 * Describes one equipment template. The raw _d fields and strings are copied or parsed by dbToGDB
 * into the _od fields, four bsFuWenPropEffect objects and a list of GetWay sources decoded from
 * the comma-separated sources string. The static search helpers scan
 * bsDataTempletPool.Inst.shengqiDataTplList by pos_od, qua_od and subclass, so they find nothing
 * useful until dbToGDB has run on the pooled templates. GetRecommendLevel separately maps a role
 * level to a tier from 1 to 5.
 */
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

///<summary>
/// @brief bsRoleEquitmentData.cs .
/// @brief 装备数据。
///</summary>
public class bsRoleEquitmentData
{
    /// <summary>
    /// Raw template values; dbToGDB copies each one into the _od field of the same base name.
    /// </summary>
    public string name_d = string.Empty;
    public int id_d;
    public string icon_d = string.Empty;

    public int sort_d;

    public int pos_d;
    public int qua_d;
    public int level_limit_d;
    public int job_limit_d;
    public int race_limit_d;
    public int getSkill_id_d;
    /// <summary>
    /// Copied into getSkill_id1_od, whose suffix sits in a different place.
    /// </summary>
    public int getSkill_id_d1;
    public int sell_price_d;
    public string description_d = string.Empty;

    public bool is_visible;
    /// <summary>
    /// Raw effect strings, each turned into a bsFuWenPropEffect by dbToGDB.
    /// </summary>
    public string propEffect1_d = string.Empty;
    public string propEffect2_d = string.Empty;
    public string propEffect3_d = string.Empty;
    public string propEffect4_d = string.Empty;
    

    /// <summary>
    /// Values set by dbToGDB; until it runs, these read as empty or zero, and comparisons on pos_od
    /// or qua_od match nothing meaningful.
    /// </summary>
    public string name_od = string.Empty;
    public int id_od;
    public string icon_od = string.Empty;
    public int sort_od;

    public int pos_od;
    public int qua_od;
    public int level_limit_od;
    public int job_limit_od;
    public int race_limit_od;    
    public int getSkill_id_od;
    public int getSkill_id1_od;
    public int sell_price_od;
    public string description_od = string.Empty;

    /// <summary>
    /// Built from propEffect1_d to propEffect4_d on every dbToGDB call.
    /// </summary>
    public bsFuWenPropEffect propEffect1_od;
    public bsFuWenPropEffect propEffect2_od;
    public bsFuWenPropEffect propEffect3_od;
    public bsFuWenPropEffect propEffect4_od;
    
    /// <summary>
    /// Comma-separated numeric source codes; dbToGDB decodes them into sources_od and listGetWay.
    /// </summary>
    public string sources = string.Empty;
    /// <summary>
    /// Null until dbToGDB runs, and replaced with a new list on each call.
    /// </summary>
    public List<GetWay> listGetWay;

    /// <summary>
    /// Matched against recoID by the recommend helpers and compared between templates by
    /// GetRefineData.
    /// </summary>
    public int subclass;  //装备自身流派

    /// <summary>
    /// Parsed source codes in their original order; bCanSynthesised scans it for 20040.
    /// </summary>
    public int[] sources_od;
    
    public int patch_id;

    
    /// <summary>
    /// Starts at 1 and adds one for each threshold reached among 5, 15, 25 and 35. Level 4 gives 1,
    /// level 15 gives 3 and level 40 gives 5. Any level below 5, including zero or a negative
    /// value, gives 1.
    /// </summary>
    public static int GetRecommendLevel(int roleLevel)
    {
        int n = 1;
        if (roleLevel >= 5)
            ++n;
        if (roleLevel >= 15)
            ++n;
        if (roleLevel >= 25)
            ++n;
        if (roleLevel >= 35)
            ++n;
        return n;
    }

    /// <summary>
    /// Returns the first pooled template in pool order that matches. When qua is 1, only pos_od is
    /// checked, so any subclass or quality qualifies. For any other qua, quality, position and
    /// subclass must all be equal. Returns null when nothing matches.
    /// </summary>
    public static bsRoleEquitmentData GetRecommend_2_0(int pos, int recoID, int qua)
    {
        foreach (bsRoleEquitmentData bsData in bsDataTempletPool.Inst.shengqiDataTplList)
        {
            if (qua == 1) //蓝
            {
                if (bsData.pos_od == pos)
                    return bsData;
            }
            else if (qua == bsData.qua_od && bsData.pos_od == pos && bsData.subclass == recoID)
                return bsData;

        }
        return null;

    }

	/// <summary>
	/// Collects every pooled template with the given subclass and position, of any quality, in pool
	/// order; returns an empty list, not null, when none match.
	/// </summary>
	public static List<bsRoleEquitmentData> GetRecommend(int pos, int recoID)
	{
		List<bsRoleEquitmentData> res = new List<bsRoleEquitmentData>();

		foreach(bsRoleEquitmentData bsData in bsDataTempletPool.Inst.shengqiDataTplList)
		{
			if(bsData.subclass == recoID && bsData.pos_od == pos)
			{
				res.Add(bsData);
			}
		}
		return res;
    }

    /// <summary>
    /// Returns the first template in pool order with the same subclass and position and a strictly
    /// higher qua_od. It is the next quality up only if the pool is ordered that way. Returns null
    /// when nothing higher exists.
    /// </summary>
    public bsRoleEquitmentData GetRefineData()
    {
        foreach (bsRoleEquitmentData bs in bsDataTempletPool.Inst.shengqiDataTplList)
        {
            if (bs.subclass == this.subclass && bs.pos_od == this.pos_od && bs.qua_od > this.qua_od)
            {
                return bs;
            }
        }
        return null;
    }

    /// <summary>
    /// True only when sources_od exists and contains code 20040, the same code dbToGDB maps to
    /// e_tower. Before dbToGDB runs, sources_od is null and the result is false.
    /// </summary>
    public bool bCanSynthesised
    {
        get
        {
            if (sources_od == null)
                return false;
            foreach (var item in sources_od)
            {
                if (item == 20040)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// One way of obtaining the item: form names the source, and battleId is non-zero only for
    /// battle sources decoded from codes 10000 to 19999.
    /// </summary>
    public class GetWay
    {
        /// <summary>
        /// Each member is produced by exactly one branch of the switch in dbToGDB, apart from
        /// e_store, which two codes share, and e_battle, which comes from the code range.
        /// </summary>
        public enum eForm
        {
            e_battle,
            e_altarCall,
            e_altarMake,
            e_factory,
            e_factory_fo,
            e_factory_sm,
            e_mine,
            e_store,
            e_store_honor,
            e_store_pre,
            e_activity,
            e_mine_clollect,
            e_tower,
            e_activity_role,
            e_activity_die,
            e_activity_boss,
            e_activity_Gob,
            e_Synthesis,
            e_BattleMap0,
            e_BattleMap1,
            e_BattleMap2,
            e_BattleMap3,
            e_Guild_info,
            e_Guild_pres,
            e_Guild_mess,
            e_pvp_normal,
            e_pvp_season,
            e_attend_info,
            e_attend_awake,
            e_attdnd_evolve,
            e_builetin,
            e_friends,
            e_none,
        }
        public eForm form = eForm.e_none;
        public int battleId = 0;
        /// <summary>
        /// id defaults to 0, which every non-battle source uses.
        /// </summary>
        public GetWay(eForm f, int id = 0)
        {
            form = f;
            battleId = id;
        }
    }

    /// <summary>
    /// Must run before any _od field, effect object, sources_od or listGetWay is read. Each call
    /// overwrites them, so repeated calls give the same result without duplicating GetWay entries.
    /// </summary>
    public void dbToGDB()
    {
        id_od = id_d;
        sort_od = sort_d;
        name_od = name_d;
        pos_od = pos_d;
        qua_od = qua_d;
        level_limit_od = level_limit_d;
        job_limit_od = job_limit_d;
        race_limit_od = race_limit_d;
        getSkill_id_od = getSkill_id_d;
        getSkill_id1_od = getSkill_id_d1;
        sell_price_od = sell_price_d;

        description_od = description_d;
        icon_od = icon_d;

        propEffect1_od = bsFuWenPropEffect.buildPropEffect(propEffect1_d);
        propEffect2_od = bsFuWenPropEffect.buildPropEffect(propEffect2_d);
        propEffect3_od = bsFuWenPropEffect.buildPropEffect(propEffect3_d);
        propEffect4_od = bsFuWenPropEffect.buildPropEffect(propEffect4_d);

        sources_od = bsStrAnsy.strTrans_Dot_Int(sources, ',');
        listGetWay = new List<GetWay>();
        // Codes are decoded in order, so listGetWay follows the order of sources_od except where
        // codes are dropped.
        for (int ij = 0; ij < sources_od.Length; ++ij)
        {
            // Integer division picks the band: 10523 gives main 1 and becomes e_battle with
            // battleId 10523 % 10000 = 523.
            int main = sources_od[ij] / 10000;
            if (main == 1)
            {
                GetWay tmp = new GetWay(GetWay.eForm.e_battle, sources_od[ij] % 10000);
                listGetWay.Add(tmp);
            }
            else
            {
                // Any other code is matched exactly against the cases below; codes with no case
                // add nothing.
                switch (sources_od[ij])
                {
                    case 20000:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_BattleMap0);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20001:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_BattleMap1);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20002:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_BattleMap2);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20003:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_BattleMap3);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20011:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_altarCall);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20012:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_altarMake);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20021:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_factory);
                            listGetWay.Add(tmp);
                        }
                        break;
                    // The factory codes do not follow enum order: 20022 gives e_factory_sm and
                    // 20023 gives e_factory_fo.
                    case 20022:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_factory_sm);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20023:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_factory_fo);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20030:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_mine);
                            listGetWay.Add(tmp);
                        }
                        break;
                    // 20050 and 20051 both produce e_store, so two GetWay entries with the same
                    // form can appear.
                    case 20050:
                    case 20051:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_store);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20052:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_store_honor);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20053:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_store_pre);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20060:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_activity);
                            listGetWay.Add(tmp);
                        }
                        break;
                    // 20040 is also the code that bCanSynthesised checks for.
                    case 20040:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_tower);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20031:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_mine_clollect);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20061:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_activity_role);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20062:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_activity_die);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20063:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_activity_boss);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20064:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_activity_Gob);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20101:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_Synthesis);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20071:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_builetin);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20081:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_Guild_info);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20082:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_Guild_pres);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20083:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_Guild_mess);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20091:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_pvp_normal);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20092:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_pvp_season);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20110:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_friends);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20121:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_attend_info);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20122:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_attend_awake);
                            listGetWay.Add(tmp);
                        }
                        break;
                    case 20123:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_attdnd_evolve);
                            listGetWay.Add(tmp);
                        }
                        break;
                    // 3000 still adds an entry, with form e_none, so it counts in listGetWay even
                    // though it names no source.
                    case 3000:
                        {
                            GetWay tmp = new GetWay(GetWay.eForm.e_none);
                            listGetWay.Add(tmp);
                        }
                        break;
                    // Unlisted codes, such as 20010, are dropped silently, so listGetWay can be
                    // shorter than sources_od.
                    default:
                        break;
                }
            }
        }
    }
}
