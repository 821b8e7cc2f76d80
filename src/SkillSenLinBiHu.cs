using UnityEngine;

/// <summary>
/// 森林避护
/// </summary>
public class SkillSenLinBiHu : SkillBase
{
    /// <summary>
    /// Behaviour comes entirely from SkillBase.
    /// </summary>
    public SkillSenLinBiHu()
    {
    }
}
