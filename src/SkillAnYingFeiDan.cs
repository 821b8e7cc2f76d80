/*
 * Fires a fan of shadow missiles whose count depends on the charge level. SkillBeginCast measures
 * the caster's zone box collider to build an arc of launch points behind and above it. It shuffles
 * those points and stores a flat unit direction toward the target point. SkillTriggered schedules
 * one missile per launch point at 0.1 s steps through vp_Timer. Each missile flies forward from
 * its point by range param 0, and hits are routed to AmmoHit2. SkillBreaked cancels pending timers
 * and resets the per-cast state, so SkillBeginCast must run again before the next trigger.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary> 暗影学者等技能 
/// 3场景：【暗影飞弹】
/// windup：
/// guide
/// shifang -> cast
/// </summary>
public class SkillAnYingFeiDan : SkillCommonShoot
{
    private int _iAmmoNum;
    private int _iHitCount;
    private List<GameObject> _ammoList = new List<GameObject>();
    private Vector3 _originPosition = Vector3.zero;
    private Vector3 _orgOrg = Vector3.zero;
    /// <summary>
    /// These are the per-cast launch points built in SkillBeginCast and read by the delayed missile
    /// callbacks.
    /// </summary>
    private List<Vector3> _endPositionList = new List<Vector3>(0);
    private List<vp_Timer.Handle> _delayHandleList = new List<vp_Timer.Handle>();
    /// <summary>
    /// Holds one missile count per charge level, indexed by ChargeNum - 1.
    /// </summary>
    private List<int> _listNumList = new List<int>(0);
    #region 技能生命周期处理

    protected override void Init(string justForOverride)
    {
        // Exactly three params are required; otherwise every charge level falls back to 4
        // missiles.
        if (this.mSkillRunData.tplData.customParam_od.Length != 3)
        {
            Debuger.LogError("暗影飞弹的个性化参数格式不正确!");
            this._listNumList.Add(4);
            this._listNumList.Add(4);
            this._listNumList.Add(4);
            return;
        }
    
        for (int i = 0; i < 3; i++)
        {
            this._listNumList.Add(int.Parse(this.mSkillRunData.tplData.customParam_od[i]));
        }
    }

    protected override void SkillBeginCast(string justForOverride)
    {
        base.SkillBeginCast(justForOverride);
        BoxCollider bc = m_Role.MyZoneObject.BoxCollider;
        Vector3 localOrg = new Vector3(0, bc.size.y * 2, -bc.size.z / 2);
        this._originPosition = this.m_Role.footMan.transform.TransformPoint(localOrg);
        localOrg = new Vector3(-bc.size.x / 2, bc.size.y, -bc.size.z / 2);
        Vector3 myLeft = this.m_Role.footMan.transform.TransformPoint(localOrg);
        localOrg = new Vector3(bc.size.x / 2, bc.size.y, -bc.size.z / 2);
        Vector3 myRight = this.m_Role.footMan.transform.TransformPoint(localOrg);
        // Lowering the center by 0.1 keeps the left and right vectors from being exactly opposite.
        // That gives Slerp a defined rotation, sweeping the points through the upward side between
        // them.
        Vector3 myCenter = (myLeft + myRight) * 0.5f;
        myCenter -= new Vector3(0, 0.1f, 0);
        Vector3 centerToL = myLeft - myCenter;
        Vector3 centerToR = myRight - myCenter;
        // ChargeNum is 1-based, so charge 2 reads the second configured count.
        this._iAmmoNum = this._listNumList[this.ChargeNum - 1];
        this._endPositionList.Clear();
        for (int i = 0; i < this._iAmmoNum; i++)
        {
            // With 4 missiles, t takes the values 0, 1/3, 2/3 and 1, giving evenly spaced points
            // from the left end to the right end of the arc.
            Vector3 temp = Vector3.Slerp(centerToL, centerToR, (float)i / (float)(this._iAmmoNum - 1));
            this._endPositionList.Add(temp + myCenter);
        }
        // The shuffle randomizes which arc point fires first under the 0.1 s stagger.
        this._endPositionList = this.randomList<Vector3>(this._endPositionList);
        // The direction is flattened to the horizontal plane and normalized, so every missile
        // travels the same ground distance toward the target side.
        this._orgOrg = this.SkillTargetPoint - this.m_Role.footMan.transform.position;
        this._orgOrg.y = 0;
        this._orgOrg.Normalize();

    }
    /// <summary>
    /// Empties the given list while building a shuffled copy.
    /// </summary>
    private List<T> randomList<T>(List<T> tempList)
    {
        List<T> newList = new List<T>();
        while (tempList.Count > 0)
        {
            // Each picked element is removed from the source, so every element appears exactly
            // once in the result.
            int index = GameWorld.Instance.Range(0, tempList.Count);
            newList.Add(tempList[index]);
            tempList.RemoveAt(index);
        }
        return newList;
    }
    protected override void SkillTriggered(string justForOverride)
    {

        for (int i = 0; i < _ammoList.Count; i++)
        {
            Destroy(_ammoList[i]);
        }
        _ammoList.Clear();
        List<float> rangeParam = this.mSkillRunData.skillEffectRangeParam_od[0][0];
        for (int i = 0; i < this._endPositionList.Count; i++)
        {
            this._delayHandleList.Add(new vp_Timer.Handle());
            // Missile i launches after i * 0.1 s; for 4 missiles that is 0, 0.1, 0.2 and 0.3 s.
            // The index goes in as the timer argument so each callback reads its own launch point,
            // and the handle is kept so SkillBreaked can cancel it.
            vp_Timer.In(i * .1f,
                (param) =>
                {
                    int temp = (int)param;
                    // The impact point is the launch point moved along the flat target direction
                    // by range param 0.
                    Vector3 hitPosition = this._endPositionList[temp] + this._orgOrg * rangeParam[0];
                    Ammo ammo = AmmoManager.Instance.CreateAmmo(
m_Role,
this._endPositionList[temp],
hitPosition,
                            shoot.name,
                            hitFx.name,
                            this.flySpeed,
                            flyHeight,
                            null);
                    ammo.checkHitRange = 0.05f;
                    ammo.funcHandleCheckHit = AmmoHit2;
                    ammo.noPullInGround = true;
                }


                , i,
                this._delayHandleList[i]);
        }
    }
    /// <summary>
    /// Returns true for a role it ignores: an ally, a dead role, the caster, a role outside the
    /// battle area, or one with the skill-ignore flag. It returns false when there is no role or
    /// after applying effects. How the returned bool is used is decided by Ammo.
    /// </summary>
    public bool AmmoHit2(Ammo hitAmmo, RoleLogic hitWho, RoleLogic whoHitMe)
    {
        if (hitWho == null)
        {
            return false;
        }
        if (hitWho.CheckTargetRelation(m_Role) != CampState.Alliance && !hitWho.IsRoleDead() && hitWho != m_Role)
        {
            if (!hitWho.m_bIsInBattleArea)
                return true;
            if (hitWho.m_iFlagSkillIgnor >= 1)
                return true;
            Fx.CreateFxAndPlay(hitFx.name, null, hitAmmo.mAmmoObject.transform.position, Vector3.one, Quaternion.identity, false);
            SkillTargetType lastTargetType = TargetType;
            // TargetType is switched to AllEnemy only for this call so ActivateEffects accepts the
            // hit role, then the previous value is restored.
            TargetType = SkillTargetType.AllEnemy;
            ActivateEffects(hitWho);
            TargetType = lastTargetType;
            return false;
        }
        return true;
    }
    public override void DoUpdate()
    {
        // Base updates run only while the scene AI exists and is in the FIGHT state.
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;

        base.DoUpdate();
    }

    protected override void SkillBreaked(string justForOverride)
    {
        for (int i = 0; i < _ammoList.Count; i++)
        {
            Destroy(_ammoList[i]);
        }
        for (int i = 0; i < this._delayHandleList.Count; i++)
        {
            // Only timers that are still active are cancelled; the ones that already fired are
            // just dropped when the list is cleared.
            if (this._delayHandleList[i].Active)
                this._delayHandleList[i].Cancel();
        }
        this._delayHandleList.Clear();
        _ammoList.Clear();
        _iHitCount = 0;

        _originPosition = Vector3.zero;
        _endPositionList.Clear();
        _iAmmoNum = 0;
        _ammoList.Clear();
        base.SkillBreaked(justForOverride);
    }

    protected override void SkillOver(string justForOverride)
    {
        base.SkillOver(justForOverride);
    }

    #endregion
}
