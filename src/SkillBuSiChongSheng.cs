/*
 * Revives the owning role after death while its rpReborn counter is above zero. Two listeners
 * registered in Awake feed a per-frame state machine: RoleDead plays a looping "down" pose, and
 * Reborn arms a wait. DoUpdate then moves through a timed wait, a get-up animation with cast
 * effects, and finally a full restore of health, flags, zone membership and targeting. The wait
 * flags and timers are shared between the handlers and DoUpdate, and each completed revival lowers
 * rpReborn by one.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillBuSiChongSheng : SkillBase
{
    /// <summary>
    /// Fraction of final health restored on revival, stored as customParam 0 divided by 100.
    /// </summary>
    float _fLifeRecoverPercent;
    /// <summary>
    /// Seconds the role stays down before getting up, from customParam 1.
    /// </summary>
    float _fInterval;

    /// <summary>
    /// _bWaitReborn counts _fWaitTimeAge up toward _fInterval, and _bWaitReborning then counts
    /// _fReborningWaitTimeAge down over the get-up clip. OnReborn and DoUpdate never leave both set
    /// at once.
    /// </summary>
    bool _bWaitReborn;
    bool _bWaitReborning;
    float _fWaitTimeAge;
    float _fReborningWaitTimeAge;

    public SkillBuSiChongSheng()
    {
    }
    protected override void Awake()
    {
        base.Awake();
        // The listeners stay registered for the skill's lifetime and are removed in OnDestroy.
        // Both handlers compare against m_Role because these events fire for every role.
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.Reborn, OnReborn);
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleDead, OnRoleDead); }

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
            // The down pose only plays while a revival remains; with no rpReborn left the
            // animation is left as it is.
            float HuifuCount = m_Role.mPropIO.GetAgeProp(RolePropID.rpReborn);
            if (HuifuCount > 0)
                role.PlayRoleAnimation("down", true);
        }
    }
    protected override void Init(string justForOverride)
    {
        // Parsed with the invariant culture, so a decimal point reads the same under any locale;
        // for example "30" becomes 0.3. A missing or non-numeric entry throws here.
        _fLifeRecoverPercent = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;
        _fInterval = float.Parse(mSkillRunData.tplData.customParam_od[1], System.Globalization.CultureInfo.InvariantCulture);
    }

    public override void DoUpdate()
    {
        // Timers only advance in the scene's FIGHT state and before the stage process is ending,
        // so a revival pauses rather than completes outside combat.
        if (TollgateAI.Instance.mCurrentSceneAI == null
            || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }

        if (TollgateAI.Instance.getProcessIsEnding() > 0)
            return;

        if (_bWaitReborn)
        {
            // Example: with _fInterval 3 and 0.02 s frames, the role gets up on the first frame
            // where the total passes 3 seconds.
            _fWaitTimeAge += GameDriver.Instance.deltaTime;
            if (_fWaitTimeAge > _fInterval)
            {
                _fWaitTimeAge = 0;
                _bWaitReborn = false;
                _bWaitReborning = true;
                
                m_Role.resetRoleModuleState();
                m_Role.PlayRoleAnimation("up",false);

                // The clip length sets how long the revival waits before restoring the role.
                // footMan must carry an Animation component with an "up" clip.
                _fReborningWaitTimeAge = m_Role.footMan.GetComponent<Animation>()["up"].length;

                // CastFxList, CastFxTargetList, CastFxParamList and CastCoordinateList are read at
                // the same index, so each must be at least as long as CastFxList. Played effects
                // go to mFxCastList, and a target kind other than these three cases plays nothing.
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

        // This block can run in the same call that just armed it, so the first frame's deltaTime
        // is subtracted at once.
        if (!_bWaitReborn && _bWaitReborning)
        {
            _fReborningWaitTimeAge -= GameDriver.Instance.deltaTime;
            if (_fReborningWaitTimeAge <= 0)
            {
                _bWaitReborning = false;
                // Example: _fLifeRecoverPercent 0.3 with a final health of 2000 sets current
                // health to 600.
                float FullHealthProp = (float)m_Role.mPropIO.GetFinalHealthProp();
                float curHelth = _fLifeRecoverPercent * FullHealthProp;
                m_Role.mPropIO.SetAgeProp(RolePropID.rpHealth, curHelth);

                // Alive state, AI, FSM, collider, health bar, shadow and zone membership are
                // restored before RoleCreated and EnterBattleField are raised, so listeners of
                // those events find the role active.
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

                // The counter is read fresh and drops by one per completed revival; for example 2
                // becomes 1, so one more death can still be revived.
                float huihuiCount = m_Role.mPropIO.GetAgeProp(RolePropID.rpReborn);
                m_Role.mPropIO.SetAgeProp(RolePropID.rpReborn, huihuiCount - 1);
                m_Role.switchNearlyTarget();

                // Extra effect 1 is applied to the revived role itself as the last step.
                ActivateExtraEffects(1, m_Role);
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
            // Clearing _bWaitReborning makes a revival that is already in its get-up phase start
            // over from the down wait.
            _bWaitReborn = true;
            _bWaitReborning = false;
        }
    }
}
