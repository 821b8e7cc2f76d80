using Events;
using UnityEngine;

/// <summary>
/// Shock-wave skill that updates only while the scene AI is in battle and damage is on.
/// </summary>
public class SkillAnyingZhenDangBo : SkillBase
{
    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)AIStateEnum.AIS_BATTLE || !SystemSwitch.IsDamageOpen)
            return;
        base.DoUpdate();
    }
}
