/*
 * A pooled projectile that flies from its owner toward a target role or a fixed point, optionally
 * on a rising-then-falling arc, and reports results through two callbacks. active resets
 * per-flight state and places the object at the owner's mount point. DoUpdate then steps
 * everyTimesPos toward getTargetPos, or back toward getMePos on a return flight, and calls
 * checkColliderNotify, which scans living roles whenever a check callback is set. deactive starts
 * a closing phase in which DoUpdate waits for particles to die, for at most two seconds, before
 * clearing m_bIsUsed so the pool can reuse the object.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;

public class Ammo
{
	/// <summary>
	/// Called with isPlayFx true when the flight reaches its end or the timer expires.
	/// </summary>
	public delegate void notifyAmmoHitMeHandle(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx);
	public notifyAmmoHitMeHandle funcHandleOverHit;
	
	/// <summary>
	/// Returning false consumes the ammo: it is deactivated and the scan stops. It is also called
	/// with a null hitWho to report a flight that ended without a hit.
	/// </summary>
	public delegate bool notifyAmmoHitMeHandle2(Ammo hitAmmo, RoleLogic hitWho, RoleLogic whoHitMe);
	public notifyAmmoHitMeHandle2 funcHandleCheckHit;


	public GameObject mAmmoObject;
	public Transform stripTs;
	public WeaponTrail stripLg;
	public SkillBase mSkill;
	
	public RoleLogic mTargetRole;//箭弹目标
	public RoleLogic mOwnerRole;   //箭弹拥有着

	/// <summary>
	/// Pool key that AmmoManager matches when reusing an idle ammo.
	/// </summary>
	public string ammoName = "emptyAmmo";

	public string hitFx = string.Empty;

	public List<string> hitFxRepList = new List<string>(0);
	
	/// <summary>
	/// Radius for isInCycle when the ammo object has no Collider; active resets it to 1.
	/// </summary>
	public float checkHitRange = 1f;
	public float speed = 1f;
	/// <summary>
	/// Unscaled trail height, captured when the trail is first found, so that repeated activations
	/// never compound the scale. Example: 0.2 on an owner scaled 1.5 gives a trail height of 0.3.
	/// </summary>
	private float stripWidth = 0.2f;

	public Vector3 startPos = new Vector3(0,0,0);
	public Vector3 lastPos = new Vector3(0,0,0);
	/// <summary>
	/// Position after the last step, including the arc height, which DoUpdate subtracts again.
	/// </summary>
	public Vector3 everyTimesPos = new Vector3(0,0,0);
	public Vector3 axisDirStartPos = new Vector3(0,0,0);
	
	public bool m_bIsUsed = false;
	public bool m_bIsClosing = false;
	/// <summary>
	/// GameDriver time when deactive began closing; DoUpdate forces the finish two seconds later.
	/// </summary>
	private float _fCloseBeginTime = 0;
	
	public bool isNoTarget;
	public bool avgSpeed;

	public bool upArcArrow;
	public bool isTimer;
	public bool isTimerCheckColl;
	public bool noPullInGround;
	public bool axisDirOpen;
	public bool fixDir;
	
	/// <summary>
	/// Counts down only while isTimer is set. Values at or below -10000 are never decremented and
	/// never count as expired.
	/// </summary>
	public float overTimerAge = 0f;
	/// <summary>
	/// Once this reaches 0 and isTimerCheckColl is set, collisions are checked every frame while
	/// the timer runs.
	/// </summary>
	public float overCollTimerAge = 0f;
	public float arcFlyHeightSpeed = 0;
	/// <summary>
	/// When above 0.1, replaces the y of every target position.
	/// </summary>
	public float arcAbsHeightModify = -1f;
	public float accspeed = 0;
	public float axisDirAngle = 0;
	private bool curReturnAmmo = false;
	private bool useApplyManHigh = false;
	private bool normalArrive = false;
	public bool overArrive = false;

	/// <summary>
	/// While this is true, deactive does nothing. At arrival its value moves to curReturnAmmo,
	/// which sends the ammo back to its owner.
	/// </summary>
	private bool returnAmmo = true;


	public DamageInfo damageInfo;
	
	public RolePropSet extraProp;
	
	public int userData;
	public int mInstID;
	
	private float arcHeightAge = 0;
	/// <summary>
	/// Current height above the straight ground track between the endpoints.
	/// </summary>
	private float arcHeight = 0;

	public void OnDestroy()
	{
		// Runs before the references are dropped, because deactive reads mAmmoObject and the
		// trail.
		deactive();
		mAmmoObject = null;
		stripTs = null;
		stripLg = null;
		mTargetRole = null;
		mOwnerRole = null;
	}
	
	private ParticleSystem _rootParticle;
    private ParticleSystem[] _particleArray;
	/// <summary>
	/// 是否该对象为返回id
	/// </summary>
	/// <returns></returns>
	public bool isExistReturnAmmo()
	{		
		return returnAmmo;
	}
	
	/// <summary>
	/// With resTarget false, freezes the target's current point so the return flight no longer
	/// follows that role.
	/// </summary>
	public void activeReturnAmmo(bool resTarget)
	{
		if(!resTarget)
		{
			if(mTargetRole)
				targetHaveDead();
		}
		returnAmmo = true;
	}

	/// <summary>
	/// When turned on, locks startPos.y and lastPos.y to the ammo's current height; getTargetPos
	/// and getMePos then update only x and z.
	/// </summary>
	public void setAvgApplyManHigh(bool open)
	{
		useApplyManHigh = open;
		if(useApplyManHigh )
		{
			lastPos.y = mAmmoObject.transform.position.y;
			startPos.y = mAmmoObject.transform.position.y;
		}
	}
	/// <summary>
	/// Callers must set mTargetRole, mOwnerRole, isNoTarget and, for ammo without a target,
	/// startPos and lastPos before calling this. It does nothing if the object or the owner is
	/// missing.
	/// </summary>
	public void active(string fxHitName, float ammoSpeed, float height, DamageInfo di, notifyAmmoHitMeHandle funcNAHitMe)
	{
		if(mAmmoObject == null || mOwnerRole == null)
		{
			return ;
		}		
		GameObject  mountProber = mOwnerRole.GetMountPoint((int)HUMAN_MSG_DEFINE.ID_MOUNT_POINT_RH);
		Transform  srcTrans = mountProber != null ? mountProber.transform : null;
		if(!isNoTarget)
		{
			if(srcTrans != null)
			{
				mAmmoObject.transform.position = srcTrans.position;
			}
			else
			{
				mAmmoObject.transform.position = mOwnerRole.GetMountPoint((int)HUMAN_MSG_DEFINE.ID_MOUNT_POINT_CHEST).transform.position;
			}
		}
		else
		{
			mAmmoObject.transform.position = startPos;
		}
		
        Vector3 dir = (mTargetRole != null ?getTargetPos() : lastPos) - mAmmoObject.transform.position;
		// Only the horizontal direction sets the initial facing; a target almost on top of the
		// ammo falls back to Vector3.forward.
		dir.y = 0f;
        mAmmoObject.transform.forward = dir.sqrMagnitude > 0.001f ? dir.normalized : Vector3.forward;
		damageInfo = di;
		speed = ammoSpeed;
		arcFlyHeightSpeed = height;
		hitFx = fxHitName;
		
		accspeed = 0f;
		
		funcHandleOverHit = funcNAHitMe;
		funcHandleCheckHit = null;

		checkHitRange = 1f;
		
		arcHeight = 0;
		arcHeightAge = 0;
		
		fixDir = false;
		
		axisDirOpen = false;
		axisDirAngle = 0f;
		axisDirStartPos = Vector3.zero;
		
		// Any return behaviour must be enabled after active through activeReturnAmmo, because this
		// line clears it.
		returnAmmo = false;
		curReturnAmmo = false;
		avgSpeed = false;
		normalArrive = false;
		isTimer= false;
		isTimerCheckColl = false;
		overArrive = false;
		
		// Recaptured after positioning; the arc's flight time is measured from here.
		startPos = mAmmoObject.transform.position;
		m_bIsUsed = true;
		mAmmoObject.SetActive(true);
        // When there is no root ParticleSystem, deactive hides the object at once instead of
        // waiting on particles.
        _rootParticle = mAmmoObject.GetComponent<ParticleSystem>();
        _particleArray = mAmmoObject.GetComponentsInChildren<ParticleSystem>();
		
		// The trail is looked up only once: first a child named "strip", then any WeaponTrail in
		// the children.
		if(stripLg == null)
		{
			stripTs = mAmmoObject.transform.Find("strip");
			if(!stripTs)
			{
				stripLg = mAmmoObject.transform.GetComponentInChildren<WeaponTrail>();
				if(stripLg)
				{
					stripTs = stripLg.transform;
				}
			}
			if(stripTs != null)
			{
				stripLg = stripTs.gameObject.GetComponent<WeaponTrail>();
				stripLg.SetTime(0.2f, 1f, 0); 
				stripLg.StartTrail(0.3f, 0.1f);
				stripWidth = stripLg.height;
			}
		}
		else
		{
			stripLg.SetTime(0.2f, 1f, 0); 
			stripLg.StartTrail(0.3f, 0.1f);
		}
		// Matches the owner's footMan scale and rescales the trail from its unscaled width.
		mAmmoObject.transform.localScale = mOwnerRole.footMan.transform.localScale;
		if(stripLg)
		{
			stripLg.height = stripWidth * mAmmoObject.transform.localScale.x;
		}
		everyTimesPos = mAmmoObject.transform.position;
	}
	public void deactive()
	{
		// While returnAmmo is set this stays a no-op, which lets an ammo arriving at its target
		// turn around instead of closing.
		if(returnAmmo)
		{
			return;
		}
		if(stripLg)
		{
			stripLg.SetTime(0f, 0f, 0f); 
		}
		
		m_bIsClosing = true;
		_fCloseBeginTime = GameDriver.Instance.time;
        ParticleSystem sys = mAmmoObject.GetComponent<ParticleSystem>();
        if (sys != null) sys.Stop();
		// Clears child systems whose names end with _X, while the root system only stops emitting.
		for(int index = 0;index < _particleArray.Length;index++)
		{
			//!!,箭矢消失用的特效,命名为xxx_X
			if(_particleArray[index].gameObject.name.EndsWith("_X"))
			    _particleArray[index].Clear();
		}
		if(mAmmoObject != null && _rootParticle == null)
            mAmmoObject.SetActive(false);
	}
	private Vector3 getTargetPos()
	{
		// Each call reads the target's chest mount into lastPos, so after targetHaveDead the ammo
		// still flies to the last seen point.
		if(mTargetRole == null)
		{
			return lastPos;
		}
		GameObject  mountProber = mTargetRole.GetMountPoint((int)HUMAN_MSG_DEFINE.ID_MOUNT_POINT_CHEST);
		GameObject obj = mountProber;
		if(obj != null)
		{
			if(useApplyManHigh)
			{
				Vector3 pos = obj.transform.position;
				lastPos.x = pos.x;
				lastPos.z = pos.z;
			}
			else
			{
				lastPos = obj.transform.position;
			}
		}
		// Example: arcAbsHeightModify 2.5 fixes the aim height at 2.5 whatever the target's
		// height.
		if(arcAbsHeightModify>0.1f)
		{
			lastPos.y = arcAbsHeightModify;
		}
		return lastPos;
	}
	
	/// <summary>
	/// Mirrors getTargetPos for the owner and caches the point in startPos; the return flight uses
	/// it.
	/// </summary>
	private Vector3 getMePos()
	{
		if(mOwnerRole == null)
		{
			return startPos;
		}
		if(useApplyManHigh)
		{
			Vector3 pos = mOwnerRole.GetMountPoint((int)HUMAN_MSG_DEFINE.ID_MOUNT_POINT_CHEST).transform.position;
			startPos.x = pos.x;
			startPos.z = pos.z;
		}
		else
		{
			startPos = mOwnerRole.GetMountPoint((int)HUMAN_MSG_DEFINE.ID_MOUNT_POINT_CHEST).transform.position;
		}
		return startPos;
	}

	public void targetHaveDead()
	{
		// The position must be read before the role is cleared, because getTargetPos falls back to
		// lastPos once the role is null.
		lastPos = getTargetPos();
		mTargetRole = null;
	}
	
	public void meHaveDead()
	{
		startPos = getMePos();
		mOwnerRole = null;
	}
	public void lateUpdate(float time, float dt)
	{
		if(stripLg != null)
		{
			stripLg.Itterate(time);
			stripLg.UpdateTrail(time, dt);
		}
	}
	
	/// <summary>
	/// Without funcHandleCheckHit this only passes isOver back. Otherwise it scans roles in key
	/// order, skipping dead ones and the owner. It uses a circle of checkHitRange when the ammo has
	/// no Collider, or compares BoxCollider bounds when it has one. The result is true when the
	/// flight is over or a hit consumed the ammo.
	/// </summary>
	private bool checkColliderNotify(bool isOver, bool isTimerOver)
	{
		if(funcHandleCheckHit != null)
		{
			bool alreadyHit = false;
			if(!mAmmoObject.GetComponent<Collider>())
			{
				ZoneObject zone = null;
				foreach (KeyValuePair<int, RoleLogic> index in GameWorld.Instance.Roles.OrderByKey())
				{
					zone = index.Value.MyZoneObject;
					RoleLogic roleScc = zone.mRole as RoleLogic;
					if (roleScc.IsRoleDead() || roleScc == mOwnerRole)
						continue;

					if(SkillBase.isInCycle(roleScc, mAmmoObject.transform.position, checkHitRange))
					{
						if(!funcHandleCheckHit(this, roleScc, mOwnerRole))
						{
							alreadyHit = true;
							deactive();							
							break;
						}
						else
						{
							if(roleScc.mRecycleFlag)
								continue;
						}
					}
				}
			}
			else
			{
				BoxCollider ammoBox = mAmmoObject.GetComponent<Collider>() as BoxCollider;
				ZoneObject zone = null;
				foreach (KeyValuePair<int, RoleLogic> index in GameWorld.Instance.Roles.OrderByKey())
				{
                    zone = index.Value.MyZoneObject;
					RoleLogic roleScc = zone.mRole as RoleLogic;
					if (roleScc.IsRoleDead() || roleScc == mOwnerRole)
						continue;

					BoxCollider roleBox = zone.Collider.GetComponent<Collider>() as BoxCollider;
					if(roleBox.bounds.Intersects(ammoBox.bounds))
					{
						if(!funcHandleCheckHit(this, roleScc, mOwnerRole))
						{
							alreadyHit = true;
							deactive();
							break;
						}
						else
						{
							if(roleScc.mRecycleFlag)
								continue;
						}
					}
				}
			}
			// A timer that ran out without a hit reports a miss with a null hitWho.
			if(isTimerOver && !alreadyHit)
			{
				funcHandleCheckHit(this, null, mOwnerRole);				
				deactive();
				return true;
			}
			// Same rule as DoUpdate's arrival: ammo without a timer, or with an expired one,
			// reports a miss at the end, while a running timer keeps it alive.
			if(!isTimer || (isTimer && overTimerAge <0 && overTimerAge > -10000))
			{
				if(isOver && !alreadyHit)
				{
					funcHandleCheckHit(this, null, mOwnerRole);
					deactive();
				}
			}
			return isOver || alreadyHit;
		}
		return isOver;
	}
	
	public void DoUpdate(float dt)
	{
		if(mAmmoObject == null || !m_bIsUsed)
			return;
		
		// Closing ends when every particle in _particleArray has died, or after two seconds of
		// GameDriver time.
		if(m_bIsClosing)
		{ 
			if(_rootParticle == null || _particleArray == null)
			{
				m_bIsUsed = false;
				m_bIsClosing = false;
				mAmmoObject.SetActive(false);
			}
			else
			{
	            int nPartCount = 0;
				for (int index = 0; index < _particleArray.Length; ++index)
				{
				    nPartCount += _particleArray[index].particleCount;
				}
	
				if (nPartCount <= 0)
				{
					m_bIsUsed = false;
					m_bIsClosing = false;
	                mAmmoObject.SetActive(false);
				}
			}
	        if (GameDriver.Instance.time - _fCloseBeginTime > 2.0f)
	        {
	            m_bIsUsed = false;
	            m_bIsClosing = false;
	            mAmmoObject.SetActive(false);
	        }   
			return;
		}
		bool timerOk = false;
		if(isTimer)
		{
			overCollTimerAge -= dt;
			if(overTimerAge <= -10000)
			{
				
			}
			else
			{
				overTimerAge -= dt;
			}
			// Example: overTimerAge 0.5 with dt 0.2 goes 0.3, 0.1, -0.1 and expires on the third
			// frame.
			if(overTimerAge < 0 && overTimerAge > -10000)
			{
				
				timerOk = true;
				if(funcHandleOverHit != null)
				{
					funcHandleOverHit(this, mOwnerRole, true);
				}
				deactive();
				checkColliderNotify(true, timerOk);
				return ;
			}
			else
			{
				if(isTimerCheckColl && overCollTimerAge <= 0)
				{
					checkColliderNotify(false, false);	
				}
			}
		}
		// After arriving, the ammo stays parked unless it is on a return flight.
		if(overArrive && !curReturnAmmo)
			return ;
		Vector3 targetPos = !curReturnAmmo? getTargetPos():getMePos();
		Vector3 curPos = everyTimesPos;
		// Removes the arc height so that stepping follows the ground track between the endpoints.
		curPos.y -= arcHeight;
		
		Vector3 forwardVec = targetPos-curPos;
		
		// Step length is (speed + accspeed) × dt, and accspeed is ignored on arcs. Example: speed
		// 10, accspeed 2, dt 0.1 moves 1.2 units.
		Vector3 newPos = curPos + forwardVec.normalized * ((speed+(arcFlyHeightSpeed > 0 ? 0:accspeed))*dt);

		Vector3 newForwardVec = targetPos -  newPos;
		// If the step landed exactly on the target, the previous direction is reused so the facing
		// stays valid.
		newForwardVec = (newForwardVec.sqrMagnitude>0.0001f)? newForwardVec:-forwardVec;
		if(avgSpeed)
		{
			accspeed = 0;
		}
		else
		{
			// Without avgSpeed, the speed grows by speed × dt every frame.
			accspeed += speed * dt;
		}
		bool curCheckHit = false;


		// A turn of more than 89 degrees means the step passed the target, so it counts as
		// arrival.
		if(Vector3.Angle(forwardVec, newForwardVec) > 89)
		{
			normalArrive  = true;
		}


		//缓慢上升的速度
		if(arcFlyHeightSpeed > 0)
		{//计算弧线弹道上升
			// Height follows a parabola that starts at upward speed arcFlyHeightSpeed and returns
			// to 0 after T = distance / speed, since sAcc = -2v / T. Example: distance 20 and
			// speed 10 give T 2; with v 3 the height is 3t - 1.5t², peaking at 1.5 and reaching 0
			// at t 2. Its age advances by GameDriver deltaTime, not by dt.
			Vector3 tempV3 = targetPos-startPos;
			float allFlyTime = tempV3.magnitude / speed;
			arcHeightAge += GameDriver.Instance.deltaTime;
			float sAcc = allFlyTime>0.0001f? 2*(-arcFlyHeightSpeed*allFlyTime) / (allFlyTime*allFlyTime) : 0f;

			float nowHeight = arcFlyHeightSpeed * arcHeightAge + 0.5f * sAcc * arcHeightAge * arcHeightAge;
			float heightDiff = arcHeight;
			arcHeight = Mathf.Max(0, nowHeight);

			// Adds back the old and new heights so the facing includes the vertical motion.
			curPos.y += heightDiff;
			newPos.y += arcHeight;
			if(normalArrive)
			{
				newPos = curPos = targetPos;
				curPos.y += heightDiff;
				newPos.y += arcHeight;
			}
			newForwardVec = newPos - curPos;
		}
		if(newForwardVec.magnitude < 0.01f || normalArrive)
		{
			// Arrival completes only once the arc has come back down to 0.
			if(arcHeight <= 0 )
			{
                bool noWriteHighZero = true;
                // A timer that is still running suppresses the arrival callback and deactive, so
                // the ammo waits at the target until the timer expires.
                if(!isTimer || (isTimer && overTimerAge <0 && overTimerAge > -10000))
				{
					noWriteHighZero = false;
				}
                if(!noPullInGround)
                {
                    newPos.y = targetPos.y = 10;
                }
                if(!noWriteHighZero)
                {
                    if (!isNoTarget)
                    {
                        // With a target, the callback fires only while the target role is still
                        // set, and AmmoManager.zhonglejianCount is incremented.
                        if (mTargetRole != null && funcHandleOverHit != null)
                        {
                            funcHandleOverHit(this, mOwnerRole, true);
                            AmmoManager.zhonglejianCount++;
                        }
                    }
                    else
                    {
                        if (funcHandleOverHit != null)
                        {
                            funcHandleOverHit(this, mOwnerRole, true);
                        }
                    }
                }
				everyTimesPos = mAmmoObject.transform.position = targetPos;
				
				if(!fixDir)
				{
				    mAmmoObject.transform.forward = newForwardVec.sqrMagnitude > 0.0001f ? newForwardVec.normalized : Vector3.forward;
					if(axisDirOpen)
					{
						Vector3 axisDir = getTargetPos() - axisDirStartPos;
						
						Quaternion quatAdd = Quaternion.AngleAxis(axisDirAngle, axisDir.normalized);
						Vector3 diffTooTarget = mAmmoObject.transform.position - axisDirStartPos;
						diffTooTarget = quatAdd * diffTooTarget;	
						mAmmoObject.transform.position = diffTooTarget + axisDirStartPos;
					}
				}
				
				curCheckHit = true;
                // On an outbound arrival with returnAmmo still set, this call is ignored.
                if(!noWriteHighZero)
				    deactive();
			}
		}
		if(!curCheckHit)
		{
			everyTimesPos = mAmmoObject.transform.position = newPos;
			
			if(!fixDir)
			{
				if(newForwardVec.magnitude >= 0.01f)
					mAmmoObject.transform.forward = newForwardVec.normalized;
				
				// everyTimesPos was stored before this rotation, so the angular offset is applied
				// anew each frame and never accumulates.
				if(axisDirOpen)
				{
					Vector3 axisDir = getTargetPos() - axisDirStartPos;
								
					Quaternion quatAdd = Quaternion.AngleAxis(axisDirAngle, axisDir.normalized);
					Vector3 diffTooTarget = mAmmoObject.transform.position - axisDirStartPos;
					diffTooTarget = quatAdd * diffTooTarget;	
					mAmmoObject.transform.position = diffTooTarget + axisDirStartPos;
				}
			}
		}
		
		// Runs every frame, not only on arrival.
		curCheckHit = checkColliderNotify(curCheckHit, timerOk);			
		
		if(curCheckHit)
		{
			overArrive = true;
			// Moves the return flag so the next frame heads back to the owner, and clears it so
			// the return arrival can deactivate.
			curReturnAmmo = returnAmmo;
			returnAmmo = false;
			normalArrive = false;
		}
	}
	
	
}
