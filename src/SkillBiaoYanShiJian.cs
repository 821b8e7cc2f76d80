/*
 * A passive skill whose trigger runs the ordinary SkillBase handling only once the owning role is
 * awakened.
 */
using UnityEngine;

/*==========================================
 * 功能描述:SkillBiaoYanShiJian被动技能
 *      1.召唤兽觉醒后才会触发
 *=========================================*/

public class SkillBiaoYanShiJian : SkillBase
{

    public SkillBiaoYanShiJian()
    {
        

    }

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo
        , TriggerPoint triggerPoint)
    {

        //召唤兽未觉醒情况下，直接返回
        if (!m_Role.mRoleRunData.bAwake)
        {
            return;
        }


        // Awakened roles get the base trigger with the same arguments.
        base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);

       
    }
  
}
