/*
 * Role whose Awake and OnDestroy only call the base, and whose onDoUpdate override has an empty
 * body.
 */
using ZendaVo.Util;
using UnityEngine;

public class Role_SYLZ : RoleLogic
{
    #region
    #region Role_SYLZ
    private bool isShaked;
    public override void Awake()
    {
        base.Awake();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    private void OnFightBegin()
    {

    }

    public override void  onDoUpdate()
    {
    }
    #endregion

    #endregion
}
