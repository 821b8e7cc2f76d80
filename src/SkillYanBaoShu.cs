/*
 * A shot skill that reacts to hits not made by this skill from its owner. It rescales the first
 * stack buff with id 1003012 on the victim by that buff's stack count.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillYanBaoShu : SkillCommonShoot
{
    int jianshe = 0;

    protected override void Init(string justForOverride)
    {
        jianshe = 0;
    }
    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill == null || skill != this || attacker != m_Role || jianshe > 0)
        {
            float jing = 0;
            for (int i = 0; i < victim.mAllBufferList.Count; i++)
            {
                RoleBuff buff = victim.mAllBufferList[i];
                bool isJavelin = false;
                if (buff.mControlType == ControlType.st_stack)
                {
                    if (buff.mBuffRunData.id_od == 1003012)
                    {
                        isJavelin = true;
                    }
                }
                if (isJavelin)
                {
                    // Stacks are clamped between 0 and controlParamFloat_od[0], and
                    // controlParamFloat_od[1] is a percent per stack. So 10 with 3 stacks gives
                    // 0.3, which with 1000 attack on SkillTarget adds 300 to m_fJumpValue2.
                    int stackTemp = Mathf.Max(Mathf.Min(buff.m_iBuffStackCount, (int)buff.mBuffRunData.controlParamFloat_od[0]), 0);
                    jing = buff.mBuffRunData.controlParamFloat_od[1] * 0.01f * stackTemp;
                    buff.m_fJumpValue = buff.m_fJumpValue2 + SkillTarget.mPropIO.GetAgeProp(RolePropID.rpAttack) * jing;
                    break;
                }
            }
            return;
        }
        
    }

    


}
