/*
 * Hits from this skill become critical when the owner is awakened and the skill target's health
 * ratio is at or below a threshold. The threshold is read as a percent from the first
 * comma-separated custom parameter.
 */
using System;
using UnityEngine;

public class SkillZhiYuZhiGuang : SkillBase
{
	private float _fPercent;

	public SkillZhiYuZhiGuang()
	{
	}

	protected override void Init(string justForOverride)
	{
		string[] sArray = this.mSkillRunData.tplData.customParam.Split(new char[]
		{
			','
		});
		// A value of "30" gives 0.3.
		this._fPercent = float.Parse(sArray[0], System.Globalization.CultureInfo.InvariantCulture) / 100f;
	}

	protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
	{
		if (skill == null || skill != this || attacker != this.m_Role)
		{
			return;
		}
		// The ratio is taken from SkillTarget, not the victim argument: 250 / 1000 = 0.25 is at or
		// below 0.3, so the hit turns critical.
		if (this.SkillTarget.mPropIO.GetAgeHealthProp() / this.SkillTarget.mPropIO.GetFinalHealthProp() <= this._fPercent && this.m_Role.mRoleRunData.bAwake)
		{
			damageInfo.mDmgJudgeType = DamageJudgeType.Critical;
			// A crit damage bonus of 0.5 turns 100 damage into 150.
			damageInfo.mValue *= 1f + attacker.mPropIO.GetFinalProp(RolePropID.rpCritDamageAddPercent);
		}
	}

	protected override void SkillTriggered(string justForOverride)
	{
		base.SkillTriggered(justForOverride);
	}
}
