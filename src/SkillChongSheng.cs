/*
 * Revives the owning role after death while rpReborn is above zero. Awake subscribes to RoleDead,
 * which plays the "death2" pose, and to Reborn, which arms a wait. DoUpdate then moves from that
 * wait to the "reborn" animation with cast effects, and finally restores health, flags, zone
 * membership and targeting. The first wait advances by one per DoUpdate call in the FIGHT state,
 * so _fInterval is a count of updates, while the animation wait runs on deltaTime. Each completed
 * revival lowers rpReborn by one.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillChongSheng : SkillBase
{
    /// <summary>
    /// Fraction of final health given back, from customParam 0 divided by 100.
    /// </summary>
    float _fLifeRecoverPercent;
    /// <summary>
    /// Number of DoUpdate calls to wait before the reborn animation, from customParam 1; for
    /// example, with 60 the animation starts on the 61st counted call.
    /// </summary>
    float _fInterval;

    /// <summary>
    /// At most one of the two flags is set: _bWaitReborn while counting up, _bWaitReborning while
    /// the reborn clip plays.
    /// </summary>
    bool _bWaitReborn;
    bool _bWaitReborning;
    float _fWaitTimeAge;
    float _fReborningWaitTimeAge;

    public SkillChongSheng()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        // Handlers compare the role against m_Role because these events fire for every role.
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.Reborn, OnReborn);
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleDead, OnRoleDead);

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.Reborn, OnReborn);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleDead, OnRoleDead);
    }
    void OnRoleDead(RoleLogic role)
    {
        if (role == m_Role)
        {
            // The death2 pose only plays while a revival is left to use.
            float HuifuCount = m_Role.mPropIO.GetAgeProp(RolePropID.rpReborn);
            if (HuifuCount > 0)
                role.PlayRoleAnimation("death2", true);
        }
    }

    protected override void Init(string justForOverride)
    {
        //技能配置阶段需要完成的初始化操作
        _fLifeRecoverPercent = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;
        // Both values use the invariant culture; a missing or non-numeric entry throws.
        _fInterval = float.Parse(mSkillRunData.tplData.customParam_od[1], System.Globalization.CultureInfo.InvariantCulture);

    }

    public override void DoUpdate()//跟每帧有关
    {
        // Outside FIGHT, or once the stage process is ending, both waits freeze.
        if (TollgateAI.Instance.mCurrentSceneAI == null
            || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }

        if (TollgateAI.Instance.getProcessIsEnding() > 0)
            return;

        if (_bWaitReborn)
        {
            // Adds one per call rather than elapsed time, so the length of the down wait depends
            // on the update rate.
            _fWaitTimeAge += 1;
            if (_fWaitTimeAge > _fInterval)
            {
                _fWaitTimeAge = 0;
                _bWaitReborn = false;
                _bWaitReborning = true;
                m_Role.PlayRoleAnimation("reborn", true);

                // footMan needs an Animation component with a "reborn" clip; its length is the
                // second wait, in seconds.
                _fReborningWaitTimeAge = m_Role.footMan.GetComponent<Animation>()["reborn"].length;

                // The four cast lists are read at the same index and must each be at least as long
                // as CastFxList. Every played effect is kept in mFxCastList.
                for (int i = 0; i < CastFxList.Count; i++)
                {
                    switch (CastFxTargetList[i])
                    {
                        case FxTarget.Self:
                            {
                                Fx fx = m_Role.PlayFx(m_Role, CastFxList[i].name, CastFxParamList[i], CastCoordinateList[i], false);
                                mFxCastList.Add(fx);
                            }
                            break;
                        case FxTarget.Target:
                            {
                                Fx fx = m_Role.PlayFx(m_Role.Target, CastFxList[i].name, CastFxParamList[i], CastCoordinateList[i], false);
                                mFxCastList.Add(fx);
                            }
                            break;
                        case FxTarget.TargetPoint:
                            {
                                Fx fx = m_Role.PlayFx(CastFxList[i].name, SkillTargetPoint);
                                mFxCastList.Add(fx);

                            }
                            break;
                    }

                }
            }
        }

        // This block may start in the same call that set _bWaitReborning, consuming one deltaTime
        // immediately.
        if (!_bWaitReborn && _bWaitReborning)
        {
            _fReborningWaitTimeAge -= GameDriver.Instance.deltaTime;
            if (_fReborningWaitTimeAge <= 0)
            {
                _bWaitReborning = false;
                float FullHealthProp = (float)m_Role.mPropIO.GetFinalHealthProp();
                // Example: 0.5 of a final health of 1200 gives 600.
                float curHelth = _fLifeRecoverPercent * FullHealthProp;
                m_Role.mPropIO.SetAgeProp(RolePropID.rpHealth, curHelth);

                // The role is made alive, controllable, visible and part of its zone before
                // RoleCreated and EnterBattleField are raised, so listeners of those events see it
                // active.
                m_Role.MyZoneObject.m_bIsAlive = true;
                m_Role.SetForceClose(false);

                m_Role.OpenAI();
                m_Role.OpenFSM();
                m_Role.m_iFlagCannotAttack = 0;
                m_Role.m_iFlagHideHurtNumber = 0;
                m_Role.m_iFlagSkillIgnor = 0;
                m_Role.mOverHeadUI.SetHealthActive(true);
                m_Role.mOverHeadUI.SetHealthValue((float)(m_Role.mPropIO.GetAgeHealthProp() / m_Role.mPropIO.GetFinalHealthProp()));
                m_Role.MyZoneObject.BoxCollider.enabled = true;
                m_Role.footMan.GetChild("Shadow").gameObject.SetActive(true);

                m_Role.JoinZone("", m_Role.m_iBodySize);
                m_Role.SetBlockInfo(true);
                m_Role.SetCannotBeSelected(false);
                m_Role.SetSilenced(false);
                m_Role.SetFlagLoseControl(false);

                ZendaVo.Util.EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, m_Role);
                ZendaVo.Util.EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, m_Role);

                m_Role.DivideIntoCamp();

                // rpReborn is read fresh and lowered by one, so with 1 left this revival is the
                // last.
                float huihuiCount = m_Role.mPropIO.GetAgeProp(RolePropID.rpReborn);
                m_Role.mPropIO.SetAgeProp(RolePropID.rpReborn, huihuiCount - 1);
                m_Role.switchNearlyTarget();
            }
        }
    }
    void switchDefaultTarget()
    {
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

    void OnReborn(RoleLogic role)
    {
        if (role != m_Role)
        {
            return;
        }
        float huihuiCount = m_Role.mPropIO.GetAgeProp(RolePropID.rpReborn);
        if (huihuiCount > 0)
        {
            // Clearing _bWaitReborning restarts a revival that was already in its reborn
            // animation.
            _bWaitReborn = true;
            _bWaitReborning = false;
        }
    }
}
