/*
 * Charge skill: triggering starts a forward move through extra effect 1, and while that move runs,
 * DoUpdate looks for an enemy touching the role's front. A MoveEffectOver event carrying this
 * skill, raised by DoUpdate on contact or by another sender, reaches OnMoveEffectOver, which is
 * subscribed in Awake. That handler closes the charge effect, applies effects 2 to 4 to the role
 * that was hit, retargets, and plays the shield strike. beginChong and zhuangdaoderen carry the
 * charge state between these steps, and SkillBreaked and SkillOver clear it when the charge is cut
 * short.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillChiDunChongFeng : SkillBase
{
    public SkillChiDunChongFeng()
    {

    }
    /// <summary>
    /// True from the trigger until the charge is resolved; OnMoveEffectOver uses it to handle each
    /// charge only once.
    /// </summary>
    bool beginChong;
    Fx _chongFengFx;
    Quaternion rotChong = Quaternion.identity;

    /// <summary>
    /// Enemy hit during the charge, or null while none has been found.
    /// </summary>
    RoleLogic zhuangdaoderen;

    /// <summary>
    /// Horizontal unit direction from the role to the target point at trigger time, used to face
    /// the role along the charge afterwards.
    /// </summary>
    Vector3 chushiOrg = Vector3.zero;
    protected override void Awake()
    {
        base.Awake();
        ZendaVo.Util.EventDispatcher.AddEventListener<SkillBase>(Events.RoleEvents.MoveEffectOver,        OnMoveEffectOver);
        beginChong = false;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ZendaVo.Util.EventDispatcher.RemoveEventListener<SkillBase>(Events.RoleEvents.MoveEffectOver, OnMoveEffectOver);

    }

    protected override void Init(string justForOverride)
    {
        // ChargeNum must be at least 1 to index the range entry. A 1 is appended to that list in
        // place each time Init runs.
        List<float> cast_range_distance_list = mSkillRunData.skillEffectRangeParam_od[0][ChargeNum - 1];
        cast_range_distance_list.Add(1);
    }

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null
            || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }

        base.DoUpdate();
        if (beginChong)
        {
            // Contact is only checked while a forward move effect is active.
            if (m_Role.mMoveEffect == MoveEffect.MoveForward || m_Role.mMoveEffect == MoveEffect.ForwardMoveForward)
            {
                List<RoleLogic> allRoleLogicList = GameWorld.Instance.RoleList;

                for (int i = 0; i < allRoleLogicList.Count; i++)
                {
                    RoleLogic r = allRoleLogicList[i];

                    if (r.CheckTargetRelation(m_Role) != CampState.Against)
                        continue;

                    if (!r.m_bIsInBattleArea)
                        continue;

                    if (r.m_iFlagSkillIgnor > 0)
                        continue;

                    // Contact means the enemy's root lies within the sum of both zone radii. The
                    // angle test then keeps only enemies less than 90 degrees off the role's
                    // facing, so enemies touched from behind are ignored.
                    if (r != m_Role && !r.IsRoleDead()
                        && m_Role.IsWithInDistance(r.mRootGameObject.transform.position, r.MyZoneObject.m_fRadius + m_Role.MyZoneObject.m_fRadius))
                    {
                        Vector3 dir = r.footMan.transform.position - m_Role.footMan.transform.position;
                        dir.y = 0;
                        if (Vector3.Angle(m_Role.footMan.transform.forward, dir) < 90)
                        {
                            zhuangdaoderen = r;
                            Vector3 previousPosition = m_Role.mCurveMove.mPreviousPosition;
                            // When stopMoveEffect reports that it stopped the move, the role steps
                            // back to the previous curve position, and its grid cell and zone
                            // entry are registered again at that spot.
                            bool invoke = m_Role.stopMoveEffect();
                            if (invoke)
                            {
                                m_Role.footMan.transform.position = previousPosition;
                                Vector2 grid = AIGridPathFind.Instance.TransWorldPositionToGridIndex(m_Role.footMan.transform.position);
                                int gridX = (int)grid.x, gridY = (int)grid.y;
                                AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(m_Role.MyZoneObject, gridX, gridY, true);
                                ZoneManager.Instance.AddZoneObjToZone(m_Role.MyZoneObject, false);
                            }

                            SkillBase s = this;
                            // Raising the event reaches OnMoveEffectOver along with any other
                            // listener of MoveEffectOver. The break ensures only the first contact
                            // is handled in this frame.
                            ZendaVo.Util.EventDispatcher.TriggerEvent(Events.RoleEvents.MoveEffectOver, s);
                            break;
                        }
                    }
                }
            }
        }
    }

    public override void Launch()
    {
        base.Launch();
    }

    protected override void SkillTriggered(string justForOverride)
    {
        zhuangdaoderen = null;
        beginChong = true;
        // Example: a role at (0,0,0) and a target point at (3,2,4) give (0.6,0,0.8) once the
        // height is dropped and the vector normalized.
        chushiOrg = SkillTargetPoint - m_Role.footMan.transform.position;
        chushiOrg.y = 0;
        chushiOrg.Normalize();

        // The charge is not cancelled if the target dies; SkillBreaked and SkillOver turn this
        // back on.
        m_bIsCanBreakedByTargetDead = false;
        // If extra effect 1 is not applied, the skill ends at once through SkillOver. The charge
        // animation and effect only start if the role is then in a forward move effect.
        if (ActivateExtraEffects(1, m_Role))
        {

            if (m_Role.mMoveEffect == MoveEffect.MoveForward || m_Role.mMoveEffect == MoveEffect.ForwardMoveForward)
            {
                m_Role.PlayRoleAnimation("skill02", true);
                _chongFengFx = m_Role.PlayFx(m_Role, "EF_Npc03_chong_A", 0, Coordinate.Local, false);
                rotChong = m_Role.footMan.transform.rotation;
            }
            else
            {
            }
        }
        else
        {
            SkillOver();
        }
    }

    protected override void SkillBreaked(string justForOverride)
    {
        if (_chongFengFx != null)
        {
            _chongFengFx.BeginClose();
            _chongFengFx = null;
        }
        m_bIsCanBreakedByTargetDead = true;
        beginChong = false;
    }

    protected override bool IsSkillOver()
    {
        // Keeps the skill running while the role is still in a forward move, even after the base
        // reports it over.
        bool baseOver = base.IsSkillOver();
        if (baseOver)
        {
            if (m_Role.mMoveEffect == MoveEffect.ForwardMoveForward || m_Role.mMoveEffect == MoveEffect.MoveForward)
            {
                return false;
            }
        }
        return baseOver;
    }

    protected override void SkillOver(string justForOverride)
    {
        // Cleanup happens here only when the role has died with the charge effect still open;
        // otherwise the charge state is left for OnMoveEffectOver.
        if (_chongFengFx != null && m_Role.IsRoleDead())
        {
            _chongFengFx.BeginClose();
            _chongFengFx = null;
            m_bIsCanBreakedByTargetDead = true;
            beginChong = false;
        }
    }

    void switchDefaultTarget()
    {
        // Picks the nearest living enemy on the horizontal plane that is in the battle area and
        // not skill-ignoring. If none qualifies, the role is told to chase itself.
        float distance = 999999;
        RoleLogic target = m_Role;

        List<RoleLogic> allRoleList = GameWorld.Instance.RoleList;
        for (int i = 0; i < allRoleList.Count; i++)
        {
            RoleLogic r = allRoleList[i];
            if (r == m_Role)
                continue;

            if (r.IsRoleDead())
                continue;

            if (r.CheckTargetRelation(m_Role) != CampState.Against)
                continue;

            if (!r.m_bIsInBattleArea)
                continue;
            if (r.m_iFlagSkillIgnor > 0)
                continue;

            Vector3 Dista = m_Role.footMan.transform.position - r.footMan.transform.position;
            Dista.y = 0;
            if (Dista.magnitude < distance)
            {
                distance = Dista.magnitude;
                target = r;
            }
        }
        m_Role.ChaseTarget(target);
    }
    void OnMoveEffectOver(SkillBase skill)
    {
        if (skill != this)
        {
            return;
        }


        if (_chongFengFx != null)
        {
            _chongFengFx.BeginClose();
            _chongFengFx = null;
        }

        // A second MoveEffectOver for the same charge returns here, after the effect has been
        // closed.
        if (!beginChong)
            return;
        if (beginChong)
        {
            beginChong = false;
        }

        // If DoUpdate found no contact, one more contact check is made at the final position.
        if (zhuangdaoderen == null)
        {
            List<RoleLogic> allRoleLogicList = GameWorld.Instance.RoleList;

            for (int i = 0; i < allRoleLogicList.Count; i++)
            {
                RoleLogic r = allRoleLogicList[i];

                if (r.CheckTargetRelation(m_Role) != CampState.Against)
                    continue;

                if (!r.m_bIsInBattleArea)
                    continue;

                if (r.m_iFlagSkillIgnor > 0)
                    continue;

                if (r != m_Role && !r.IsRoleDead()
                    && m_Role.IsWithInDistance(r.mRootGameObject.transform.position, r.MyZoneObject.m_fRadius + m_Role.MyZoneObject.m_fRadius))
                {
                    Vector3 dir = r.footMan.transform.position - m_Role.footMan.transform.position;
                    dir.y = 0;
                    if (Vector3.Angle(m_Role.footMan.transform.forward, dir) < 90)
                    {
                        zhuangdaoderen = r;
                        break;
                    }
                }
            }
        }

        if (zhuangdaoderen != null)
        {
            // TargetType is set to AllEnemy only while effects 2 to 4 are applied to the hit
            // enemy, then set back.
            SkillTargetType type = TargetType;
            TargetType = SkillTargetType.AllEnemy;
            ActivateExtraEffects(2, zhuangdaoderen);
            ActivateExtraEffects(3, zhuangdaoderen);
            ActivateExtraEffects(4, zhuangdaoderen);
            TargetType = type;
            if (!zhuangdaoderen.IsRoleDead())
            {
                m_Role.ChaseTarget(zhuangdaoderen);
            }
            else
            {
                switchDefaultTarget();
            }
            zhuangdaoderen = null;
        }
        else
        {
            switchDefaultTarget();
        }
        m_Role.PlayRoleAnimation("skill01", true);

        // Faces the role along the original charge direction, at a point two units ahead of its
        // current position. The shield effect then spawns at mount point 0 with that rotation.
        m_Role.footMan.transform.LookAt(chushiOrg * 2 + m_Role.footMan.transform.position);
        Fx dunfeng = Fx.CreateFxAndPlay("EF_Npc03_dunji_A", null, m_Role.GetMountPoint(0).transform.position, Vector3.one, m_Role.footMan.transform.rotation, false);
        dunfeng.Play(true);
    }
}
