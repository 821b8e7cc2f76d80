/*
 * Shakes the camera once, when the death animation is 69.925 percent played; isShaked, cleared in
 * Awake, stops it from repeating.
 */
using ZendaVo.Util;
using UnityEngine;

public class Role_KKJS : RoleLogic
{
    #region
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
            // With a 4 s clip the threshold is met once about 1.203 s remain: 1 - 1.203/4 =
            // 0.69925.
            float animationPlayedPercent = 1 - m_fCurrentAnimationRemainTime/m_fCurrentAnimationLength;
            if (animationPlayedPercent >= 0.69925f && !isShaked)
            {
                isShaked = true;
                CameraShakeManager.Instance.DoShake2(3f, 50, 0.6f, 0.2f);
            }
        }
    }
    #endregion
}
