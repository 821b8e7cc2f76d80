/*
 * Before the base launch, moves the virtual role's root object to the skill target point. When the
 * skill ends, it moves the virtual role's own transform to (50, 10, 50) and then runs the base
 * SkillOver.
 */
using UnityEngine;

/// <summary>
/// 扭曲设备技能
/// </summary>
public class SkillNiuQuSheBei : SkillBase
{
    public SkillNiuQuSheBei()
    {
    }

    public override void Launch()
    {
        TollgateAI.Instance.mVirtualRole.mRootGameObject.transform.position = SkillTargetPoint;
        base.Launch();
    }

    protected override void SkillOver(string justForOverride)
    {
        TollgateAI.Instance.mVirtualRole.transform.position = new Vector3(50, 10, 50);
        base.SkillOver(justForOverride);
    }
}
