/*
 * Records when casting begins. Once the skill is Triggered, it applies extra group 1 a single time
 * when the caster's current animation is at least 74% through.
 */
using ZendaVo.Util;

public class SkillSiWangZhiLian : SkillBase
{
    float _fBeginCastTime;
    bool _bIsActivateExtraEffect;

    protected override void SkillBeginCast(string justForOverride)
    {
        base.SkillBeginCast(justForOverride);

        _fBeginCastTime = GameDriver.Instance.time;
        _bIsActivateExtraEffect = false;
    }

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null ||
            TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;

        base.DoUpdate();

        if (State == SkillState.Triggered && !_bIsActivateExtraEffect)
        {
            // Progress is 1 minus remaining time over clip length: 0.5 s left of a 2 s clip gives
            // 0.75, which passes.
            float CurrentTime = 1.0f - m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength;
            if (CurrentTime >= 0.74f)
            {
                ActivateExtraEffects(1, null);
                _bIsActivateExtraEffect = true;
            }
        }
    }
}
