/*
 * A MonoBehaviour with no behaviour beyond one private static flag.
 */
using UnityEngine;

/// <summary>
/// Global
/// </summary>
public class Global : MonoBehaviour
{
    #region Don't destroy

    private static bool _bInitDontDestroy = false;

    #endregion
}
