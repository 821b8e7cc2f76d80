/*
 * A leap skill with two phases. On trigger it plays a fixed effect at the owner's feet and plays
 * the hit sound unless bMusicSkillHitDamage is set. It then activates every effect on the owner
 * itself. When a MoveEffectOver event arrives for this skill, it plays a sound, spawns each
 * trigger effect on the owner, the target or the target point, and applies extra group 1. When the
 * skill ends, the owner switches to its nearest target.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillLeiTingYiYue : SkillBase
{

    public SkillLeiTingYiYue()
        : base()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        // Lives from Awake to OnDestroy, which removes it, so the listener lasts as long as the
        // component.
        EventDispatcher.AddEventListener<SkillBase>(RoleEvents.MoveEffectOver, OnMoveEffectOver);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventDispatcher.RemoveEventListener<SkillBase>(RoleEvents.MoveEffectOver, OnMoveEffectOver);
    }

    /// <summary>
    /// Left empty, so base Init does not run for this skill.
    /// </summary>
    protected override void Init(string justForOverride)
    {
    }

    public override void Launch()
    {
        base.Launch();
    }

    public override void DoUpdate()
    {
        base.DoUpdate();
    }

    protected override void SkillTriggered(string justForOverride)
    {
        Fx.CreateFxAndPlay("EF_Npc49_tiaoyue_C", null, m_Role.footMan.transform.position, Vector3.one, Quaternion.identity);
        if (!bMusicSkillHitDamage)
            AudioMgr.Instance.d2EffectPlay(strMusicSkillHit);

        // Each effect is activated on the owner, not on SkillTarget.
        for (int i = 0; i < mEffectList.Count; i++)
        {
            mEffectList[i].Activate(m_Role);
        }
    }

    protected override void SkillOver(string justForOverride)
    {
        // Replaces the base SkillOver entirely; only the retarget happens here.
        m_Role.switchNearlyTarget();
    }

    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);
    }

    private void OnMoveEffectOver(SkillBase skill)
    {
        // MoveEffectOver is global, so each instance ignores other skills' moves.
        if (skill != this)
        {
            return;
        }
        AudioMgr.Instance.d2EffectPlay("jn-ltyy");

        // The target, param and coordinate lists are read at the same index, so each must be at
        // least as long as TriggerFxList. Target kinds other than these three play nothing.
        for (int i = 0; i < TriggerFxList.Count; i++)
        {
            if (TriggerFxTargetList[i] == FxTarget.Self)
            {
                m_Role.PlayFx(m_Role, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
            }
            else if (TriggerFxTargetList[i] == FxTarget.Target)
            {
                m_Role.PlayFx(SkillTarget, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
            }
            else if (TriggerFxTargetList[i] == FxTarget.TargetPoint)
            {
                m_Role.PlayFx(TriggerFxList[i].name, SkillTargetPoint);
            }
        }
        // Group 1 gets null as its target here.
        ActivateExtraEffects(1, null);
    }

}
