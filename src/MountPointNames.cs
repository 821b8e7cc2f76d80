/// <summary>
/// Names of mount point ("mount0".."mount19") and shoot point ("shootpoint0".."shootpoint19")
/// indices of a role model, for RoleLogic.GetMountPoint / GetShootPoint.
/// </summary>
public enum HUMAN_MSG_DEFINE
{
    /// <summary>
    /// The body point hits aim at (mount 1 is used so elsewhere).
    /// </summary>
    ID_MOUNT_POINT_CHEST = 1,
    ID_MOUNT_POINT_RH = 3,
}

public enum BonesID
{
    /// <summary>
    /// Mount 0 sits at the feet (selection rings and rebirth effects use it).
    /// </summary>
    Down = 0,
    RightHand = (int)HUMAN_MSG_DEFINE.ID_MOUNT_POINT_RH,
}

public enum Shoot_Point
{
    Middle_Right_Hand = 1,
}

/// <summary>
/// Scene3DUI.ShowOrientSectorUI type: 1 the green (player's) sector, 2 the red warning sector.
/// </summary>
public enum OrientSectorMask
{
    MountPoint2 = 2,
}
