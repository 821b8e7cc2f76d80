/*
 * Runs a guided skill that strikes several times in a row. While guiding, a countdown fires up to
 * pandinCount hits spaced evenly over the guide duration. Each hit aims at a random valid enemy
 * inside a sector, turns the role toward it, and applies effects to everything in a front
 * rectangle. Init sets the hit count from the role's attack speed. If the role also has a skill
 * whose logic class name is SkillShengguangshanyao, Init copies that skill's rectangle size into
 * this skill and switches to the stronger effect group and fx. DoUpdate does nothing unless the
 * scene AI is in state 4.
 */
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;

public class SkillShenPanZhiGuang : SkillBase
{
	private float jiangeAge;
	private float jiangeTime;
	private int cur_pandinCount;
	private bool dazhao;
	private bool aotemanGuangbo;
	private Fx startShe;
	/// <summary>
	/// This is the fraction of the replayed animation that must have played before the second and
	/// later hits land. With 0.4, a hit lands once less than 60% of the animation remains.
	/// </summary>
	public float aotemanGuangbo_BaofadianPrc = 0.4f;
	/// <summary>
	/// Init always overwrites this with a value from 5 to 8.
	/// </summary>
	private int pandinCount = 3;

	public override void onCopyData(SkillBase cpSkb)
	{
		// Only the burst fraction is copied, and the cast throws if cpSkb is another skill type.
		SkillShenPanZhiGuang other = (SkillShenPanZhiGuang)cpSkb;
		aotemanGuangbo_BaofadianPrc = other.aotemanGuangbo_BaofadianPrc;
	}

	protected override void Init(string justForOverride)
	{
		base.Init(justForOverride);

		GuideAnimName = "NoPlayGuideAnim_";

		int attackSpeed = Mathf.FloorToInt(m_Role.mPropIO.GetFinalProp(RolePropID.rpAttackSpeed));
		int speedLevel1 = int.Parse(mSkillRunData.tplData.customParam_od[0]);
		int speedLevel2 = int.Parse(mSkillRunData.tplData.customParam_od[1]);
		int speedLevel3 = int.Parse(mSkillRunData.tplData.customParam_od[2]);

		// The thresholds are checked from highest to lowest. For example, with thresholds 100, 200
		// and 300 and an attack speed of 250, the role gets 7 hits.
		if (speedLevel3 <= attackSpeed)
		{
			pandinCount = 8;
		}
		else if (speedLevel2 <= attackSpeed)
		{
			pandinCount = 7;
		}
		else if (speedLevel1 <= attackSpeed)
		{
			pandinCount = 6;
		}
		else
		{
			pandinCount = 5;
		}

		// For example, a 4 s guide with 8 hits gives 0.5, which becomes 0.49 after the next line.
		jiangeTime = GuideDuration / pandinCount;
		jiangeTime -= 0.01f;

		for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
		{
			if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillShengguangshanyao")
			{
				dazhao = true;
				// Entries 0 and 1 of the other skill's [1][0] overwrite the same entries in every
				// entry of this skill's [1] set, and celShanghai reads [1][0] as the rectangle
				// size. Only the first matching skill is used.
				List<float> sourceParam = m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[1][0];
				for (int j = 0; j < mSkillRunData.skillEffectRangeParam_od[1].Count; j++)
				{
					List<float> param_od = mSkillRunData.skillEffectRangeParam_od[1][j];
					param_od[0] = sourceParam[0];
					param_od[1] = sourceParam[1];
				}
				break;
			}
		}
	}

	protected override void SkillBreaked(string justForOverride)
	{
		base.SkillBreaked(justForOverride);

		if (startShe != null)
		{
			startShe.Close();
			startShe = null;
		}
	}

	protected override void SkillBeginCast(string justForOverride)
	{
		base.SkillBeginCast(justForOverride);

		if (startShe != null)
		{
			startShe.Close();
			startShe = null;
		}

		startShe = m_Role.PlayFx(m_Role, "EF_Npc71_pucikou_A", 4, Coordinate.Local, false);
	}

	protected override void SkillBeginGuide(string justForOverride)
	{
		base.SkillBeginGuide(justForOverride);

		// jiangeAge starts at 0, so the first decrement makes it negative and the first hit fires
		// on the first guiding frame.
		cur_pandinCount = 0;
		jiangeAge = 0f;
		aotemanGuangbo = false;
	}

