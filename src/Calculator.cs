/// <summary>
/// Computes combat numbers between an attacker role and a victim role: base hit values,
/// skill-effect values built from configured property lists, miss, dodge, crit and immunity checks,
/// and scaling steps that each rewrite a DamageInfo passed by ref. Every step reads the roles'
/// current properties through mPropIO and multiplies or replaces mValue. Judge marks such as
/// Critical, Immune and Absorb carry results from one step to the next; for example,
/// DefenceByModify's extra reduction applies only to hits JudgeCritical has already marked
/// Critical. Most reduction steps skip heal types. DefenceByShield drains the victim's shield
/// buffers in place, and JudgeCritical updates two static fields shared by all callers.
/// </summary>
public class Calculator
{
	public static DamageInfo GetSkillEffectDamageInfo(SkillEffect effect, RoleLogic attacker, RoleLogic victim)
	{
		DamageInfo template_damageInfo  = DamageInfo.Template();
		// The effect's configured type number is cast straight to DamageType, so the two
		// numberings must line up.
		template_damageInfo.mDmgType     = (DamageType)effect.mSkillEffectRunData.mEffectType;
		template_damageInfo.m_iSkillID = effect.mSkill.mSkillRunData.id_od;
		// The value is zeroed because the loop below accumulates into it with +=.
		template_damageInfo.mValue       = 0;

		// The charge count is one-based: ChargeNum 3 selects column 2 of each level row, and a
		// ChargeNum of 0 or less is clamped to column 0.
		int level_index = effect.mSkill.ChargeNum - 1;
		if (level_index < 0) {
			level_index = 0;
		}

		// Each entry of effectHurtProp_od adds one term, propValue * spell + level_modify, to the
		// running total, and an empty list leaves the value at 0. spellLevelModfiy_od must have a
		// row for each entry, and each row needs at least level_index + 1 columns.
		for (int i = 0; i < effect.mSkillEffectRunData.effectHurtProp_od.Count; i++){
			// spellModfiy_od is a percentage, so 150 becomes 1.5. It is the same for every entry;
			// only the level bonus varies with i.
			float spell = effect.mSkillEffectRunData.spellModfiy_od*0.01f;
			float level_modify = effect.mSkillEffectRunData.spellLevelModfiy_od[i][level_index];

			// A negative entry means the property is read from the victim, with the sign flipped
			// to get the id. A positive entry reads the attacker's property.
			if (effect.mSkillEffectRunData.effectHurtProp_od[i] < 0){//特殊处理
				RolePropID id = ((RolePropID)(-effect.mSkillEffectRunData.effectHurtProp_od[i]));
				float propValue = victim.mPropIO.GetFinalProp(id);
				// health_author is the victim's age value of rpPvpBossHealth, while bosshealth
				// below reads the final value of the same property, and the two drive different
				// choices.
				float health_author = victim.mPropIO.GetAgeProp(RolePropID.rpPvpBossHealth);

				// The health value is replaced by the boss-health value only when the term reads
				// the victim's rpHealth and the type is not Heal.
				if((RolePropID.rpHealth == id) &&  
				   template_damageInfo.mDmgType != DamageType.Heal)//修改伤害BUG//修改BOSS伤害百分比不准确BUG
				{
					float bosshealth = victim.mPropIO.GetFinalProp(RolePropID.rpPvpBossHealth);
					
					// With a final boss health of at least 1, propValue becomes bosshealth,
					// multiplied by PVPManager's m_zhaozipoKouxuePrc when the age value is below 1
					// and by 1 otherwise. Below 1, the ordinary health value is kept.
					if(bosshealth >= 1.0f)
					{
						//是boss对敌方人的效果
						propValue = bosshealth * (health_author < 1.0f ? PVPManager.Instance.m_zhaozipoKouxuePrc : 1.0f);
					}
				}

				// Example: victim boss health 5000 with age value 5000, spell 0.2 and level_modify
				// 10 gives a term of 5000 * 0.2 + 10 = 1010.
				template_damageInfo.mValue  += propValue * spell + level_modify;

				// The cap is tested after each victim-side term. It limits the whole running total
				// to health_author, including terms added by earlier entries; attacker-side terms
				// added later are not capped.
				if (health_author >= 1.0f && template_damageInfo.mDmgType != DamageType.Heal)
				{
					//是boss对敌方人的效果
					if(template_damageInfo.mValue > health_author)
					{
						template_damageInfo.mValue = health_author;
					}
				}
			}else{
				// Example: an attacker property of 200, spellModfiy_od 150 and level_modify 30 add
				// 200 * 1.5 + 30 = 330.
				float propValue =  attacker.mPropIO.GetFinalProp((RolePropID)effect.mSkillEffectRunData.effectHurtProp_od[i]);
				template_damageInfo.mValue += propValue * spell + level_modify;
			}
		}
		// Type, skill id and summed value are set here; the judge type is whatever Template()
		// supplies.
		return template_damageInfo;
	}

