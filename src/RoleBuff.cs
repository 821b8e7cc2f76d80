/*
 * Manages buffs on a role. RoleBuff sets itself up from run data and a skill effect. It then
 * merges with, refreshes or replaces any buff with the same id on the owner. Otherwise it applies
 * property changes, control flags and art effects, and removes them again when destroyed. The two
 * update methods count down a tick interval, build damage through ActivateDot, run it through the
 * Calculator chain and notify the owner. The three process classes act on a BuffArtEffect's role:
 * one eases the foot model's scale over time, and the others swap material colour or main texture
 * and restore them.
 */
using System;
using System.Collections.Generic;
using ZendaVo.Util;
using ZendaVo;
using Events;
using UnityEngine;

/// <summary>
/// Eases the role's foot model scale toward a target over toDestTime seconds; start must run before
/// update because it captures srcSize, and evtType 0 scales to destMulSize times the base scale
/// while any other type returns to the base scale and then ends itself.
/// </summary>
public class processArtEffectEvt
{
	/// <summary>
	/// 1 while the scale event is running, 0 once it has finished or been restored.
	/// </summary>
	public int evtUpdateState;
	public int evtType;
	public float srcSize;
	public float destMulSize;
	public float toDestTime;
	public float toDestAge;
	public BuffArtEffect whoEff;
	/// <summary>
	/// A preceding event; when its evtType matches this one, start blends its duration and
	/// multiplier into this event.
	/// </summary>
	public processArtEffectEvt prevOldEvt;

	public processArtEffectEvt()
	{
	}

	public void start()
	{
		if(prevOldEvt != null &&prevOldEvt.evtType == evtType)//修正参数
		{
			// Example: durations 2 and 4 average to 3, while multipliers 1.5 and 0.5 add to 2; a
			// sum below 0.1 falls back to 1.
			toDestTime = (toDestTime+prevOldEvt.toDestTime )*0.5f;
			destMulSize += prevOldEvt.destMulSize;
			if (destMulSize < 0.1f)
				destMulSize = 1;
		}

		// The current x scale is the start point of the lerp, so the model is read as uniformly
		// scaled.
		srcSize = whoEff.mLg.footMan.transform.localScale.x;
		evtUpdateState = 1;
	}

	public void update()
	{
		toDestAge += GameDriver.Instance.deltaTime;
		// Progress ratio, clamped to 1 below; a duration near zero jumps straight to the end.
		// Example: age 0.5 of a 2 second duration gives 0.25.
		float r = toDestTime<0.0001f?1:((toDestAge)/toDestTime);
		if (r>=1)
		{
			r = 1;
			// Only a restoring event ends itself and clears the effect's state; a scaling event
			// keeps holding its target size on later updates.
			if (evtType == 1){
				whoEff.updateState = 0;
				evtUpdateState = 0;
			}
		}

		float destSize = 0;float curSize = 0;;
		if (evtType == 0) {
			destSize = destMulSize*whoEff.mLg.FootManScale*whoEff.mLg.userFootManScale;
		} else {
			destSize = whoEff.mLg.FootManScale*whoEff.mLg.userFootManScale;
		}
		// Both ends of the lerp include userFootManScale here, and the result is multiplied by it
		// again before being written to the transform.
		curSize = Mathf.Lerp(srcSize*whoEff.mLg.userFootManScale,destSize,r);

		{
			GameObject oldFootMan = whoEff.mLg.footMan; float oldSize = oldFootMan.transform.localScale.x;
			// Writes only when the size changed, so a finished event sitting at its target leaves
			// the transform alone.
			if (curSize != oldSize)
			{//修正轮廓线为真正缩放尺寸：
				float set_outline_mixin = curSize;
				curSize *= whoEff.mLg.userFootManScale;
				oldFootMan.transform.localScale = new Vector3(curSize,curSize,curSize);
				// With a non-unit user scale, the Lbi child gets the pre-multiplied size divided
				// by the written scale, which works out to 1 / userFootManScale; user scale 2
				// gives the child 0.5.
				if (whoEff.mLg.userFootManScale != 1) {
					float k = set_outline_mixin / oldFootMan.transform.localScale.x;
					whoEff.mLg.MyZoneObject.Lbi.transform.localScale = new Vector3(k,k,k);
				}
			}
		}
	}

	/// <summary>
	/// Snaps the model back to base scale times user scale, resets the Lbi child to unit scale and
	/// marks both this event and its effect as finished.
	/// </summary>
	public void immediateRestore()
	{
		{
			GameObject oldFootMan = whoEff.mLg.footMan;float oldSize = whoEff.mLg.FootManScale*whoEff.mLg.userFootManScale;
			oldFootMan.transform.localScale = new Vector3(oldSize,oldSize,oldSize);
			whoEff.mLg.MyZoneObject.Lbi.transform.localScale = Vector3.one;
		}
		evtUpdateState = 0;
		whoEff.updateState = 0;
	}
}

