/*
 * Adds extra effect 1 to a trigger at most once per coldTime_od window. The first trigger closes
 * the window, and DoUpdate counts it down before reopening it.
 */
using UnityEngine;

public class SkillChengJieZhiGuang : SkillBase
{
    public SkillChengJieZhiGuang()
    {
    }

    bool is10SecOk;
    float shgAge;
    protected override void Init(string justForOverride)
    {
        shgAge = mSkillRunData.coldTime_od;
        is10SecOk = true;
    }
    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        if (is10SecOk)
        {
            is10SecOk = false;
            // The window is used up even when the trigger effect failed and no extra effect is
            // applied.
            if (skillTriggeredEffectSecc)
            {
                ActivateExtraEffects(1, SkillTarget);
            }
        }
    }
    public override void DoUpdate()
    {
        if (!is10SecOk)
        {
            // Counted before the FIGHT check, so the window reopens even outside combat.
            shgAge -= GameDriver.Instance.deltaTime;
            if (shgAge <= 0)
            {
                is10SecOk = true;
                shgAge = mSkillRunData.coldTime_od;
            }
        }
        if (TollgateAI.Instance.mCurrentSceneAI == null
            || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }
        base.DoUpdate();
    }
}
