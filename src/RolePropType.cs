/// <summary>
/// Names of the role properties the cheat report sends; they are RolePropID slots.
/// </summary>
public static class RolePropType
{
    public const RolePropID PropPowerAttack = RolePropID.rpAttack;
    public const RolePropID PropDefence = RolePropID.rpPhysicDefence;
    public const RolePropID PropMaxHP = RolePropID.rpHealth;
}
