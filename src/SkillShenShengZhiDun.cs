/*
 * When triggered, this skill also activates extra effect group 1 with no target. This happens only
 * if Init found a skill named SkillShenShengPingZhang on the same role.
 */
using UnityEngine;
using ZendaVo.Util;


public class SkillShenShengZhiDun : SkillBase
{
	private bool bActive1;
	protected override void Init(string justForOverride)
	{
		base.Init(justForOverride);
		
		bActive1 = false;
		
		for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
		{
			if(m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillShenShengPingZhang")
			{
				bActive1 = true;
				break;
			}
		}
	}
	
	protected override void SkillTriggered(string justForOverride)
	{
		base.SkillTriggered(justForOverride);
		
		if (bActive1)
		{
			ActivateExtraEffects(1, null);
		}
	}
}
