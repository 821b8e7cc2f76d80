//-----------------------------------------------
//
// 技能 超载
//
//-----------------------------------------------
using UnityEngine;

public class SkillChaoZai : SkillBase
{
    public SkillChaoZai()
    {

    }

    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);
        // Cooldown age begins at zero on each Init.
        mCoolDownAge = 0;

    }
    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        // Replaces the cooldown age left by the base trigger with 999999, after the base logic has
        // run.
        mCoolDownAge = 999999;
    }


}
