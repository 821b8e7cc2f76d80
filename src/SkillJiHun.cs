/*
 * Applies the skill's effects about once per second of accumulated frame time, but only while the
 * scene is in its fight state.
 */
using UnityEngine;

public class SkillJiHun : SkillBase
{
    private float _fUpdateInterval;

    public override void DoUpdate()
    {
        
        if(TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }

        _fUpdateInterval += GameDriver.Instance.deltaTime;
        if (_fUpdateInterval >= 1)
        {
            ActivateEffects();
            // The timer resets to 0 instead of subtracting 1, so the time beyond one second is
            // dropped each cycle.
            _fUpdateInterval = 0;
        }
    }
}
