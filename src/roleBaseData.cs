/*
 * Holds one role's template row. The _d fields are raw values, many of them comma-separated
 * strings, and dbToGDB parses them into the _od fields, so it must run before any _od value is
 * read. Along the way it picks the awakening materials for star_od, pads icon_od to maxStar_od
 * entries, and gives magic_reduce_od and attackEx_od minimum lengths. FreshCurAwake_required_od
 * repeats the awakening step for another star and replaces awake_required_od's contents.
 */
using System.Collections.Generic;

///<summary>
///@brief bsRoleBaseData.cs .
///@brief 角色基础数据。
///</summary>
public class roleBaseData
{
    public int id_d; //英雄编号,随伴编号
    public int real_id_d;
    public float guardRange_d;
    public float seeRange_d;
    public int quality; //品质，随伴用，英雄读技能
    public int attack_type_d;
    public int shootAttack_d;
    public int career_d;
    public string phyAttack_d = string.Empty;
    public string magcAttack_d = string.Empty;
    public string phyDefense_d = string.Empty;
    public string magicDefense_d = string.Empty;
    public string life_d = string.Empty;
    public string attackSpeed_d = string.Empty;
    public string moveSpeed_d = string.Empty;
    public string attackRange_d = string.Empty;
    public string critProb_d = string.Empty;
    public string critValue_d = string.Empty;
    public string dodgeprob_d = string.Empty;

    public int bodySize;
    public int fbxSize;

	public int walk_speed;
	public int run_speed;

    public string fbxName_d = string.Empty;
    public string name = string.Empty;
    public string icon_d = string.Empty;
    public string music_cfg_d = string.Empty;
    public string description_d = string.Empty;

    public int star_d;
    public int maxStar_d;
    public int upStarNeed_d;

    public int race_d;  //种族ID
    public int attack_magic_prop_d;//伤害类型
    public int role_type_d;//角色类型
    public int hero_type_d;//英雄类型

    public string phydefensestrike_d = string.Empty;//物理防御减少敌方技能CD时间 百分比
    public string magicdefensestrike_d = string.Empty;//魔法防御减少敌方技能CD时间 百分比
    public string cd_skill_reduce_d = string.Empty; //降低受击者CD技能时间 百分比

    public string health_recvpre_d = string.Empty;//生命回复类别
    public string health_rec_d = string.Empty;//生命回复

    public string lifeThief_d = string.Empty;//生命偷取

    public int ai_level_d;

    public float hurtShield_d;
    public string awake_required_d = string.Empty;//觉醒材料

    public string tenacity_d = string.Empty;//五种状态的韧性

    public string magic_reduce_d = string.Empty;

    public string attackEx_d = string.Empty;

    public float healthdefensestrike_d;
    public int healthdefense_d;

    public float crit_reduce_d;

    public string supperX_Idx_d = string.Empty;

    public string cmtStar_d = string.Empty;//指南评分，格式为 55|1，80，100    2，80，100 类别1|扫荡，isfinish；类别2|战斗结果万分比

    /// <summary>
    /// Null until dbToGDB parses recommend into it.
    /// </summary>
    public int[] recommendArtifacts;
    public string recommend = string.Empty;

