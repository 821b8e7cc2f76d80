/*
 * Stops one lethal hit on the caster or an allied role and leaves about 1 health, then waits out a
 * cooldown before it can do so again. Both before-hit hooks apply the same check, one for buff
 * damage and one for direct hits. is10SecOk is the ready flag. DoUpdate counts shgAge down from
 * coldTime_od only while the flag is false, and it does so even outside the fight state.
 */
using ZendaVo.Util;

public class SkillShenshengjiudu: SkillBase
{
    bool is10SecOk;
    float shgAge;

    protected override void Init(string justForOverride)
    {
        shgAge = mSkillRunData.coldTime_od;
        is10SecOk = true;
    }

    protected override void OnBeforeRoleBuffHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        // Damage dealt by the caster itself is never intercepted.
        if (attacker == m_Role)
            return;
        if (victim == m_Role)
        {
            
        }
        else if (victim.CheckTargetRelation(m_Role) != CampState.Alliance)
            return;

        if (is10SecOk && victim.mPropIO.GetAgeHealthProp() <= damageInfo.mValue)
        {
            
            is10SecOk = false;
            ActivateExtraEffects(1, victim);
            // For example, with health 50 and an 80 hit, the damage becomes 48.999999 and leaves
            // 1.000001; extra group 1 goes to the saved role.
            damageInfo.mValue = victim.mPropIO.GetAgeHealthProp() - 1.000001;
        }
    }

    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (attacker == m_Role)
            return;
        if (victim == m_Role)
        {
            
        }
        else if (victim.CheckTargetRelation(m_Role) != CampState.Alliance)
            return;

        if (is10SecOk && victim.mPropIO.GetAgeHealthProp() <= damageInfo.mValue)
        {
            
            is10SecOk = false;
            ActivateExtraEffects(1, victim);
            damageInfo.mValue = victim.mPropIO.GetAgeHealthProp() - 1.000001;
        }
    }

    public override void DoUpdate()
    {
        if (!is10SecOk)
        {
            shgAge -= GameDriver.Instance.deltaTime;
            if (shgAge <= 0)
            {
                is10SecOk = true;
                shgAge = mSkillRunData.coldTime_od;
            }
        }
        

        if (TollgateAI.Instance.mCurrentSceneAI == null ||
            TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;

        base.DoUpdate();
    }

}
