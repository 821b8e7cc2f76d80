/*
 * Turns a skill template into a runtime skill record. bsIdBuildingMan.getSkillDataTpl finds the
 * template, and runThisData copies its scalar fields and arrays into this object. It also parses
 * the string-encoded fields: AI parameter groups, effect ids with an optional chance, three scaled
 * tiers of range parameters, and target-kind conditions. createSkillRunData sets level and quality
 * before calling runThisData, because effect creation reads both. Begin and End effects are also
 * appended, in that order, to skillEffectTolId_od. Range types and parameters are then paired with
 * those effects by index, so the three counts have to match.
 */
using System.Collections.Generic;

public class bsSkillRunData
{
    /// <summary>
    /// createSkillRunData builds this from the template id plus "SR", so template 1001 gives
    /// "1001SR".
    /// </summary>
    public string workID_s = string.Empty;//工作ID，角色一个对象，临时帆布图就有一个ID，数据表ID不是唯一的
    
    public int id_od;       //数据表记录ID
    /// <summary>
    /// Set only by createSkillRunData, as the template name, an underscore and the role name.
    /// </summary>
    public string showName = string.Empty;    //中文名称，角色是已经带上了角色名

    /// <summary>
    /// Must be set before runThisData runs, because each SkillEffectRunData is created with the
    /// current level and quality.
    /// </summary>
    public int level = 1;                   // -- 技能等级
    public int quality = 1;                 // -- 技能品质
    public bool isOpen = true;              // -- 技能开启状态
    public SkillType skillType_od; //技能类型
    public skillColdType skillColdType = skillColdType.Triggered; //技能冷却方式
    public spellType skillSpellType_od; //技能释放类型
    public skillTargetType skillLeagueType_od; //技能联动
    public string icon_od= string.Empty;                    //技能图标
    public string describe_od= string.Empty;                    //技能描叙

    public float coldTime_od;                 //技能冷却时间
    //使用的声音配置（string类型)
    public List<string> music_cfg_od = new List<string>(0);
    public float skillSpellDist_od;           // 技能释放距离
    public bool isAutoSpellSkill_od;                     //自动释放技能
    public List<int> skillSpellClearBuff_od = new List<int>(0); //清除的buff

    /// <summary>
    /// Each inner list is one parameter group; runThisData decides how a template string is split
    /// into groups.
    /// </summary>
    public List<List<string>> ai_param_od = new List<List<string>>(0);//技能AI参数
    public string skillLogicClassName_od = string.Empty;   // 技能逻辑类名
    //区域持续效果列表
    public List<int> area_buff_id_od = new List<int>(0);
    public List<SkillEffectRunData> skillEffectBeginId_od = new List<SkillEffectRunData>(0); // -- 释放到目标行为特效 格式：{“行为类型+几率(若无几率则为100):行为类型+几率(若无几率则为100)”}
    public List<SkillEffectRunData> skillEffectEndId_od = new List<SkillEffectRunData>(0); // -- 释放到目标行为特效ID
    /// <summary>
    /// Holds every Begin entry followed by every End entry. Position i in this list is paired with
    /// position i of the range type and range parameter lists.
    /// </summary>
    public List<SkillEffectRunData> skillEffectTolId_od = new List<SkillEffectRunData>(0); // -- 释放到目标行为特效ID（合起来的）
    public List<int> skillEffectRangeType_od = new List<int>(0); // -- 技能作用范围类型
    /// <summary>
    /// The outer index is one range entry, the middle index is one of three tiers (0 to 2), and the
    /// inner list holds that tier's scaled values.
    /// </summary>
    public List<List<List<float>>> skillEffectRangeParam_od = new List<List<List<float>>> (0); // -- 技能作用范围参数 
    public bool bAwake = false; //觉醒技能标志
    //技能需要满足的敌人条件
    public List<bsSkillTargetKind> lSkillTargeKinds = new List<bsSkillTargetKind>(0);


    /// <summary>
    /// Stays null after runThisData when no template exists for the id, and createSkillRunData then
    /// returns null.
    /// </summary>
    public bsSkillData tplData;



    //返回此list列表中的觉醒技能
    public static bsSkillRunData GetAwakeSkill(List<bsSkillRunData> lstData)
    {
        // Returns the first entry in list order whose bAwake is set, or null when none has it.
        foreach (var item in lstData)
        {
            if (item.bAwake)
                return item;
        }
        return null;
    }

