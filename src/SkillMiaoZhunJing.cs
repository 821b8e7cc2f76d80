/*
 * Works only for long-range roles. It first gathers the roles in effect range 1 that pass
 * JudgeActivation. Effect k then activates only on roles that are in range k+1 and also in that
 * first filtered set, so range 1 limits every effect. Each successful activation raises
 * SkillEffectActivated.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;
using System;

/// <summary>
///     瞄准镜技能。修改了：检查“可激活前提条件”时，使用第一范围进行判断
/// </summary>
public class SkillMiaoZhunJing : SkillBase
{
    public void ActivateEffects()
    {
        if (m_Role.mAttackType != AttackType.Long)
            return;
        if (mEffectList.Count > 0)
        {
            //这里根据和下面的统计相似，会有歧义！
            List<RoleLogic> l = CalculateRolesInEffectRange(1, false);
            // The index moves forward only when nothing was removed, so the element that shifts
            // into the removed slot is still checked.
            for (int i = 0; i < l.Count; )
            {
                if (!JudgeActivation(m_Role, l[i]))
                {
                    l.RemoveAt(i);
                }
                else
                {
                    ++i;
                }
            }
            for (int k = 0; k < mEffectList.Count; k++)
            {
                List<RoleLogic> entities = CalculateRolesInEffectRange(k + 1, false);
                for (int i = 0; i < entities.Count; ++i)
                {
                    // A role that is inside range k+1 but missed the first filter gets no effect.
                    if (l.Contains(entities[i]))
                    {
                        bool activated = mEffectList[k].Activate(entities[i]);
                        if (activated)
                        {
                            EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectActivated, mEffectList[k]);
                        }
                    }
                }
            }
        }
    }
}