/// <summary>
/// Sets the _Color property on every renderer material of the role, and on the second renderer list
/// only when it is a distinct list object, so the same renderers are not set twice;
/// immediateRestore writes RoleMainColor back.
/// </summary>
public class processAeMaterialColor
{
	public BuffArtEffect whoEff;
	/// <summary>
	/// Opaque black until a caller assigns another colour.
	/// </summary>
	public Color color = new Color(0,0,0,1);

	public processAeMaterialColor(){}


	public void immediateRestore()
	{
		for(int j =0; j < whoEff.mLg.FootManRendererList.Count; j++ )
		{
			Renderer render = whoEff.mLg.FootManRendererList[j];
			render.material.SetColor("_Color",whoEff.mLg.RoleMainColor);
		}
		if (whoEff.mLg.footManRendererList != whoEff.mLg.FootManRendererList)
		{
			for(int j =0; j < whoEff.mLg.footManRendererList.Count; j++)
			{
				Renderer render = whoEff.mLg.footManRendererList[j];
				render.material.SetColor("_Color",whoEff.mLg.RoleMainColor);
			}
		}
	}

	public void immediateEvt()
	{
		for(int j =0; j < whoEff.mLg.FootManRendererList.Count; j++ )
		{
			Renderer render = whoEff.mLg.FootManRendererList[j];
			render.material.SetColor("_Color",color);
		}
		if (whoEff.mLg.footManRendererList != whoEff.mLg.FootManRendererList)
		{
			for(int j =0; j < whoEff.mLg.footManRendererList.Count; j++)
			{
				Renderer render = whoEff.mLg.footManRendererList[j];
				render.material.SetColor("_Color",color);
			}
		}
	}
}


/// <summary>
/// Swaps the main texture on the role renderer, and also on _roleRenderer when that is a different
/// renderer; immediateRestore puts RoleTexture back.
/// </summary>
public class processAeMaterialTex
{
	public BuffArtEffect whoEff;

	public Texture2D tex;
	public processAeMaterialTex()
	{
	}
	
	
	public void immediateRestore()
	{
		whoEff.mLg.RoleRenderer.material.SetTexture("_MainTex", whoEff.mLg.RoleTexture);
		if (whoEff.mLg._roleRenderer != whoEff.mLg.RoleRenderer)
			whoEff.mLg._roleRenderer.material.SetTexture("_MainTex", whoEff.mLg.RoleTexture);
	}
	
	public void immediateEvt()
	{
		whoEff.mLg.RoleRenderer.material.SetTexture("_MainTex",tex);
		if (whoEff.mLg._roleRenderer != whoEff.mLg.RoleRenderer)
			whoEff.mLg._roleRenderer.material.SetTexture("_MainTex", tex);
	}
}

/// <summary>
/// One buff on a role, holding its timing, tick damage, stack count, property changes and art
/// effects until SetDestroy or onDestroy2 undoes them.
/// </summary>
public class RoleBuff
{
	public GoodBadType mGoodBadType;
	public SkillBase mParentSkill;
	public SkillEffect mParentSkillEffect;
	public RoleLogic mOwnerRole;
	public RoleLogic mGiveRole;
	public BuffRunData mBuffRunData;
	/// <summary>
	/// Duration in seconds; a negative value means the buff never expires by time.
	/// </summary>
	public float m_fLifeTime;
	/// <summary>
	/// Total damage over the buff's life, divided into ticks by CalculateJumpInfo.
	/// </summary>
	public float m_fTotalValue;
	public float m_fLifeTimeAge;
	public int m_iID;
	public int m_iDisplayID;
	public DamageInfo mDamageInfo;
	public ControlType mControlType;
	public List<RolePropSet> mAddPropSetList;
	public OnceBuffDisappearCondition m_iDisappearCondition;
	public BuffType mBuffType;
	public bool m_bWaitDestroy;
	public RoleLogic mTraceRole;
	public float m_fTraceDistance;
	/// <summary>
	/// Damage of one tick, set by CalculateJumpInfo and read by ActivateDot.
	/// </summary>
	public float m_fJumpValue;
	public float m_fJumpValue2;
	public int m_iJumpCount;
	public float m_fJumpInterval;
	/// <summary>
	/// Counts down each frame; when it drops below zero a tick fires and it resets to
	/// m_fJumpInterval.
	/// </summary>
	public float m_fJumpIntervalAge;
	public int m_iJumpIndex;
	/// <summary>
	/// The update methods destroy a buff with a nonzero shield type once this reaches zero or less.
	/// </summary>
	public float m_fShieldValueAge;
	public ShieldType mShieldType;
	public int m_iBuffStackCount;
	public int m_iBuffMaxStackCount;
	public Vector3 mTracePoint = Vector3.zero;
	public BuffArtEffectMgr mBuffArtEffectMgr;
	/// <summary>
	/// Art effects spawned for this buff, destroyed and cleared whenever its art effects are
	/// switched off.
	/// </summary>
	public List<BuffArtEffect> mBuffArtEffectList = new List<BuffArtEffect>(0);
	public SkillEffect mReflectEffect;

