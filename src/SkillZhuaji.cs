/*
 * Before each hit by this skill, the first stack-type buff with id 1020012 on the victim has its
 * jump value raised by a share of the attacker's attack. The share grows with the buff's stack
 * count. The hit is then passed to CheckTriggeredByAI whether or not such a buff was found.
 */
using UnityEngine;

public class SkillZhuaji : SkillBase
{
	public SkillZhuaji()
	{
	}

	protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
	{
		if (skill != this)
		{
			return;
		}
		float percent = 0f;
		for (int i = 0; i < victim.mAllBufferList.Count; i++)
		{
			RoleBuff buff = victim.mAllBufferList[i];
			if (buff.mControlType == ControlType.st_stack && buff.mBuffRunData.id_od == 1020012)
			{
				// The stack count is clamped to between 0 and the first control parameter. For 7
				// stacks, a cap of 5 and a second parameter of 10: 5 * 10 * 0.01 = 0.5, so half
				// the attack is added on top of m_fJumpValue2.
				int stack = Mathf.Max(Mathf.Min(buff.m_iBuffStackCount, (int)buff.mBuffRunData.controlParamFloat_od[0]), 0);
				percent = buff.mBuffRunData.controlParamFloat_od[1] * 0.01f * (float)stack;
				buff.m_fJumpValue = buff.m_fJumpValue2 + (float)attacker.mPropIO.GetAgeProp(RolePropID.rpAttack) * percent;
				break;
			}
		}
		this.CheckTriggeredByAI(attacker, victim, damageInfo, skill, TriggerPoint.RoleHitted);
	}
}
