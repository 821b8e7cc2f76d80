using LitJson;
using UnityEngine;

/// <summary> 暗影学者等技能 
/// 3场景：【戴斯小队灵魂1】
/// windup：攻击才出现
/// guide -> shifang 每点预警
/// shifang -> cast 炸彈出现
/// </summary>
public class SkillHeianzhihun : SkillBase {
    

    /// <summary>
    /// Only defers to the base setup; no custom parameters are read here.
    /// </summary>
    protected override void Init(string justForOverride)
    {
       base.Init(justForOverride);
       
    }

    /// <summary>
    /// Passes the trigger through unchanged, so this skill acts exactly as its base does.
    /// </summary>
    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo,TriggerPoint triggerPoint)
    {
        base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);
        
    }
}