	public RoleBuff()
	{
		mAddPropSetList = new List<RolePropSet>(0);
	}

	// 设置护盾效果
	public int InitShieldBuff(RoleLogic owner, RoleLogic giver, BuffRunData buffRunData, SkillEffect effect)
	{
		// Returns 0 when this shield is merged into an existing buff of the same id, else 1; a
		// same-id buff of lower quality is destroyed instead and the scan goes on.
		mGoodBadType = effect.mGoodBadType;
		mOwnerRole = owner;
		mGiveRole = giver;
		mBuffRunData = buffRunData;
		mParentSkillEffect = effect;
		m_iID = buffRunData.id_od;
		m_iDisplayID = buffRunData.tplData.display_id;
		mShieldType = (ShieldType)effect.Type;
		mBuffType = (BuffType)buffRunData.buffProsConsType_od;
		if (mBuffType == BuffType.bt_Once)
		{
			m_iDisappearCondition = (OnceBuffDisappearCondition)((int)mBuffRunData.controlParamFloat_od[0]);
		}
		// The index is not advanced after a destroy, so slot i is read again; this relies on
		// SetDestroy having removed that buff from mBufferList.
		for (int i = 0; i < mOwnerRole.mBufferList.Count; )
		{
			RoleBuff buff = mOwnerRole.mBufferList[i];
			if (buff.m_iID == m_iID)
			{
				// An existing buff of equal or higher quality absorbs the new one: it keeps the
				// longer lifetime and the larger total, and its age restarts at zero.
				if (buff.mBuffRunData.quality >= mBuffRunData.quality)
				{
					if (m_fLifeTime > buff.m_fLifeTime)
					{
						if (m_fLifeTime >= 0)
							buff.m_fLifeTime = m_fLifeTime;
						else
							buff.m_fLifeTime = -1;
					}
					if (m_fTotalValue > buff.m_fTotalValue)
					{
						buff.m_fTotalValue = m_fTotalValue;
						buff.mDamageInfo = mDamageInfo;
					}
					buff.m_fLifeTimeAge = 0f;
					return 0;
				}
				else
				{
					buff.SetDestroy();
					continue;
				}
			}
			i++;
		}
		// Art effects start only when the owner accepts the buff, but the return value is 1 either
		// way.
		if (mOwnerRole.AddBuff(this) )
		{
			SetBuffArtEffect(true);
		}
		return 1;
	}

