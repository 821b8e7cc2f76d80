/// <summary>
/// Ids of the config rows in bsConfigDB (bsConfigDB.createCfgClass maps each id to its class).
/// </summary>
public static class ConfigType
{
    /// <summary>
    /// versionCfg.
    /// </summary>
    public const int version = 6;

    public enum ToutType
    {
        /// <summary>
        /// buyAndCommonCfg.
        /// </summary>
        Common = 7,
    }
}

public enum en_cfgList
{
    /// <summary>
    /// starCfg.
    /// </summary>
    E_star = 15,
}

public enum configFlag
{
    /// <summary>
    /// starCfg.
    /// </summary>
    kStar = 15,
}
