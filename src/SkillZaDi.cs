using UnityEngine;

/// <summary> 暗影学者等技能 
/// 2场景：【戴斯小队1】砸地
/// cast 出递 0s  震屏
/// </summary>
public class SkillZaDi : SkillBase
{
    /// <summary>
    /// Shakes the camera once each time the skill hits, after the base hit logic.
    /// </summary>
    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        CameraShakeManager.Instance.DoShake();
    }


}