	// 设置buff
	public int InitBuff(RoleLogic owner, RoleLogic giver, BuffRunData buffRunData, SkillEffect effect)
	{
		// Returns 1 only when a new buff is added and its control effect applies; otherwise it
		// returns 0 after stacking, refreshing or being refused. controlParamFloat_od[0] is read
		// as trace distance, disappear condition or maximum stack count, depending on buff and
		// control type.
		mGoodBadType = effect.mGoodBadType;
		mParentSkill = effect.mSkill;
		mParentSkillEffect = effect;
		mOwnerRole = owner;
		mGiveRole = giver;
		mBuffRunData = buffRunData;
		m_iID = buffRunData.id_od;
		m_iDisplayID = buffRunData.tplData.display_id;
		mBuffType = (BuffType)buffRunData.buffProsConsType_od;
		if (mBuffType == BuffType.bt_StaticTracePoint)
		{
			mTracePoint = mParentSkill.SkillTargetPoint;
			m_fTraceDistance = mBuffRunData.controlParamFloat_od[0];
			// A zero target point is only logged, and the buff still traces toward it.
			if (mTracePoint == Vector3.zero)
			{
				Debuger.LogWarning("Buff追踪的目标点是原点！");
			}
		}
		else if (mBuffType == BuffType.bt_StaticTraceRole)
		{
			mTraceRole = mGiveRole;
			m_fTraceDistance = mBuffRunData.controlParamFloat_od[0];
		}
		else if (mBuffType == BuffType.bt_Once)
		{
			m_iDisappearCondition = (OnceBuffDisappearCondition)((int)mBuffRunData.controlParamFloat_od[0]);
		}
		mControlType = (ControlType)buffRunData.controlType_od;
		m_bWaitDestroy = false;
		m_iJumpIndex = 0;
		m_fLifeTimeAge = 0f;
		// Starting the countdown at the full interval delays the first tick by one interval.
		m_fJumpIntervalAge = m_fJumpInterval;
		if (buffRunData.controlType_od == (int)ControlType.st_stack)
		{
			m_iBuffMaxStackCount = (int)buffRunData.controlParamFloat_od[0];
		}
		if (buffRunData.controlType_od == (int)ControlType.st_reflect_attack)
		{
			// A non-positive extendParam_od only logs an error and leaves mReflectEffect null.
			if (mBuffRunData.tplData.extendParam_od > 0)
			{
				SkillEffectRunData srd = SkillEffectRunData.createSkillEffectRunData(mBuffRunData.tplData.extendParam_od, 1, 1, mBuffRunData.tplData.name_od);
				mReflectEffect = new SkillEffect();
				mReflectEffect.Init(srd, mParentSkill);
			}
			else
			{
				Debuger.LogError(string.Format("attack reflect error = {0}", m_iID));
			}
		}
		// A buff with the same id anywhere on the owner takes precedence: stacking buffs gain a
		// stack and a reset age, other types are dropped, and 0 is returned in both cases.
		for (int i = 0; i < mOwnerRole.mAllBufferList.Count; i++)
		{
			if (mOwnerRole.mAllBufferList[i].m_iID == m_iID)
			{
				if (buffRunData.controlType_od == (int)ControlType.st_stack)
				{
					mOwnerRole.mAllBufferList[i].m_fLifeTimeAge = 0f;
					mOwnerRole.mAllBufferList[i].m_iBuffStackCount++;
					if (buffRunData.controlParamFloat_od.Count > 0)
					{
						int n = (int)buffRunData.controlParamFloat_od[0];
						// Stacks clamp at the count in controlParamFloat_od[0], and properties are
						// added again only below that cap. Example with cap 3: going from 2 to 3
						// stacks adds props, while a fourth application clamps back to 3 and adds
						// nothing.
						if (mOwnerRole.mAllBufferList[i].m_iBuffStackCount > n)
						{
							mOwnerRole.mAllBufferList[i].m_iBuffStackCount = n;
						}
						else
						{
							mOwnerRole.mAllBufferList[i].AddBuffModifyProp(buffRunData);
						}
					}
					EventDispatcher.TriggerEvent<RoleBuff>(Events.BuffEvents.BuffAppear, mOwnerRole.mAllBufferList[i]);
					if (mOwnerRole.mRoleType == RoleType.Boss)
					{
						EventDispatcher.TriggerEvent<RoleBuff>(Events.BuffEvents.BossBuffAppear, mOwnerRole.mAllBufferList[i]);
					}
				}
				return 0;
			}
		}
		m_iBuffStackCount = 1;
		// Reached only when mAllBufferList had no match, so this can only find a buff listed in
		// mBufferList alone; that buff takes over this one's timing and damage and recomputes its
		// ticks.
		for (int i = 0; i < mOwnerRole.mBufferList.Count; i++)
		{
			RoleBuff buff = mOwnerRole.mBufferList[i];
			if (buff.m_iID == m_iID)
			{
				buff.m_fLifeTime = m_fLifeTime;
				buff.m_fJumpInterval = m_fJumpInterval;
				buff.m_fTotalValue = m_fTotalValue;
				buff.mDamageInfo = mDamageInfo;
				buff.m_fLifeTimeAge = 0f;
				buff.CalculateJumpInfo();
				return 0;
			}
		}
		// SetControlEffect runs only after AddBuff succeeds; if it refuses, the buff stays added
		// but gets no props or art effects, and 0 is returned.
		if (mOwnerRole.AddBuff(this) && SetControlEffect(true)) 
		{
			AddBuffModifyProp(buffRunData);
			SetBuffArtEffect(true);
			CalculateJumpInfo();
		}
		else
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// For each property entry, builds a RolePropSet holding that prop's delta from the base value,
	/// registers it with the owner's prop IO and keeps it so teardown can remove it. A rebirth
	/// entry sets an age prop and stops any later entries from being processed.
	/// </summary>
	public void AddBuffModifyProp(BuffRunData buffRunData)
	{
		foreach (BuffModifyProp prop in buffRunData.list_prop)
		{
			if (prop.mRolePropID == RolePropID.rpReborn)
			{
				mOwnerRole.mPropIO.SetAgeProp(RolePropID.rpReborn, prop.m_fBaseValue);
				return;
			}
			else
			{
				int index = (int)prop.mRolePropID;
				float baseValue = mOwnerRole.mPropIO.GetBaseProp(prop.mRolePropID);
				RolePropSet item = new RolePropSet();

				// Flat tenacity values are scaled by 0.01 and written back into the entry, so 20
				// becomes 0.2, the fractional form that SetControlEffect caps at 0.95.
				if (prop.mRolePropID == RolePropID.rpTenacity)
					if (prop.mModifyType == BuffModifyType.bpat_valueAdd || prop.mModifyType == BuffModifyType.bpat_valueSub)
						prop.m_fModifyValue *= 0.01f;

				switch (prop.mModifyType)
				{
					case BuffModifyType.bpat_valueAdd:
						item.mPropList[index] = mathFunc.math_prop_type_add(baseValue, prop.m_fModifyValue, false, false, false);
						break;
					case BuffModifyType.bpat_valueSub:
						item.mPropList[index] = mathFunc.math_prop_type_reduce(baseValue, prop.m_fModifyValue, false, false, false);
						break;
					case BuffModifyType.bpat_percentAdd:
						item.mPropList[index] = mathFunc.math_prop_type_add_per(baseValue, prop.m_fModifyValue, false, false, false);
						break;
					case BuffModifyType.bpat_percentSub:
						item.mPropList[index] = mathFunc.math_prop_type_reduce_per(baseValue, prop.m_fModifyValue, false, false, false);
						break;
				}

				mOwnerRole.mPropIO.SetAddProp(item);
				mAddPropSetList.Add(item);

				// After an attack speed change, each skill with a positive m_mageAttack gets a new
				// charge duration: the base is swapped to that skill's value, the final value is
				// read with all add sets applied, and the old base is put back.
				if (index == (int)RolePropID.rpAttackSpeed)
				{
					for (int j = 0; j < mOwnerRole.mAllSkillList.Count; j++)
					{
						SkillBase skill = mOwnerRole.mAllSkillList[j];
						if (skill.m_mageAttack > 0f)
						{
							float old = mOwnerRole.mPropIO.GetBaseProp(RolePropID.rpAttackSpeed);
							mOwnerRole.mPropIO.SetBaseProp(RolePropID.rpAttackSpeed, skill.m_mageAttack);
							float final = mOwnerRole.mPropIO.GetFinalProp(RolePropID.rpAttackSpeed);
							mOwnerRole.mPropIO.SetBaseProp(RolePropID.rpAttackSpeed, old);
							skill.ChargeDuration = bsRoleRunData.accSpeedWayFromAttackSpeed(final);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Splits the total into whole per-tick values; with lifetime 10, interval 2 and total 55 there
	/// are 5 ticks of 11, and values below 1 become 1. With no positive interval, or for
	/// st_prop_add_onTime, the tick value keeps whatever it held.
	/// </summary>
	private void CalculateJumpInfo()
	{
		m_iJumpIndex = 0;
		if (m_fJumpInterval > 0.00001 && mControlType != ControlType.st_prop_add_onTime)
		{
			// Static buffs from bt_Static upward have no jump count and deal the full total on
			// every tick.
			if ((int)mBuffType >= (int)BuffType.bt_Static)
			{
				m_iJumpCount = 0;
				m_fJumpValue = m_fTotalValue;
				m_fJumpValue2 = m_fJumpValue;
				return;
			}
			// A lifetime shorter than one interval gives zero ticks and a tick value of 1.
			m_iJumpCount = Mathf.FloorToInt(m_fLifeTime / m_fJumpInterval);
			if (m_iJumpCount > 0)
			{
				m_fJumpValue = Mathf.FloorToInt(m_fTotalValue / m_iJumpCount);
				if (m_fJumpValue < 1)
					m_fJumpValue = (int)(1);
			}
			else
			{
				m_fJumpValue = (int)(1);
			}
		}
		// m_fJumpValue2 copies the tick value on every path that reaches here.
		m_fJumpValue2 = m_fJumpValue;
	}

	/// <summary>
	/// Drops references to the roles, run data and art effect manager and empties both lists; props
	/// and control flags are left to SetDestroy.
	/// </summary>
	public void destroySelf()
	{
		mOwnerRole = null;
		mGiveRole = null;
		mBuffRunData = null;
		mAddPropSetList.Clear();
		mBuffArtEffectMgr = null;
		mBuffArtEffectList.Clear();
	}
	//设定销毁

	public void SetDestroy()
	{
		// Once buffs and types from bt_Static up are torn down by onDestroy2, which removes them
		// from mStaticBufferList instead of mBufferList.
		if (mBuffType == BuffType.bt_Once || (int)mBuffType >= (int)BuffType.bt_Static)
		{
			onDestroy2();
			return;
		}
		// Control flags are switched off first, while mOwnerRole and mBuffRunData are still set.
		SetControlEffect(false);
		if (mOwnerRole != null)
		{
			bool isSetCDdirty = false;
			for (int i = 0; i < mAddPropSetList.Count; i++)
			{
				RolePropSet item = mAddPropSetList[i];
				// A positive attack speed entry means the charge durations have to be
				// recomputed after the prop is removed.
				if (item.mPropList[(int)RolePropID.rpAttackSpeed] > 0)
				{
					isSetCDdirty = true;
				}
				mOwnerRole.mPropIO.SetRemoveProp(item);
			}

			if (isSetCDdirty)
			{
				for (int j = 0; j < mOwnerRole.mAllSkillList.Count; j++)
				{
					SkillBase skill = mOwnerRole.mAllSkillList[j];
					if (skill.m_mageAttack > 0f)
					{
						float old = mOwnerRole.mPropIO.GetBaseProp(RolePropID.rpAttackSpeed);
						mOwnerRole.mPropIO.SetBaseProp(RolePropID.rpAttackSpeed, skill.m_mageAttack);
						float final = mOwnerRole.mPropIO.GetFinalProp(RolePropID.rpAttackSpeed);
						mOwnerRole.mPropIO.SetBaseProp(RolePropID.rpAttackSpeed, old);
						skill.ChargeDuration = bsRoleRunData.accSpeedWayFromAttackSpeed(final);
					}
				}
			}
		}
		mAddPropSetList.Clear();
		SetBuffArtEffect(false);
		m_bWaitDestroy = true;

		if (mOwnerRole != null)
		{
			mOwnerRole.mBufferList.Remove(this);
			mOwnerRole.mAllBufferList.Remove(this);
		}

		if (mOwnerRole.mRoleType == RoleType.Boss)
		{
			EventDispatcher.TriggerEvent<RoleBuff>(Events.BuffEvents.BossBuffDisappear, this);
		}
		// Listeners receive the buff before mBuffRunData and mParentSkill are cleared, so those
		// are still readable during the event.
		EventDispatcher.TriggerEvent<RoleBuff>(Events.BuffEvents.BuffDisappear, this);
		mBuffRunData = null;
		mParentSkill = null;
	}

	/// <summary>
	/// Does the same teardown as SetDestroy for static and once buffs, except that the disappear
	/// events fire before the buff leaves the owner's lists.
	/// </summary>
	public void onDestroy2()
	{

		SetControlEffect(false);
		if (mOwnerRole != null)
		{
			bool isSetCDdirty = false;
			for (int i = 0; i < mAddPropSetList.Count; i++)
			{
				RolePropSet item = mAddPropSetList[i];
				if (item.mPropList[(int)RolePropID.rpAttackSpeed] > 0)
					isSetCDdirty = true;
				mOwnerRole.mPropIO.SetRemoveProp(item);
			}

			if (isSetCDdirty)
			{
				for (int j = 0; j < mOwnerRole.mAllSkillList.Count; j++)
				{
					SkillBase skill = mOwnerRole.mAllSkillList[j];
					if (skill.m_mageAttack > 0f)
					{
						float old = mOwnerRole.mPropIO.GetBaseProp(RolePropID.rpAttackSpeed);
						mOwnerRole.mPropIO.SetBaseProp(RolePropID.rpAttackSpeed, skill.m_mageAttack);
						float final = mOwnerRole.mPropIO.GetFinalProp(RolePropID.rpAttackSpeed);
						mOwnerRole.mPropIO.SetBaseProp(RolePropID.rpAttackSpeed, old);
						skill.ChargeDuration = bsRoleRunData.accSpeedWayFromAttackSpeed(final);
					}
				}
			}
		}
		mAddPropSetList.Clear();
		SetBuffArtEffect(false);
		m_bWaitDestroy = true;

		if (mOwnerRole.mRoleType == RoleType.Boss)
		{
			EventDispatcher.TriggerEvent<RoleBuff>(Events.BuffEvents.BossBuffDisappear, this);
		}
		EventDispatcher.TriggerEvent<RoleBuff>(Events.BuffEvents.BuffDisappear, this);

		if (mOwnerRole != null)
		{
			mOwnerRole.mStaticBufferList.Remove(this);
			mOwnerRole.mAllBufferList.Remove(this);
		}

		mBuffRunData = null;
		mParentSkill = null;
	}

	public void annceBufferRoleTrans()
	{
		for (int i = 0; i < mBuffArtEffectList.Count; i++)
		{
			BuffArtEffect item = mBuffArtEffectList[i];
			item.annceBufferRoleTrans();
		}
	}

	/// <summary>
	/// Switches the owner's flag for mControlType on or off. Returns false when nothing applies: no
	/// owner, a blocked control type in PVP boss mode, or immunity when opening. When opening, it
	/// also shortens timed hard controls by tenacity.
	/// </summary>
	private bool SetControlEffect(bool open)
	{
		if (mOwnerRole == null)
			return false;

		if (mOwnerRole.isOnPvpBossMode())
		{
			if(	mControlType == ControlType.Blind 
				|| mControlType == ControlType.Silence 
				|| mControlType == ControlType.CannotMove 
				|| mControlType == ControlType.Stun 
				|| mControlType == ControlType.bossStun)
			{
				return false;
			}
		}

		if (open && mControlType != 0)
		{
			bool isImmuneControlType = mOwnerRole.isImmuneBuffCtrlType((int)this.mControlType, mBuffRunData.controlParamStr_od.Count > 0 ? mBuffRunData.controlParamStr_od[0] : string.Empty);
			// Refusal needs all four conditions; if the owner hides hurt numbers, or gave the buff
			// to itself, the control still applies.
			if (isImmuneControlType && mOwnerRole.IsImmuneControl() && mGiveRole != mOwnerRole && mOwnerRole.m_iFlagHideHurtNumber < 1)
			{
				BattleNumberMgr.inst.setNumberOnRoleHead(mOwnerRole, 3, BattleNumberStyle.white, enuXdBattleNumberSignStyle.nullg, false, mOwnerRole.footMan.transform.position, BattleNumberMgr.CHNOFFSET);
				return false;
			}
		}

		bool dealTenacity = false;

		switch (mControlType)
		{
			case ControlType.Limit:
				dealTenacity = true;
				break;
			case ControlType.UpLimit:
				break;
			case ControlType.Blind://致盲
				mOwnerRole.SetBlind(open);
				dealTenacity = true;
				break;
			case ControlType.ImmuneMagicDamage://免疫魔法伤害
				mOwnerRole.SetImmuneMagicDamage(open);
				break;
			case ControlType.ImmunePhysicalDamage://免疫物理伤害
				mOwnerRole.SetImmunePhysicalDamage(open);
				break;
			case ControlType.Silence://沉默
				mOwnerRole.SetSilenced(open);
				dealTenacity = true;
				break;
			case ControlType.Taunt:
				break;
			case ControlType.CannotMove://禁锢
				mOwnerRole.SetCannotMove(open);
				            dealTenacity = true;
					break;
				case ControlType.Stun://眩晕
				case ControlType.bossStun://boss眩晕
					// Stun also silences, and closing it lifts both.
					mOwnerRole.SetStun(open);
					mOwnerRole.SetSilenced(open); 
					dealTenacity = true;
					break;
			case ControlType.Invincible://无敌
				mOwnerRole.SetInvincible(open);
				break;
			case ControlType.ImmuneHitBack://免疫击退
				mOwnerRole.SetFlagImmuneHitBack(open);
				break;
			case ControlType.st_reflect_attack://攻击反弹
				break;
			default:
				break;
		}
		// Tenacity shortens timed hard controls, capped at a 95% reduction: tenacity 0.3 turns 4 s
		// into 2.8 s, and 1.2 is treated as 0.95, leaving 5% of the duration.
		if (open && dealTenacity && m_fLifeTime > 0)
		{
			float tenacityF = mOwnerRole.mPropIO.GetFinalProp(RolePropID.rpTenacity);
			if (tenacityF > 0.95f)
				tenacityF = 0.95f;
			tenacityF = 1f - tenacityF;
			m_fLifeTime *= tenacityF;
		}
		// During the fight state, a living owner's AI is closed while its lose-control flag is
		// positive and opened otherwise.
		if ((int)TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() == (int)FSMScene.StateEnum.FIGHT && !mOwnerRole.IsRoleDead())
		{
			if (mOwnerRole.m_iFlagLoseControl > 0)
				mOwnerRole.CloseAI(false);
			else
				mOwnerRole.OpenAI();
		}
		return true;
	}

	/// <summary>
	/// Opening applies one art effect per name in the run data through mBuffArtEffectMgr and keeps
	/// each one that is returned; closing destroys and clears all of them.
	/// </summary>
	private void SetBuffArtEffect(bool open)
	{
		if (open)
		{
			// Held effects are cleared before reapplying only when more than one is held.
			if (mBuffArtEffectList.Count > 1)
			{
				for (int i = 0; i < mBuffArtEffectList.Count; i++)
				{
					BuffArtEffect item = mBuffArtEffectList[i];
					item.destroySelf();
				}
				mBuffArtEffectList.Clear();
			}
			for (int j = 0; j < mBuffRunData.artEffectName_od.Count; j++)
			{
				string artName = mBuffRunData.artEffectName_od[j];
				BuffArtEffect eff = mBuffArtEffectMgr.applyBufferArtEffect(artName, mOwnerRole);
				if (eff){
					mBuffArtEffectList.Add(eff);
				}
			}

		}
		else
		{
			for (int i = 0; i < mBuffArtEffectList.Count; i++)
			{
				BuffArtEffect item = mBuffArtEffectList[i];
				item.destroySelf();
			}
			mBuffArtEffectList.Clear();
		}
	}

	/// <summary>
	/// Per-frame step for static buffs. Trace buffs end once the owner comes within
	/// m_fTraceDistance of the point or role. Ticks fire every m_fJumpInterval with no age limit,
	/// and shields end when m_fShieldValueAge drops to zero.
	/// </summary>
	public void UpdateStaticBuff()
	{

		if (mBuffType == BuffType.bt_StaticTracePoint)
		{
			if (mOwnerRole.IsWithInDistance(mTracePoint, m_fTraceDistance))
			{
				SetDestroy();
				return;
			}
		}
		else if (mBuffType == BuffType.bt_StaticTraceRole)
		{
			if (mOwnerRole.IsWithInDistance(mOwnerRole.MyZoneObject, mTraceRole.MyZoneObject, m_fTraceDistance))
			{
				SetDestroy();
				return;
			}
		}

		// With no ticks and no shield there is nothing more to do this frame.
		if (m_fJumpInterval <= 0 && (int)mShieldType == 0)
			return;

		m_fJumpIntervalAge -= GameDriver.Instance.deltaTime;

		if (m_fJumpIntervalAge < 0f && m_fJumpInterval > 0)
		{
			m_fJumpIntervalAge = m_fJumpInterval;
			DamageInfo info = ActivateDot();
			// Immune targets skip the damage modifiers, but the hit event and the notification
			// still go out with the unmodified info.
			if (Calculator.JudgeImmune(mGiveRole, mOwnerRole, ref info))
			{
			}
			else
			{
				// The attacker-side Add steps run before the owner's shield, Defence and
				// DefenceByModify steps.
				Calculator.AddBySkillTypeModify(mParentSkill, ref info);
				Calculator.AddByModify(mGiveRole, ref info);
				Calculator.DefenceByShield(mOwnerRole, ref info);
				Calculator.Defence(mGiveRole, mOwnerRole, ref info);
				Calculator.DefenceByModify(mOwnerRole, ref info);
			}
			EventDispatcher.TriggerEvent<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.RoleBuffHitted, mGiveRole, mOwnerRole, info, mParentSkill);
			mOwnerRole.notifyHitMe(info, mGiveRole, null);
		}
		if ((int)mShieldType != 0)
		{
			if (m_fShieldValueAge <= (int)(0))
			{
				SetDestroy();
				return;
			}
		}
	}

	/// <summary>
	/// Without an interval, age advances per frame; with one, it advances by a whole interval at
	/// each tick. So with interval 1 and lifetime 3, the buff ends on the frame of its third tick.
	/// </summary>
	public void UpdatePersistantBuff()
	{
		if (m_fJumpInterval <= 0.0001)
		{
			m_fLifeTimeAge += GameDriver.Instance.deltaTime;
		}
		m_fJumpIntervalAge -= GameDriver.Instance.deltaTime;
		if (m_fJumpIntervalAge < 0f)
		{
			m_fJumpIntervalAge = m_fJumpInterval;
			m_fLifeTimeAge += m_fJumpInterval;
			DamageInfo info = ActivateDot();
			// A tick with no positive value raises no hit.
			if (info.mValue > 0)
			{
				if (Calculator.JudgeImmune(mGiveRole, mOwnerRole, ref info))
				{
				}
				else
				{
					Calculator.AddBySkillTypeModify(mParentSkill, ref info);
					Calculator.AddByModify(mGiveRole, ref info);
					Calculator.DefenceByShield(mOwnerRole, ref info);
					Calculator.Defence(mGiveRole, mOwnerRole, ref info);
					Calculator.DefenceByModify(mOwnerRole, ref info);
				}
				EventDispatcher.TriggerEvent<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.RoleBuffHitted, mGiveRole, mOwnerRole, info, mParentSkill);
				mOwnerRole.notifyHitMe(info, mGiveRole, null);
			}
		}
		if (m_fLifeTime >= 0)
		{
			if (m_fLifeTimeAge >= m_fLifeTime)
			{
				SetDestroy();
				return;
			}
		}
		else
		{
			// Buffs without a time limit keep their age at zero.
			m_fLifeTimeAge = 0;
		}
		if ((int)mShieldType != 0)
		{
			if (m_fShieldValueAge <= (int)(0))
			{
				SetDestroy();
				return;
			}
		}
	}

	/// <summary>
	/// Builds one tick from the template using m_fJumpValue and the stored damage type, and raises
	/// BeforeRoleBuffHitted with it; here the owner comes before the giver, the reverse of
	/// RoleBuffHitted.
	/// </summary>
	private DamageInfo ActivateDot()
	{
		DamageInfo actualInfo = DamageInfo.Template();
		actualInfo.mValue = m_fJumpValue;
		actualInfo.mDmgType = mDamageInfo.mDmgType;

		ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic,RoleLogic,DamageInfo,SkillBase>(Events.RoleEvents.BeforeRoleBuffHitted,mOwnerRole,mGiveRole,actualInfo,mParentSkill);

		return actualInfo;
	}
}
