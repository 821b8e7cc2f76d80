/*
 * On trigger, activates extra effect group 1 on the role itself and shakes the camera. When the
 * skill ends, it sends SkillOverToAI with this skill's id instead of calling base SkillOver.
 */
using UnityEngine;
using ZendaVo.Util;

public class SkillShenYuanZhiNu : SkillBase
{
	protected override void SkillTriggered(string justForOverride)
	{
		base.SkillTriggered(justForOverride);
		
		ActivateExtraEffects(1, m_Role);
		
		CameraShakeManager.Instance.DoShake();
	}
	
	protected override void SkillOver(string justForOverride)
	{
		EventDispatcher.TriggerEvent<string, RoleLogic, object[]>
			(Events.SkillEvents.SkillOverToAI, Events.SkillEvents.SkillOverToAI, m_Role, new object[]{mSkillRunData.id_od});
	}
}
