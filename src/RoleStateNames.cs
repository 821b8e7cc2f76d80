/// <summary>
/// Other names the code uses for role states, animations and skill slots, joined to the values
/// they are compared with.
/// </summary>
public static class RolestateId
{
    /// <summary>
    /// Read back as a StateRoleSkill, which FSMRole registers under SKILL.
    /// </summary>
    public const int Attack = (int)FSMRole.StateEnum.SKILL;
}

public static class ActionState
{
    /// <summary>
    /// No animation playing: the value setFootManActStop leaves in ActState.
    /// </summary>
    public const RoleAnimationEnum AS_NULL = RoleAnimationEnum.Empty;
}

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