	/// <summary>
	/// The basic attack value is the attacker's final rpAttack, as a Normal physical hit, before
	/// any defence or modifier step.
	/// </summary>
	public static DamageInfo GetDamage(RoleLogic attacker)
	{
		DamageInfo template_damageInfo = DamageInfo.Template();
		template_damageInfo.mValue = attacker.mPropIO.GetFinalProp(RolePropID.rpAttack);
		template_damageInfo.mDmgJudgeType = DamageJudgeType.Normal;
		template_damageInfo.mDmgType = DamageType.Physical;//普通攻击默认伤害类型物理伤害

		return template_damageInfo;
	}

	public static DamageInfo GetExtraDamage(RoleLogic attacker)
	{
		DamageInfo template_damageInfo = DamageInfo.Template();
		// Example: attack 200 and rpExtraDamage 0.25 give 50, and rpExtraDamage 0 gives 0.
		template_damageInfo.mValue = attacker.mPropIO.GetFinalProp(RolePropID.rpAttack) * attacker.mPropIO.GetFinalProp(RolePropID.rpExtraDamage);
		template_damageInfo.mDmgJudgeType = DamageJudgeType.Normal;
		template_damageInfo.mDmgType = DamageType.Physical;//普通攻击默认伤害类型物理伤害

		return template_damageInfo;
	}

	/// <summary>
	/// A miss depends only on the attacker's m_iFlagAttackMiss counter being positive; no random
	/// draw or victim property is involved.
	/// </summary>
	public static bool JudgeMiss(RoleLogic attacker)
	{
		return attacker.m_iFlagAttackMiss	> 0 ;
	}

