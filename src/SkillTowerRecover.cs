/// <summary>
/// Triggers exactly as SkillBase does; the override only forwards to the base.
/// </summary>
public class SkillTowerRecover : SkillBase
{
    public SkillTowerRecover()
        : base()
    {

    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
    }
}
