/*
 * Gives the role a passive shield cycle tied to buff 1033061. During the fight, DoUpdate checks
 * every frame whether the role carries that buff. While the buff is missing, a countdown in dunAge
 * runs; when it reaches zero, extra-effect group 1 is applied to the role and the countdown
 * restarts at the skill's cooldown. Because Init sets dunAge to 0, the first fight frame without
 * the buff fires at once. Separately, short-range hits on the role while it holds the buff apply
 * group 2 to the attacker.
 */
using UnityEngine;
using Events;
using ZendaVo.Util;

public class SkillHanBingHuDun : SkillBase
{
    private float dunAge;

    private bool _bOpenCoolDown;

    protected override void Init(string justForOverride)
    {
        dunAge = 0;
    }

    protected override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Group 2 is applied once for each entry in the role's buff list whose id is 1033061, provided
    /// the attacker is short-range and alive.
    /// </summary>
    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (victim == m_Role && attacker != null
            && attacker.mAttackType == AttackType.Short)
        {
            for (int i = 0; i < m_Role.mAllBufferList.Count; i++)
            {
                if (attacker.IsRoleDead() == false && m_Role.mAllBufferList[i].mBuffRunData.id_od == 1033061)
                {
                    ActivateExtraEffects(2, attacker);
                }
            }
        }
    }

    public override void DoUpdate()
    {
        
        if(TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }

        // The flag is rebuilt every frame: it is true unless some current buff has id 1033061.
        _bOpenCoolDown = true;
        for (int i = 0; i < m_Role.mAllBufferList.Count; i++)
        {
            if (m_Role.mAllBufferList[i].mBuffRunData.id_od == 1033061)
            {
                _bOpenCoolDown = false;
            }
        }
        if (_bOpenCoolDown == true)
        {
            // The countdown pauses while the buff is present. For example, with a 10-second
            // cooldown and the buff lost at t, group 1 fires on the first frame that dunAge
            // reaches 0 or less.
            dunAge -= GameDriver.Instance.deltaTime;
            if (dunAge <= 0)
            {
                ActivateExtraEffects(1, m_Role);
                dunAge = mSkillRunData.coldTime_od;
            }
        }
    }

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
        base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);
    }

    private void OnBuffDisappear(RoleBuff buff)
    {
        if (buff.m_iID != 1033061)
            return;

        _bOpenCoolDown = true;
    }
}
