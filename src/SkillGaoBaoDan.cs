/*
 * Moves TollgateAI's virtual role to SkillTargetPoint before launching, and to (50, 10, 50) before
 * the skill ends.
 */
using UnityEngine;

/// <summary>
/// 高爆弹：战场AI专用
/// </summary>
public class SkillGaoBaoDan : SkillBase
{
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
