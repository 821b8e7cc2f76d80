/*
 * Puts the caster into a timed state in which hits it takes become heals. A trigger swaps the
 * caster's materials, plays a looping effect and a burst, and sets kaiqiAge to kaiqiTime.
 * Triggering again during the state only refreshes the timer. DoUpdate counts the timer down
 * during the fight state. huanyuan ends the state, closes the loop effect and restores the
 * materials, and it also runs on skill over or break.
 */
using System;
using UnityEngine;

using ZendaVo.Util;

public class SkillSishengjianglin: SkillBase
{
    float kaiqiTime;
    float kaiqiAge;
    bool dazhaokaiqi;
    Fx waimaoFx;
    float healPercent;

    protected override void Init(string justForOverride)
    {
        kaiqiTime = Convert.ToSingle(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture);
        // This is used as a raw multiplier, not divided by 100: a value of 0.5 turns a 100 hit
        // into a 50 heal.
        healPercent = Single.Parse(mSkillRunData.tplData.customParam_od[1], System.Globalization.CultureInfo.InvariantCulture);
    }

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
        base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);

        if (dazhaokaiqi)
        {
            kaiqiAge = kaiqiTime;
            return;
        }
        // huanyuan first clears any leftover loop effect and material before the new ones are set.
        huanyuan();
        dazhaokaiqi = true;
        kaiqiAge = kaiqiTime;
        m_Role.setRoleMaterial(true, "Npc47_t4_change", "Npc47_t4_change_wep");

        waimaoFx = m_Role.PlayFx(m_Role, "Loop_EF_heian_A", 0, Coordinate.Local, false);
        waimaoFx.setLoopPlay(-1);
        waimaoFx.Play(true);
        Fx.CreateFxAndPlay("EF_Npc47_anbao_A", null, m_Role.GetMountPoint(0).transform.position, Vector3.one, Quaternion.identity, false);
    }

    protected override void SkillOver(string justForOverride)
    {
        base.SkillOver(justForOverride);
        huanyuan();
    }

    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);
        huanyuan();
    }

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null ||
            TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;

        base.DoUpdate();

        if (dazhaokaiqi)
        {
            kaiqiAge -= GameDriver.Instance.deltaTime;
            if (kaiqiAge <= 0)
            {
                huanyuan();
            }
        }
    }

    void huanyuan()
    {
        if (dazhaokaiqi)
        {
            dazhaokaiqi = false;
        }
        if (waimaoFx != null)
        {
            waimaoFx.BeginClose();
            waimaoFx = null;
        }
        m_Role.setRoleMaterial(false, "Npc47_t4_change", "Npc47_t4_change_wep");
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (victim != m_Role)
            return;

        if (dazhaokaiqi)
        {
            // The damage info is changed in place, so both the type switch and the scaling apply
            // to this hit.
            damageInfo.mDmgType = DamageType.Heal;
            damageInfo.mValue *= healPercent;
        }
    }

}
