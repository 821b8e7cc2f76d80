/*
 * Applies the skill's effects to the caster itself when it is triggered.
 */
using ZendaVo.Util;

public class SkillShengShenPingZhang : SkillBase
{
    protected override void SkillTriggered(string justForOverride)
    {
        ActivateEffects(m_Role);
    }
}
