/*
 * Plays a health hit effect on the skill target after the base trigger, skipping it when there is
 * no target.
 */
using UnityEngine;

public class SkillChuShiBengDai : SkillBase
{
    
    public SkillChuShiBengDai()
    {

    }
    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);

    }
    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        if (SkillTarget != null)
        {
            SkillTarget.PlayFx(SkillTarget, "hit_EF_health_A", 0, Coordinate.Local, false);
        }
    }
}
