/*
 * While the skill casts, the caster is announced as unselectable and flagged that way, and a
 * trigger shakes the camera. When the skill ends, age health is reset to final health, the
 * overhead bar is refreshed and selection is allowed again. SkillOverToAI is then raised with the
 * skill id.
 */
using ZendaVo.Util;
using UnityEngine;

public class SkillZhenDangBo : SkillBase
{
	public SkillZhenDangBo()
	{
	}

	protected override void SkillBeginCast(string justForOverride)
	{
		base.SkillBeginCast(justForOverride);
		EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.CannotBeSelected, this.m_Role);
		this.m_Role.SetCannotBeSelected(true);
	}

	protected override void SkillTriggered(string justForOverride)
	{
		base.SkillTriggered(justForOverride);
		CameraShakeManager.Instance.DoShake();
	}

	protected override void SkillOver(string justForOverride)
	{
		base.SkillOver(justForOverride);
		// Age health set to final health makes the bar ratio computed next equal 1, as long as
		// final health is not zero.
		this.m_Role.mPropIO.SetAgeProp(RolePropID.rpHealth, this.m_Role.mPropIO.GetFinalHealthProp());
		this.m_Role.mOverHeadUI.SetHealthValue((float)(this.m_Role.mPropIO.GetAgeHealthProp() / this.m_Role.mPropIO.GetFinalHealthProp()));
		this.m_Role.SetCannotBeSelected(false);
		// The event name is passed both as the dispatch key and as the first argument.
		EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.SkillEvents.SkillOverToAI, Events.SkillEvents.SkillOverToAI, this.m_Role, new object[]
		{
			this.mSkillRunData.id_od
		});
	}
}
