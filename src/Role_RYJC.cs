/*
 * Shakes the camera once when the death animation passes 69 percent. When its own RoleCreated
 * arrives, it spawns the XDPA_EF_Npc26_tu_A effect at mount point 0's world position and keeps it
 * in mRockFx.
 */
using ZendaVo.Util;
using UnityEngine;

public class Role_RYJC : RoleLogic
{
    #region RYJC
    #region Role_RYJC
    public Fx mRockFx;

    private bool isShaked;

    public override void Awake()
    {
        base.Awake();
        isShaked = false;
    }

    public override void onDoUpdate()
    {
        if (m_strCurrentAnimationName == "death")
        {
            float animationPlayedPercent = 1 - m_fCurrentAnimationRemainTime/m_fCurrentAnimationLength;
            if (animationPlayedPercent >= 0.69f && !isShaked)
            {
                isShaked = true;
                CameraShakeManager.Instance.DoShake2(2.4f, 50, 0.2f, 0.1f);
            }
        }
    }

    protected override void OnRoleCreated(RoleLogic role)
    {
        // Creations of any other role are ignored.
        if (role != this)
            return;

        mRockFx = Fx.CreateFxAndPlay("XDPA_EF_Npc26_tu_A", null, GetMountPoint(0).transform.position,
                           Vector3.one, Quaternion.identity, true);
    }
    #endregion
    #endregion
}
