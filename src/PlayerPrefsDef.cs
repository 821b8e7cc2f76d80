/*
 * Pairs each stored setting's key string with its default: two volumes default to 0.8 and two
 * integer settings default to 1.
 */
using UnityEngine;

public class PlayerPrefsDef
{
    public const string bsBGMVolume = "bsBGMVolume";
    public const float bsBGMVolumeDefault = 0.8f;
    public const string bsSoundEffectVolume = "bsUIEffectVolume";
    public const float bsSoundEffectVolumeDefault = 0.8f;

    public const string bsBossAni = "bsBossAni";
    public const int bsBossAniDefault = 1;

    public const string bsStrangerPermission = "bsStrangerPermission";
    public const int bsStrangerPermissionDefault = 1;
}
