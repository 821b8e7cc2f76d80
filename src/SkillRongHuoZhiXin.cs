/*
 * A passive aura. Once a second, while the scene AI exists and reports state ID 4, it checks every
 * role in the world. Extra effect group 1 is applied to each hostile, living role that is in the
 * battle area, has no ignore flag and is within the first value of the second effect range of this
 * role's foot.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;

//熔火之心
public class SkillRongHuoZhiXin : SkillBase
{
    /// <summary>
    /// Starting at 1 means the first check comes one second after updates begin. The timer is
    /// paused while the state check fails.
    /// </summary>
    private float timeAge = 1.0f;

    public SkillRongHuoZhiXin() : base()
    {
    }
    public override void DoUpdate()
    {
        //这里不加也不行，呀切
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4)
            return;

        base.DoUpdate();
        //不停的判断四周
        timeAge -= GameDriver.Instance.deltaTime;
        if (this.timeAge <= 0)
        {
            timeAge = 1.0f;
            // The radius comes from the second range entry, index [1][0], not the first.
            List<float> list = mSkillRunData.skillEffectRangeParam_od[1][0];
            List<RoleLogic> lst = GameWorld.Instance.RoleList;
            for (int i = 0; i < lst.Count; ++i)
            {
                RoleLogic role = lst[i];
                // Hostility is checked from the other role's side, toward this role.
                if (role.CheckTargetRelation(m_Role) != CampState.Against)
                    continue;
                if (!role.m_bIsInBattleArea
                    ||
                     role.m_iFlagSkillIgnor > 0) //判定无视，送者做好，不受到此技能影响。
                    continue;
                if (role != m_Role && !role.IsRoleDead() && isInCycle(role, this.m_Role.footMan.transform.position, list[0]))
                {
                    ActivateExtraEffects(1, role);
                }
            }
        }
    }
}