    /// <summary>
    /// awake_required_od is added to without being cleared here, so calling this again appends the
    /// same materials a second time. FreshCurAwake_required_od clears the list first.
    /// </summary>
    public void dbToGDB()
    {

        id_od = id_d;
        real_id_od = real_id_d;
        attack_type_od = attack_type_d;
        shootAttack_od = shootAttack_d;
        career_od = career_d;
        phyAttack_od = bsStrAnsy.strTrans_Dot_Float(phyAttack_d, ',');
        magcAttack_od = bsStrAnsy.strTrans_Dot_Float(magcAttack_d, ',');
        phyDefense_od = bsStrAnsy.strTrans_Dot_Float(phyDefense_d, ',');
        magicDefense_od = bsStrAnsy.strTrans_Dot_Float(magicDefense_d, ',');
        life_od = bsStrAnsy.strTrans_Dot_Float(life_d, ',');
        attackSpeed_od = bsStrAnsy.strTrans_Dot_Float(attackSpeed_d, ',');
        moveSpeed_od = bsStrAnsy.strTrans_Dot_Float(moveSpeed_d, ',');
        attackRange_od = bsStrAnsy.strTrans_Dot_Float(attackRange_d, ',');
        critProb_od = bsStrAnsy.strTrans_Dot_Float(critProb_d, ',');
        critValue_od = bsStrAnsy.strTrans_Dot_Float(critValue_d, ',');
        dodgeprob_od = bsStrAnsy.strTrans_Dot_Float(dodgeprob_d, ',');
        attackRange_od = bsStrAnsy.strTrans_Dot_Float(attackRange_d, ',');
        guardRange_od = guardRange_d;
        seeRange_od = seeRange_d;
        star_od = star_d;
        maxStar_od = maxStar_d;
        upStarNeed_od = upStarNeed_d;
        race_od = race_d;
        attack_magic_prop_od = attack_magic_prop_d;
        role_type_od = role_type_d;
        hero_type_od = hero_type_d;
        music_cfg_od = music_cfg_d;
        description_od = description_d;
        ai_level_od = ai_level_d;
        // float.Parse with InvariantCulture expects '.' as the decimal point and throws on empty
        // or non-numeric text. These three fields and lifeThief_d must each hold a single number.
        phydefensestrike_od = float.Parse(phydefensestrike_d, System.Globalization.CultureInfo.InvariantCulture);
        magicdefensestrike_od = float.Parse(magicdefensestrike_d, System.Globalization.CultureInfo.InvariantCulture);
        cd_skill_reduce_od = float.Parse(cd_skill_reduce_d, System.Globalization.CultureInfo.InvariantCulture);
        // Only the first element of each parsed list is kept; any further values are ignored.
        health_recvpre_od = bsStrAnsy.strTrans_Dot_Int(health_recvpre_d, ',')[0];
        health_rec_od = bsStrAnsy.strTrans_Dot_Float(health_rec_d, ',')[0];
        lifeThief_od = float.Parse(lifeThief_d, System.Globalization.CultureInfo.InvariantCulture);
        hurtShield_od = hurtShield_d;

        // awake_required_d holds one ';'-separated group per star, and each group is a ',' list of
        // 'a|b' integer pairs.
        awake_required_stars_od = bsStrAnsy.strTrans_Dot_String(awake_required_d, ';');//寻找对应星级的数据		
        string[] tmpARSOd = null;
        // Uses group star_od-1 while more groups exist than star_od, and the last group otherwise.
        // With 5 groups, star 3 reads index 2, while stars 5 and 7 both read index 4. A star_od of
        // 0 with at least one group reaches index -1 and throws.
        if (awake_required_stars_od.Length > star_od)
        {
            tmpARSOd = bsStrAnsy.strTrans_Dot_String(awake_required_stars_od[star_od-1], ',');
        }
        else
        {            
            tmpARSOd = bsStrAnsy.strTrans_Dot_String(awake_required_stars_od[awake_required_stars_od.Length - 1], ',');
        }
        
        foreach (string s in tmpARSOd)
        {
            int[] temp = bsStrAnsy.strTrans_Dot_Int(s, '|');
            // Pairs that do not parse to exactly two integers are skipped; "1001|3" becomes new
            // bsItemCountData(1001, 3).
            if (temp.Length == 2)
            {
                bsItemCountData r = new bsItemCountData(temp[0], temp[1]);//idx 1-4 材料，5-8 材料需求的数量
                awake_required_od.Add(r);
            }
        }

        tenacity_od = bsStrAnsy.strTrans_Dot_Int(tenacity_d, ',');
        magic_reduce_od = bsStrAnsy.strTrans_Dot_Int(magic_reduce_d, ',');
        attackEx_od = bsStrAnsy.strTrans_Dot_Float(attackEx_d, ',');

        healthdefensestrike_od = healthdefensestrike_d;
        healthdefense_od = healthdefense_d;

        crit_reduce_od = crit_reduce_d;

        supperX_Idx_od = bsStrAnsy.strTrans_Dot_Int(supperX_Idx_d, ',');

        name_od = name;
        // Clamped to at least 1, which the icon padding below relies on to create at least one
        // slot.
        if (maxStar_od < 1)
            maxStar_od = 1;

        // (char)124 is '|'. cmtStar_d is split into '|' groups, and each group is then split on
        // ','.
        string[] tmp = bsStrAnsy.strTrans_Dot_String(cmtStar_d, (char)124);
        cmtStar_od = new string[tmp.Length][];
        for (int i = 0; i < tmp.Length; ++i)
        {
            cmtStar_od[i] = bsStrAnsy.strTrans_Dot_String(tmp[i], ',');
        }

        // icon_od is padded to maxStar_od entries by repeating its last icon: with maxStar_od 5
        // and icons a,b it becomes a,b,b,b,b. A null result becomes maxStar_od empty strings, and
        // a longer list is kept as it is.
        icon_od = bsStrAnsy.strTrans_Dot_String(icon_d, ',');

        //补充到最大星级
        if (icon_od == null || icon_od.Length < maxStar_od)
        {
            if (icon_od == null)
            {
                icon_od = new string[maxStar_od];
                for (int i = 0; i < icon_od.Length; ++i)
                {
                    icon_od[i] = string.Empty;
                }
            }
            else
            {
                string[] tmpicon_od = new string[maxStar_od];
                for (int i = 0; i < tmpicon_od.Length; ++i)
                {
                    if (i < icon_od.Length)
                    {
                        tmpicon_od[i] = icon_od[i];
                    }
                    else
                    {
                        tmpicon_od[i] = icon_od[icon_od.Length - 1];
                    }
                }
                icon_od = tmpicon_od;
            }
        }

        fbxName_od = bsStrAnsy.strTrans_Dot_String(fbxName_d, ',');
        // An array shorter than the required size is replaced by a zero-filled one, which discards
        // any values already parsed. magic_reduce_od therefore ends with at least 6 entries and
        // attackEx_od with at least 9.
        if (magic_reduce_od == null || magic_reduce_od.Length < 6)
        {
            magic_reduce_od = new int[6];
        }
        if (attackEx_od == null || attackEx_od.Length < 9)
            attackEx_od = new float[9];


        recommendArtifacts = bsStrAnsy.strTrans_Dot_Int(recommend, ',');
}

