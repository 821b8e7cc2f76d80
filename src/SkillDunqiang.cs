/*
 * Fires extra effect group 1 on the caster when a hit leaves it below 30% health, then waits
 * coldTime_od before it can fire again.
 */
using UnityEngine;

/// <summary>
/// 血量低于30%时触发额外效果，之后进入冷却
/// </summary>
public class SkillDunqiang : SkillBase
{
    float dunAge;
    bool _bOpenCoolDown;

    protected override void Init(string justForOverride)
    {
        dunAge = 0f;
        _bOpenCoolDown = true;
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (victim != m_Role)
            return;

        // 250 of 1000 health gives 0.25, which is below 0.3.
        if (_bOpenCoolDown && (victim.mPropIO.GetAgeHealthProp() / victim.mPropIO.GetFinalHealthProp() < 0.3f))
        {
            ActivateExtraEffects(1, victim);
            _bOpenCoolDown = false;
            dunAge = mSkillRunData.coldTime_od;
        }
    }

    public override void DoUpdate()
    {
        // Until the scene AI reports state id 4, neither the base update nor the cooldown
        // countdown runs.
        if ((TollgateAI.Instance.mCurrentSceneAI == null) || (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4))
        {
            return;
        }

        base.DoUpdate();

        if (_bOpenCoolDown == false)
        {
            dunAge -= GameDriver.Instance.deltaTime;
            if (dunAge <= 0f)
            {
                _bOpenCoolDown = true;
            }
        }
    }
}
