/*
 * When the skill ends, this only sends SkillOverToAI with the caster and this skill's id.
 */
using ZendaVo.Util;


/// <summary>
/// 技能结束时通知AI
/// </summary>
public class SkillFirstChongZu : SkillBase
{
    protected override void SkillOver(string justForOverride)
    {
        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillOverToAI, Events.SkillEvents.SkillOverToAI, m_Role, new object[] { mSkillRunData.id_od });
    }
}