    /// <summary>
    /// Rebuilds awake_required_od for the given star with the same group choice as dbToGDB, leaving
    /// star_od unchanged. A star of 0 reaches index -1 as well.
    /// </summary>
    public void FreshCurAwake_required_od(int star)
    {
        awake_required_od.Clear();
        awake_required_stars_od = bsStrAnsy.strTrans_Dot_String(awake_required_d, ';');//寻找对应星级的数据	
        string[] tmpARSOd = null;
        if (awake_required_stars_od.Length > star)
        {
            tmpARSOd = bsStrAnsy.strTrans_Dot_String(awake_required_stars_od[star - 1], ',');
        }
        else
        {
            tmpARSOd = bsStrAnsy.strTrans_Dot_String(awake_required_stars_od[awake_required_stars_od.Length - 1], ',');
        }

        foreach (string s in tmpARSOd)
        {
            int[] temp = bsStrAnsy.strTrans_Dot_Int(s, '|');
            if (temp.Length == 2)
            {
                bsItemCountData r = new bsItemCountData(temp[0], temp[1]);//idx 1-4 材料，5-8 材料需求的数量
                awake_required_od.Add(r);
            }
        }        
    }

    /// <summary>
    /// The fields below are set only by dbToGDB and read as defaults before it runs.
    /// </summary>
    public int id_od; //英雄编号,随伴编号
    public int real_id_od;
    
    public int attack_type_od;
    public int shootAttack_od;
    public int career_od; // 改成1 2 3 4 5 
    /// <summary>
    /// One float for each comma-separated value in the matching _d string.
    /// </summary>
    public float[] phyAttack_od;
    public float[] magcAttack_od;
    public float[] phyDefense_od;
    public float[] magicDefense_od;
    public float[] life_od;
    public float[] attackSpeed_od;
    public float[] moveSpeed_od;
    public float[] attackRange_od;
    public float[] critProb_od;
    public float[] critValue_od;
    public float[] dodgeprob_od;
    public float guardRange_od;
    public float seeRange_od;
    /// <summary>
    /// One entry for each comma-separated name in fbxName_d.
    /// </summary>
    public string[] fbxName_od;

    public string name_od = string.Empty;
    public int star_od;
    public int maxStar_od;
    public int upStarNeed_od;
    public int race_od;  //种族ID
    public int attack_magic_prop_od;//伤害类型
    public int role_type_od;//角色类型
    public int hero_type_od;//英雄类型

    /// <summary>
    /// After dbToGDB, holds at least maxStar_od entries.
    /// </summary>
    public string[] icon_od;
    public string music_cfg_od = string.Empty;
    public string description_od = string.Empty;

    public int ai_level_od;

    public float phydefensestrike_od;//物理防御减少敌方技能CD时间 百分比
    public float magicdefensestrike_od;//魔法防御减少敌方技能CD时间 百分比
    public float cd_skill_reduce_od; //降低受击者CD技能时间 百分比

    public int health_recvpre_od;//生命回复类别
    public float health_rec_od;//生命回复

    public float lifeThief_od;//生命偷取

    public float hurtShield_od;

    /// <summary>
    /// Reparsed from awake_required_d by both dbToGDB and FreshCurAwake_required_od.
    /// </summary>
    public string[] awake_required_stars_od;//觉醒材料星级的数列
    public List<bsItemCountData> awake_required_od = new List<bsItemCountData>();//idx 1-4 材料，5-8 材料需求的数量

    public int[] tenacity_od;//五种状态的韧性

    public int[] magic_reduce_od;

    public float[] attackEx_od;

    public float healthdefensestrike_od;//生命百分比防御减少目标技能CD百分比
    public int healthdefense_od;

    public float crit_reduce_od;

    public int[] supperX_Idx_od; //编号

    /// <summary>
    /// One row for each '|' group of cmtStar_d, each row holding that group's ',' parts.
    /// </summary>
    public string[][] cmtStar_od;//指南评分，格式为 55|1，80，100    2，80，100 类别1|扫荡，isfinish；类别2|战斗结果万分比
}
