/*
 * A trigger-type skill that checks its condition layers on every hit event and fires when every
 * condition in one layer passes. A condition passes if the hit triggers it or if it matches the
 * owning role's current state. _bIsTriggered remembers that the skill has fired. After that, a
 * failing condition sends a deactivation event for each of the skill's effects.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillKuangLuan : SkillBase
{
    /// <summary>
    /// Set when the skill fires; nothing in this class sets it back to false.
    /// </summary>
    private bool _bIsTriggered;

    public SkillKuangLuan()
        : base()
    {
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        // Skills of any other type ignore hit events completely.
        if (Type != SkillType.Trigger)
        {
            return;
        }
        for (int outerLayersIndex = 0; outerLayersIndex < mAIParamList.Count; outerLayersIndex++)
        {
            //条件是layer内的and
            //一个layer的条件的总结果如果满足，则触发结束，无需再进行下个layer的判断；反之则继续判断下个layer的条件
            for (int innerLayersIndex = 0; innerLayersIndex < mAIParamList[outerLayersIndex].Count; innerLayersIndex++)
            {
                if (mAIParamList[outerLayersIndex][innerLayersIndex].IsTriggered(attacker, victim, damageInfo, skill, TriggerPoint.RoleHitted)
                    || mAIParamList[outerLayersIndex][innerLayersIndex].IsMatched(m_Role))
                {
                    // Reaching the last index means every earlier condition passed, because a
                    // failure breaks out. For example, in a layer of three conditions the skill
                    // fires at index 2.
                    if (innerLayersIndex == mAIParamList[outerLayersIndex].Count - 1)
                    {
                        SkillTriggered(attacker, victim, damageInfo, TriggerPoint.RoleHitted);
                        _bIsTriggered = true;
                        return;
                    }
                }
                else
                {
                    // Once fired, every failing condition in every layer checked afterwards sends
                    // the deactivation events, so one hit can send them several times.
                    if (_bIsTriggered)
                    {
                    	//技能作用效果取消
                        for (int effectsIndex = 0; effectsIndex < mEffectList.Count; ++effectsIndex)
                        {
                            EventDispatcher.TriggerEvent<SkillEffect>(SkillEvents.SkillEffectDeActivated, mEffectList[effectsIndex]);
                        }
                    }
                    break;
                }
            }
        }
    }
}
