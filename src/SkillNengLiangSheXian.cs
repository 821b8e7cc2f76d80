/*
 * Sets m_bStopUpdateRotation when the skill launches and clears it when the skill triggers. It
 * also clears it on SkillOver, so the flag is reset whichever of the two paths runs.
 */
using UnityEngine;

/// <summary>
/// 能量射线攻击技能
/// </summary>
public class SkillNengLiangSheXian : SkillBase
{
    public SkillNengLiangSheXian()
    {
    }

    public override void Launch()
    {
        base.Launch();
        m_Role.m_bStopUpdateRotation = true;
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        m_Role.m_bStopUpdateRotation = false;
    }

    protected override void SkillOver(string justForOverride)
    {
        base.SkillOver(justForOverride);
        m_Role.m_bStopUpdateRotation = false;
    }
}
