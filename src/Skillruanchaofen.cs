/*
 * The skill starts ready: Init zeroes the cooldown, sets the state to Casting and flags that a
 * casting animation exists. DoUpdate runs the base update only while a scene AI exists and its
 * current state id is 4.
 */
using ZendaVo.Util;
using UnityEngine;

public class Skillruanchaofen : SkillBase
{
	public Skillruanchaofen()
	{
	}

	protected override void Init(string justForOverride)
	{
		base.Init(justForOverride);
		this.mCoolDownAge = 0f;
		this.State = SkillState.Casting;
		this.m_bCastingAnimExist = true;
	}

	protected override void SkillBeginCast(string justForOverride)
	{
		base.SkillBeginCast(justForOverride);
	}

	public override void DoUpdate()
	{
		// With no scene AI, or in any other state, this skill's update does nothing.
		if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4)
		{
			return;
		}
		base.DoUpdate();
	}

	protected override void SkillTriggered(string justForOverride)
	{
		base.SkillTriggered(justForOverride);
	}
}
