/*
 * Passes per-frame skill updates to the base only while a scene AI exists, is in its FIGHT state,
 * and damage is enabled.
 */
using Events;
using UnityEngine;

public class SkillAnyingZhenDangBo : SkillBase
{
    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT || !SystemSwitch.IsDamageOpen)
            return;
        base.DoUpdate();
    }
}
