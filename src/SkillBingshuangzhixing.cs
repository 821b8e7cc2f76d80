/*
 * While the scene AI is in state 4, pulses every 3 seconds. Each pulse applies extra effect 1 to
 * each living hostile role in the battle area within a radius of the caster's feet and logs it.
 * The radius is the first value of the first entry in the second range group.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/*==========================================
 * 功能描述:SkillBingshuangzhixing增加减速
 *======================================*/


public class SkillBingshuangzhixing : SkillBase
{
    /// <summary>
    /// The countdown starts at 3, so the first pulse comes 3 seconds after updates begin.
    /// </summary>
    float timeAge = 3f;
    public SkillBingshuangzhixing()
    {
    }

    public override void DoUpdate()
    {
        if ((TollgateAI.Instance.mCurrentSceneAI == null) || (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4))
        {
            return;
        }
        base.DoUpdate();

        timeAge -= GameDriver.Instance.deltaTime;
        if (timeAge <= 0)
        {
            // Reset to a flat 3, so any overshoot is dropped. For example, -0.02 becomes 3 rather
            // than 2.98.
            timeAge = 3f;

            List<float> tmpData = mSkillRunData.skillEffectRangeParam_od[1][0];
            List<RoleLogic> allRoleList = GameWorld.Instance.RoleList;
            for (Int32 i = 0; i < allRoleList.Count; ++i)
            {
                RoleLogic targetRole = allRoleList[i];
                // Skips allies, roles outside the battle area, and roles flagged to ignore skills.
                if (targetRole.CheckTargetRelation(m_Role) != CampState.Against || !targetRole.m_bIsInBattleArea || targetRole.m_iFlagSkillIgnor > 0)
                {
                    continue;
                }
                if (targetRole != m_Role && !targetRole.IsRoleDead() && isInCycle(targetRole, m_Role.footMan.transform.position, tmpData[0]))
                {
                    // Logs the target's battle id and the current frame count for each slowed
                    // role.
                    ZendaVo.Util.LoggerHelper.m_logWriter.WriteMsgLog(string.Format("冰霜之心减速：目标角色ID:{0}, 帧数：{1}", targetRole.m_iBattleID, GameDriver.sm_iValidGameFrameCount), ZendaVo.Util.LogLevel.INFO, true);
                    ActivateExtraEffects(1, targetRole);
                }
            }
        }
    }

}
