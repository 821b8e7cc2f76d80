/*
 * Fires a projectile with the SkillCommonShoot fields, but forces it to a height of 10.1 and
 * records a flat horizontal direction toward the target. The skill keeps its own countdown, reset
 * from the configured cold time. When the countdown has run out at trigger time, it is reset, and
 * extra effect 1 is applied to the target if skillTriggeredEffectSecc is set.
 */
using System;
using UnityEngine;
using ZendaVo.Util;
using ProtoBuf;

/*=========================================
 * 功能描述：SkillBianChi技能，继承SkillCommonShoot
 *======================================*/


public class SkillBianChi : SkillCommonShoot
{
    /// <summary>
    /// Decreased every update and reset to coldTime_od only when a trigger finds it spent.
    /// </summary>
    float coldDown;
    public SkillBianChi()
    {
    }

    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);
        coldDown = mSkillRunData.coldTime_od;
    }

    protected override void SkillTriggered(string justForOverride)
    {
        for (int i = 0; i < TriggerFxList.Count; i++)
        {
            if (TriggerFxTargetList[i] == FxTarget.Self)
            {
                m_Role.PlayFx(m_Role, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i], false);
            }
            else if (TriggerFxTargetList[i] == FxTarget.Target)
            {
                // This skill class name skips the effect on the target.
                if (mSkillRunData.skillLogicClassName_od != "SkillAnYingJian_slfs")
                { m_Role.PlayFx(m_Role.Target, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i], false); }
            }
            else if (TriggerFxTargetList[i] == FxTarget.TargetPoint)
            {
                m_Role.PlayFx(TriggerFxList[i].name, SkillTargetPoint);
            }
        }


        Ammo ammo = AmmoManager.Instance.CreateAmmo(m_Role, SkillTarget, this, shoot.name, null, flySpeed, flyHeight
            , new Ammo.notifyAmmoHitMeHandle(this.AmmoHit));
        // Both the arc height modifier and the projectile's y position are set to 10.1, and
        // everyTimesPos is recorded after the move.
        ammo.arcAbsHeightModify = 10.1f;
        ammo.mAmmoObject.transform.position = new Vector3(ammo.mAmmoObject.transform.position.x, 10.1f, ammo.mAmmoObject.transform.position.z);
        ammo.everyTimesPos = ammo.mAmmoObject.transform.position;

        // The y component is zeroed before normalising. For example, (3,2,4) becomes (3,0,4) and
        // then (0.6,0,0.8).
        ammoFangxiang = SkillTarget.footMan.transform.position - m_Role.footMan.transform.position;
        ammoFangxiang.y = 0;
        ammoFangxiang.Normalize();

        // For example, with a cold time of 5, a trigger at least 5 seconds of updates after the
        // last reset passes this check.
        if (coldDown < 0.0001f)//召唤冷却CD 减少为0
        {
            coldDown = mSkillRunData.coldTime_od;

            if (skillTriggeredEffectSecc)
            {
                ActivateExtraEffects(1, SkillTarget);
            }
        }
    }


    public override void DoUpdate()
    {
        base.DoUpdate();

        // The value keeps falling below zero until the next trigger resets it.
        coldDown -= GameDriver.Instance.deltaTime;
    }
}
