/*
 * Shakes the camera once, when this role's death animation is 70 percent played; isShaked is
 * cleared in Awake and set when the shake fires, so later frames skip it.
 */
using ZendaVo.Util;
using UnityEngine;

public class Role_DPGXR : RoleLogic
{
    #region Dianpuguxierenchongwu
    private bool isShaked;
    
    public override void Awake()
    {
        base.Awake();
        isShaked = false;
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
        if (m_strCurrentAnimationName == "death")
        {
            // The played share comes from the remaining time: a 2 s clip with 0.6 s left gives 1 -
            // 0.3 = 0.7, which meets the threshold.
            float animationPlayedPercent = 1 - m_fCurrentAnimationRemainTime/m_fCurrentAnimationLength;
            if (animationPlayedPercent >= 0.7f && !isShaked)
            {
                isShaked = true;
                CameraShakeManager.Instance.DoShake2(2.7f, 50, 0.7f, 0.15f);
            }
        }
    }
    #endregion
}
