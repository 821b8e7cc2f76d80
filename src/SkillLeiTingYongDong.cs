/*
 * All overrides pass straight to SkillBase, with two exceptions: Init is empty, and DoUpdate runs
 * the base update only while a scene AI exists and is in the fight state.
 */
using UnityEngine;

public class SkillLeiTingYongDong : SkillBase
{

    public SkillLeiTingYongDong()
        : base()
    {
    }

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Empty, so base initialization does not run.
    /// </summary>
    protected override void Init(string justForOverride)
    {
    }

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
	{
        base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);
    }

    protected override void SkillOver(string justForOverride)
    {
        base.SkillOver(justForOverride);
    }

    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);
    }

    public override void DoUpdate()
    {
        // With no scene AI, or in any other state, SkillBase.DoUpdate is skipped for that frame.
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;
        base.DoUpdate();
    }
}