	public override void DoUpdate ()
	{
		if(TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4)
			return;

		base.DoUpdate ();

		if (State == SkillState.Guiding)
		{
			jiangeAge -= GameDriver.Instance.deltaTime;
			if (jiangeAge < 0f)
			{
				jiangeAge = jiangeTime;
				cur_pandinCount++;
				// Ticks after the last hit only reset the timer and do nothing else.
				if (cur_pandinCount <= pandinCount)
				{
					aotemanGuangbo = true;
					// From the second hit on, skill02 restarts from time 0 at speed 1/jiangeTime,
					// so one play lasts about one interval.
					if (cur_pandinCount > 1)
					{
						AnimationState anim = m_Role.PlayRoleAnimation("skill02", false);
						anim.time = 0f;
						anim.normalizedSpeed = 1f / jiangeTime;
						startShe = m_Role.PlayFx(m_Role, "EF_Npc71_pucikou_E", 4, Coordinate.Local, false);
					}
				}
			}
		}

		if (aotemanGuangbo)
		{
			// This value falls from 1 toward 0 as the current animation plays.
			float remainPercent = m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength;
			// The first hit lands at once; later hits wait for the burst point of the replayed
			// animation.
			if (remainPercent < 1f - aotemanGuangbo_BaofadianPrc || cur_pandinCount < 2)
			{
				aotemanGuangbo = false;
				celShanghai(cur_pandinCount <= 1);
				AudioMgr.Instance.d2EffectPlay(strMusicSkillBegin, false);
			}
		}
	}

	private void celShanghai(bool playFx)
	{
		// The default facing points at SkillTargetPoint, flattened onto the ground plane.
		Vector3 ray = SkillTargetPoint - m_Role.footMan.transform.position;
		ray.y = 0f;
		ray.Normalize();
		m_Role.mAoeTransform.forward = ray;

		List<float> param_od = mSkillRunData.skillEffectRangeParam_od[0][0];
		// The sector size comes from range set [0][0], and the caster's own id is removed.
		List<int> idList = Utils.GetEntitiesInSector(m_Role.mAoeTransform, param_od[0], param_od[1], 0f, 0f, 0f, 0);
		if (idList.Contains(m_Role.m_iInstanceID))
		{
			idList.Remove(m_Role.m_iInstanceID);
		}

		List<RoleLogic> targetList = new List<RoleLogic>();
		for (int i = 0; i < idList.Count; i++)
		{
			EntityBase entity = GameWorld.Instance.Entities[idList[i]];
			if (entity is RoleLogic)
			{
				RoleLogic role = (RoleLogic)entity;
				if (quickDecideCanEatSkill(role))
				{
					targetList.Add(role);
				}
			}
		}

		// If a valid target exists, the aim turns to a randomly chosen one; otherwise the
		// target-point direction is kept.
		if (targetList.Count > 0)
		{
			int selectIndex = GameWorld.Instance.Range(0, targetList.Count);
			ray = targetList[selectIndex].footMan.transform.position - m_Role.footMan.transform.position;
			ray.y = 0f;
			ray.Normalize();
		}

		m_Role.SetRoleFace(ray);
		m_Role.mAoeTransform.forward = ray;

		Fx fx = Fx.CreateFxAndPlay(dazhao ? "EF_Npc71_pucikou_D" : "EF_Npc71_pucikou_C", null, m_Role.footMan.transform.position, Vector3.one, m_Role.mAoeTransform.rotation, false);
		fx.Play(true);

		param_od = mSkillRunData.skillEffectRangeParam_od[1][0];
		// The damage area is a front rectangle along the final aim, sized by [1][0].
		idList = Utils.GetEntitiesInFrontRect(m_Role.mAoeTransform, param_od[0], param_od[1], 0);
		if (idList.Contains(m_Role.m_iInstanceID))
		{
			idList.Remove(m_Role.m_iInstanceID);
		}

		targetList.Clear();
		for (int i = 0; i < idList.Count; i++)
		{
			EntityBase entity = GameWorld.Instance.Entities[idList[i]];
			if (entity is RoleLogic)
			{
				RoleLogic role = (RoleLogic)entity;
				if (quickDecideCanEatSkill(role))
				{
					role.PlayFx(role, "hit_EF_guang_A", 1, Coordinate.World, false);
					// Effect group 2 is used when the other skill was found in Init; otherwise
					// group 1 is used.
					if (dazhao)
					{
						ActivateExtraEffects(2, role);
					}
					else
					{
						ActivateExtraEffects(1, role);
					}
				}
			}
		}
	}
}
