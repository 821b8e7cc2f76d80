/*
 * A life-drain beam. During guiding, a beam fx is stretched from the role's shoot point to the
 * target's mount point, and damage this skill deals heals the role by a percentage. Init reads the
 * drain percentage and the maximum distance. The beam appears 0.2 s into the guide and is
 * re-stretched every frame. The skill ends when the target moves farther than the maximum
 * distance. When the role is awake, extra effect group 1 is activated, and it is deactivated again
 * on break or finish.
 */
using UnityEngine;
using LitJson;
using ZendaVo.Util;

public class SkillShengMingHongXi : SkillBase
{
	float _fSuckPercent;
	/// <summary>
	/// The default is always overwritten by Init from the second custom parameter.
	/// </summary>
	float _SuckJuli = 1.0f;
	Fx     _fx;

	protected override void Init(string justForOverride)
	{
		// The parameter is a percentage, so "30" becomes 0.3.
		_fSuckPercent = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture)*0.01f;
		_SuckJuli = float.Parse(mSkillRunData.tplData.customParam_od[1], System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// SkillBreaked uses this handle to cancel the beam if the 0.2 s delay has not yet passed.
	/// </summary>
	vp_Timer.Handle _delayHandle = new vp_Timer.Handle();
	protected override void SkillBeginGuide (string justForOverride)
	{
		vp_Timer.In(0.2f, () => {

			Vector3 targetMount=SkillTarget.GetMountPoint(1).transform.position;
			Vector3 shootPoint = m_Role.GetShootPoint(1).transform.position;
			float juli = Vector3.Distance(shootPoint,targetMount);

			GameObject _fxChild = GuideFxList[0].GetChild("EF_Npc87_shouhun_A_a").gameObject;
			float distance_x = 5.0f;

			_fx = m_Role.PlayFx (m_Role, GuideFxList[0].name,100,Coordinate.Local,true);
			_fx.mInstance.transform.position = shootPoint;
			// The z scale grows with distance and equals the asset's own z scale at 5 units. At
			// 7.5 units it is 1.5 times larger.
			_fx.mInstance.transform.localScale = new Vector3(_fx.mAsset.transform.localScale.x,_fx.mAsset.transform.localScale.y, 
			                                                 _fx.mAsset.transform.localScale.z * juli/distance_x);
			_fx.mInstance.transform.LookAt(targetMount);	
			// Adding the beam to mFxGuideList lets SkillOver close it.
			mFxGuideList.Add(_fx);

			if (m_Role.mRoleRunData.bAwake)
			{
				ActivateExtraEffects(1,SkillTarget);
			}
		}, _delayHandle);
	}

	public override void DoUpdate ()
	{
		if(TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4)
			return;
		base.DoUpdate ();
		
		if (State == SkillState.Guiding)
		{
			// The leash check uses the full 3D distance between the two foot positions.
			if((m_Role.footMan.transform.position - SkillTarget.footMan.transform.position).magnitude > _SuckJuli)
			{
				SkillOver();
				return;
			}
			
			if(_fx != null && _fx.mInstance != null)
			{
				Vector3 shootPoint = m_Role.GetShootPoint(1).transform.position;
				Vector3 targetMount=SkillTarget.GetMountPoint(1).transform.position;
				float juli = Vector3.Distance(shootPoint,targetMount);
				
				GameObject _fxChild = GuideFxList[0].GetChild("EF_Npc87_shouhun_A_a").gameObject;
				float distance_x = 5.0f;

				_fx.mInstance.transform.position = shootPoint;
				// The same stretch as at creation, also divided by the lossy z scale of the
				// particle root's parent to cancel out a scaled parent.
				_fx.mInstance.transform.localScale = new Vector3(_fx.mAsset.transform.localScale.x,_fx.mAsset.transform.localScale.y, 
				                                                 _fx.mAsset.transform.localScale.z * juli/distance_x / _fx.mRootParticle.transform.parent.lossyScale.z);
				_fx.mInstance.transform.LookAt(targetMount);
				
				Vector3 ray = SkillTarget.footMan.transform.position - m_Role.footMan.transform.position;
				ray.y = 0;
				
				m_Role.SetRoleFace(ray);
			}
		}
	}
	
	protected override void SkillTriggered(string justForOverride)
	{
		base.SkillTriggered(justForOverride);
		
		if (m_Role.mRoleRunData.bAwake)
		{
			ActivateExtraEffects(1, null);
		}
	}

	protected override void OnRoleHitted (RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
	{
		// Only hits by this role with this skill's id count. Heal hits are skipped, and that
		// includes the heal built below, which carries the same id.
		if (attacker != m_Role || damageInfo.m_iSkillID != mSkillRunData.id_od)
		{
			return;
		}
		if (damageInfo.mDmgType == DamageType.Heal)
		{
			return;
		}
		
		DamageInfo info = DamageInfo.Template();
		info.mDmgJudgeType = DamageJudgeType.Normal;
		info.mDmgType = DamageType.Heal;
		info.m_iSkillID = mSkillRunData.id_od;
		// For example, 200 damage at 0.3 gives 60, and a healed addition of 0.2 raises it to 72.
		info.mValue = damageInfo.mValue * _fSuckPercent;
		
		float HealAd = m_Role.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
		
        info.mValue *= 1 + HealAd;
		
		m_Role.notifyHitMe(info, m_Role, this,false);
	}

	protected override void  SkillBreaked (string justForOverride)
	{
		if(_delayHandle.Active)
			_delayHandle.Cancel();
		if (m_Role.mRoleRunData.bAwake)
		{
			for(int i = 0; i < mExtraEffectList.Count; i++)
			{
				EventDispatcher.TriggerEvent<SkillEffect>(Events.SkillEvents.SkillEffectDeActivated, mExtraEffectList[i]);
			}
		}
	}
	
	protected override void SkillOver(string justForOverride)
	{
		// Clearing _fx stops DoUpdate from moving the beam after the guide fx are closed.
		if (mFxGuideList.Count > 0 && _fx != null)
		{
			_fx = null;
		}
		for (int i = 0; i < mFxGuideList.Count; i++)
		{
			mFxGuideList[i].BeginClose();
		}
		mFxGuideList.Clear();
		
		if (m_Role.mRoleRunData.bAwake)
		{
			for(int i = 0; i < mExtraEffectList.Count; i++)
			{
				EventDispatcher.TriggerEvent<SkillEffect>(Events.SkillEvents.SkillEffectDeActivated, mExtraEffectList[i]);
			}
		}
	}
}
