/*
 * Defines the skill-related data holders: trait entries, skill entries and the set of target kinds
 * a skill can aim at. A bsSkillData is filled with raw text and number fields from the database,
 * and dbToGDB then copies and parses those fields into the _od fields that are used at run time.
 * Many raw fields are delimited lists that become int or string arrays, and an icon value of "0"
 * becomes null. bsSkillTargetKind starts with every kind set to None.
 */
using UnityEngine;

/// <summary>
/// 技能种类特性数据结构
/// </summary>
public class bsSkillTraitData
{
	public int id_d;		// 技能种类特性ID
	public string name_d = string.Empty;	// 名称
	/// <summary>
	/// Only values 1 and 2 are described for this field.
	/// </summary>
	public int type_d;		// 特性类型，1：技能节点特性 2：额外加成特性
	public int trait_type_d;// 特性类型 1：增加节点上可以升级的最大等级
	public string description_d = string.Empty;	// 说明
	public int param_d;		// 特性参数
    public string icon;    // 特性图标
};

/// <summary>
/// One skill, held both as raw database fields and as the parsed _od copies made by dbToGDB.
/// </summary>
public class bsSkillData
{
    /// <summary>
    /// db 加载数据
    /// </summary>
    public int id;
    /// <summary>
    /// skillType, skillSpellType and skillLeagueType are copied as they are into their _od fields.
    /// </summary>
    public int skillType;
    public int skillSpellType; // playSkillAIInterval 类型
    public int skillLeagueType;
    public bool isAutoSpellSkill;
    public string name=string.Empty;
    public string icon=string.Empty;
    public string skillSpellClearBuff = string.Empty;
    public string skill_describe;
    public string describe = string.Empty;
    public string ai_param = string.Empty;
    public string area_buff_id = string.Empty;
    public string music_cfg = string.Empty;
    public float coldTime;
    public float skillSpellDist;
    public string skillEffectRangeType = string.Empty;
    public string skillEffectRangeParam = string.Empty;
    public string skillEffectBeginId = string.Empty;
    public string skillEffectEndId = string.Empty;
    public int chargeNum;
    public string skillLogicClassName = string.Empty;
    public string customParam; // skill_data_custom_param
    /// <summary>
    /// skillChangeTargetType, guideOrChargeTime, skillTargeKinds and coldType have no _od copy and
    /// are read only from the raw fields.
    /// </summary>
    public int skillChangeTargetType;
    public float guideOrChargeTime;
    public string skillTargeKinds;
    public string skillHurtPropIcon = string.Empty;
    /// <summary>
    /// 冷却时间：1被加入到蓝买中2 被分装到属性面板中
    /// </summary>
    public int coldType=2;

    /// <summary>
    /// gdb 运行时数据
    /// </summary>
    public bool isAutoSpellSkill_od;
    /// <summary>
    /// The _od fields stay at their defaults, with null arrays, until dbToGDB runs.
    /// </summary>
    public int id_od;
    public int skillType_od;
    public int skillSpellType_od;
    public int skillLeagueType_od;
    public string name_od=string.Empty;
    public string icon_od=string.Empty;
    /// <summary>
    /// skillSpellClearBuff, area_buff_id and skillEffectRangeType become int arrays.
    /// </summary>
    public int[] skillSpellClearBuff_od;
    public string describe_od=string.Empty;
    public string skill_describe_od;
    /// <summary>
    /// ai_param is the only field split on ';'.
    /// </summary>
    public string[] ai_param_od;
    public int[] area_buff_id_od;
    public string[] music_cfg_od;
    public float coldTime_od;
    public float skillSpellDist_od;
    public int[] skillEffectRangeType_od;
    public string[] skillEffectRangeParam_od;
    public string[] skillEffectBeginId_od;
    public string[] skillEffectEndId_od;
    public int chargeNum_od;
    public string skillLogicClassName_od = string.Empty;
    public string[] customParam_od; // skill_data_custom_param
    public string[] skillHurtPropIcon_od;
    /// <summary>
    /// dbToGDB does not set this field.
    /// </summary>
    public bool bAwake; // 是否昏厥

    public bsSkillData()
    {
    }


    /// <summary>
    /// Must run after the raw fields are loaded and before anything reads the _od fields; calling
    /// it again overwrites them from the raw fields.
    /// </summary>
    public void dbToGDB()
    {
        id_od = id;
        isAutoSpellSkill_od = isAutoSpellSkill;
        skillType_od = skillType;
        skillSpellType_od = skillSpellType;
        skillLeagueType_od = skillLeagueType;
        // Comma-separated text becomes an int array through bsStrAnsy.
        skillSpellClearBuff_od=bsStrAnsy.strTrans_Dot_Int(skillSpellClearBuff,',');
        area_buff_id_od = bsStrAnsy.strTrans_Dot_Int(area_buff_id, ',');
        skillEffectBeginId_od = bsStrAnsy.strTrans_Dot_String(skillEffectBeginId, ',');
        skillEffectEndId_od = bsStrAnsy.strTrans_Dot_String(skillEffectEndId, ',');
        ai_param_od = bsStrAnsy.strTrans_Dot_String(ai_param, ';');

        name_od = name;
        icon_od = icon;
        describe_od = describe;
        skill_describe_od = skill_describe;
        chargeNum_od = chargeNum;

        skillLogicClassName_od = skillLogicClassName;
        // Music, effect begin and end ids, custom parameters and hurt icons are split on ','.
        music_cfg_od = bsStrAnsy.strTrans_Dot_String(music_cfg, ',');
        coldTime_od = coldTime;
        skillSpellDist_od = skillSpellDist;
        skillEffectRangeType_od = bsStrAnsy.strTrans_Dot_Int(skillEffectRangeType, ',');
        // Range parameters are split on '|', so one parameter group may itself contain commas.
        skillEffectRangeParam_od = bsStrAnsy.strTrans_Dot_String(skillEffectRangeParam, '|');
        customParam_od = bsStrAnsy.strTrans_Dot_String(customParam, ',');
        // The value "0" means no hurt icons and gives null; any other value, including the empty
        // default, is split on ','.
        if (skillHurtPropIcon != "0")
        {
            skillHurtPropIcon_od = bsStrAnsy.strTrans_Dot_String(skillHurtPropIcon, ',');
        }
        else
        {
            skillHurtPropIcon_od = null;
        }
    }
};

/// <summary>
/// 技能攻击目标类型结构
/// </summary>
public class bsSkillTargetKind
{
	/// <summary>
	/// The four kinds together describe which targets a skill can aim at.
	/// </summary>
	public AttackType m_attackType;		// 攻击类型
	public TalentType m_talentType;		// 元素类型
    public RaceType m_raceType;        // 角色的种族
	public CareerType m_careerType;		// 职业类型
	/// <summary>
	/// Every kind starts as None until the caller sets it.
	/// </summary>
	public bsSkillTargetKind()
	{
		m_attackType	= AttackType.None;
		m_talentType	= TalentType.None;
        m_raceType      = RaceType.None;
		m_careerType	= CareerType.None;
	}
};