	public static bool JudgeDodge(RoleLogic attacker, RoleLogic victim)
	{
		float dodgeRate = victim.mPropIO.GetFinalProp(RolePropID.rpDodgeRate);
		// Rates at or below 0.00001 return false before drawing, so no random number is consumed
		// for roles without dodge.
		if (dodgeRate <= 0.00001f) {
			return false;
		}

		// The victim dodges when the draw from GameWorld's Range over 0 to 1 is at or below the
		// rate, so a rate of 1 or more dodges on any draw in that range.
		if (GameWorld.Instance.Range(0f, 1f) <= dodgeRate) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Counts every call that ends without a crit after the Real check, across all roles; nothing
	/// here resets it.
	/// </summary>
	public static int JudgeCriticalFailedCount;
	/// <summary>
	/// Holds the outcome of the latest call that got past the Real check. It starts as
	/// JudgeCritical_ok and is then set to _JudgeCritical_ok or _JudgeCritical_failed.
	/// </summary>
	public static string aaa_JudgeCritical = "JudgeCritical_ok";

	public static bool JudgeCritical(RoleLogic attacker, RoleLogic victim, ref DamageInfo damageInfo)
	{
		// Real damage never crits, and it returns before either static field is touched.
		if (damageInfo.mDmgType == DamageType.Real) 
		{
			return false;
		}

		float critRate = attacker.mPropIO.GetFinalProp(RolePropID.rpCritRate);
		float critRateDefence = victim.mPropIO.GetFinalProp(RolePropID.rpCriticalRateDefence);
		// Example: an attacker crit rate of 0.3 and victim defence of 0.1 give 0.2. Defence above
		// the rate clamps to 0 rather than going negative.
		float finalCritRate = critRate - critRateDefence;

		if (finalCritRate < 0){
			finalCritRate = 0;
		}

		float rand = GameWorld.Instance.Range(0f, 1f);
		// A value already marked Critical is not multiplied again. That case falls through to the
		// failed branch and is counted as a failure.
		if (rand <= finalCritRate && damageInfo.mDmgJudgeType != DamageJudgeType.Critical) {
			aaa_JudgeCritical = "_JudgeCritical_ok";

			damageInfo.mDmgJudgeType = DamageJudgeType.Critical;
			// rpCritDamageAddPercent is a fraction, so 0.5 turns 100 into 150.
			damageInfo.mValue *= ( 1 + attacker.mPropIO.GetFinalProp(RolePropID.rpCritDamageAddPercent));

			return true;
		}

		aaa_JudgeCritical = "_JudgeCritical_failed";
		JudgeCriticalFailedCount++;
		return false;
	}

	public static bool JudgeInvincible(RoleLogic role)
	{
		// This is the same flag JudgeImmune checks first for the victim.
		return role.m_iFlagInvincible > 0;
	}

	public static bool JudgeImmune(RoleLogic attacker, RoleLogic victim, ref DamageInfo damageInfo)
	{
		// Heal and every type ordered at or after IceHeal return false before any immunity check,
		// so invincible or immune victims are still healed.
		if (damageInfo.mDmgType == DamageType.Heal || damageInfo.mDmgType >= DamageType.IceHeal) {
			//治疗类不算磕
			return false;
		}

		// Checks run in order and the first match wins. Invincibility covers every remaining
		// damage type, including Real.
		if (victim.m_iFlagInvincible > 0) {
			damageInfo.mDmgJudgeType = DamageJudgeType.Immune;
			damageInfo.mValue = 0;
			return true;

		} else if (victim.m_iFlagImmunePhysicalDamage > 0 && damageInfo.mDmgType == DamageType.Physical) {
			damageInfo.mDmgJudgeType = DamageJudgeType.Immune;
			damageInfo.mValue = 0;
			return true;

		} else if (victim.m_iFlagImmuneMagicDamage > 0 && damageInfo.mDmgType >= DamageType.Fire) {
			// Magic immunity covers any type ordered at or after Fire in the enum that reached
			// this point, so it depends on the enum's order.
			damageInfo.mDmgJudgeType = DamageJudgeType.Immune;
			damageInfo.mValue = 0;
			return true;

		} else if (victim.m_iFlagImmuneRealDamage > 0 && damageInfo.mDmgType == DamageType.Real) {
			damageInfo.mDmgJudgeType = DamageJudgeType.Immune;
			damageInfo.mValue = 0;
			return true;

		} else {
			return false;
		}
	}

	/// <summary>
	/// Scales mValue by defence and resistance for damage, or by healing bonuses for heals. For
	/// non-heal types it then applies the talent bonus from JudgeTalentRestraint.
	/// </summary>
	public static void Defence(RoleLogic attacker, RoleLogic victim, ref DamageInfo damageInfo)//计算防御
	{
		// Real skips the defence formulas but still reaches the talent step below.
		if (damageInfo.mDmgType == DamageType.Real) {
		} else if (damageInfo.mDmgType == DamageType.Heal) {
			float healingAdditionAttacker = attacker.mPropIO.GetFinalProp(RolePropID.rpHealingAddition);
			float healedAdditionVictim = victim.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
			
			// Heal is scaled additively by the attacker's healing bonus and the victim's healed
			// bonus: 0.2 and 0.1 turn 100 into 130.
			damageInfo.mValue *= ( 1 + healingAdditionAttacker + healedAdditionVictim);
		} else if (damageInfo.mDmgType == DamageType.FireHeal) {
			// Elemental heals use the attacker's element damage-modify property as the healing
			// bonus. DefenceByModify reads the same property from the victim to reduce that
			// element's damage.
			float fireHealingAdditionAttacker = attacker.mPropIO.GetFinalProp(RolePropID.rpFireDamageModify);
			float healedAdditionVictim = victim.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
			
			damageInfo.mValue *= ( 1 + fireHealingAdditionAttacker + healedAdditionVictim);
		} else if (damageInfo.mDmgType == DamageType.IceHeal) {
			float iceHealingAdditionAttacker = attacker.mPropIO.GetFinalProp(RolePropID.rpIceDamageModify);
			float healedAdditionVictim = victim.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
			
			damageInfo.mValue *= ( 1 + iceHealingAdditionAttacker + healedAdditionVictim);
		} else if (damageInfo.mDmgType == DamageType.NatureHeal) {
			float poisonHealingAdditionAttacker = attacker.mPropIO.GetFinalProp(RolePropID.rpPoisonDamageModify);
			float healedAdditionVictim = victim.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
			
			damageInfo.mValue *= ( 1 + poisonHealingAdditionAttacker + healedAdditionVictim);
		} else if (damageInfo.mDmgType == DamageType.ElectronicHeal) {
			float electricityHealingAdditionAttacker = attacker.mPropIO.GetFinalProp(RolePropID.rpElectricityDamageModify);
			float healedAdditionVictim = victim.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
			
			damageInfo.mValue *= ( 1 + electricityHealingAdditionAttacker + healedAdditionVictim);
		} else if (damageInfo.mDmgType == DamageType.SacredHeal) {
			float sacredHealingAdditionAttacker = attacker.mPropIO.GetFinalProp(RolePropID.rpSacredDamageModify);
			float healedAdditionVictim = victim.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
			
			damageInfo.mValue *= ( 1 + sacredHealingAdditionAttacker + healedAdditionVictim);
		} else if (damageInfo.mDmgType == DamageType.ShadowHeal) {
			float shadowHealingAdditionAttacker = attacker.mPropIO.GetFinalProp(RolePropID.rpShadowDamageModify);
			float healedAdditionVictim = victim.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
			
			damageInfo.mValue *= ( 1 + shadowHealingAdditionAttacker + healedAdditionVictim);
		} else if (damageInfo.mDmgType == DamageType.Physical) {
			float phsicalStrikePecent = attacker.mPropIO.GetFinalProp(RolePropID.rpPhysicalStrikePercent);
			float physicDefence = victim.mPropIO.GetFinalProp(RolePropID.rpPhysicDefence);
			// Strike percent is the fraction of the victim's defence that is ignored: 500 defence
			// with 0.2 leaves 400. A strike percent above 1 would make defence negative, so it is
			// clamped to 0.
			float finalPhysicDefence = physicDefence * (1 - phsicalStrikePecent);

			if (finalPhysicDefence < 0) {
				finalPhysicDefence = 0;
			}
			
			float Level = attacker.mPropIO.GetFinalProp(RolePropID.rpLevel);
			// The reduction factor is 50*Level / (50*Level + defence), using the attacker's level.
			// Level 10 and defence 400 give 500/900, so 100 becomes about 55.6; zero defence
			// leaves the value unchanged.
			damageInfo.mValue = damageInfo.mValue * (50 * Level / (50 * Level + finalPhysicDefence));			

		} else if (damageInfo.mDmgType == DamageType.Fire) {
			float magicStrikePecent = attacker.mPropIO.GetFinalProp(RolePropID.rpMagicStrikePercent);
			float magicDefence = victim.mPropIO.GetFinalProp(RolePropID.rpMagicDefense);
			float finalMagicDefence = magicDefence * (1 - magicStrikePecent);
			float fireResistance = victim.mPropIO.GetFinalProp(RolePropID.rpFireResistance);
			
			if (finalMagicDefence < 0) {
				finalMagicDefence = 0;
			}
			
			float Level = attacker.mPropIO.GetFinalProp(RolePropID.rpLevel);
			// Magic types use the same level formula with magic defence, then apply element
			// resistance as a percentage. Resistance 20 multiplies by 0.8, and 100 or more takes
			// the value to 0 or below, since no clamp follows.
			damageInfo.mValue = damageInfo.mValue * (50 * Level / (50 * Level + finalMagicDefence)) * (1 - fireResistance / 100);
		} else if (damageInfo.mDmgType == DamageType.Ice) {
			float magicStrikePecent = attacker.mPropIO.GetFinalProp(RolePropID.rpMagicStrikePercent);
			float magicDefence = victim.mPropIO.GetFinalProp(RolePropID.rpMagicDefense);
			float finalMagicDefence = magicDefence * (1 - magicStrikePecent);
			float iceResistance = victim.mPropIO.GetFinalProp(RolePropID.rpIceResistance);
			
			if (finalMagicDefence < 0) {
				finalMagicDefence = 0;
			}
			
			float Level = attacker.mPropIO.GetFinalProp(RolePropID.rpLevel);
			damageInfo.mValue = damageInfo.mValue * (50 * Level / (50 * Level + finalMagicDefence)) * (1 - iceResistance / 100);
		} else if (damageInfo.mDmgType == DamageType.Poison) {
			float magicStrikePecent = attacker.mPropIO.GetFinalProp(RolePropID.rpMagicStrikePercent);
			float magicDefence = victim.mPropIO.GetFinalProp(RolePropID.rpMagicDefense);
			float finalMagicDefence = magicDefence * (1 - magicStrikePecent);
			float poisonResistance = victim.mPropIO.GetFinalProp(RolePropID.rpPoisonResistance);
			
			if (finalMagicDefence < 0) {
				finalMagicDefence = 0;
			}
			
			float Level = attacker.mPropIO.GetFinalProp(RolePropID.rpLevel);
			damageInfo.mValue = damageInfo.mValue * (50 * Level / (50 * Level + finalMagicDefence)) * (1 - poisonResistance / 100);
		} else if (damageInfo.mDmgType == DamageType.Electricity) {
			float magicStrikePecent = attacker.mPropIO.GetFinalProp(RolePropID.rpMagicStrikePercent);
			float magicDefence = victim.mPropIO.GetFinalProp(RolePropID.rpMagicDefense);
			float finalMagicDefence = magicDefence * (1 - magicStrikePecent);
			float electricityResistance = victim.mPropIO.GetFinalProp(RolePropID.rpElectronicResistance);
			
			if (finalMagicDefence < 0) {
				finalMagicDefence = 0;
			}
			
			float Level = attacker.mPropIO.GetFinalProp(RolePropID.rpLevel);
			damageInfo.mValue = damageInfo.mValue * (50 * Level / (50 * Level + finalMagicDefence)) * (1 - electricityResistance / 100);
		} else if (damageInfo.mDmgType == DamageType.Sacred) {
			float magicStrikePecent = attacker.mPropIO.GetFinalProp(RolePropID.rpMagicStrikePercent);
			float magicDefence = victim.mPropIO.GetFinalProp(RolePropID.rpMagicDefense);
			float finalMagicDefence = magicDefence * (1 - magicStrikePecent);
			float sacredResistance = victim.mPropIO.GetFinalProp(RolePropID.rpSacredResistance);
			
			if (finalMagicDefence < 0) {
				finalMagicDefence = 0;
			}
			
			float Level = attacker.mPropIO.GetFinalProp(RolePropID.rpLevel);
			damageInfo.mValue = damageInfo.mValue * (50 * Level / (50 * Level + finalMagicDefence)) * (1 - sacredResistance / 100);
		} else if (damageInfo.mDmgType == DamageType.Shadow) {
			float magicStrikePecent = attacker.mPropIO.GetFinalProp(RolePropID.rpMagicStrikePercent);
			float magicDefence = victim.mPropIO.GetFinalProp(RolePropID.rpMagicDefense);
			float finalMagicDefence = magicDefence * (1 - magicStrikePecent);
			float shadowResistance = victim.mPropIO.GetFinalProp(RolePropID.rpShadowResistance);
			
			if (finalMagicDefence < 0) {
				finalMagicDefence = 0;
			}
			
			float Level = attacker.mPropIO.GetFinalProp(RolePropID.rpLevel);
			damageInfo.mValue = damageInfo.mValue * (50 * Level / (50 * Level + finalMagicDefence)) * (1 - shadowResistance / 100);
		}

		// Heals leave here, so the talent bonus touches only damage types, Real included.
		if (damageInfo.mDmgType == DamageType.Heal || damageInfo.mDmgType >= DamageType.IceHeal) {
			return;
		}

		// 加入天赋克制
		int kezhiGuanxi = JudgeTalentRestraint(attacker, victim);
		// Only an advantage (1) changes the value, so star 3 multiplies by 1.3. A disadvantage
		// (-1) multiplies by 1 and, like no relation, stores 0 in kezhiGuanxi.
		if (kezhiGuanxi == 1) {
			damageInfo.mValue *= (1 + attacker.mRoleRunData.star * 0.1);
			damageInfo.kezhiGuanxi = kezhiGuanxi;
		} else if (kezhiGuanxi == -1) {
			damageInfo.mValue *= (1);
			damageInfo.kezhiGuanxi = 0;
		} else {
			damageInfo.kezhiGuanxi = 0;

		}
	}

	/// <summary>
	/// Raises damage by the attacker's all-damage bonus and then, for elemental types, by that
	/// element's bonus. Heals and Real return unchanged.
	/// </summary>
	public static void AddByModify(RoleLogic attacker, ref DamageInfo damageInfo)//增加伤害修正
	{
		if (damageInfo.mDmgType == DamageType.Heal || damageInfo.mDmgType >= DamageType.IceHeal) {
			return;
		}

		if (damageInfo.mDmgType == DamageType.Real) 
		{
			return;
		}

		// Bonuses compound: rpAllDamageAdd 0.1 and rpFireDamageAdd 0.2 turn 100 into 110, then
		// 132.
		damageInfo.mValue = (1 + attacker.mPropIO.GetFinalProp(RolePropID.rpAllDamageAdd)) * damageInfo.mValue;

		switch (damageInfo.mDmgType) 
		{
		// Physical gets only the all-damage bonus.
		case DamageType.Physical:
			break;

		case DamageType.Fire:
			damageInfo.mValue = (1 + attacker.mPropIO.GetFinalProp(RolePropID.rpFireDamageAdd)) * damageInfo.mValue;
			break;

		case DamageType.Ice:
			damageInfo.mValue = (1 + attacker.mPropIO.GetFinalProp(RolePropID.rpIceDamageAdd)) * damageInfo.mValue;
			break;

		case DamageType.Poison:
			damageInfo.mValue = (1 + attacker.mPropIO.GetFinalProp(RolePropID.rpPoisonDamageAdd)) * damageInfo.mValue;
			break;

		case DamageType.Electricity:
			damageInfo.mValue = (1 + attacker.mPropIO.GetFinalProp(RolePropID.rpElectricityDamageAdd)) * damageInfo.mValue;
			break;

		case DamageType.Sacred:
			damageInfo.mValue = (1 + attacker.mPropIO.GetFinalProp(RolePropID.rpSacredDamageAdd)) * damageInfo.mValue;
			break;
		case DamageType.Shadow:
			damageInfo.mValue = (1 + attacker.mPropIO.GetFinalProp(RolePropID.rpShadowDamageAdd)) * damageInfo.mValue;
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// Reduces damage by the victim's modify properties, each applied as 1 minus a fraction. Heals
	/// and Real return unchanged.
	/// </summary>
	public static void DefenceByModify(RoleLogic victim, ref DamageInfo damageInfo)//最后扣防御
	{
		if (damageInfo.mDmgType == DamageType.Heal || damageInfo.mDmgType >= DamageType.IceHeal) {
			return;
		}

		if (damageInfo.mDmgType == DamageType.Real) 
		{
			return;
		}

		// The crit reduction reads the Critical mark set by JudgeCritical, and only its result is
		// clamped at 0; the later factors have no clamp.
		if (damageInfo.mDmgJudgeType == DamageJudgeType.Critical) {
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpCritDamageModify)) * damageInfo.mValue;

			if (damageInfo.mValue < 0)
			{
				damageInfo.mValue = 0;
			}
		}

		// The factors multiply in turn: an all-damage value of 0.1 turns 100 into 90.
		damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpAllDamageModify)) * damageInfo.mValue;	

