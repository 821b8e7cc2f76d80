/*
 * Holds one role's run-time state: template-derived stats, level, star, evolve level, soul points,
 * runes, artifacts and the skills built for it. runThisData copies the template found by id,
 * clamps star and calls calculateAttribute. calculateAttribute derives stats scaled by level and
 * star, applies evolve bonuses and writes offset shadow copies into checkData. getFinalRunData
 * compares a stat with its shadow before handing it out, so any direct write to a mirrored stat
 * must be followed by calculateAttribute. The static factories build or refresh a role from a
 * server dictionary, and the add-prop methods sum rune and artifact effects for display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class bsRoleRunData
{
	/// <summary>
	/// Rune slot count; fuwenList is indexed directly by a rune template's fuwenPos_od, so valid
	/// positions are 0 to 5.
	/// </summary>
	private static int MAX_FUWEN_POS = 6;

	/// <summary>
	/// Artifact slot count; artifact positions are 1-based, so position N lives at shengqiList[N -
	/// 1].
	/// </summary>
	private static int MAX_SHENGQI = 4;

	/// <summary>
	/// Number of soul-point styles; also the length of every soul array and the bound that
	/// addSoulProp's style index must stay under.
	/// </summary>
	private static int MAX_SOULPROP_POS = 4;

	/// <summary>
	/// Length of the arrays built by getRoleAddPropInfo and getAddtionalVal, one entry per
	/// displayed stat.
	/// </summary>
	private static int MAX_SHOWPROP = 15;

	/// <summary>
	/// Offset added to every shadow value in checkData and subtracted again in getFinalRunData;
	/// held as an ObscuredFloat from the CodeStage AntiCheat library.
	/// </summary>
	private ObscuredFloat checkMask = 13.3f;

	/// <summary>
	/// Shadow copies of derived stats, each stored in mPropList as value + index + checkMask;
	/// rewritten only by calculateAttribute.
	/// </summary>
	private RolePropSet checkData = new RolePropSet();

	public int temSort;

	public string workID_s;

	public string showName;

	public int workID_high;

	public int workID_low;

	/// <summary>
	/// Overwritten by createRoleRunData, the network factories and setActiveMe before any stat is
	/// derived.
	/// </summary>
	public int level = 56;

	public int quality = 1;

	/// <summary>
	/// Evolve level: selects the starCfg evolve row, gates listEvolve entries in GetEvolveAttribute
	/// and GetEvolveSkill, and is shown as the +N suffix in NameWithLv.
	/// </summary>
	public int revlQuality;

	/// <summary>
	/// Experience within the current level; eatExpBall resets it to 0 on each level gained.
	/// </summary>
	public int exp;

	/// <summary>
	/// Clamped by runThisData to maxStar_od; 2 or more counts as awakened and switches icon and
	/// model to the second template entry.
	/// </summary>
	public int star;

	/// <summary>
	/// Spendable soul count; consumed by doSubSoulForTransRole and staged through soulReady when
	/// points are assigned.
	/// </summary>
	public int soul;

	/// <summary>
	/// Template id used by setActiveMe to rebuild and by the network factories to look up the skill
	/// config.
	/// </summary>
	public int realId;

	public bool isActivated;

	public bool bNew;

	public bool isMainRole;

	public int id_od;

	public int real_id_od;

	public int attack_type_od;

	public AttackType shootAttack_od;

	public CareerType career_od;

	public float phyAttack_od;

	public float phyDefense_od;

	public float magicDefense_od;

	public float life_od;

	public float attackSpeed_od;

	public float moveSpeed_od;

	public float attackRange_od;

	public float critProb_od;

	public float critValue_od;

	public float dodgeprob_od;

	public float guardRange_od;

	public float seeRange_od;

	public int maxStar_od;

	public int upStarNeed_od;

	public RaceType race_od;

	public int attack_magic_prop_od;

	public int role_type_od;

	public TalentType hero_type_od;

	public int ai_level_od;

	public float phydefensestrike_od;

	public float magicdefensestrike_od;

	public float cd_skill_reduce_od;

	public int health_recvpre_od;

	public float health_rec_od;

	public float lifeThief_od;

	public float hurtShield_od;

	public float magicShield_od;

	public int tenacity_od;

	/// <summary>
	/// Per-element resistance array copied from the template; calculateAttribute and
	/// getFinalRunData read indices 0 to 5.
	/// </summary>
	public int[] magic_reduce_od;

	/// <summary>
	/// Copied from the template; GetSpecifiedAttribute reads indices 3 to 8.
	/// </summary>
	public float[] attackEx_od;

	public string fbxName_od = string.Empty;

	public string icon_od = string.Empty;

	public string music_cfg_od = string.Empty;

	public string description_od = string.Empty;

	public string icon_next_od = string.Empty;

	public string fbxName_next_od = string.Empty;

	public float healthdefensestrike_od;

	public int healthdefense_od;

	public float crit_reduce_od;

	/// <summary>
	/// Both damage modifiers start from 0 and come only from evolve bonuses.
	/// </summary>
	public float autoDamageModify;

	public float activeDamageModify;

	public int bodySize;

	public roleBaseData tplData;

	public bsRoleSkillConfigData skillCfgData;

	public bsSkillTraitData skillTrait;

	/// <summary>
	/// Soul points assigned per style; soulProp holds 0.1 per point, so 7 points give 0.7.
	/// </summary>
	public int[] useSoulPoint = new int[bsRoleRunData.MAX_SOULPROP_POS];

	public float[] soulProp = new float[bsRoleRunData.MAX_SOULPROP_POS];

	public bsFuWenRunData[] fuwenList = new bsFuWenRunData[bsRoleRunData.MAX_FUWEN_POS];

	public bsRoleEquitmentRunData[] shengqiList = new bsRoleEquitmentRunData[bsRoleRunData.MAX_SHENGQI];

	public List<bsSkillRunData> runSkillList = new List<bsSkillRunData>(0);

	/// <summary>
	/// Staging copy of soul; 0 is the signal for addSoulProp to snapshot the committed values
	/// before spending.
	/// </summary>
	public int soulReady;

	public float[] soulPropReady = new float[bsRoleRunData.MAX_SOULPROP_POS];

	public int[] useSoulPointReady = new int[bsRoleRunData.MAX_SOULPROP_POS];

	/// <summary>
	/// Adds " +N" for a nonzero evolve level, so revlQuality 3 yields the template name followed by
	/// " +3"; tplData must be set.
	/// </summary>
	public string NameWithLv
	{
		get
		{
			if (this.revlQuality == 0)
			{
				return this.tplData.name_od;
			}
			return this.tplData.name_od + " +" + this.revlQuality.ToString();
		}
	}

	/// <summary>
	/// runThisData uses the same threshold to pick icon and model index 1.
	/// </summary>
	public bool bAwake
	{
		get
		{
			return this.star >= 2;
		}
	}

	/// <summary>
	/// Rebinds this role to template id: copies fixed fields, clamps star, picks icon and model by
	/// star, resets soul values, staging and runes, then recomputes stats. When no template exists
	/// it returns after setting tplData to null and leaves the other fields as they were, so
	/// callers test tplData afterwards. shengqiList and runSkillList are not touched here.
	/// </summary>
	public void runThisData(int id)
	{
		this.tplData = bsIdBuildingMan.getRoleDataTpl(id);
		if (this.tplData == null)
		{
			return;
		}
		this.quality = this.tplData.quality;
		// May be null; GetEvolveAttribute and GetEvolveSkill then apply no evolve entries.
		this.skillCfgData = bsIdBuildingMan.getRoleSkillConfigDataTpl(id);
		this.maxStar_od = this.tplData.maxStar_od;
		// A template maxStar below 1 forces both maxStar and the current star to 1.
		if (this.maxStar_od < 1)
		{
			this.maxStar_od = (this.star = 1);
		}
		// A star above the template maximum is pulled down to it; calculateAttribute uses star to
		// index starCfg rows 1-based.
		if (this.star > this.maxStar_od)
		{
			this.star = this.maxStar_od;
		}
		this.id_od = this.tplData.id_od;
		this.real_id_od = this.tplData.real_id_od;
		this.attack_type_od = this.tplData.attack_type_od;
		this.shootAttack_od = (AttackType)this.tplData.shootAttack_od;
		this.career_od = (CareerType)this.tplData.career_od;
		this.guardRange_od = this.tplData.guardRange_od;
		this.seeRange_od = this.tplData.seeRange_od;
		this.upStarNeed_od = this.tplData.upStarNeed_od;
		this.race_od = (RaceType)this.tplData.race_od;
		this.attack_magic_prop_od = this.tplData.attack_magic_prop_od;
		this.role_type_od = this.tplData.role_type_od;
		this.hero_type_od = (TalentType)this.tplData.hero_type_od;
		// A short icon array is logged and leaves icon_od at its previous value instead of
		// stopping the rebuild.
		try
		{
			if (this.star >= 2)
			{
				this.icon_od = this.tplData.icon_od[1];
			}
			else
			{
				this.icon_od = this.tplData.icon_od[0];
			}
		}
		catch (Exception)
		{
			Debuger.LogError("头像Icon配置出错！：" + this.id_od);
		}
		// Icon of the next star: with star 1 and maxStar 3 this reads icon_od[1]; at max star it
		// is empty.
		this.icon_next_od = ((this.star >= this.maxStar_od) ? string.Empty : this.tplData.icon_od[this.star]);
		this.music_cfg_od = this.tplData.music_cfg_od;
		this.description_od = this.tplData.description_od;
		this.ai_level_od = this.tplData.ai_level_od;
		this.phydefensestrike_od = this.tplData.phydefensestrike_od;
		this.magicdefensestrike_od = this.tplData.magicdefensestrike_od;
		this.health_recvpre_od = this.tplData.health_recvpre_od;
		this.health_rec_od = this.tplData.health_rec_od;
		this.hurtShield_od = this.tplData.hurtShield_od;
		// Same fallback as the icon: a short model array is logged and fbxName_od keeps its
		// previous value.
		try
		{
			if (this.star >= 2)
			{
				this.fbxName_od = this.tplData.fbxName_od[1];
			}
			else
			{
				this.fbxName_od = this.tplData.fbxName_od[0];
			}
		}
		catch (Exception)
		{
			Debuger.LogError("模型名字配置出错！：" + this.id_od);
		}
		this.bodySize = this.tplData.bodySize;
		// Copied into new arrays so later writes, such as restores in getFinalRunData, never alter
		// the template's arrays.
		this.magic_reduce_od = new int[this.tplData.magic_reduce_od.Length];
		for (int i = 0; i < this.tplData.magic_reduce_od.Length; i++)
		{
			this.magic_reduce_od[i] = this.tplData.magic_reduce_od[i];
		}
		this.attackEx_od = new float[this.tplData.attackEx_od.Length];
		for (int j = 0; j < this.tplData.attackEx_od.Length; j++)
		{
			this.attackEx_od[j] = this.tplData.attackEx_od[j];
		}
		// Committed soul values are zeroed; the network factories fill them from the evolve list
		// after this call.
		for (int k = 0; k < bsRoleRunData.MAX_SOULPROP_POS; k++)
		{
			this.soulProp[k] = 0f;
			this.useSoulPoint[k] = 0;
		}
		this.clearSoulPropReady();
		// Equipped runes are dropped; callers re-equip them after rebuilding.
		for (int l = 0; l < bsRoleRunData.MAX_FUWEN_POS; l++)
		{
			this.fuwenList[l] = null;
		}
		// Must run last because it reads star, level, revlQuality and skillCfgData set above.
		this.calculateAttribute();
	}

	/// <summary>
	/// Derives the stats from template, level, star and evolve level, then refreshes every shadow
	/// in checkData. The star multiplier is list_cfg[star - 1].modfiy / 100, so star 1 reads row 0;
	/// the evolve multiplier is 1 + attribute / 100, so 20 gives 1.2. Both go with level into
	/// mathFunc.propBaseAdd for life, attack and the two defences. Other stats take the first
	/// template array element without level scaling, and each stat then passes through
	/// GetEvolveAttribute.
	/// </summary>
	private void calculateAttribute()
	{
		starCfg starCfg = (starCfg)bsConfigDB.Ins.getConfig(15);
		float num = starCfg.list_cfg[this.star - 1].modfiy * 0.01f;
		float num2 = starCfg.GetEvolveData(this.quality, this.revlQuality).attribute * 0.01f + 1f;
		// Resistances are recopied so a value restored by getFinalRunData is reset from the
		// template.
		this.magic_reduce_od = new int[this.tplData.magic_reduce_od.Length];
		for (int i = 0; i < this.tplData.magic_reduce_od.Length; i++)
		{
			this.magic_reduce_od[i] = this.tplData.magic_reduce_od[i];
		}
		this.life_od = mathFunc.propBaseAdd(this.tplData.life_od, this.level, num, num2, 0f, 0f, 0f);
		this.life_od = this.GetEvolveAttribute(this.revlQuality, this.life_od, RolePropID.rpHealth);
		this.phyAttack_od = mathFunc.propBaseAdd(this.tplData.phyAttack_od, this.level, num, num2, 0f, 0f, 0f);
		this.phyAttack_od = this.GetEvolveAttribute(this.revlQuality, this.phyAttack_od, RolePropID.rpAttack);
		this.phyDefense_od = mathFunc.propBaseAdd(this.tplData.phyDefense_od, this.level, num, num2, 0f, 0f, 0f);
		this.phyDefense_od = this.GetEvolveAttribute(this.revlQuality, this.phyDefense_od, RolePropID.rpPhysicDefence);
		this.magicDefense_od = mathFunc.propBaseAdd(this.tplData.magicDefense_od, this.level, num, num2, 0f, 0f, 0f);
		this.magicDefense_od = this.GetEvolveAttribute(this.revlQuality, this.magicDefense_od, RolePropID.rpMagicDefense);
		this.attackSpeed_od = this.tplData.attackSpeed_od[0];
		this.attackSpeed_od = this.GetEvolveAttribute(this.revlQuality, this.attackSpeed_od, RolePropID.rpAttackSpeed);
		this.moveSpeed_od = this.tplData.moveSpeed_od[0];
		this.moveSpeed_od = this.GetEvolveAttribute(this.revlQuality, this.moveSpeed_od, RolePropID.rpWalkSpeed);
		this.critProb_od = this.tplData.critProb_od[0];
		this.critProb_od = this.GetEvolveAttribute(this.revlQuality, this.critProb_od, RolePropID.rpCritRate);
		this.critValue_od = this.tplData.critValue_od[0];
		this.critValue_od = this.GetEvolveAttribute(this.revlQuality, this.critValue_od, RolePropID.rpCritDamageAddPercent);
		this.dodgeprob_od = this.tplData.dodgeprob_od[0];
		this.dodgeprob_od = this.GetEvolveAttribute(this.revlQuality, this.dodgeprob_od, RolePropID.rpDodgeRate);
		this.attackRange_od = this.tplData.attackRange_od[0];
		this.attackRange_od = this.GetEvolveAttribute(this.revlQuality, this.attackRange_od, RolePropID.rpAttackView);
		this.tenacity_od = this.tplData.tenacity_od[0];
		// Tenacity and healing received are truncated back to int after evolve, so 10 with a 15%
		// bonus becomes 11.
		this.tenacity_od = (int)this.GetEvolveAttribute(this.revlQuality, (float)this.tenacity_od, RolePropID.rpTenacity);
		this.crit_reduce_od = this.tplData.crit_reduce_od;
		this.crit_reduce_od = this.GetEvolveAttribute(this.revlQuality, this.crit_reduce_od, RolePropID.rpCritDamageModify);
		this.healthdefensestrike_od = this.tplData.healthdefensestrike_od;
		this.healthdefensestrike_od = this.GetEvolveAttribute(this.revlQuality, this.healthdefensestrike_od, RolePropID.rpHealingAddition);
		this.healthdefense_od = this.tplData.healthdefense_od;
		this.healthdefense_od = (int)this.GetEvolveAttribute(this.revlQuality, (float)this.healthdefense_od, RolePropID.rpHealedAddition);
		this.cd_skill_reduce_od = this.tplData.cd_skill_reduce_od;
		this.cd_skill_reduce_od = this.GetEvolveAttribute(this.revlQuality, this.cd_skill_reduce_od, RolePropID.rpSkillCDReducePre);
		this.lifeThief_od = this.tplData.lifeThief_od;
		this.lifeThief_od = this.GetEvolveAttribute(this.revlQuality, this.lifeThief_od, RolePropID.rpHealthStealPre);
		this.autoDamageModify = this.GetEvolveAttribute(this.revlQuality, 0f, RolePropID.rpSkillTypeAutoDamageModify);
		this.activeDamageModify = this.GetEvolveAttribute(this.revlQuality, 0f, RolePropID.rpSkillTypeActiveDamageModify);
		// getFinalRunData reads mPropList[(int)propId] and subtracts that same number plus
		// checkMask, so each literal index and offset below must equal the RolePropID value of the
		// stat stored there for the check to pass; life 1000 stores 1000 + 1 + checkMask in slot
		// 1.
		this.checkData.mPropList[1] = (double)(this.life_od + 1f + this.checkMask);
		this.checkData.mPropList[8] = (double)(this.moveSpeed_od + 8f + this.checkMask);
		this.checkData.mPropList[11] = (double)(this.phyAttack_od + 11f + this.checkMask);
		this.checkData.mPropList[13] = (double)(this.attackSpeed_od + 13f + this.checkMask);
		this.checkData.mPropList[14] = (double)(this.critValue_od + 14f + this.checkMask);
		this.checkData.mPropList[15] = (double)(this.critProb_od + 15f + this.checkMask);
		this.checkData.mPropList[16] = (double)(this.phyDefense_od + 16f + this.checkMask);
		this.checkData.mPropList[17] = (double)(this.magicDefense_od + 17f + this.checkMask);
		this.checkData.mPropList[18] = (double)(this.dodgeprob_od + 18f + this.checkMask);
		// Level is mirrored too, so a level written without calling calculateAttribute afterwards
		// fails the next check.
		this.checkData.mPropList[22] = (double)((float)(this.level + 22) + this.checkMask);
		this.checkData.mPropList[24] = (double)(this.attackRange_od + 24f + this.checkMask);
		this.checkData.mPropList[40] = (double)((float)(this.tenacity_od + 40) + this.checkMask);
		this.checkData.mPropList[62] = (double)(this.crit_reduce_od + 62f + this.checkMask);
		this.checkData.mPropList[41] = (double)(this.healthdefensestrike_od + 41f + this.checkMask);
		this.checkData.mPropList[42] = (double)((float)(this.healthdefense_od + 42) + this.checkMask);
		this.checkData.mPropList[36] = (double)(this.cd_skill_reduce_od + 36f + this.checkMask);
		this.checkData.mPropList[19] = (double)(this.lifeThief_od + 19f + this.checkMask);
		this.checkData.mPropList[79] = (double)(this.autoDamageModify + 79f + this.checkMask);
		this.checkData.mPropList[80] = (double)(this.activeDamageModify + 80f + this.checkMask);
		// Needs at least six resistance entries.
		this.checkData.mPropList[43] = (double)((float)(this.magic_reduce_od[0] + 43) + this.checkMask);
		this.checkData.mPropList[44] = (double)((float)(this.magic_reduce_od[1] + 44) + this.checkMask);
		this.checkData.mPropList[45] = (double)((float)(this.magic_reduce_od[2] + 45) + this.checkMask);
		this.checkData.mPropList[46] = (double)((float)(this.magic_reduce_od[3] + 46) + this.checkMask);
		this.checkData.mPropList[47] = (double)((float)(this.magic_reduce_od[4] + 47) + this.checkMask);
		this.checkData.mPropList[48] = (double)((float)(this.magic_reduce_od[5] + 48) + this.checkMask);
	}

	/// <summary>
	/// Sums every listEvolve entry of type Attribute for this stat whose level is at or below
	/// evolveLevel: modify type 0 adds flat, type 1 adds percent, other types are ignored. The
	/// result is base * (1 + percent / 100) + flat, so base 100 with +20% and +10 flat gives 130.
	/// Percent applies first, so flat bonuses are not scaled. With no skill config the base comes
	/// back unchanged.
	/// </summary>
	public float GetEvolveAttribute(int evolveLevel, float baseValue, RolePropID attributeType)
	{
		if (this.skillCfgData == null)
		{
			return baseValue;
		}
		float value = baseValue;
		float flatBonus = 0f;
		float percentBonus = 0f;
		for (int i = 0; i < this.skillCfgData.listEvolve.Count; i++)
		{
			if (evolveLevel >= this.skillCfgData.listEvolve[i].level && this.skillCfgData.listEvolve[i].evolveType == bsEvolveSingleData.EvolveType.Attribute && this.skillCfgData.listEvolve[i].attributeType == attributeType)
			{
				if (this.skillCfgData.listEvolve[i].attributeModifyType == 0)
				{
					flatBonus += this.skillCfgData.listEvolve[i].attributeModifyValue;
				}
				else if (this.skillCfgData.listEvolve[i].attributeModifyType == 1)
				{
					percentBonus += this.skillCfgData.listEvolve[i].attributeModifyValue;
				}
			}
		}
		percentBonus *= 0.01f;
		value *= 1f + percentBonus;
		return value + flatBonus;
	}

	/// <summary>
	/// Collects skill ids of Skill-type evolve entries unlocked at the current revlQuality, in
	/// listEvolve order, duplicates kept; empty when there is no skill config.
	/// </summary>
	public List<int> GetEvolveSkill()
	{
		List<int> list = new List<int>();
		if (this.skillCfgData == null)
		{
			return list;
		}
		for (int i = 0; i < this.skillCfgData.listEvolve.Count; i++)
		{
			if (this.revlQuality >= this.skillCfgData.listEvolve[i].level && this.skillCfgData.listEvolve[i].evolveType == bsEvolveSingleData.EvolveType.Skill)
			{
				list.Add(this.skillCfgData.listEvolve[i].skillId);
			}
		}
		return list;
	}

	/// <summary>
	/// Returns a stat after checking it against its shadow in checkData. The gap stored - value -
	/// (propId + checkMask) must lie within ±2: life 1000 with a shadow of 1000 + 1 + checkMask
	/// gives 0, and 1000 is returned. Otherwise it reports the role id through ask_zuobiReport,
	/// logs the prop id, writes the shadow-derived value back into the field and returns that
	/// instead.
	/// </summary>
	public float getFinalRunData(RolePropID propId)
	{
		double num = 0.0;
		switch (propId)
		{
		case RolePropID.rpHealth:
			num = (double)this.life_od;
			break;
		case RolePropID.rpWalkSpeed:
			num = (double)this.moveSpeed_od;
			break;
		case RolePropID.rpAttack:
			num = (double)this.phyAttack_od;
			break;
		case RolePropID.rpAttackSpeed:
			num = (double)this.attackSpeed_od;
			break;
		case RolePropID.rpCritDamageAddPercent:
			num = (double)this.critValue_od;
			break;
		case RolePropID.rpCritRate:
			num = (double)this.critProb_od;
			break;
		case RolePropID.rpPhysicDefence:
			num = (double)this.phyDefense_od;
			break;
		case RolePropID.rpMagicDefense:
			num = (double)this.magicDefense_od;
			break;
		case RolePropID.rpDodgeRate:
			num = (double)this.dodgeprob_od;
			break;
		case RolePropID.rpLevel:
			num = (double)this.level;
			break;
		case RolePropID.rpAttackView:
			num = (double)this.attackRange_od;
			break;
		case RolePropID.rpTenacity:
			num = (double)this.tenacity_od;
			break;
		case RolePropID.rpFireResistance:
			num = (double)this.magic_reduce_od[0];
			break;
		case RolePropID.rpIceResistance:
			num = (double)this.magic_reduce_od[1];
			break;
		case RolePropID.rpPoisonResistance:
			num = (double)this.magic_reduce_od[2];
			break;
		case RolePropID.rpElectronicResistance:
			num = (double)this.magic_reduce_od[3];
			break;
		case RolePropID.rpSacredResistance:
			num = (double)this.magic_reduce_od[4];
			break;
		case RolePropID.rpShadowResistance:
			num = (double)this.magic_reduce_od[5];
			break;
		case RolePropID.rpSkillTypeAutoDamageModify:
			num = (double)this.autoDamageModify;
			break;
		case RolePropID.rpSkillTypeActiveDamageModify:
			num = (double)this.activeDamageModify;
			break;
		case RolePropID.rpCritDamageModify:
			num = (double)this.crit_reduce_od;
			break;
		case RolePropID.rpHealingAddition:
			num = (double)this.healthdefensestrike_od;
			break;
		case RolePropID.rpHealedAddition:
			num = (double)this.healthdefense_od;
			break;
		case RolePropID.rpSkillCDReducePre:
			num = (double)this.cd_skill_reduce_od;
			break;
		case RolePropID.rpHealthStealPre:
			num = (double)this.lifeThief_od;
			break;
		}
		double num2 = this.checkData.mPropList[(int)propId];
		float num3 = (float)(num2 - num);
		float num4 = (float)propId;
		num3 -= num4 + (float)this.checkMask;
		if (num3 <= 2f && num3 >= -2f)
		{
			return (float)num;
		}
		gameServerLinker.Ins.ask_zuobiReport(this.id_od);
		Debuger.Log("战斗外围异常的属性为：" + (int)propId);
		// Recovers the value from the shadow alone, as stored minus propId minus checkMask; the
		// shadow is left as it is, so the restored value passes the next check.
		num3 = (float)num2 - num4 - (float)this.checkMask;
		switch (propId)
		{
		case RolePropID.rpHealth:
			this.life_od = num3;
			break;
		case RolePropID.rpWalkSpeed:
			this.moveSpeed_od = num3;
			break;
		case RolePropID.rpAttack:
			this.phyAttack_od = num3;
			break;
		case RolePropID.rpAttackSpeed:
			this.attackSpeed_od = num3;
			break;
		case RolePropID.rpCritDamageAddPercent:
			this.critValue_od = num3;
			break;
		case RolePropID.rpCritRate:
			this.critProb_od = num3;
			break;
		case RolePropID.rpPhysicDefence:
			this.phyDefense_od = num3;
			break;
		case RolePropID.rpMagicDefense:
			this.magicDefense_od = num3;
			break;
		case RolePropID.rpDodgeRate:
			this.dodgeprob_od = num3;
			break;
		case RolePropID.rpLevel:
			this.level = (int)num3;
			break;
		case RolePropID.rpAttackView:
			// Attack range is truncated to a whole number on restore, unlike the other float
			// stats.
			this.attackRange_od = (float)((int)num3);
			break;
		case RolePropID.rpTenacity:
			this.tenacity_od = (int)num3;
			break;
		case RolePropID.rpCritDamageModify:
			this.crit_reduce_od = num3;
			break;
		case RolePropID.rpHealingAddition:
			this.healthdefensestrike_od = num3;
			break;
		case RolePropID.rpHealedAddition:
			this.healthdefense_od = (int)num3;
			break;
		case RolePropID.rpSkillCDReducePre:
			this.cd_skill_reduce_od = num3;
			break;
		case RolePropID.rpHealthStealPre:
			this.lifeThief_od = num3;
			break;
		case RolePropID.rpFireResistance:
			this.magic_reduce_od[0] = (int)num3;
			break;
		case RolePropID.rpIceResistance:
			this.magic_reduce_od[1] = (int)num3;
			break;
		case RolePropID.rpPoisonResistance:
			this.magic_reduce_od[2] = (int)num3;
			break;
		case RolePropID.rpElectronicResistance:
			this.magic_reduce_od[3] = (int)num3;
			break;
		case RolePropID.rpSacredResistance:
			this.magic_reduce_od[4] = (int)num3;
			break;
		case RolePropID.rpShadowResistance:
			this.magic_reduce_od[5] = (int)num3;
			break;
		case RolePropID.rpSkillTypeAutoDamageModify:
			this.autoDamageModify = num3;
			break;
		case RolePropID.rpSkillTypeActiveDamageModify:
			this.activeDamageModify = num3;
			break;
		}
		return num3;
	}

	/// <summary>
	/// Maps a numeric attribute code to a stat: 1001 to 1005 and 1007 pick life, attack, the two
	/// defences, attack speed and crit value, 1013 picks healthdefensestrike_od, and 1401 to 1406
	/// pick attackEx_od[3] to [8]. Any other code, 1006 included, logs an error and returns -1.
	/// </summary>
	public float GetSpecifiedAttribute(int id)
	{
		if (id == 1001)
		{
			return this.life_od;
		}
		if (id == 1002)
		{
			return this.phyAttack_od;
		}
		if (id == 1003)
		{
			return this.phyDefense_od;
		}
		if (id == 1004)
		{
			return this.magicDefense_od;
		}
		if (id == 1005)
		{
			return this.attackSpeed_od;
		}
		if (id == 1007)
		{
			return this.critValue_od;
		}
		if (id == 1013)
		{
			return this.healthdefensestrike_od;
		}
		if (id == 1401)
		{
			return this.attackEx_od[3];
		}
		if (id == 1402)
		{
			return this.attackEx_od[4];
		}
		if (id == 1403)
		{
			return this.attackEx_od[5];
		}
		if (id == 1404)
		{
			return this.attackEx_od[6];
		}
		if (id == 1405)
		{
			return this.attackEx_od[7];
		}
		if (id == 1406)
		{
			return this.attackEx_od[8];
		}
		Debuger.LogError("GetSpecifiedAttribute:" + id.ToString());
		return -1f;
	}

	/// <summary>
	/// Rebuilds runSkillList from skill ids at the role's current level and quality, skipping ids
	/// whose skill data cannot be created. A null list leaves the current skills untouched, while
	/// an empty list clears them.
	/// </summary>
	public void createRoleSkill(List<int> skillListIdx)
	{
		if (skillListIdx == null)
		{
			return;
		}
		this.runSkillList.Clear();
		for (int i = 0; i < skillListIdx.Count; i++)
		{
			bsSkillRunData bsSkillRunData = bsSkillRunData.createSkillRunData(skillListIdx[i], this.level, this.quality, this.showName);
			if (bsSkillRunData != null)
			{
				this.runSkillList.Add(bsSkillRunData);
			}
		}
	}

	/// <summary>
	/// Same rebuild, but driven by each entry's own level, quality and awake flag; the flag is
	/// copied onto each created skill.
	/// </summary>
	public void createRoleSkill(List<bsRoleRunData.netSkillInfo> skillListIdx)
	{
		if (skillListIdx == null)
		{
			return;
		}
		this.runSkillList.Clear();
		for (int i = 0; i < skillListIdx.Count; i++)
		{
			bsRoleRunData.netSkillInfo netSkillInfo = skillListIdx[i];
			bsSkillRunData bsSkillRunData = bsSkillRunData.createSkillRunData(netSkillInfo.sk_id, netSkillInfo.sk_lvl, netSkillInfo.sk_qua, this.showName);
			if (bsSkillRunData != null)
			{
				bsSkillRunData.bAwake = netSkillInfo.bAwake;
				this.runSkillList.Add(bsSkillRunData);
			}
		}
	}

	/// <summary>
	/// True when the current level has no experience row or its row needs 0 exp.
	/// </summary>
	public bool MaxLevel
	{
		get
		{
			return bsIdBuildingMan.getRoleExpInLevel(this.level) == null || bsIdBuildingMan.getRoleExpInLevel(this.level).exp == 0;
		}
	}

	/// <summary>
	/// True when the player's level does not exceed the role's, e.g. player 30 and role 30.
	/// </summary>
	public bool AccLevelConstrain
	{
		get
		{
			return gameServerLinker.Ins.curPlayerInfo.level <= this.level;
		}
	}

	/// <summary>
	/// Returns 100 / attackSpeed: 50 gives 2; 0 gives positive infinity under float division.
	/// </summary>
	public static float accSpeedWayFromAttackSpeed(float attackSpeed)
	{
		return 100f / attackSpeed;
	}

	/// <summary>
	/// Adds experience and carries overflow across level rows, where getRoleExpInLevel(n).exp is
	/// the amount needed to leave level n. With no row for the next level the role is capped: exp
	/// rises to at most the current row's need and the level stays. Otherwise, e.g. level 5 needing
	/// 100 with exp 80 eating 50, 20 finishes level 5 and level 6 starts with 30 left; if level 6
	/// needs 200, exp becomes 30. Ends with setRoleToSmLevel so stats and shadows match the new
	/// level.
	/// </summary>
	public void eatExpBall(int eatExp)
	{
		if (this.tplData == null)
		{
			return;
		}
		int newLevel = this.level;
		// A row must exist for the current level; both branches read its exp.
		bsRoleExpData roleExpInLevel = bsIdBuildingMan.getRoleExpInLevel(newLevel);
		bsRoleExpData roleExpInLevel2 = bsIdBuildingMan.getRoleExpInLevel(newLevel + 1);
		if (roleExpInLevel2 == null)
		{
			this.exp = Mathf.Min(this.exp + eatExp, roleExpInLevel.exp);
			return;
		}
		else
		{
			int totalExp = this.exp + eatExp;
			if (totalExp >= roleExpInLevel.exp)
			{
				eatExp -= roleExpInLevel.exp - this.exp;
				this.exp = 0;
				newLevel++;
				while (eatExp > 0)
				{
					bsRoleExpData roleExpInLevel3 = bsIdBuildingMan.getRoleExpInLevel(newLevel);
					// Running past the last row steps back one level, not below 1, and caps exp at
					// that level's need.
					if (roleExpInLevel3 == null)
					{
						newLevel = Mathf.Max(newLevel - 1, 1);
						roleExpInLevel = bsIdBuildingMan.getRoleExpInLevel(newLevel);
						this.exp = Mathf.Min(this.exp + eatExp, roleExpInLevel.exp);
						break;
					}
					if (eatExp >= roleExpInLevel3.exp)
					{
						eatExp -= roleExpInLevel3.exp;
						this.exp = 0;
						newLevel++;
					}
					else
					{
						this.exp = eatExp;
						break;
					}
				}
			}
			else
			{
				this.exp = totalExp;
			}
		}
		this.setRoleToSmLevel(newLevel);
	}

	/// <summary>
	/// Sets level directly and recomputes stats so the level shadow matches; level changes should
	/// go through here or another caller of calculateAttribute.
	/// </summary>
	public void setRoleToSmLevel(int _level)
	{
		this.level = _level;
		this.calculateAttribute();
	}

	/// <summary>
	/// Snapshot of the current derived stats and art names for the caller.
	/// </summary>
	public bsRoleUpStarData getRoleUpStarData()
	{
		return new bsRoleUpStarData
		{
			life = this.life_od,
			phyAttack = this.phyAttack_od,
			phyDefense = this.phyDefense_od,
			magicDefense = this.magicDefense_od,
			iconName = this.icon_od,
			moduleName = this.fbxName_od
		};
	}

	public bsRoleLevelExpData getRoleLevelExpData()
	{
		return new bsRoleLevelExpData
		{
			level = this.level,
			exp = this.exp
		};
	}

	/// <summary>
	/// Puts sq into 1-based slot pos, marks it with atRolePos_d = pos and returns the previous
	/// occupant with its atRolePos_d reset to 0, or null if the slot was empty. Null sq or pos
	/// below 1 returns null and changes nothing, so a null result covers both cases.
	/// </summary>
	public bsRoleEquitmentRunData loadShengqi(bsRoleEquitmentRunData sq, int pos)
	{
		if (sq == null)
		{
			return null;
		}
		if (pos < 1)
		{
			return null;
		}
		bsRoleEquitmentRunData bsRoleEquitmentRunData = this.shengqiList[pos - 1];
		if (bsRoleEquitmentRunData != null)
		{
			bsRoleEquitmentRunData.atRolePos_d = 0;
		}
		this.shengqiList[pos - 1] = sq;
		sq.atRolePos_d = pos;
		return bsRoleEquitmentRunData;
	}

	/// <summary>
	/// Clears the first slot whose uuid matches, resets its atRolePos_d to 0 and returns it; null
	/// when none matches.
	/// </summary>
	public bsRoleEquitmentRunData unloadShengqi(string uuid)
	{
		for (int i = 0; i < bsRoleRunData.MAX_SHENGQI; i++)
		{
			bsRoleEquitmentRunData bsRoleEquitmentRunData = this.shengqiList[i];
			if (bsRoleEquitmentRunData != null && bsRoleEquitmentRunData.uuid_d == uuid)
			{
				this.shengqiList[i] = null;
				bsRoleEquitmentRunData.atRolePos_d = 0;
				return bsRoleEquitmentRunData;
			}
		}
		return null;
	}

	/// <summary>
	/// First skill whose template id matches, or null.
	/// </summary>
	public bsSkillRunData GetSkillRunData(int skillID)
	{
		foreach (bsSkillRunData bsSkillRunData in this.runSkillList)
		{
			if (bsSkillRunData.tplData.id_od == skillID)
			{
				return bsSkillRunData;
			}
		}
		return null;
	}

	/// <summary>
	/// Lookup by uuid without removal.
	/// </summary>
	public bsRoleEquitmentRunData getShengqi(string uuid)
	{
		for (int i = 0; i < bsRoleRunData.MAX_SHENGQI; i++)
		{
			bsRoleEquitmentRunData bsRoleEquitmentRunData = this.shengqiList[i];
			if (bsRoleEquitmentRunData != null && bsRoleEquitmentRunData.uuid_d == uuid)
			{
				return bsRoleEquitmentRunData;
			}
		}
		return null;
	}

	/// <summary>
	/// The slot comes from the rune template's fuwenPos_od, so the caller does not choose it; the
	/// displaced rune, or null, is returned. Unlike artifacts, no position field is set on the
	/// rune.
	/// </summary>
	public bsFuWenRunData loadFuWen(bsFuWenRunData fw)
	{
		if (fw == null)
		{
			return null;
		}
		bsFuWenRunData result = this.fuwenList[fw.tplData.fuwenPos_od];
		this.fuwenList[fw.tplData.fuwenPos_od] = fw;
		return result;
	}

	/// <summary>
	/// Removes and returns the first rune with this uuid; null when none matches.
	/// </summary>
	public bsFuWenRunData unloadFuWen(string uuid)
	{
		for (int i = 0; i < bsRoleRunData.MAX_FUWEN_POS; i++)
		{
			bsFuWenRunData bsFuWenRunData = this.fuwenList[i];
			if (bsFuWenRunData != null && bsFuWenRunData.uuid == uuid)
			{
				this.fuwenList[i] = null;
				return bsFuWenRunData;
			}
		}
		return null;
	}

	/// <summary>
	/// Lookup by uuid without removal.
	/// </summary>
	public bsFuWenRunData getFuWen(string uuid)
	{
		for (int i = 0; i < bsRoleRunData.MAX_FUWEN_POS; i++)
		{
			bsFuWenRunData bsFuWenRunData = this.fuwenList[i];
			if (bsFuWenRunData != null && bsFuWenRunData.uuid == uuid)
			{
				return bsFuWenRunData;
			}
		}
		return null;
	}

	/// <summary>
	/// Sums artifact effects for every RolePropID value. Each equipped artifact contributes its
	/// enchant effect at level 0, effects 1 and 2 at the artifact's level, effect 3 from artifact
	/// level 20 and effect 4 from level 40, each passed through getCheckedThis with the artifact
	/// uuid. Effects with addType 1 accumulate into p and all others into d, so +5 and +3 of
	/// addType 1 on one stat give p = 8. Runes are not included.
	/// </summary>
	public Dictionary<int, bsAddPropValue> getRoleAddProp()
	{
		Dictionary<int, float> dictionary = new Dictionary<int, float>(0);
		Dictionary<int, float> dictionary2 = new Dictionary<int, float>(0);
		Dictionary<int, bsAddPropValue> dictionary3 = new Dictionary<int, bsAddPropValue>(0);
		List<bsRoleRunData.extraPropEffect> list = new List<bsRoleRunData.extraPropEffect>(0);
		for (int i = 0; i < bsRoleRunData.MAX_SHENGQI; i++)
		{
			bsRoleEquitmentRunData bsRoleEquitmentRunData = this.shengqiList[i];
			if (bsRoleEquitmentRunData != null)
			{
				if (bsRoleEquitmentRunData.enchantData != null)
				{
					bsRoleRunData.extraPropEffect item = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.enchantData.propEffect_od.getCheckedThis(bsRoleEquitmentRunData.uuid_d), 0);
					list.Add(item);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect1_od != null)
				{
					bsRoleRunData.extraPropEffect item2 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect1_od.getCheckedThis(bsRoleEquitmentRunData.uuid_d), bsRoleEquitmentRunData.level);
					list.Add(item2);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect2_od != null)
				{
					bsRoleRunData.extraPropEffect item3 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect2_od.getCheckedThis(bsRoleEquitmentRunData.uuid_d), bsRoleEquitmentRunData.level);
					list.Add(item3);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect3_od != null && bsRoleEquitmentRunData.level >= 20)
				{
					bsRoleRunData.extraPropEffect item4 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect3_od.getCheckedThis(bsRoleEquitmentRunData.uuid_d), 0);
					list.Add(item4);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect4_od != null && bsRoleEquitmentRunData.level >= 40)
				{
					bsRoleRunData.extraPropEffect item5 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect4_od.getCheckedThis(bsRoleEquitmentRunData.uuid_d), 0);
					list.Add(item5);
				}
			}
		}
		for (int j = 0; j < list.Count; j++)
		{
			bsRoleRunData.extraPropEffect extraPropEffect = list[j];
			if (extraPropEffect.prop.addType == 1)
			{
				if (dictionary2.ContainsKey(extraPropEffect.prop.propId))
				{
					dictionary2[extraPropEffect.prop.propId] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
				}
				else
				{
					dictionary2.Add(extraPropEffect.prop.propId, extraPropEffect.prop.doAdd_view(extraPropEffect.level));
				}
			}
			else if (dictionary.ContainsKey(extraPropEffect.prop.propId))
			{
				dictionary[extraPropEffect.prop.propId] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
			}
			else
			{
				dictionary.Add(extraPropEffect.prop.propId, extraPropEffect.prop.doAdd_view(extraPropEffect.level));
			}
		}
		// Every enum value gets an entry, zeros included, so callers can index the result without
		// ContainsKey.
		foreach (int num2 in Enum.GetValues(typeof(RolePropID)))
		{
			bsAddPropValue bsAddPropValue = new bsAddPropValue();
			bsAddPropValue.d = (dictionary.ContainsKey(num2) ? dictionary[num2] : 0f);
			bsAddPropValue.p = (dictionary2.ContainsKey(num2) ? dictionary2[num2] : 0f);
			dictionary3.Add(num2, bsAddPropValue);
		}
		return dictionary3;
	}

	/// <summary>
	/// Builds colored display strings for 15 stats from runes and artifacts. Each rune adds its own
	/// effect, plus its prefix effect, at the rune's level. Each rune set is counted once, by
	/// reference, and adds its set effect once per full group. Artifacts follow the same level
	/// gating as getRoleAddProp but skip getCheckedThis. addType 1 values act as percents of the
	/// base stat, and all others as flat amounts.
	/// </summary>
	public string[] getRoleAddPropInfo()
	{
		List<bsRoleRunData.extraPropEffect> list = new List<bsRoleRunData.extraPropEffect>(0);
		List<bsFuWenTaoZhuangData> list2 = new List<bsFuWenTaoZhuangData>(0);
		for (int i = 0; i < bsRoleRunData.MAX_FUWEN_POS; i++)
		{
			bsFuWenRunData bsFuWenRunData = this.fuwenList[i];
			if (bsFuWenRunData != null)
			{
				bsRoleRunData.extraPropEffect item = new bsRoleRunData.extraPropEffect(bsFuWenRunData.tplData.propEffect_od, bsFuWenRunData.level);
				list.Add(item);
				if (bsFuWenRunData.fuwenQianzhuiData != null)
				{
					item = new bsRoleRunData.extraPropEffect(bsFuWenRunData.fuwenQianzhuiData.propEffect_od, bsFuWenRunData.level);
					list.Add(item);
				}
				if (bsFuWenRunData.propTaoZhuang != null)
				{
					// A set already handled for an earlier rune is skipped so its bonus is not
					// added again for each piece.
					bool flag = false;
					for (int j = 0; j < list2.Count; j++)
					{
						if (list2[j] == bsFuWenRunData.propTaoZhuang)
						{
							flag = true;
							break;
						}
					}
					if (!flag)
					{
						list2.Add(bsFuWenRunData.propTaoZhuang);
						int num = 0;
						for (int k = 0; k < bsRoleRunData.MAX_FUWEN_POS; k++)
						{
							if (this.fuwenList[k] != null && bsFuWenRunData.propTaoZhuang == this.fuwenList[k].propTaoZhuang)
							{
								num++;
							}
						}
						if (bsFuWenRunData.propTaoZhuang.propEffect_od != null)
						{
							// Integer division counts only complete groups: 5 pieces of a 2-piece
							// set add the bonus twice.
							int num2 = num / bsFuWenRunData.propTaoZhuang.componentCount_od;
							for (int l = 0; l < num2; l++)
							{
								item = new bsRoleRunData.extraPropEffect(bsFuWenRunData.propTaoZhuang.propEffect_od, 0);
								list.Add(item);
							}
						}
					}
				}
			}
		}
		for (int m = 0; m < bsRoleRunData.MAX_SHENGQI; m++)
		{
			bsRoleEquitmentRunData bsRoleEquitmentRunData = this.shengqiList[m];
			if (bsRoleEquitmentRunData != null)
			{
				if (bsRoleEquitmentRunData.enchantData != null)
				{
					bsRoleRunData.extraPropEffect item2 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.enchantData.propEffect_od, 0);
					list.Add(item2);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect1_od != null)
				{
					bsRoleRunData.extraPropEffect item3 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect1_od, bsRoleEquitmentRunData.level);
					list.Add(item3);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect2_od != null)
				{
					bsRoleRunData.extraPropEffect item4 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect2_od, bsRoleEquitmentRunData.level);
					list.Add(item4);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect3_od != null && bsRoleEquitmentRunData.level >= 20)
				{
					bsRoleRunData.extraPropEffect item5 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect3_od, 0);
					list.Add(item5);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect4_od != null && bsRoleEquitmentRunData.level >= 40)
				{
					bsRoleRunData.extraPropEffect item6 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect4_od, 0);
					list.Add(item6);
				}
			}
		}
		// array2 gathers percent additions and array3 flat additions, both indexed by display slot
		// 0 to 14.
		float[] array2 = new float[bsRoleRunData.MAX_SHOWPROP];
		float[] array3 = new float[bsRoleRunData.MAX_SHOWPROP];
		string[] array4 = new string[bsRoleRunData.MAX_SHOWPROP];
		for (int n = 0; n < list.Count; n++)
		{
			bsRoleRunData.extraPropEffect extraPropEffect = list[n];
			if (extraPropEffect.prop.addType == 1)
			{
				switch ((RolePropID)extraPropEffect.prop.propId)
				{
				case RolePropID.rpHealth:
					array2[0] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpAttack:
					array2[1] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpPhysicDefence:
					array2[2] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpMagicDefense:
					array2[3] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpAttackSpeed:
					array2[4] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpWalkSpeed:
					array2[5] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpSkillCDReducePre:
					array2[6] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpCritRate:
					array2[7] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpCritDamageAddPercent:
					array2[8] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpFireResistance:
					array2[9] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpIceResistance:
					array2[10] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpPoisonResistance:
					array2[11] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpElectronicResistance:
					array2[12] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpSacredResistance:
					array2[13] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpShadowResistance:
					array2[14] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				}
			}
			else
			{
				switch ((RolePropID)extraPropEffect.prop.propId)
				{
				case RolePropID.rpHealth:
					array3[0] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpAttack:
					array3[1] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpPhysicDefence:
					array3[2] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpMagicDefense:
					array3[3] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpAttackSpeed:
					array3[4] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpWalkSpeed:
					array3[5] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpSkillCDReducePre:
					array3[6] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpCritRate:
					array3[7] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpCritDamageAddPercent:
					array3[8] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpFireResistance:
					array3[9] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpIceResistance:
					array3[10] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpPoisonResistance:
					array3[11] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpElectronicResistance:
					array3[12] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpSacredResistance:
					array3[13] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpShadowResistance:
					array3[14] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				}
			}
		}
		string green = bsResCfgInfo.inst.Green;
		string red = bsResCfgInfo.inst.Red;
		string defaultColor = "[f0e6dc]";
		int num3 = 0;
		float num4 = 0f;
		// Slots 0 to 3 show only the gain: life 1000 with 10% and +50 flat gives ceil(150), shown
		// green as (▲150); a gain of 0 or less shows the default color with no text.
		num3 = Mathf.CeilToInt(this.life_od * array2[0] * 0.01f + array3[0]);
		array4[0] = ((num3 <= 0) ? defaultColor : green) + ((num3 <= 0) ? string.Empty : ("(▲" + num3 + ")"));
		num3 = Mathf.CeilToInt(this.phyAttack_od * array2[1] * 0.01f + array3[1]);
		array4[1] = ((num3 <= 0) ? defaultColor : green) + ((num3 <= 0) ? string.Empty : ("(▲" + num3 + ")"));
		num3 = Mathf.CeilToInt(this.phyDefense_od * array2[2] * 0.01f + array3[2]);
		array4[2] = ((num3 <= 0) ? defaultColor : green) + ((num3 <= 0) ? string.Empty : ("(▲" + num3 + ")"));
		num3 = Mathf.CeilToInt(this.magicDefense_od * array2[3] * 0.01f + array3[3]);
		array4[3] = ((num3 <= 0) ? defaultColor : green) + ((num3 <= 0) ? string.Empty : ("(▲" + num3 + ")"));
		// Slots 4 to 8 show the rounded-up total, green only when the gain is positive; slots 6 to
		// 8 add a percent sign.
		num4 = this.attackSpeed_od * array2[4] * 0.01f + array3[4];
		num3 = Mathf.CeilToInt(this.attackSpeed_od + num4);
		array4[4] = ((num4 <= 0f) ? defaultColor : green) + num3;
		num4 = this.moveSpeed_od * array2[5] * 0.01f + array3[5];
		num3 = Mathf.CeilToInt(this.moveSpeed_od + num4);
		array4[5] = ((num4 <= 0f) ? defaultColor : green) + num3;
		num4 = this.cd_skill_reduce_od * array2[6] * 0.01f + array3[6];
		num3 = Mathf.CeilToInt(this.cd_skill_reduce_od + num4);
		array4[6] = ((num4 <= 0f) ? defaultColor : green) + num3 + "%";
		num4 = this.critProb_od * array2[7] * 0.01f + array3[7];
		num3 = Mathf.CeilToInt(this.critProb_od + num4);
		array4[7] = ((num4 <= 0f) ? defaultColor : green) + num3 + "%";
		num4 = this.critValue_od * array2[8] * 0.01f + array3[8];
		num3 = Mathf.CeilToInt(this.critValue_od + num4);
		array4[8] = ((num4 <= 0f) ? defaultColor : green) + num3 + "%";
		// Resistances show the rounded-up total with a percent sign: red below 0, green above 0,
		// the default color at 0.
		num3 = Mathf.CeilToInt((float)this.magic_reduce_od[0] + (float)this.magic_reduce_od[0] * array2[9] * 0.01f + array3[9]);
		array4[9] = ((num3 >= 0) ? ((num3 <= 0) ? defaultColor : green) : red) + num3 + "%";
		num3 = Mathf.CeilToInt((float)this.magic_reduce_od[1] + (float)this.magic_reduce_od[1] * array2[10] * 0.01f + array3[10]);
		array4[10] = ((num3 >= 0) ? ((num3 <= 0) ? defaultColor : green) : red) + num3 + "%";
		num3 = Mathf.CeilToInt((float)this.magic_reduce_od[2] + (float)this.magic_reduce_od[2] * array2[11] * 0.01f + array3[11]);
		array4[11] = ((num3 >= 0) ? ((num3 <= 0) ? defaultColor : green) : red) + num3 + "%";
		num3 = Mathf.CeilToInt((float)this.magic_reduce_od[3] + (float)this.magic_reduce_od[3] * array2[12] * 0.01f + array3[12]);
		array4[12] = ((num3 >= 0) ? ((num3 <= 0) ? defaultColor : green) : red) + num3 + "%";
		num3 = Mathf.CeilToInt((float)this.magic_reduce_od[4] + (float)this.magic_reduce_od[4] * array2[13] * 0.01f + array3[13]);
		array4[13] = ((num3 >= 0) ? ((num3 <= 0) ? defaultColor : green) : red) + num3 + "%";
		num3 = Mathf.CeilToInt((float)this.magic_reduce_od[5] + (float)this.magic_reduce_od[5] * array2[14] * 0.01f + array3[14]);
		array4[14] = ((num3 >= 0) ? ((num3 <= 0) ? defaultColor : green) : red) + num3 + "%";
		return array4;
	}

	/// <summary>
	/// Returns artifact gains for life, attack, physical and magic defence in slots 0 to 3, each
	/// ceil(base * percent / 100 + flat); the other eleven slots stay 0. Effects are gathered as in
	/// getRoleAddPropInfo's artifact pass, without runes.
	/// </summary>
	public float[] getAddtionalVal()
	{
		List<bsRoleRunData.extraPropEffect> list = new List<bsRoleRunData.extraPropEffect>(0);
		float[] array = new float[bsRoleRunData.MAX_SHOWPROP];
		float[] array2 = new float[bsRoleRunData.MAX_SHOWPROP];
		float[] array3 = new float[bsRoleRunData.MAX_SHOWPROP];
		for (int i = 0; i < bsRoleRunData.MAX_SHENGQI; i++)
		{
			bsRoleEquitmentRunData bsRoleEquitmentRunData = this.shengqiList[i];
			if (bsRoleEquitmentRunData != null)
			{
				if (bsRoleEquitmentRunData.enchantData != null)
				{
					bsRoleRunData.extraPropEffect item = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.enchantData.propEffect_od, 0);
					list.Add(item);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect1_od != null)
				{
					bsRoleRunData.extraPropEffect item2 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect1_od, bsRoleEquitmentRunData.level);
					list.Add(item2);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect2_od != null)
				{
					bsRoleRunData.extraPropEffect item3 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect2_od, bsRoleEquitmentRunData.level);
					list.Add(item3);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect3_od != null && bsRoleEquitmentRunData.level >= 20)
				{
					bsRoleRunData.extraPropEffect item4 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect3_od, 0);
					list.Add(item4);
				}
				if (bsRoleEquitmentRunData.tplData.propEffect4_od != null && bsRoleEquitmentRunData.level >= 40)
				{
					bsRoleRunData.extraPropEffect item5 = new bsRoleRunData.extraPropEffect(bsRoleEquitmentRunData.tplData.propEffect4_od, 0);
					list.Add(item5);
				}
			}
		}
		for (int j = 0; j < list.Count; j++)
		{
			bsRoleRunData.extraPropEffect extraPropEffect = list[j];
			if (extraPropEffect.prop.addType == 1)
			{
				// Slots from 9 on differ from getRoleAddPropInfo's layout, but only slots 0 to 3
				// reach the result.
				switch ((RolePropID)extraPropEffect.prop.propId)
				{
				case RolePropID.rpHealth:
					array[0] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpAttack:
					array[1] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpPhysicDefence:
					array[2] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpMagicDefense:
					array[3] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpAttackSpeed:
					array[4] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpWalkSpeed:
					array[5] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpSkillCDReducePre:
					array[6] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpCritRate:
					array[7] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpCritDamageAddPercent:
					array[8] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpDodgeRate:
					array[9] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpTenacity:
					array[10] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpCritDamageModify:
					array[11] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpElectronicResistance:
					array[12] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpSacredResistance:
					array[13] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpShadowResistance:
					array[14] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				}
			}
			else
			{
				switch ((RolePropID)extraPropEffect.prop.propId)
				{
				case RolePropID.rpHealth:
					array2[0] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpAttack:
					array2[1] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpPhysicDefence:
					array2[2] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpMagicDefense:
					array2[3] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpAttackSpeed:
					array2[4] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpWalkSpeed:
					array2[5] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpSkillCDReducePre:
					array2[6] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpCritRate:
					array2[7] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpCritDamageAddPercent:
					array2[8] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpDodgeRate:
					array2[9] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpTenacity:
					array2[10] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpCritDamageModify:
					array2[11] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpElectronicResistance:
					array2[12] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpSacredResistance:
					array2[13] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				case RolePropID.rpShadowResistance:
					array2[14] += extraPropEffect.prop.doAdd_view(extraPropEffect.level);
					break;
				}
			}
		}
		array3[0] = (float)Mathf.CeilToInt(this.life_od * array[0] * 0.01f + array2[0]);
		array3[1] = (float)Mathf.CeilToInt(this.phyAttack_od * array[1] * 0.01f + array2[1]);
		array3[2] = (float)Mathf.CeilToInt(this.phyDefense_od * array[2] * 0.01f + array2[2]);
		array3[3] = (float)Mathf.CeilToInt(this.magicDefense_od * array[3] * 0.01f + array2[3]);
		return array3;
	}

	/// <summary>
	/// Marks the role activated at the given star, resets level to 1 and exp to 0, rebuilds from
	/// realId, then fires the do_ModifyRoleActivated callback if one is registered. tplData must
	/// already be set, since its quality is read before the rebuild.
	/// </summary>
	public void setActiveMe(int _star)
	{
		this.isActivated = true;
		this.star = _star;
		this.quality = this.tplData.quality;
		this.level = 1;
		this.exp = 0;
		this.runThisData(this.realId);
		if (!gameServerLinker.Ins.modifyItemCallBackList.ContainsKey("do_ModifyRoleActivated"))
		{
			return;
		}
		modifyItemCallback modifyItemCallback = gameServerLinker.Ins.modifyItemCallBackList["do_ModifyRoleActivated"];
		modifyItemCallback.Invoke(this.realId, string.Empty);
	}

	/// <summary>
	/// True when soul reaches the activate cost of the current star's rule in starCfg.
	/// </summary>
	public bool isCanSoulToRole()
	{
		starCfg starCfg = (starCfg)bsConfigDB.Ins.getConfig(15);
		starRule starRule = starCfg.get_rule(this.star);
		if (this.soul >= starRule.activate)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same cost, or -1 when the current star has no rule.
	/// </summary>
	public int soulToRoleNeedSoulCount()
	{
		starCfg starCfg = (starCfg)bsConfigDB.Ins.getConfig(15);
		starRule starRule = starCfg.get_rule(this.star);
		if (starRule != null)
		{
			return starRule.activate;
		}
		return -1;
	}

	/// <summary>
	/// Deducts the current star's activate cost from soul; isCanSoulToRole tells whether soul
	/// covers it.
	/// </summary>
	public void doSubSoulForTransRole()
	{
		starCfg starCfg = (starCfg)bsConfigDB.Ins.getConfig(15);
		starRule starRule = starCfg.get_rule(this.star);
		this.soul -= starRule.activate;
	}

	/// <summary>
	/// Spends count staged soul on style and returns 0, or returns 1 and changes nothing when
	/// staged soul is short. When soulReady is 0, the call first snapshots committed soul and the
	/// soul arrays into the staging fields. Each point adds 0.1 to the staged prop, so 5 points add
	/// 0.5. Nothing takes effect until copySoulPropToLocal.
	/// </summary>
	public int addSoulProp(int style, int count)
	{
		if (this.soulReady == 0)
		{
			this.soulReady = this.soul;
			for (int i = 0; i < bsRoleRunData.MAX_SOULPROP_POS; i++)
			{
				this.soulPropReady[i] = this.soulProp[i];
				this.useSoulPointReady[i] = this.useSoulPoint[i];
			}
		}
		if (this.soulReady < count)
		{
			return 1;
		}
		this.soulReady -= count;
		this.useSoulPointReady[style] += count;
		this.soulPropReady[style] += (float)count * 0.1f;
		return 0;
	}

	/// <summary>
	/// Commits the staged soul and arrays and recomputes stats; the staging fields keep their
	/// values.
	/// </summary>
	public void copySoulPropToLocal()
	{
		this.soul = this.soulReady;
		for (int i = 0; i < bsRoleRunData.MAX_SOULPROP_POS; i++)
		{
			this.soulProp[i] = this.soulPropReady[i];
			this.useSoulPoint[i] = this.useSoulPointReady[i];
		}
		this.calculateAttribute();
	}

	/// <summary>
	/// Recomputes stats only, leaving soul values and staging untouched.
	/// </summary>
	public void copySoulPropToLocal2()
	{
		this.calculateAttribute();
	}

	/// <summary>
	/// Empties staging; the next addSoulProp then starts from committed values.
	/// </summary>
	public void clearSoulPropReady()
	{
		this.soulReady = 0;
		for (int i = 0; i < bsRoleRunData.MAX_SOULPROP_POS; i++)
		{
			this.soulPropReady[i] = 0f;
			this.useSoulPointReady[i] = 0;
		}
	}

	/// <summary>
	/// Creates a role from a template id at a given level and star, or returns null if the template
	/// is missing. level and star are set before runThisData because it clamps star and derives
	/// stats from both. Each nonzero artifact id builds an artifact and places it at its template
	/// pos_d - 1, replacing anything already there; ids of 0 are skipped.
	/// </summary>
	public static bsRoleRunData createRoleRunData(int tpl_id, int level, int star, string playerName, int[] artifact = null)
	{
		bsRoleRunData bsRoleRunData = new bsRoleRunData();
		// Work id is the template id followed by RR, e.g. 1203 gives 1203RR.
		bsRoleRunData.workID_s = tpl_id + "RR";
		bsRoleRunData.level = level;
		bsRoleRunData.star = star;
		bsRoleRunData.runThisData(tpl_id);
		if (bsRoleRunData.tplData != null)
		{
			bsRoleRunData.showName = playerName;
		}
		else
		{
			return null;
		}
		if (artifact == null)
		{
			return bsRoleRunData;
		}
		for (int i = 0; i < artifact.Length; i++)
		{
			if (artifact[i] != 0)
			{
				bsRoleEquitmentRunData bsRoleEquitmentRunData = new bsRoleEquitmentRunData();
				bsRoleEquitmentRunData.runThisData(artifact[i]);
				if (bsRoleEquitmentRunData != null)
				{
					bsRoleRunData.shengqiList[bsRoleEquitmentRunData.tplData.pos_d - 1] = bsRoleEquitmentRunData;
				}
			}
		}
		return bsRoleRunData;
	}

	/// <summary>
	/// Refreshes an existing role from a server dictionary. A positive role value serves as both
	/// template and realId; otherwise id picks the template and realId is taken as given. Scalar
	/// fields are written before runThisData so the rebuild uses them. Soul points, skills, runes
	/// and artifacts are applied after it, because it resets soul values and runes. Artifact slots
	/// not named in the message keep their previous entries, since runThisData leaves shengqiList
	/// alone.
	/// </summary>
	public static bsRoleRunData update_role_form_net_msg_SB(IDictionary role, bsRoleRunData old)
	{
		object obj = role["role"];
		// A missing role key gives 0; a present one must parse as an integer, or int.Parse throws.
		int num = (obj != null) ? int.Parse(obj.ToString()) : 0;
		int num2 = Convert.ToInt32(role["realId"]);
		int idx = (num > 0) ? num : Convert.ToInt32(role["id"]);
		int level = Convert.ToInt32(role["level"]);
		int num3 = Convert.ToInt32(role["qlevel"]);
		int num4 = Convert.ToInt32(role["exp"]);
		int num5 = Convert.ToInt32(role["star"]);
		int soul = Convert.ToInt32(role["soul"]);
		bool isActivated = Convert.ToBoolean(role["isActivated"]);
		List<object> list = role["rune"] as List<object>;
		List<object> list2 = role["artifact"] as List<object>;
		List<object> list3 = role["evolve"] as List<object>;
		old.realId = ((num > 0) ? num : num2);
		old.level = level;
		old.revlQuality = num3;
		old.exp = num4;
		old.soul = soul;
		old.star = num5;
		old.isActivated = isActivated;
		old.runThisData(idx);
		// Evolve values fill soul points in order; soulProp gets 0.1 per point.
		if (list3 != null)
		{
			for (int i = 0; i < list3.Count; i++)
			{
				old.useSoulPoint[i] = Convert.ToInt32(list3[i]);
				old.soulProp[i] = (float)old.useSoulPoint[i] * 0.1f;
			}
		}
		// Skills come from the config of realId, which may differ from the template id passed to
		// runThisData.
		bsRoleSkillConfigData roleSkillConfigDataTpl = bsIdBuildingMan.getRoleSkillConfigDataTpl(old.realId);
		if (roleSkillConfigDataTpl != null)
		{
			List<bsRoleRunData.netSkillInfo> list4 = new List<bsRoleRunData.netSkillInfo>(0);
			for (int j = 0; j < roleSkillConfigDataTpl.skillId_d.Length; j++)
			{
				bsSkillData skillDataTpl = bsIdBuildingMan.getSkillDataTpl(roleSkillConfigDataTpl.skillId_d[j]);
				if (skillDataTpl != null)
				{
					bsRoleRunData.netSkillInfo netSkillInfo = new bsRoleRunData.netSkillInfo();
					netSkillInfo.sk_id = skillDataTpl.id;
					netSkillInfo.sk_lvl = old.level;
					netSkillInfo.sk_qua = 1;
					// Config skill index 5 is flagged awake; every skill gets the role level and
					// quality 1, and entries with id 0 are dropped.
					if (j == 5)
					{
						netSkillInfo.bAwake = true;
					}
					else
					{
						netSkillInfo.bAwake = false;
					}
					if (netSkillInfo.sk_id != 0)
					{
						list4.Add(netSkillInfo);
					}
				}
			}
			// runSkillList is replaced and skillTrait set only when a skill config exists;
			// otherwise the earlier skills stay.
			old.createRoleSkill(list4);
			old.skillTrait = bsIdBuildingMan.getSkillTraitDataTplList(roleSkillConfigDataTpl.trait_id_d);
		}
		if (list != null)
		{
			for (int k = 0; k < list.Count; k++)
			{
				IDictionary dictionary = (IDictionary)list[k];
				int num6 = Convert.ToInt32(dictionary["id"]);
				int num7 = Convert.ToInt32(dictionary["pre"]);
				int num8 = Convert.ToInt32(dictionary["level"]);
				int num9 = Convert.ToInt32(dictionary["lock"]);
				string uuid = Convert.ToString(dictionary["uuid"]);
				bsFuWenRunData bsFuWenRunData = bsFuWenRunData.createFuWenRunData(num6, num7, num8, uuid);
				if (bsFuWenRunData != null)
				{
					// Any positive lock value sets isByFoodLock.
					bsFuWenRunData.isByFoodLock = ((num9 > 0) ? true : false);
					bsFuWenRunData.fuwenExp = Convert.ToInt32(dictionary["exp"]);
					// Runes go into the slot their template names, so of two runes for one slot
					// the later is kept.
					old.fuwenList[bsFuWenRunData.tplData.fuwenPos_od] = bsFuWenRunData;
				}
			}
		}
		if (list2 != null)
		{
			for (int l = 0; l < list2.Count; l++)
			{
				IDictionary dictionary2 = (IDictionary)list2[l];
				int num10 = Convert.ToInt32(dictionary2["id"]);
				int num11 = Convert.ToInt32(dictionary2["pos"]);
				int num12 = Convert.ToInt32(dictionary2["ent"]);
				string uuid2 = Convert.ToString(dictionary2["uuid"]);
				int level2 = Convert.ToInt32(dictionary2["level"]);
				int num13 = Convert.ToInt32(dictionary2["lock"]);
				bsRoleEquitmentRunData bsRoleEquitmentRunData = bsRoleEquitmentRunData.createEquitmentRunData(num10, num12, num11, uuid2);
				if (bsRoleEquitmentRunData != null)
				{
					bsRoleEquitmentRunData.level = level2;
					bsRoleEquitmentRunData.n_lock = num13;
					// Artifacts go into slot atRolePos_d - 1, as set by createEquitmentRunData
					// from pos.
					old.shengqiList[bsRoleEquitmentRunData.atRolePos_d - 1] = bsRoleEquitmentRunData;
				}
			}
		}
		return old;
	}

	/// <summary>
	/// Builds a new role from a server dictionary, or returns null when the template is missing. It
	/// calls createRoleRunData, then sets realId, quality, level, evolve level, exp, soul, star and
	/// activation. It runs runThisData again so stats reflect revlQuality, which createRoleRunData
	/// does not set. Soul points, skills, runes and artifacts then follow as in
	/// update_role_form_net_msg_SB.
	/// </summary>
	public static bsRoleRunData create_role_form_net_msg_SB(IDictionary role)
	{
		object obj = role["role"];
		object obj2 = role["name"];
		int num = (obj != null) ? int.Parse(obj.ToString()) : 0;
		int num2 = Convert.ToInt32(role["realId"]);
		int idx = Convert.ToInt32(role["id"]);
		int level = Convert.ToInt32(role["level"]);
		int evalvUe = Convert.ToInt32(role["qlevel"]);
		int exp = Convert.ToInt32(role["exp"]);
		int star = Convert.ToInt32(role["star"]);
		int soul = Convert.ToInt32(role["soul"]);
		bool isActivated = Convert.ToBoolean(role["isActivated"]);
		// Without a name key, the show name is the current player's name, an underscore and
		// realId.
		string playerName = (obj2 == null) ? (gameServerLinker.Ins.curPlayerInfo.name + "_" + num2) : role["name"].ToString();
		List<object> list = role["rune"] as List<object>;
		List<object> list2 = role["artifact"] as List<object>;
		List<object> list3 = role["evolve"] as List<object>;
		bsRoleRunData bsRoleRunData = bsRoleRunData.createRoleRunData((num > 0) ? num : idx, level, star, playerName, null);
		if (bsRoleRunData == null)
		{
			return null;
		}
		bsRoleRunData.realId = ((num > 0) ? num : num2);
		bsRoleRunData.quality = bsRoleRunData.tplData.quality;
		bsRoleRunData.level = level;
		bsRoleRunData.revlQuality = evalvUe;
		bsRoleRunData.exp = exp;
		bsRoleRunData.soul = soul;
		bsRoleRunData.star = star;
		bsRoleRunData.isActivated = isActivated;
		bsRoleRunData.runThisData((num > 0) ? num : idx);
		if (list3 != null)
		{
			for (int i = 0; i < list3.Count; i++)
			{
				bsRoleRunData.useSoulPoint[i] = Convert.ToInt32(list3[i]);
				bsRoleRunData.soulProp[i] = (float)bsRoleRunData.useSoulPoint[i] * 0.1f;
			}
		}
		bsRoleSkillConfigData roleSkillConfigDataTpl = bsIdBuildingMan.getRoleSkillConfigDataTpl(bsRoleRunData.realId);
		if (roleSkillConfigDataTpl != null)
		{
			List<bsRoleRunData.netSkillInfo> list4 = new List<bsRoleRunData.netSkillInfo>(0);
			for (int j = 0; j < roleSkillConfigDataTpl.skillId_d.Length; j++)
			{
				bsSkillData skillDataTpl = bsIdBuildingMan.getSkillDataTpl(roleSkillConfigDataTpl.skillId_d[j]);
				if (skillDataTpl != null)
				{
					bsRoleRunData.netSkillInfo netSkillInfo = new bsRoleRunData.netSkillInfo();
					netSkillInfo.sk_id = skillDataTpl.id;
					netSkillInfo.sk_lvl = bsRoleRunData.level;
					netSkillInfo.sk_qua = 1;
					if (j == 5)
					{
						netSkillInfo.bAwake = true;
					}
					else
					{
						netSkillInfo.bAwake = false;
					}
					// Also writes the awake flag onto the shared skill template.
					skillDataTpl.bAwake = netSkillInfo.bAwake;
					if (netSkillInfo.sk_id != 0)
					{
						list4.Add(netSkillInfo);
					}
				}
			}
			bsRoleRunData.createRoleSkill(list4);
			bsRoleRunData.skillTrait = bsIdBuildingMan.getSkillTraitDataTplList(roleSkillConfigDataTpl.trait_id_d);
		}
		if (list != null)
		{
			for (int k = 0; k < list.Count; k++)
			{
				IDictionary dictionary = (IDictionary)list[k];
				int num3 = Convert.ToInt32(dictionary["id"]);
				int num4 = Convert.ToInt32(dictionary["pre"]);
				int num5 = Convert.ToInt32(dictionary["level"]);
				int num6 = Convert.ToInt32(dictionary["lock"]);
				string uuid = Convert.ToString(dictionary["uuid"]);
				bsFuWenRunData bsFuWenRunData = bsFuWenRunData.createFuWenRunData(num3, num4, num5, uuid);
				if (bsFuWenRunData != null)
				{
					bsFuWenRunData.isByFoodLock = ((num6 > 0) ? true : false);
					bsFuWenRunData.fuwenExp = Convert.ToInt32(dictionary["exp"]);
					int fuwenPos_od = bsFuWenRunData.tplData.fuwenPos_od;
					bsRoleRunData.fuwenList[fuwenPos_od] = bsFuWenRunData;
				}
			}
		}
		if (list2 != null)
		{
			for (int l = 0; l < list2.Count; l++)
			{
				IDictionary dictionary2 = (IDictionary)list2[l];
				int num7 = Convert.ToInt32(dictionary2["id"]);
				int num8 = Convert.ToInt32(dictionary2["pos"]);
				int num9 = Convert.ToInt32(dictionary2["ent"]);
				string uuid2 = Convert.ToString(dictionary2["uuid"]);
				bsRoleEquitmentRunData bsRoleEquitmentRunData = bsRoleEquitmentRunData.createEquitmentRunData(num7, num9, num8, uuid2);
				// level and lock are optional per artifact here; in the update path a missing
				// value converts to 0.
				if (dictionary2["level"] != null)
				{
					bsRoleEquitmentRunData.level = Convert.ToInt32(dictionary2["level"]);
				}
				if (dictionary2["lock"] != null)
				{
					bsRoleEquitmentRunData.n_lock = Convert.ToInt32(dictionary2["lock"]);
				}
				if (bsRoleEquitmentRunData != null)
				{
					bsRoleRunData.shengqiList[bsRoleEquitmentRunData.atRolePos_d - 1] = bsRoleEquitmentRunData;
				}
			}
		}
		return bsRoleRunData;
	}

	/// <summary>
	/// Per-skill id, level, quality and awake flag passed to the createRoleSkill overload.
	/// </summary>
	public class netSkillInfo
	{
		public int sk_lvl;

		public int sk_qua;

		public int sk_id;

		public bool bAwake;
	}

	/// <summary>
	/// Pairs a property effect with the level given to doAdd_view; enchant effects, effects 3 and
	/// 4, and set bonuses use level 0.
	/// </summary>
	private class extraPropEffect
	{
		public bsFuWenPropEffect prop;

		public int level;

		public extraPropEffect(bsFuWenPropEffect p, int l)
		{
			this.prop = p;
			this.level = l;
		}
	}
}
