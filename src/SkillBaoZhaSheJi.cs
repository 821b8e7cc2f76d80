/*
 * Counts hits made by skill 101001 and fires this skill's own trigger on every third such hit,
 * then starts counting again.
 */
using System;

/*===============================================
 * 功能描述:SkillBaoZhaSheJi继承SkillBase，技能101001每命中3次触发一次本技能
 *==============================================*/
    
public class SkillBaoZhaSheJi : SkillBase
{
    /// <summary>
    /// Persists across triggers, so hits accumulate until the count reaches 3 and is reset to 0.
    /// </summary>
    private Int32 _iHitCount;

    public SkillBaoZhaSheJi()
    {
    }

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo,TriggerPoint triggerPoint)
    {
        // Damage from any other skill leaves the count unchanged.
        if (damageInfo.m_iSkillID != 101001)
        {
            return;
        }

        _iHitCount++;
        if (_iHitCount >= 3)
        {
            _iHitCount = 0;
            SkillTriggered();
        }        
    }

}
