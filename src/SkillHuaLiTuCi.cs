/*
 * Runs a chain of short dashes through enemies. SkillTriggered resets the dash count and arms
 * _bFirstSkillTriggered. DoUpdate then starts the first dash toward the target point once the cast
 * animation is past a set point, and pauses the animation. Each dash (DoOneTuCi) snapshots all
 * living hostile roles, and while _bCast is true DoUpdate hurts each of them at most once on
 * contact. When a dash ends, DoOneTuCiOver rolls a chance to continue toward the lowest-health
 * enemy in range after a 0.2-second delay. Otherwise it resumes the animation and ends the chain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;


public class SkillHuaLiTuCi : SkillBase
{
    bool _bCast;

    /// <summary>
    /// Remaining dash budget. Init and SkillTriggered both reload it from custom parameter 0.
    /// </summary>
    int _iTuCiNum = 5;

    /// <summary>
    /// Both the length of each dash and the search radius for the next enemy. Init reads it from
    /// effect-range entry [0][0].
    /// </summary>
    float _fTuCiJuLi = 10;

    /// <summary>
    /// Rebuilt at the start of every dash, so each enemy can be hurt once per dash.
    /// </summary>
    private List<TuCiEnemy> _allEnemy;

    /// <summary>
    /// Set by SkillTriggered and cleared in DoUpdate when the first dash starts. This makes the
    /// first dash start only once per trigger.
    /// </summary>
    bool _bFirstSkillTriggered;

    /// <summary>
    /// Pairs a hostile role with whether the current dash has already hurt it.
    /// </summary>
    private class TuCiEnemy
    {
        public RoleLogic _enemy;
        public bool _bHurt;
    }

    protected override void Init(string justForOverride)
    {
        _bCast = false;
        _iTuCiNum = int.Parse(mSkillRunData.tplData.customParam_od[0]);

        List<float> skillEffectRange = this.mSkillRunData.skillEffectRangeParam_od[0][0];
        _fTuCiJuLi = skillEffectRange[0];

        _bFirstSkillTriggered = false;
    }

    private void DoOneTuCi(Vector3 desPos)
    {
        _bCast = true;

        // The height is dropped and the dash is fixed at _fTuCiJuLi along the horizontal
        // direction. For example, from (0, 0, 0) toward (3, 5, 4) with a length of 10, the
        // destination is (6, 0, 8) whatever the target distance.
        Vector3 dir = desPos - m_Role.footMan.transform.position;
        dir.y = 0;
        dir = m_Role.footMan.transform.position + dir.normalized * _fTuCiJuLi;

        m_Role.footMan.transform.LookAt(desPos);

        // DoOneTuCiOver is the completion callback. It clears _bCast and decides whether to chain.
        m_Role.setRoleFlyForwardOnTime(this.DoOneTuCiOver, this.m_Role.MyZoneObject, dir, MoveEffect.ForwardMoveForward, 0.15f);

        m_Role.PlayFx(m_Role, "EF_Npc83_chuo_A", 0, Coordinate.Local);

        List<RoleLogic> allRole = GameWorld.Instance.RoleList;
        // Only roles hostile to the caster and alive at the moment the dash starts are eligible
        // for contact damage during this dash.
        _allEnemy = new List<TuCiEnemy>();
        for (int iRole = 0; iRole < allRole.Count; iRole++)
        {
            if (allRole[iRole].CheckTargetRelation(m_Role) == CampState.Against && allRole[iRole].IsRoleDead() == false)
            {
                TuCiEnemy tuci = new TuCiEnemy();
                tuci._enemy = allRole[iRole];
                tuci._bHurt = false;
                _allEnemy.Add(tuci);
            }
        }
    }

    private void DoOneTuCiOver(ZoneObject hitTarget, ZoneObject whoHitMe)
    {
        _bCast = false;
        var backAttackedTarget = hitTarget.Lbi.GetComponent<RoleLogic>();
        // When the roll is below 50, the chain may continue; any other roll ends it.
        var randNum = GameWorld.Instance.Range(0, 100);
        var isOneMoreTime = false;
        if (randNum < 50)
        {
            // The budget shrinks only when the roll succeeds. For example, with a budget of 5, the
            // chain stops after the fifth dash at most, because the decrement reaches 0 and fails
            // the check below.
            _iTuCiNum--;
            if(_iTuCiNum > 0)
            {
                RoleLogic nextRole = chooseNextEnemy();
                if (nextRole != null)
                {
                    // The next dash is aimed at the chosen enemy's position as read when the
                    // 0.2-second timer fires.
                    vp_Timer.In(0.2f, delegate
                    {
                        DoOneTuCi(nextRole.footMan.transform.position);
                    });
                    isOneMoreTime = true;
                }
            }
        }

        // Reached when the roll fails, the budget runs out or no enemy is in range. The paused
        // animation resumes, the closing effect plays and targeting switches to a nearby role.
        if (!isOneMoreTime)
        {
            m_Role.ResumeRoleAnimation();
            m_Role.PlayFx(m_Role, "EF_Npc83_chuo_B", 0, Coordinate.Local);
            m_Role.switchNearlyTarget();
        }
    }

    /// <summary>
    /// Returns the living, non-friendly, registered in-battle role with the lowest health within
    /// dash range, or null if none qualifies.
    /// </summary>
    private RoleLogic chooseNextEnemy()
    {
        List<int> enitiyList = Utils.GetEntitiesInRange(m_Role.footMan.transform.position, _fTuCiJuLi);

        RoleLogic role = null;
        for (int i = 0; i < enitiyList.Count; i++)
        {
            EntityBase entity = null;

            // Ids without an entry in the world's entity table are left as null and fail the type
            // check below.
            if (GameWorld.Instance.Entities.ContainsKey(enitiyList[i]))
            {
                entity = GameWorld.Instance.Entities[(enitiyList[i])];
            }
            if (entity is RoleLogic)
            {
                RoleLogic enemyRole = (RoleLogic)entity;

                if (enemyRole.IsRoleDead() == false
                        && m_Role.IsFriend(enemyRole) == false
                        && GameWorld.Instance.Roles.ContainsValue(enemyRole)
                        && enemyRole.m_bIsInBattleArea)
                {
                    // Only a strictly lower health value replaces the current pick, so on a tie
                    // the enemy found first is kept.
                    if(role != null && role.mPropIO.GetAgeHealthProp() > enemyRole.mPropIO.GetAgeHealthProp())
                    {
                        role = enemyRole;
                    }
                    else if (role == null)
                    {
                        role = enemyRole;
                    }
                }
            }
        }
        return role;
    }

    protected override void SkillTriggered(string justForOverride)
    {
        // The budget is refilled on every trigger, so a new cast starts a full chain.
        _iTuCiNum = int.Parse(mSkillRunData.tplData.customParam_od[0]);

        _bFirstSkillTriggered = true;

        // The hit sound plays here only when it is not tied to damage.
        if (bMusicSkillHitDamage == false)
        {
            AudioMgr.Instance.d2EffectPlay(strMusicSkillHit, false);
        }

        //play fx
        for (int iFx = 0; iFx < TriggerFxList.Count; iFx++)
        {
            // Each trigger effect is placed by its matching entry in TriggerFxTargetList: on the
            // caster, on the target, or at the target point.
            if (TriggerFxTargetList[iFx] == FxTarget.Self)
            {
                m_Role.PlayFx(m_Role, TriggerFxList[iFx].name, TriggerFxParamList[iFx], TriggerCoordinateList[iFx]);
            }
            else if (TriggerFxTargetList[iFx] == FxTarget.Target)
            {
                m_Role.PlayFx(SkillTarget, TriggerFxList[iFx].name, TriggerFxParamList[iFx], TriggerCoordinateList[iFx]);
            }
            else if (TriggerFxTargetList[iFx] == FxTarget.TargetPoint)
            {
                m_Role.PlayFx(TriggerFxList[iFx].name, SkillTargetPoint);
            }
        }
    }

    public override void DoUpdate()
    {
        
        if(TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }

        base.DoUpdate();

        // This is the fraction of the current animation still remaining. It falls from 1 toward 0,
        // so the first dash starts once less than 0.604 of the animation is left.
        float normalizedTime = this.m_Role.m_fCurrentAnimationRemainTime / this.m_Role.m_fCurrentAnimationLength;
        if (normalizedTime < 0.604f && _bFirstSkillTriggered == true)
        {
            _bFirstSkillTriggered = false;
            DoOneTuCi(SkillTargetPoint);
            // The animation stays paused through the whole chain until DoOneTuCiOver resumes it.
            m_Role.PauseRoleAnimation();
        }

        if (_bCast == false)
            return;

        // Contact means the enemy's root is within the sum of the two zone radii from the caster.
        // Each enemy is marked hurt so it gets group 1 and the hit effect only once per dash.
        for (int iTuCi = 0; iTuCi < _allEnemy.Count; iTuCi++)
        {
            RoleLogic r = _allEnemy[iTuCi]._enemy;
            if (r.m_bIsInBattleArea == false || r.m_iFlagSkillIgnor > 0)
                continue;

            if (_allEnemy[iTuCi]._bHurt == true)
            {
                continue;
            }

            if (this.m_Role != r
                && r.IsRoleDead() == false
                && this.m_Role.IsWithInDistance(r.mRootGameObject.transform.position, r.MyZoneObject.m_fRadius + this.m_Role.MyZoneObject.m_fRadius))
            {
                _allEnemy[iTuCi]._bHurt = true;
                ActivateExtraEffects(1, r);
                m_Role.PlayFx(r, "hit_EF_phy_A", 1, Coordinate.World);
            }
        }
    }
}
