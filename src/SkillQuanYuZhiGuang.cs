using UnityEngine;

/// <summary>
/// 圈域之光
/// </summary>
public class SkillQuanYuZhiGuang : SkillBase
{
    /// <summary>
    /// Behaviour comes entirely from SkillBase.
    /// </summary>
    public SkillQuanYuZhiGuang() : base()
    {
    }
}
