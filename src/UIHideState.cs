/// <summary>
/// Values of UIManager.uiHideState: NONE (0) while the battle UI shows, Skill (1) once the skill
/// panel has hidden it; the tollgates write 2 when the battle ends, and the UI is shown again only
/// below 2.
/// </summary>
public static class UIHideState
{
    public const int NONE = 0;
    public const int Skill = 1;
}
