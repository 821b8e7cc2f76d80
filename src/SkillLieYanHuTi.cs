/*
 * After the base trigger, refreshes the jump value of the attacker's first stack buff with the
 * checked id. The added amount is the clamped stack count times the buff's percent per stack,
 * applied to SkillTarget's current attack and added to m_fJumpValue2.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillLieYanHuTi : SkillBase
{

    public SkillLieYanHuTi()
        : base()
    {
    }

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
        base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);

        float addpercent = 0;
        // Reads the attacker's buffs, so attacker must not be null. If no such buff exists,
        // nothing changes.
        for (int i = 0; i < attacker.mAllBufferList.Count; ++i)
        {
            RoleBuff tbuff = attacker.mAllBufferList[i];
            if (tbuff.mControlType == ControlType.st_stack && tbuff.mBuffRunData.id_od == 1003012)
            {
                // For example, a cap of 5, 4% per stack and 7 stacks give 0.2, so a target attack
                // of 300 adds 60.
                var stackCount = Mathf.Max(Mathf.Min(tbuff.m_iBuffStackCount, (int)tbuff.mBuffRunData.controlParamFloat_od[0]), 0);
                addpercent = tbuff.mBuffRunData.controlParamFloat_od[1] * 0.01f * stackCount;
                tbuff.m_fJumpValue = tbuff.m_fJumpValue2 + SkillTarget.mPropIO.GetAgeProp(RolePropID.rpAttack) * addpercent;
                break;
            }
        }
    }
}
