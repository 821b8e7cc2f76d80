/// <summary>
/// Other names the code uses for scene state ids (SceneAI.GetCurrentStateID). They are the states
/// of FSMScene.StateEnum: every "in battle" name is FIGHT, the state SkillBase.DoUpdate tests as 4.
/// </summary>
public static class SceneStateID
{
    public const FSMScene.StateEnum Battle = FSMScene.StateEnum.FIGHT;
}

public static class TollgateStateid
{
    public const FSMScene.StateEnum TollgateFighting = FSMScene.StateEnum.FIGHT;
}

public static class AIStateEnum
{
    public const FSMScene.StateEnum AIS_BATTLE = FSMScene.StateEnum.FIGHT;
}

public static class EScenceState
{
    public const FSMScene.StateEnum Playing = FSMScene.StateEnum.FIGHT;
}

public static class SkillAIState
{
    public const FSMScene.StateEnum Attack = FSMScene.StateEnum.FIGHT;
}

public static class States
{
    public const FSMScene.StateEnum Update = FSMScene.StateEnum.FIGHT;
}

public static class SceneSceneAIState
{
    public static class Type
    {
        public const FSMScene.StateEnum InBattle = FSMScene.StateEnum.FIGHT;
    }
}

public static class SceneStateMachine
{
    public static class eMegaState
    {
        public const FSMScene.StateEnum PLAYING = FSMScene.StateEnum.FIGHT;
    }
}

public static class SceneTypeAI
{
    /// <summary>
    /// SceneMove: the roles walking into the scene (ENTER), when RoleLogic re-applies auras.
    /// </summary>
    public static class SceneState
    {
        public const FSMScene.StateEnum SceneMove = FSMScene.StateEnum.ENTER;
    }
}