		switch (damageInfo.mDmgType) 
		{
		case DamageType.Physical:
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpPhysicalDamageModify)) * damageInfo.mValue;
			break;	

		case DamageType.Fire:
			// Magic elements take their own reduction and then rpMagicDamageModify: fire 0.2 and
			// magic 0.1 turn 100 into 80, then 72.
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpFireDamageModify)) * damageInfo.mValue;
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpMagicDamageModify)) * damageInfo.mValue;
			break;			

		case DamageType.Ice:
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpIceDamageModify)) * damageInfo.mValue;
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpMagicDamageModify)) * damageInfo.mValue;
			break;			

		case DamageType.Poison:
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpPoisonDamageModify)) * damageInfo.mValue;
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpMagicDamageModify)) * damageInfo.mValue;
			break;			

		case DamageType.Electricity:
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpElectricityDamageModify)) * damageInfo.mValue;
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpMagicDamageModify)) * damageInfo.mValue;
			break;			

		case DamageType.Sacred:
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpSacredDamageModify)) * damageInfo.mValue;
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpMagicDamageModify)) * damageInfo.mValue;
			break;			

		case DamageType.Shadow:
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpShadowDamageModify)) * damageInfo.mValue;
			damageInfo.mValue = (1 - victim.mPropIO.GetFinalProp(RolePropID.rpMagicDamageModify)) * damageInfo.mValue;
			break;			

		default:
			break;
		}
	}

	/// <summary>
	/// Lets the victim's shield buffers soak the hit, lowering their remaining values in place.
	/// Unlike the other reduction steps, Real damage is not skipped and can be absorbed by
	/// AllShield or RealShield.
	/// </summary>
	public static void DefenceByShield(RoleLogic victim, ref DamageInfo damageInfo)//最后扣护盾
	{
		if (damageInfo.mDmgType == DamageType.Heal || damageInfo.mDmgType >= DamageType.IceHeal) {
			return;
		}

		// This is the remaining amount still to be absorbed, a float copy; what the shields
		// cannot hold is what lands.
		float value = (float)damageInfo.mValue;

		switch (damageInfo.mDmgType) 
		{
		case DamageType.Physical:
			// Buffers in mBufferList are drained before those in mStaticBufferList, each list in
			// index order. Only shields of type AllShield or the hit's own shield type take part.
			for(int i=0; i<victim.mBufferList.Count; i++)
			{
				if(victim.mBufferList[i].mShieldType == ShieldType.AllShield || victim.mBufferList[i].mShieldType == ShieldType.PhysicalShield)
				{
					// A shield that covers what is left keeps the difference, zeroes the hit and
					// marks it Absorb. Once value is 0, each later matching shield passes this
					// test and loses nothing.
					if(victim.mBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						// A smaller shield is emptied and only the remainder carries on: damage
						// 100 against shields of 30 and then 50 leaves 20 for the next one.
						value -= victim.mBufferList[i].m_fShieldValueAge;
						victim.mBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			// Example: 20 left against a static shield of 40 leaves that shield at 20 and the hit
			// at 0, marked Absorb. A hit that shields only partly reduce keeps its earlier judge
			// type.
			for(int i=0; i<victim.mStaticBufferList.Count; i++)
			{
				if(victim.mStaticBufferList[i].mShieldType == ShieldType.AllShield || victim.mStaticBufferList[i].mShieldType == ShieldType.PhysicalShield)
				{
					if(victim.mStaticBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mStaticBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mStaticBufferList[i].m_fShieldValueAge;
						victim.mStaticBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			break;	
			
		case DamageType.Fire:
			for(int i=0; i<victim.mBufferList.Count; i++)
			{
				if(victim.mBufferList[i].mShieldType == ShieldType.AllShield || victim.mBufferList[i].mShieldType == ShieldType.FireShield)
				{
					if(victim.mBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mBufferList[i].m_fShieldValueAge;
						victim.mBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			for(int i=0; i<victim.mStaticBufferList.Count; i++)
			{
				if(victim.mStaticBufferList[i].mShieldType == ShieldType.AllShield || victim.mStaticBufferList[i].mShieldType == ShieldType.FireShield)
				{
					if(victim.mStaticBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mStaticBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mStaticBufferList[i].m_fShieldValueAge;
						victim.mStaticBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			break;			
			
		case DamageType.Ice:
			for(int i=0; i<victim.mBufferList.Count; i++)
			{
				if(victim.mBufferList[i].mShieldType == ShieldType.AllShield || victim.mBufferList[i].mShieldType == ShieldType.IceShield)
				{
					if(victim.mBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mBufferList[i].m_fShieldValueAge;
						victim.mBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			for(int i=0; i<victim.mStaticBufferList.Count; i++)
			{
				if(victim.mStaticBufferList[i].mShieldType == ShieldType.AllShield || victim.mStaticBufferList[i].mShieldType == ShieldType.IceShield)
				{
					if(victim.mStaticBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mStaticBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mStaticBufferList[i].m_fShieldValueAge;
						victim.mStaticBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			break;			
			
		case DamageType.Poison:
			for(int i=0; i<victim.mBufferList.Count; i++)
			{
				if(victim.mBufferList[i].mShieldType == ShieldType.AllShield || victim.mBufferList[i].mShieldType == ShieldType.PoisonShield)
				{
					if(victim.mBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mBufferList[i].m_fShieldValueAge;
						victim.mBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			for(int i=0; i<victim.mStaticBufferList.Count; i++)
			{
				if(victim.mStaticBufferList[i].mShieldType == ShieldType.AllShield || victim.mStaticBufferList[i].mShieldType == ShieldType.PoisonShield)
				{
					if(victim.mStaticBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mStaticBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mStaticBufferList[i].m_fShieldValueAge;
						victim.mStaticBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			break;			
			
		case DamageType.Electricity:
			for(int i=0; i<victim.mBufferList.Count; i++)
			{
				if(victim.mBufferList[i].mShieldType == ShieldType.AllShield || victim.mBufferList[i].mShieldType == ShieldType.ElectricityShield)
				{
					if(victim.mBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mBufferList[i].m_fShieldValueAge;
						victim.mBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			for(int i=0; i<victim.mStaticBufferList.Count; i++)
			{
				if(victim.mStaticBufferList[i].mShieldType == ShieldType.AllShield || victim.mStaticBufferList[i].mShieldType == ShieldType.ElectricityShield)
				{
					if(victim.mStaticBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mStaticBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mStaticBufferList[i].m_fShieldValueAge;
						victim.mStaticBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			break;			
			
		case DamageType.Sacred:
			for(int i=0; i<victim.mBufferList.Count; i++)
			{
				if(victim.mBufferList[i].mShieldType == ShieldType.AllShield || victim.mBufferList[i].mShieldType == ShieldType.SacredShield)
				{
					if(victim.mBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mBufferList[i].m_fShieldValueAge;
						victim.mBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			for(int i=0; i<victim.mStaticBufferList.Count; i++)
			{
				if(victim.mStaticBufferList[i].mShieldType == ShieldType.AllShield || victim.mStaticBufferList[i].mShieldType == ShieldType.SacredShield)
				{
					if(victim.mStaticBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mStaticBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mStaticBufferList[i].m_fShieldValueAge;
						victim.mStaticBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			break;			
			
		case DamageType.Shadow:
			for(int i=0; i<victim.mBufferList.Count; i++)
			{
				if(victim.mBufferList[i].mShieldType == ShieldType.AllShield || victim.mBufferList[i].mShieldType == ShieldType.ShadowShield)
				{
					if(victim.mBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mBufferList[i].m_fShieldValueAge;
						victim.mBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			for(int i=0; i<victim.mStaticBufferList.Count; i++)
			{
				if(victim.mStaticBufferList[i].mShieldType == ShieldType.AllShield || victim.mStaticBufferList[i].mShieldType == ShieldType.ShadowShield)
				{
					if(victim.mStaticBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mStaticBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mStaticBufferList[i].m_fShieldValueAge;
						victim.mStaticBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			break;			
			
		// Real damage reaches this branch because the heal check above is the only early return.
		case DamageType.Real:
			for(int i=0; i<victim.mBufferList.Count; i++)
			{
				if(victim.mBufferList[i].mShieldType == ShieldType.AllShield || victim.mBufferList[i].mShieldType == ShieldType.RealShield)
				{
					if(victim.mBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mBufferList[i].m_fShieldValueAge;
						victim.mBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			for(int i=0; i<victim.mStaticBufferList.Count; i++)
			{
				if(victim.mStaticBufferList[i].mShieldType == ShieldType.AllShield || victim.mStaticBufferList[i].mShieldType == ShieldType.RealShield)
				{
					if(victim.mStaticBufferList[i].m_fShieldValueAge >= value)
					{
						victim.mStaticBufferList[i].m_fShieldValueAge -= value;
						value = 0;
						damageInfo.mValue = 0;
						damageInfo.mDmgJudgeType = DamageJudgeType.Absorb;
					}
					else
					{
						value -= victim.mStaticBufferList[i].m_fShieldValueAge;
						victim.mStaticBufferList[i].m_fShieldValueAge = 0;
					}
				}
			}
			break;		

		default:
			break;
		}
		// The remainder is written back only when a shield took something. A hit no shield touched
		// keeps its value as it was, rather than being replaced by the float copy.
		if (value != (float)damageInfo.mValue)
			damageInfo.mValue = value;
	}

	/// <summary>
	/// Scales by the skill owner's bonus for its skill type, read from skillBase.m_Role rather than
	/// from a separate attacker. Only Auto and Active have a bonus, and only Real is skipped, so
	/// heals are scaled as well.
	/// </summary>
	public static void AddBySkillTypeModify(SkillBase skillBase, ref DamageInfo damageInfo)//增加伤害修正-技能类型对伤害的修正
	{
		if (damageInfo.mDmgType == DamageType.Real) 
		{
			return;
		}

		if (skillBase.Type == SkillType.Auto) 
		{
			// Example: rpSkillTypeAutoDamageModify 0.15 turns 100 into 115.
			damageInfo.mValue = (1 + skillBase.m_Role.mPropIO.GetFinalProp(RolePropID.rpSkillTypeAutoDamageModify)) * damageInfo.mValue;
		}

		if (skillBase.Type == SkillType.Active) 
		{
			damageInfo.mValue = (1 + skillBase.m_Role.mPropIO.GetFinalProp(RolePropID.rpSkillTypeActiveDamageModify)) * damageInfo.mValue;
		}
	}

	/// <summary>
	/// Returns 1 when the attacker's talent beats the victim's, -1 for the reverse pair and 0
	/// otherwise. Physical beats Ice, Ice beats Fire, Fire beats Natural, and Natural beats
	/// Physical.
	/// </summary>
	public static int JudgeTalentRestraint(RoleLogic attacker, RoleLogic victim)
	{
		if (attacker.mTalentType == TalentType.Physical && victim.mTalentType == TalentType.Ice) {
			return 1;
		} else if (attacker.mTalentType == TalentType.Ice && victim.mTalentType == TalentType.Physical) {
			return -1;
		} else if (attacker.mTalentType == TalentType.Ice && victim.mTalentType == TalentType.Fire) {
			return 1;
		} else if (attacker.mTalentType == TalentType.Fire && victim.mTalentType == TalentType.Ice) {
			return -1;
		} else if (attacker.mTalentType == TalentType.Fire && victim.mTalentType == TalentType.Natural) {
			return 1;
		} else if (attacker.mTalentType == TalentType.Natural && victim.mTalentType == TalentType.Fire) {
			return -1;
		} else if (attacker.mTalentType == TalentType.Natural && victim.mTalentType == TalentType.Physical) {
			return 1;
		} else if (attacker.mTalentType == TalentType.Physical && victim.mTalentType == TalentType.Natural) {
			return -1;
		} else if (attacker.mTalentType == TalentType.Sacred && victim.mTalentType == TalentType.Shadow) {
			// Sacred against Shadow and Shadow against Sacred both return 1, so each gets the
			// bonus in Defence against the other.
			return 1;
		} else if (attacker.mTalentType == TalentType.Shadow && victim.mTalentType == TalentType.Sacred) {
			return 1;
		}

		// Same-talent pairs and any pair not listed above, such as Physical against Fire, have no
		// relation.
		return 0;
	}
}
