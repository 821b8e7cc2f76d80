/*
 * Fires extra effect group 1 once the caster has gone a set time without being hit. DoUpdate adds
 * fight-time seconds to beSafeTime. Any hit on the caster resets beSafeTime, clears bTrigger and
 * sends a deactivation event for every skill effect. The group can then fire again after another
 * full quiet period.
 */
using System;

using ZendaVo.Util;

public class SkillShengQiLingRen : SkillBase
{
    float beSafeTime;
    float triggerTime;
    bool bTrigger;

    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);

        beSafeTime = 0;
        bTrigger = false;

        // This is the threshold in seconds; because the test is strict, a value of 5 fires on the
        // first update after more than 5 s without a hit.
        triggerTime = Single.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture);

    }

    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        base.OnBeforeRoleBuffHitted(attacker, victim, damageInfo, skill);

        if (victim == m_Role)
        {
            beSafeTime = 0;
            bTrigger = false;

            for (int i = 0; i < mAllSkillEffectList.Count; i++)
            {
                EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectDeActivated, mAllSkillEffectList[i]);
            }
        }

    }

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null ||
            TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;

        base.DoUpdate();

        beSafeTime += GameDriver.Instance.deltaTime;

        if (beSafeTime > triggerTime && ! bTrigger)
        {
            bTrigger = true;
            ActivateExtraEffects(1, null);
        }
    }
}
