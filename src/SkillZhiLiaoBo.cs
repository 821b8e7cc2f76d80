/*
 * A guided heal beam from the caster to a friendly target. After a 0.2 s delay on guide start, the
 * beam effect is played, stretched to the caster-to-target distance, and kept in _fx and
 * mFxGuideList. Each DoUpdate while guiding rechecks the distance and ends the skill beyond
 * _SuckJuli. Otherwise it updates retAddPercent, re-stretches and re-aims the beam and turns the
 * caster. OnBeforeRoleHitted applies retAddPercent to this skill's heals; breaking or ending
 * cancels the pending delay and deactivates extra effects, and ending also closes the beams.
 */
using UnityEngine;
using ZendaVo.Util;

public class SkillZhiLiaoBo : SkillBase
{
	private Fx _fx;
	private vp_Timer.Handle _delayHandle = new vp_Timer.Handle();
	/// <summary>
	/// Distance limit between the two roles' foot positions before guiding ends; 1 until Init
	/// overwrites it.
	/// </summary>
	private float _SuckJuli = 1f;
	/// <summary>
	/// Bonus heal in percent per unit of distance.
	/// </summary>
	private float addPercent = 1f;
	/// <summary>
	/// Heal multiplier from the latest guided update; it stays 1 until the first one.
	/// </summary>
	private float retAddPercent = 1f;

	public SkillZhiLiaoBo()
	{
	}

	protected override void Init(string justForOverride)
	{
		// InvariantCulture makes "1.5" parse the same under any system locale.
		this._SuckJuli = float.Parse(this.mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture);
		this.addPercent = float.Parse(this.mSkillRunData.tplData.customParam_od[1], System.Globalization.CultureInfo.InvariantCulture);
	}

	protected override void SkillBeginGuide(string justForOverride)
	{
		// The delay is bound to _delayHandle so SkillOver and SkillBreaked can cancel it before it
		// fires.
		vp_Timer.In(0.2f, delegate
		{
			Vector3 targetPoint = this.SkillTarget.GetMountPoint(11).transform.position;
			Vector3 shootPoint = this.m_Role.GetShootPoint(0).transform.position;
			float beamLength = Vector3.Distance(shootPoint, targetPoint);
			GameObject gameObject = this.GuideFxList[0].GetChild("EF_Npc84_zhiliao_A_d").gameObject;
			float beamBaseLength = 5f;
			this._fx = this.m_Role.PlayFx(this.m_Role, this.GuideFxList[0].name, 100, Coordinate.Local, true);
			// The asset's z scale is multiplied by distance over a base length of 5, so a 7.5 unit
			// distance gives 1.5 times the asset's z scale.
			this._fx.mInstance.transform.localScale = new Vector3(this._fx.mAsset.transform.localScale.x, this._fx.mAsset.transform.localScale.y, this._fx.mAsset.transform.localScale.z * beamLength / beamBaseLength);
			this._fx.mInstance.transform.LookAt(targetPoint);
			this.mFxGuideList.Add(this._fx);
		}, this._delayHandle);
		// Awakened roles also activate extra effect 1 with no specific target.
		if (this.m_Role.mRoleRunData.bAwake)
		{
			this.ActivateExtraEffects(1, null);
		}
	}

	protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
	{
		// Only heals dealt by this skill instance from its own caster are changed.
		if (skill == null || skill != this || attacker != this.m_Role)
		{
			return;
		}
		if (damageInfo.mDmgType == DamageType.Heal)
		{
			damageInfo.mValue *= this.retAddPercent;
		}
	}

	public override void DoUpdate()
	{
		// Skill logic runs only while the scene AI is in the fight state.
		if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
		{
			return;
		}
		base.DoUpdate();
		if (this.State == SkillState.Guiding)
		{
			Vector3 offset = this.m_Role.footMan.transform.position - this.SkillTarget.footMan.transform.position;
			if (offset.magnitude > this._SuckJuli)
			{
				this.SkillOver();
				return;
			}
			// For a distance of 2 and an addPercent of 10: 1 + 2 * 10 * 0.01 = 1.2, so targets
			// farther away, but within the limit, heal more.
			this.retAddPercent = 1f + offset.magnitude * this.addPercent * 0.01f;
			if (this._fx != null && this._fx.mInstance != null)
			{
				Vector3 shootPoint = this.m_Role.GetShootPoint(0).transform.position;
				Vector3 targetPoint = this.SkillTarget.GetMountPoint(11).transform.position;
				float beamLength = Vector3.Distance(shootPoint, targetPoint);
				GameObject gameObject = this.GuideFxList[0].GetChild("EF_Npc84_zhiliao_A_d").gameObject;
				float beamBaseLength = 5f;
				// Dividing by the parent's lossy z scale cancels scaling inherited from the
				// parent, so the beam's length keeps following the distance.
				this._fx.mInstance.transform.localScale = new Vector3(this._fx.mAsset.transform.localScale.x, this._fx.mAsset.transform.localScale.y, this._fx.mAsset.transform.localScale.z * beamLength / beamBaseLength / this._fx.mRootParticle.transform.parent.lossyScale.z);
				this._fx.mInstance.transform.LookAt(targetPoint);
				Vector3 faceDirection = this.SkillTarget.footMan.transform.position - this.m_Role.footMan.transform.position;
				// Zeroing y keeps the caster's turn horizontal.
				faceDirection.y = 0f;
				this.m_Role.SetRoleFace(faceDirection);
			}
		}
	}

	protected override void SkillBreaked(string justForOverride)
	{
		base.SkillBreaked(justForOverride);
		if (this._delayHandle.Active)
		{
			this._delayHandle.Cancel();
		}
		for (int i = 0; i < this.mExtraEffectList.Count; i++)
		{
			EventDispatcher.TriggerEvent<SkillEffect>(Events.SkillEvents.SkillEffectDeActivated, this.mExtraEffectList[i]);
		}
	}

	protected override void SkillOver(string justForOverride)
	{
		if (this._delayHandle.Active)
		{
			this._delayHandle.Cancel();
		}
		// This only drops the reference; the effect itself is closed by the loop below.
		if (this.mFxGuideList.Count > 0 && this._fx != null)
		{
			this._fx = null;
		}
		for (int i = 0; i < this.mFxGuideList.Count; i++)
		{
			this.mFxGuideList[i].BeginClose();
		}
		this.mFxGuideList.Clear();
		for (int j = 0; j < this.mExtraEffectList.Count; j++)
		{
			EventDispatcher.TriggerEvent<SkillEffect>(Events.SkillEvents.SkillEffectDeActivated, this.mExtraEffectList[j]);
		}
	}

	/// <summary>
	/// Only friendly roles other than the caster count as valid single targets.
	/// </summary>
	public override bool bDIYSingleTarget(RoleLogic role)
	{
		if (this.m_Role == role)
		{
			return false;
		}
		if (this.m_Role.IsFriend(role))
		{
			return true;
		}
		return false;
	}
}
