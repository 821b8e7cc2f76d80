/*
 * When the skill ends, this class only tells the AI through SkillOverToAI; base.SkillOver is not
 * called.
 */
using UnityEngine;
using ZendaVo.Util;

/// <summary>
/// 随身冲阻击
/// </summary>
public class SkillSecondChongZu : SkillBase
{
    public SkillSecondChongZu()
    {
    }
    protected override void SkillOver(string justForOverride)
    {
        // The event name is also sent as the first payload, along with the role and an array
        // holding the skill ID.
        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillOverToAI,
                                     Events.SkillEvents.SkillOverToAI,
                                     m_Role, new object[] { mSkillRunData.id_od });
    }
}
