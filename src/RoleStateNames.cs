/// <summary>
/// RoleLogic.m_iEnterType: 1 walks in (MonsterWaveCreator appear type "1"), 2 plays an entrance,
/// 3 appears behind an effect.
/// </summary>
public static class RoleEnterType
{
    public const int WALK = 1;
}

public static class RoleActions
{
    /// <summary>
    /// Index of the normal skill in RoleLogic.mActiveSkillList, for SelectSkill.
    /// </summary>
    public const int SELECTED_ROLE_SKILL_TYPE_NORMAL = 0;
}

public static class SkillActionType
{
    /// <summary>
    /// Effect index (from 1) for CalculateRolesInEffectRange: the first effect.
    /// </summary>
    public const int Guide = 1;
}

/// <summary>
/// Counts the grid path searches.
/// </summary>
public static class FrameCounter
{
    public static int pathCalNum;
}