    //扫描id
    public void runThisData(int id)
    {
        // The list fields below are only appended to and never cleared, so a second call on the
        // same object adds a second copy of each entry.
        tplData = bsIdBuildingMan.getSkillDataTpl(id);
        if (tplData == null)
        {
            // With no template, every field keeps its default value.
            return;
        }
        this.id_od = tplData.id_od;

        this.isAutoSpellSkill_od = tplData.isAutoSpellSkill_od;
        this.icon_od = tplData.icon_od;
        this.describe_od = tplData.describe_od;
        this.skillLogicClassName_od = tplData.skillLogicClassName_od;
        // The template holds plain integers, and these casts turn them into the enum fields.
        this.skillType_od = (SkillType)tplData.skillType_od;
        this.skillSpellType_od = (spellType)tplData.skillSpellType_od;
        this.skillLeagueType_od = (skillTargetType)tplData.skillLeagueType_od;
        this.coldTime_od = tplData.coldTime_od;
        this.skillSpellDist_od = tplData.skillSpellDist_od;
        this.skillColdType = (skillColdType)tplData.coldType;

        //各音效数据
        for (int i = 0; i < tplData.music_cfg_od.Length; i++)
        {
            this.music_cfg_od.Add(tplData.music_cfg_od[i]);

        }

        //技能需要释放需要清除的buff 格式: {}
        for (int i = 0; i < tplData.skillSpellClearBuff_od.Length; i++)
        {
            this.skillSpellClearBuff_od.Add(tplData.skillSpellClearBuff_od[i]);
        }

        //ai_param
        //AI参数 格式::(List) {"|"}
        if (tplData.ai_param_od != null)
        {
            for (int i = 0; i < tplData.ai_param_od.Length; ++i)
            {
                // The '&' check comes first, so a value containing both separators becomes one
                // group split on '&'. A value with only '|' gives one single-item group per piece.
                // A value with neither separator becomes one single-item group.
                if (tplData.ai_param_od[i].IndexOf("&") != -1)
                {
                    List<string> temp = new List<string>();
                    temp.AddRange(bsStrAnsy.strTrans_Dot_String(tplData.ai_param_od[i], '&'));
                    ai_param_od.Add(temp);
                }
                else if (tplData.ai_param_od[i].IndexOf("|") != -1)
                {
                    string[] temp = bsStrAnsy.strTrans_Dot_String(tplData.ai_param_od[i], '|');
                    for (int j = 0; j < temp.Length; j++)
                    {
                        List<string> temp2 = new List<string>();
                        temp2.Add(temp[j]);
                        ai_param_od.Add(temp2);
                    }
                }
                else
                {
                    List<string> temp = new List<string>();
                    temp.Add(tplData.ai_param_od[i]);
                    ai_param_od.Add(temp);
                }
            }
        }
        for (int i = 0; i < tplData.area_buff_id_od.Length; i++)
        {
            this.area_buff_id_od.Add(tplData.area_buff_id_od[i]);
        }
        //释放到目标行为特效 格式：""+行为类型+几率(若无几率则为100):行为类型+几率(若无几率则为100)"
        for (int i = 0; i < tplData.skillEffectBeginId_od.Length; i++)
        {
            // With two numbers the second is the effect id and the first goes into the last
            // argument. "50:1234" becomes create(1234, …, 50), while "1234" alone becomes
            // create(1234, …, 100).
            int[] subarray = bsStrAnsy.strTrans_Dot_Int(tplData.skillEffectBeginId_od[i], ':');
            SkillEffectRunData tempdata = null;
            if (subarray.Length > 1)
            {
                tempdata = SkillEffectRunData.createSkillEffectRunData(subarray[1], level, quality, tplData.name_od, subarray[0]);
            }
            else {
                tempdata = SkillEffectRunData.createSkillEffectRunData(subarray[0], level, quality, tplData.name_od, 100);
            }
            // A null result is skipped, so the Tol list can end up shorter than the range lists;
            // the count check below then logs the mismatch.
            if (tempdata != null)
            {
                this.skillEffectBeginId_od.Add(tempdata);
                this.skillEffectTolId_od.Add(tempdata);
            }
        }

        //释放到目标行为特效 格式：""+行为类型+几率(若无几率则为100):行为类型+几率(若无几率则为100)"
        for (int i = 0; i < tplData.skillEffectEndId_od.Length; i++)
        {
            int[] subarray = bsStrAnsy.strTrans_Dot_Int(tplData.skillEffectEndId_od[i], ':');
            SkillEffectRunData tempdata=null;
            if (subarray.Length > 1)
            {
               tempdata = SkillEffectRunData.createSkillEffectRunData(subarray[1], level, quality, tplData.name_od, subarray[0]);
            }
            else {
                 tempdata = SkillEffectRunData.createSkillEffectRunData(subarray[0], level, quality, tplData.name_od, 100);
            }
            if (tempdata != null)
            {
                this.skillEffectEndId_od.Add(tempdata);
                this.skillEffectTolId_od.Add(tempdata);
            }
        }

        //技能作用范围类型
        for (int i = 0; i < tplData.skillEffectRangeType_od.Length; i++)
        {
            this.skillEffectRangeType_od.Add(tplData.skillEffectRangeType_od[i]);
        }

        //技能作用范围参数 格式：“等级1参数,等级2参数,等级现实参数&...”
        for (int i = 0; i < tplData.skillEffectRangeParam_od.Length; i++)
        {
            try
            {
                float[] subarout = bsStrAnsy.strTrans_Dot_Float(tplData.skillEffectRangeParam_od[i], ',');
                List<List<float>> tempList = new List<List<float>>();
                // tempList is added before it is filled, so the parameter count grows by one even
                // if an exception is thrown afterwards.
                this.skillEffectRangeParam_od.Add(tempList);
                for (int j = 0; j < 3; j++)
                {
                    List<float> subList = new List<float>();
                    tempList.Add(subList);
                    // The last value is a growth percent for each tier, and the earlier values are
                    // scaled by (1 + percent·tier/100). For "10,20,5" the tiers are [10,20],
                    // [10.5,21] and [11,22].
                    float factor = subarout[subarout.Length - 1] * j * 0.01f;
                    for (int k = 0; k < subarout.Length - 1; k++)
                        subList.Add(subarout[k] * (1 + factor));
                }
            }
            catch (System.Exception)
            {
                // 每个技能配置的参数列个数都一样
                Debuger.LogError("数据库配置有问题！" );
            }
        }

        //如果技能配置有问题
        if (skillEffectTolId_od.Count !=0 && skillEffectTolId_od.Count != skillEffectRangeType_od.Count || skillEffectRangeType_od.Count != skillEffectRangeParam_od.Count)
        {
            Debuger.LogError("技能效果范围参数不匹配！技能ID：" + tplData.id_od);
        }
        //如果技能配了效果
        else if (skillEffectTolId_od.Count != 0)
        {
            // Copies the range type and parameter set at each index onto the effect at the same
            // index in the Tol list.
            for (int i = 0; i < skillEffectRangeType_od.Count; i++)
            {
                skillEffectTolId_od[i].m_iRangeType = skillEffectRangeType_od[i];
                skillEffectTolId_od[i].mRangeParamList = skillEffectRangeParam_od[i];
            }
        }


        //可施放市条件
        if (tplData.skillTargeKinds != "0")
        {
            string[] substr = bsStrAnsy.strTrans_Dot_String(tplData.skillTargeKinds, '|');
            for (int i = 0; i < substr.Length; ++i)
            {
                bsSkillTargetKind kindData = new bsSkillTargetKind();

                string[] substr2 = bsStrAnsy.strTrans_Dot_String(substr[i], '&');
                for (int j = 0; j < substr2.Length; ++j)
                {
                    string[] substr3 = bsStrAnsy.strTrans_Dot_String(substr2[j], ',');
                    // A pair without exactly two parts is only logged; the rest of the group is
                    // still processed.
                    if (substr3.Length == 2)
                    {
                        int type = int.Parse(substr3[0]);
                        int targetType = int.Parse(substr3[1]);
                        switch (type)
                        {
                            case 1:
                                kindData.m_talentType = (TalentType)(targetType);
                                break;
                            case 2:
                                kindData.m_raceType = (RaceType)(targetType);
                                break;
                            case 3:
                                kindData.m_attackType = (AttackType)(targetType);
                                break;
                            case 4:
                                kindData.m_careerType =(CareerType)( targetType);
                                break;
                            default:
                                Debuger.LogError(string.Format("技能目标种类配置错误1,skillID = {0}", id_od));
                                break;
                        }
                    }
                    else
                    {
                        Debuger.LogError(string.Format("技能目标种类配置错误2,skillID = {0}", id_od));
                    }
                }
                // One kind is added for each '|' group, even when every pair in that group failed.
                lSkillTargeKinds.Add(kindData);
            }
        }
    }

    public static bsSkillRunData createSkillRunData(int tpl_id, int level, int quality, string roleName)
    {
        // Template ids below 1 are rejected before anything is created.
        if (tpl_id < 1)
            return null;

        bsSkillRunData skilldata = new bsSkillRunData();
        skilldata.workID_s = tpl_id + "SR";
        skilldata.level = level;
        skilldata.quality = quality;

        // level and quality must already be set here, since runThisData passes them to every
        // effect it creates.
        skilldata.runThisData(tpl_id);
        if (skilldata.tplData != null)
        {
            skilldata.showName = skilldata.tplData.name + "_" + roleName;
        }
        else
        {
            return null;
        }
        return skilldata;
    }
}
