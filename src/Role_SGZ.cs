/*
 * Sets isShaked once the death animation is 81 percent played; Awake clears the flag, and once it
 * is set the check skips all later frames.
 */
using ZendaVo.Util;
using UnityEngine;

public class Role_SGZ : RoleLogic
{
    #region
    #region Role_SGZ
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
            float animationPlayedPercent = 1 - m_fCurrentAnimationRemainTime/m_fCurrentAnimationLength;
            if (animationPlayedPercent >= 0.81f && !isShaked)
            {
                isShaked = true;
            }
        }
    }
    #endregion

    #endregion
}
