using UnityEngine;

/// <summary>
/// Where DataLoader reads the config tables: the built-in "data/" resources, or, when
/// IsUseOutterConfig is set, ".xml" files under OutterPath + "data/".
/// </summary>
public static class SystemConfig
{
    public const string CONFIG_FILE_EXTENSION = ".xml";

    public static bool IsUseOutterConfig = false;

    public static string OutterPath
    {
        get { return Application.persistentDataPath + "/"; }
    }
}
