/*
 * Activates the skill's effects once per second of fight time without calling base.DoUpdate. It
 * also turns its own critical hits into normal hits at half damage.
 */
using ZendaVo.Util;

public class SkillTianQi : SkillBase
{
    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null ||
            TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;

        _fUpdateInterval += GameDriver.Instance.deltaTime;
        if (_fUpdateInterval >= 1)
        {
            ActivateEffects();
            // The counter resets to 0 instead of subtracting 1, so time beyond a whole second is
            // dropped.
            _fUpdateInterval = 0;
        }
    }

    float _fUpdateInterval;

    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill == null || skill != this)
            return;

        if (damageInfo.mDmgJudgeType == DamageJudgeType.Critical)
        {
            damageInfo.mDmgJudgeType = DamageJudgeType.Normal;
            damageInfo.mValue *= 0.5f;
        }
    }

}
