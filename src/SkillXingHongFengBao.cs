/*
 * A chained dash attack. Once the cast animation reaches the trigger fraction, the role hides its
 * model and flies straight to a point beside the chosen target, then hits it. After a short pause
 * it flies on to the nearest enemy not yet hit, until four hits are recorded or no candidate is
 * left, then returns to the first target and ends. DoUpdate drives the cooldown and the flight as
 * a small state machine over _bIsFlying and _bIsWaiting, and SkillOver undoes every visual and
 * collision change. When the role also owns a SkillShalufengbao skill, a killing hit refunds the
 * cooldown, limited by a charge count that refills on its own timer.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;
using Events;


public class SkillXingHongFengBao : SkillBase
{
    /// <summary>
    /// Target chosen at trigger time; later legs return to it, and arriving there with at least one
    /// recorded hit ends the skill.
    /// </summary>
    RoleLogic				_firstTarget						= null;
    RoleLogic				_currentTarget					= null;
    /// <summary>
    /// Flight speed in world units per second; at 60 frames per second one frame moves about 1.33
    /// units.
    /// </summary>
    float					_fMoveSpeed							= 80f;
    /// <summary>
    /// Time spent waiting since the last hit; compared against _fStayInterval and reset on each
    /// retarget.
    /// </summary>
    float					_fStayTimeAge						= 0.0F;
    float					_fStayInterval					= 0.1f;                               // 每第 _fStayInterval 秒重定位一次
    /// <summary>
    /// Unit direction of the current leg, fixed when the leg starts; the role is not re-aimed
    /// mid-leg.
    /// </summary>
    Vector3					_fMoveDirection					= Vector3.zero;
    Vector3					_targetPosition					= Vector3.zero;

    /// <summary>
    /// True after a hit while the next leg is pending, false while moving.
    /// </summary>
    bool					_bIsWaiting;
    /// <summary>
    /// True from trigger to SkillOver; while false, DoUpdate only watches the cast animation.
    /// </summary>
    bool					_bIsFlying;
    /// <summary>
    /// Battle IDs hit in this cast, used to skip repeat targets and to cap the chain at four hits;
    /// cleared in SkillOver.
    /// </summary>
    List<int>			_hitBattleIDList					= new List<int>();
	/// <summary>
	/// Set by the first lethal hit of a cast that consumes a charge; SkillOver then zeroes the
	/// cooldown and clears it.
	/// </summary>
	bool kansirenle=false;
	/// <summary>
	/// True when the role owns a skill whose logic class is SkillShalufengbao; only then does the
	/// refund logic run.
	/// </summary>
	bool youdazhao=false;
	/// <summary>
	/// Seconds before spent refund charges come back, read from customParam.
	/// </summary>
	float cdcd_time=60;
	/// <summary>
	/// Number of refund charges per window, read from customParam.
	/// </summary>
	int cdTimes=3;
	/// <summary>
	/// Countdown for refilling charges, running only while cdAge is below 1.
	/// </summary>
	float cdcd_Age;
	int cdAge;
    /// <summary>
    /// customParam must hold at least two comma-separated values, the first a float in invariant
    /// format. With "60,3", three refunds are available, and once all are spent they return 60
    /// fight seconds after the last one.
    /// </summary>
    protected override void Init(string justForOverride)
    {
		youdazhao=false;
		// Scans the role's skills; the first match is enough.
		for(int i=0;i<m_Role.mAllSkillList.Count;i++)
		{
			if(m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od=="SkillShalufengbao")
			{
				youdazhao=true;
				break;
			}
		}
		string [] temp2=mSkillRunData.tplData.customParam.Split(new char[]{','});
		cdcd_time=float.Parse(temp2[0], System.Globalization.CultureInfo.InvariantCulture);
		cdTimes=int.Parse(temp2[1]);

		// Starts with a full window and all charges.
		cdcd_Age=cdcd_time;
		cdAge=cdTimes;
    }

    public override void Launch()
    {
        // Keeps the dash going if the target dies mid-cast; SkillOver sets this back to true.
        m_bIsCanBreakedByTargetDead = false;
        // Each cast may earn at most one refund.
        kansirenle=false;
        base.Launch();
    }

    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill == null) { return; }
        if (skill != this) { return; }
        if (attacker != m_Role) { return; }
    }
    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill == null) { return; }
        if (skill != this) { return; }
        if (attacker != m_Role) { return; }
		// A hit counts as lethal when the damage is at least the victim's current health, e.g. 500
		// damage against 480 health.
		if(youdazhao&&victim.mPropIO.GetAgeHealthProp()<=damageInfo.mValue)
		{
			// Refunds only while the cooldown is running; DoUpdate sets it from GetCDTime at
			// trigger. Spending the last charge restarts the refill window at its full length.
			if(!kansirenle&&mCoolDownAge>0.01f&&cdAge>0)
			{
				kansirenle=true;
				cdAge--;
				if(cdAge<1)
				{
					cdcd_Age=cdcd_time;
				}
			}
		}
    }

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }
		// The refill timer runs only when all charges are spent, and only during the fight state
		// because of the early return above.
		if(youdazhao&&cdAge<1)
		{
			cdcd_Age-=GameDriver.Instance.deltaTime;
			if (cdcd_Age <= 0)
			{
				cdcd_Age=cdcd_time;
				cdAge=cdTimes;
			}
		}
        // The cooldown does not tick during the ready-go phase and is clamped at zero.
        if (mCoolDownAge > 0)
        {
            if (!TollgateAI.Instance.isInReadyGoTime())
            {
                mCoolDownAge -= GameDriver.Instance.deltaTime;
            }
            if (mCoolDownAge < 0)
            { mCoolDownAge = 0f; }
        }
        if (!_bIsFlying)
        {
            if (State == SkillState.Casting)
            {
                // Fraction of the cast animation already played, e.g. 0.3 s left of 1.2 s gives
                // 0.75.
                float fp = 1.0F - m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength;
                // 释放动作完成到指定的比例，改变技能的状态为"已触发"
                if (fp >= SkillTriggerTime)
                {
                    // 技能激活之后要把这个设为1表示当前角色的位置同步优先级比较低，这样可以优化客户端在网络不稳定的情况下的表现
                    if (TollgateAI.Instance.mTollgateType == TollgateType.PVP || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
                    {
                        if (m_Role.isOnPvpBossMode()) { m_Role.m_iNotifyHitMeClose = 1; }
                    }

                    // From here the role is moved by setting footMan's position directly. The
                    // model, the weapon and the lbi collider are hidden, and the health bar and
                    // selection circle are removed, until SkillOver restores them.
                    m_Role.mMoveEffect = MoveEffect.userFree;
                    _bIsFlying = true;
                    mCoolDownAge = GetCDTime();

                    _firstTarget = SkillTarget;
                    _currentTarget = SkillTarget;
					m_Role.footMan.GetChild("role").gameObject.SetActive(false);
					m_Role.footMan.GetChild("wep01").gameObject.SetActive(false);
					m_Role.footMan.GetChild("lbi").GetComponent<BoxCollider>().enabled=false;

                    Scene3DUI.Instance.ShowGreenSelectedCircle(null, false, 0.0f,Vector3.zero);
                    m_Role.mOverHeadUI.SetHealthActive(false);

                    // Role_SYKM and Role_PVPTower are approached from their front, other roles
                    // from behind. Dividing by lossyScale.x counters the scaling TransformPoint
                    // applies when footMan carries that scale. For example, radius 2 at scale 2
                    // gives a local offset of 1.5 and a world offset of 3, one unit beyond the
                    // radius.
                    Role_SYKM role_syzl = _currentTarget as Role_SYKM;
                    Role_PVPTower role_Tower = _currentTarget as Role_PVPTower;
                    _targetPosition = _currentTarget.footMan.transform.TransformPoint(((role_syzl!=null||role_Tower!=null)? Vector3.forward : Vector3.back) / _currentTarget.transform.lossyScale.x*(_currentTarget.MyZoneObject.m_fRadius+1));
                    _fMoveDirection = (_targetPosition - m_Role.footMan.transform.position).normalized;
                    m_Role.SetRoleFaceDirectly(_fMoveDirection);
                    // The animation is frozen for the flight and resumed in SkillOver.
                    m_Role.PauseRoleAnimation();

                    EventDispatcher.TriggerEvent<SkillBase>(SkillEvents.SkillTriggered, this);
                }
            }
        }
        else
        {
            if (_bIsWaiting)
            {
                // Waits at least _fStayInterval after a hit before picking the next leg.
                _fStayTimeAge += GameDriver.Instance.deltaTime;
                if (_fStayTimeAge > _fStayInterval)
                {
                    _fStayTimeAge = 0.0F;
                    // After four recorded hits the dash heads back to the first target, whatever
                    // other enemies remain.
                    if (_hitBattleIDList.Count >= 4) {
                        _currentTarget = _firstTarget;
                    }
                    else {
                        _currentTarget = FindNearestEnemy();
                    }
                    // No unhit enemy is left: the dash returns to the first target if it lives,
                    // otherwise the skill ends at once.
                    if(_currentTarget == null)
                    {
                        if(!_firstTarget.IsRoleDead())
                        {
                            _currentTarget = _firstTarget;

                            Role_SYKM role_syzl = _currentTarget as Role_SYKM;
                            Role_PVPTower role_Tower = _currentTarget as Role_PVPTower;
                            // Later legs stop at the sum of both roles' radii from the target and
                            // divide by the root object's scale. The first leg instead uses the
                            // role transform's scale and a fixed one-unit gap.
                            _targetPosition = _currentTarget.footMan.transform.TransformPoint(((role_syzl!=null||role_Tower!=null)? Vector3.forward : Vector3.back) * (_currentTarget.MyZoneObject.m_fRadius + m_Role.MyZoneObject.m_fRadius)/_currentTarget.mRootGameObject.transform.lossyScale.x);
                            _fMoveDirection = (_targetPosition - m_Role.footMan.transform.position).normalized;
                            m_Role.SetRoleFaceDirectly(_fMoveDirection);
                            _bIsWaiting = false;
                        }else
                        {
                            SkillOver();
                        }


                    }else
                    {
                        Role_SYKM role_syzl = _currentTarget as Role_SYKM;
                        Role_PVPTower role_Tower = _currentTarget as Role_PVPTower;
                        _targetPosition = _currentTarget.footMan.transform.TransformPoint(((role_syzl!=null||role_Tower!=null)? Vector3.forward : Vector3.back) * (_currentTarget.MyZoneObject.m_fRadius + m_Role.MyZoneObject.m_fRadius) / _currentTarget.mRootGameObject.transform.lossyScale.x);
                        _fMoveDirection = (_targetPosition - m_Role.footMan.transform.position).normalized;
                        m_Role.SetRoleFaceDirectly(_fMoveDirection);
                        _bIsWaiting = false;
                    }
                }
            }
            else
            {
                // footMan is moved directly each frame along the fixed direction.
                m_Role.footMan.transform.position += _fMoveDirection * _fMoveSpeed * GameDriver.Instance.deltaTime;
                // An angle above 90 degrees between the remaining offset and the travel direction
                // means the point has been passed, so arrival is detected by overshoot rather than
                // by distance.
                if (Vector3.Angle(_targetPosition - m_Role.footMan.transform.position, _fMoveDirection) > 90)
                {
                    // Reaching the first target again after any hit ends the skill. The very first
                    // arrival has an empty list and counts as a normal hit.
                    if (_hitBattleIDList.Count > 0 && _currentTarget == _firstTarget) {
                        SkillOver();
                        return;
                    }
                    _bIsWaiting = true;
                    // Points SkillTarget at the reached role so Target-type trigger fx play on it;
                    // TargetPoint fx use the existing SkillTargetPoint.
                    SetSkillTarget(_currentTarget);
                    for (int i = 0; i < TriggerFxList.Count; i++)
                    {
                        if (TriggerFxTargetList[i] == FxTarget.Self)
                        {
                            m_Role.PlayFx(m_Role, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i], false);
                        }
                        else if (TriggerFxTargetList[i] == FxTarget.Target)
                        {
                            m_Role.PlayFx(SkillTarget, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i], false);
                        }
                        else if (TriggerFxTargetList[i] == FxTarget.TargetPoint)
                        {
                            m_Role.PlayFx(TriggerFxList[i].name, SkillTargetPoint);
                        }
                    }
					// Applies the skill's effects to the reached role and records it so
					// FindNearestEnemy skips it.
					ActivateEffects(_currentTarget);
                    _hitBattleIDList.Add(_currentTarget.m_iBattleID);
                }
            }
        }
    }

    protected override void SkillBreaked(string justForOverride)
    {
        this.SkillOver("结束啦！");
    }

    protected override void SkillOver(string justForOverride)
    {
        // Restores everything changed at trigger and returns the role to normal movement;
        // SkillBreaked also ends here.
        m_bIsCanBreakedByTargetDead = true;

        _bIsWaiting = false;
        _bIsFlying = false;
        _hitBattleIDList.Clear();
        _firstTarget = null;
        _currentTarget = null;
        _fStayTimeAge = 0.0F;
        m_Role.mMoveEffect = MoveEffect.sse_none;
		m_Role.footMan.GetChild("role").gameObject.SetActive(true);
		m_Role.footMan.GetChild("wep01").gameObject.SetActive(true);
		m_Role.footMan.GetChild("lbi").GetComponent<BoxCollider>().enabled=true;
        m_Role.mOverHeadUI.SetHealthActive(true);
        if (m_Role.mOverHeadUI.skillfadongObject != null)
        {
            m_Role.mOverHeadUI.skillfadongObject.SetActive(false);
        }
        if (RoleLogic.sm_CurrentControlledRole != null)
        {
            Scene3DUI.Instance.ShowGreenSelectedCircle (RoleLogic.sm_CurrentControlledRole, true, RoleLogic.sm_CurrentControlledRole.MyZoneObject.m_fRadius, RoleLogic.sm_CurrentControlledRole.mRootGameObject.transform.position);
        }
        // Commits the position footMan reached during flight to the role.
        m_Role.SetRolePosition(m_Role.footMan.transform.position);
        m_Role.ForceAdjustPosition ();
        m_Role.ResumeRoleAnimation();

        for (int i = 0; i < mFxCastList.Count; i++)
        {
            mFxCastList[i].BeginClose();
        }
		
		m_Role.ChooseTarget(null);
		m_Role.SetFollowedTarget(null);

		// A refund earned this cast clears the cooldown the trigger set.
		if(kansirenle)
		{
			kansirenle=false;
			mCoolDownAge=0.0f;
		}
    }
    /// <summary>
    /// Linear scan for the closest enemy that is alive, in the battle area, not flagged by
    /// m_iFlagSkillIgnor and not already hit; returns null if none qualifies. The starting distance
    /// of 1e8 only caps the search.
    /// </summary>
    RoleLogic FindNearestEnemy()
    {
        float fEuclideanDistance = 100000000;
        List<RoleLogic> _leftCircleRoles = m_Role.GetEnemyRoles(false, false, false, false);
        int needTargetIndex = -1;
        for (int i = 0; i < _leftCircleRoles.Count; i++)
        {
            float fTmp = Vector3.Distance(m_Role.footMan.transform.position, _leftCircleRoles[i].footMan.transform.position);
            if (fTmp < fEuclideanDistance)
            {
                if (_hitBattleIDList.Contains(_leftCircleRoles[i].m_iBattleID))
                {
                    continue;
                }
                else if (_leftCircleRoles[i].IsRoleDead() || !_leftCircleRoles[i].m_bIsInBattleArea
                    || _leftCircleRoles[i].m_iFlagSkillIgnor>0)
                {//在无敌状态下无需进攻

                    continue;
                }


                fEuclideanDistance = fTmp;
                needTargetIndex = i;
            }
        }
        if (needTargetIndex != -1)
        {
            return _leftCircleRoles[needTargetIndex];
        }
        return null;
    }
}
