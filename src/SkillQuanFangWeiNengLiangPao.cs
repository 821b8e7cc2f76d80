/*
 * A repeating shot that fires both forward and backward, and this class runs its own DoUpdate
 * instead of the base one. It only runs while the scene AI exists and reports state ID 4. It
 * counts down the cooldown and the skill's animation timer and moves from Casting to Triggered
 * when the played fraction of the animation reaches SkillTriggerTime. While Triggered and up to
 * 62% of the animation, it fires once every interval: the trigger effects play, then effects are
 * applied to enemies in a front rectangle along the forward direction of mount point 4 and again
 * after turning 180°. It ends with the cooldown set when IsSkillOver reports that the skill is
 * done.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;

/// <summary>
/// 能量炮攻击技能
/// </summary>
public class SkillQuanFangWeiNengLiangPao : SkillBase
{
    private int _iShootCount;

    private float _fShootInterval;

    private float _fShootTimeAge;

    public SkillQuanFangWeiNengLiangPao()
    {
    }

    protected override void Init(string justForOverride)
    {
        // A count of 0 logs an error and leaves _fShootInterval unchanged, which is 0 on the first
        // Init. With an interval of 0, the shot in DoUpdate fires on every frame while per is at
        // or below 0.62.
        _iShootCount = int.Parse(mSkillRunData.tplData.customParam_od[0]);
        if (_iShootCount == 0)
        {
            Debuger.LogError("射击次数为0？");
            return;
        }
        // All shots fit into half a second; for example, 5 shots gives 0.1 s between them.
        _fShootInterval = 0.5f / (float)_iShootCount;
    }

    public override void DoUpdate()
    {
        // The cooldown does not tick while this check fails.
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4)
            return;

        // The cooldown is clamped at zero so that it cannot go negative.
        if (mCoolDownAge > 0)
        {
            mCoolDownAge -= GameDriver.Instance.deltaTime;
            if (mCoolDownAge < 0)
                mCoolDownAge = 0;
        }
        // The skill's own remaining time shrinks by speed × deltaTime. A value that goes negative
        // is set to 0 on the next frame.
        if (skill_fCurrentAnimationRemainTime > 0)
        {
            skill_fCurrentAnimationRemainTime -= skill_fCurrentAnimationSpeed * GameDriver.Instance.deltaTime;
        }
        else
        {
            skill_fCurrentAnimationRemainTime = 0;
        }

        if (State == SkillState.Casting)
        {
            // The change of state uses the role's animation timer, not the skill's.
            float per = 1 - m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength;
            if (per >= SkillTriggerTime)
            {
                State = SkillState.Triggered;
            }

        }
        else if (State == SkillState.Triggered)
        {
            float per = (1 - m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength);
            if (per <= 0.62f)
            {
                // _fShootTimeAge is not reset between casts, so whatever is left from the last
                // cast decides when the first shot of the next one fires.
                _fShootTimeAge -= GameDriver.Instance.deltaTime;
                if (_fShootTimeAge <= 0)
                {
                    _fShootTimeAge = _fShootInterval;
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
                    ActivateForwardEffect();
                    ActivateBackEffect();
                }
            }
            // This is checked on every Triggered frame. The cooldown is taken from GetCDTime
            // before SkillOver is called.
            if (IsSkillOver())
            {
                mCoolDownAge = GetCDTime();
                SkillOver();
            }
        }
    }

    /// <summary>
    /// Points the shared mAoeTransform along the forward direction of mount point 4 before the
    /// rectangle test.
    /// </summary>
    private void ActivateForwardEffect()
    {
        Transform mp = m_Role.GetMountPoint(4).transform;
        m_Role.mAoeTransform.forward = mp.forward;
        ActivateEffects();
    }

    /// <summary>
    /// This must run right after ActivateForwardEffect: Rotate turns the transform relative to its
    /// current facing, so the turn comes out opposite the mount point only in that order.
    /// </summary>
    private void ActivateBackEffect()
    {
        m_Role.mAoeTransform.Rotate(Vector3.up, 180);
        ActivateEffects();
    }

    /// <summary>
    /// Finds every role in the front rectangle whose size comes from the first two values of the
    /// first effect range. It drops the role itself, non-roles, dead roles, roles not registered in
    /// GameWorld.Roles, roles outside the battle area, roles with the ignore flag and friends. Each
    /// role that passes JudgeActivation gets every effect in mEffectList.
    /// </summary>
    private void ActivateEffects()
    {
        List<float> param = mSkillRunData.skillEffectRangeParam_od[0][0];
        List<int> list = Utils.GetEntitiesInFrontRect(m_Role.mAoeTransform, param[0], param[1]);
        if (list.Contains(m_Role.m_iInstanceID))
        {
            list.Remove(m_Role.m_iInstanceID);
        }
        List<RoleLogic> roleList = new List<RoleLogic>();
        for (int i = 0; i < list.Count; i++)
        {
            EntityBase entity = GameWorld.Instance.Entities[list[i]];
            if (entity is RoleLogic)
            {
                RoleLogic role = (RoleLogic)entity;
                if (!role.IsRoleDead() && GameWorld.Instance.Roles.ContainsValue(role) && role.m_bIsInBattleArea && role.m_iFlagSkillIgnor < 1 && !m_Role.IsFriend(role))
                {
                    roleList.Add(role);
                }
            }
        }
        for (int i = 0; i < roleList.Count; i++)
        {
            if (!JudgeActivation(m_Role, roleList[i]))
                continue;
            for (int j = 0; j < mEffectList.Count; j++)
            {
                mEffectList[j].Activate(roleList[i]);
            }
        }
    }
}
