/*
 * Places an area effect at a ground point. InitSkillEffect builds its skill effects and loads its
 * art once, start arms it for a caster and position, and DoUpdate ticks it until closeBuff marks
 * it unused. A negative sustainTime_od makes it a one-off trap that fires on the first qualifying
 * role or closes on timeout. Otherwise it applies every effect to all roles in range once per
 * dotTime_od until its lifetime ends. Unused instances stay in TerrainBufferMgr's list, which
 * reuses them for the same id and clears updateFlag before each frame's updates.
 */
using UnityEngine;
using System.Collections.Generic;

public class TerrainBuff
{
    public Vector3 mPosition = Vector3.zero;
	public Quaternion mRotation = Quaternion.identity;
    private float lifeAge; // 陷阱存活时间
    private float dotAge;  // 陷阱下次生效时间
    public bool m_bIsUsed = false;
    public List<SkillEffect> mEffectList = new List<SkillEffect>( 0 );
    public TerrainBuffRunData mTerrainBuffRunData = null;
    public terrainBufferArtSetting mTerrainBuffArtSetting = null;
    public bool mOpenTestRoleWalk = false;
    public RoleLogic _createRole = null;

    Fx _terrainBuffFx = null;
    /// <summary>
    /// Only the one-off update calls it, and it is cleared after the call, so it runs at most once
    /// per start.
    /// </summary>
    private System.Action<GameObject> OnFinished = null;
    private GameObject OnFinishedObject = null;

    /// <summary>
    /// An update sets it and TerrainBufferMgr clears it each frame, so the update body runs at most
    /// once between clears.
    /// </summary>
    public bool updateFlag;

    public bool m_bRemoveFlag = false;  // 为killskillbuff 专门准备的

    public delegate bool funcRtJudgment( RoleLogic roleLg );

    private funcRtJudgment rtJudgeFunc;
    private List<RoleLogic> lgList = new List<RoleLogic>( 0 );

    /// <summary>
    /// When false, both updates skip roles that report isRealBuild.
    /// </summary>
    public bool ignoreRealBuildCheck;

    /// <summary>
    /// Extends a timed buff's lifetime past sustainTime_od. start resets it to 0.
    /// </summary>
    public float lifeAddTime;

    /// <summary>
    /// Builds one SkillEffect per entry of effectIdList_od. The art setting is loaded from
    /// Resources under terrainBuffFxSetting/ with artEffect_od appended. A missing asset leaves it
    /// null, and every later use checks for that.
    /// </summary>
    public void InitSkillEffect( TerrainBuffRunData runData, SkillBase skill )
    {
        mTerrainBuffRunData = runData;
        for( int i = 0; i < mTerrainBuffRunData.effectIdList_od.Count; i++ )
        {
            SkillEffectRunData effRunData = mTerrainBuffRunData.effectIdList_od[i];
            SkillEffect _effect = new SkillEffect();
            _effect.Init( effRunData, skill );
            mEffectList.Add( _effect );
        }

        mTerrainBuffArtSetting = (terrainBufferArtSetting)Resources.Load( "terrainBuffFxSetting/" + mTerrainBuffRunData.artEffect_od, typeof( terrainBufferArtSetting ) );
    }

    public void destroySelf()
    {
        closeBuff();
        mTerrainBuffArtSetting = null;
        mTerrainBuffRunData = null;
        mEffectList.Clear();
    }

    public void start(RoleLogic roleLg, SkillBase skill, Vector3 pos, Quaternion rot, System.Action<GameObject> _OnFinished, GameObject _OnFinishedObject)
    {
        m_bIsUsed = true;
        mPosition = pos;
		mRotation = rot;
        // dotAge starts at a full interval, so a timed buff first applies its effects one
        // dotTime_od after start. lifeAge counts up for timed buffs and down for one-off buffs.
        dotAge = mTerrainBuffRunData.dotTime_od;
        lifeAddTime = 0f;
        lifeAge = 0f;
        OnFinished = _OnFinished;
        OnFinishedObject = _OnFinishedObject;
        
        _createRole = roleLg;
        // The height is snapped to the ground and stored back into mPosition.
        pos.y = MovableEntity.getFootManBestHigh2(pos);
        mPosition = pos;

		for (int i = 0; i < mEffectList.Count; i++)
		{
		    SkillEffect effect = mEffectList[i];
		    effect.mRole = roleLg;
		    effect.mSkill = skill;

		    // An effect that is not yet available is switched on when the creator has a strengthen
		    // skill holding an OpenClose effect whose effectDoBuffID_od equals this effect's id.
		    if (!mEffectList[i].IsAvailable)
		    {
		        for (int j = 0; j < _createRole.mStrengthenSkillList.Count; j++)
		        {
		            for (int k = 0; k < _createRole.mStrengthenSkillList[j].mAllSkillEffectList.Count; k++)
		            {
		                if (_createRole.mStrengthenSkillList[j].mAllSkillEffectList[k].FunctionType ==
		                    EffectFunctionType.OpenClose
		                    && mEffectList[i].mSkillEffectRunData.id_od ==
		                    _createRole.mStrengthenSkillList[j].mAllSkillEffectList[k].mSkillEffectRunData.effectDoBuffID_od)
		                {
		                    mEffectList[i].IsAvailable = true;
		                }
		            }
		        }
		    }
		}  

        _terrainBuffFx = null;
        if (mTerrainBuffArtSetting && mTerrainBuffArtSetting.terrainFx)
        {
            _terrainBuffFx = Fx.CreateFxAndPlay(mTerrainBuffArtSetting.terrainFx.name,
                                                       null,
                                                       mPosition,
                                                       Vector3.one,
                                                       Quaternion.identity, true);
        }

        // Area type 2 selects the rectangle test. Every other value selects the circle test, with
        // rangeParam_od[0] as the radius.
        switch (mTerrainBuffRunData.areaType_od)
        {
            case 2:
                rtJudgeFunc = isInRect;
                break;
            default:
                rtJudgeFunc = isInCycle;
                break;
        }
    }

    public void DoUpdate(bool realUpdate)
    {
        // A negative sustain time selects the one-off trap update. Zero or positive selects the
        // timed update.
        if (mTerrainBuffRunData.sustainTime_od < 0.0f)
        {
            UpdateOneOff();
        }
        else
        {
            UpdateNormal(realUpdate);
        }
    }

    /// <summary>
    /// ORs together each effect's relevance check, so one matching effect is enough. A role that
    /// tests false yields false.
    /// </summary>
    public bool goSkillConfirmEffectRelative(RoleLogic effLg)
    {
        if (!effLg)
        {
            return false;
        }
        bool isConfirm = false;
        for (int i = 0; i < mEffectList.Count; i++)
        {
            SkillEffect effect = mEffectList[i];
            isConfirm |= effect.confirmEffectRelative(effLg);
        }
        return isConfirm;
    }
    /// <summary>
    /// Leaves the buff in the manager's list as unused, so CreateTerrainBuff can reuse it. It also
    /// clears the removal flag, so the reused buff starts unflagged.
    /// </summary>
    public void closeBuff()
    {
        m_bIsUsed = false;
        m_bRemoveFlag = false;
        if (_terrainBuffFx != null)
        {
            _terrainBuffFx.BeginClose();
            _terrainBuffFx = null;
        }
    }

    private bool isInCycle(RoleLogic roleLg)
    {
        return SkillBase.isInCycle(roleLg, mPosition, mTerrainBuffRunData.rangeParam_od[0]);
    }
    private bool isInRect(RoleLogic roleLg)
    {
        return false;
    }

    // 用这个代替矩形和圆形检测
    public bool isCycleAndRectHit(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, Vector3 cycPos, float r)
    {
        Vector3 s0 = p0 - p1;
        Vector3 s1 = p0 - p2;
        Vector3 s0n = s0.normalized * r;
        Vector3 p_sp1 = cycPos - s0n;
        s0n = s0n + cycPos;
        Vector3 s1n = s1.normalized * r;
        Vector3 p_sp2 = cycPos - s1n;
        s1n = s1n + cycPos;
        Vector3 p0ToCyc = p0 - cycPos;
        Vector3 p1ToCyc = p1 - cycPos;
        Vector3 p2ToCyc = p2 - cycPos;
        Vector3 p3ToCyc = p3 - cycPos;
        float s0l = s0.magnitude * 0.5f;
        float s1l = s1.magnitude * 0.5f;
        Vector3 cen = p1 + s0.normalized * s0l + (p1 + s1.normalized * s1l);
        s0n = s0n - cen;
        p_sp1 = p_sp1 - cen;
        s1n = s1n - cen;
        p_sp2 = p_sp2 - cen;
        if (r > p0ToCyc.magnitude && r > p1ToCyc.magnitude && r > p2ToCyc.magnitude &&
            r > p3ToCyc.magnitude && s0l > s0n.magnitude && s0l > p_sp1.magnitude && s1l > s1n.magnitude && s1l > p_sp2.magnitude)
        {
            return false;
        }
        return true;
    }
    private void Destroy()
    {
        destroySelf();
    }

    /// <summary>
    /// Sorts role ids in ascending order, so the scans below visit roles in the same order whatever
    /// the dictionary's enumeration order.
    /// </summary>
    public int SortKeyRoleByInstId(int a, int b)
    {
        return a.CompareTo(b);
    }
    
    private void UpdateNormal(bool realUpdate)
    {
        if (!m_bIsUsed)
        {
            return;
        }
        if (updateFlag)
        {
            return;
        }
        updateFlag = true;
        // Each call advances by one deltaTime, however many frames have passed since this buff's
        // last update.
        lifeAge += GameDriver.Instance.deltaTime;
        dotAge -= GameDriver.Instance.deltaTime;
        // 收到消息的时候不更新。
        if (realUpdate == false)
        {
            return;
        }
        // A removal request is honoured only here, on the next tick after RemoveBuffer. It takes
        // the buff out of the manager list instead of applying effects.
        if (dotAge <= 0)
        {
            // 帧过了 之后移除
            if (m_bRemoveFlag)
            {
                closeBuff();
                TerrainBufferMgr.Instance.mTerrainBuffList.Remove(this);
                return;
            }
            // 表现
            if (mTerrainBuffArtSetting && mTerrainBuffArtSetting.terrainCycleFx)
            {
                Fx.CreateFxAndPlay(mTerrainBuffArtSetting.terrainCycleFx.name,
                                   null,
                                   mPosition,
                                   Vector3.one,
                                   mRotation, false);
            }
            bool hitRole;
            List<ZoneObject> zoneRBObjList = ZoneManager.Instance.zoneRBObjList;
            lgList.Clear();
            // Roles are kept if they are alive, not a real build (unless that check is ignored),
            // inside the area and relevant to some effect. Every effect is then activated on each
            // kept role.
            List<int> roleIdList = new List<int>(GameWorld.Instance.Roles.Keys);
            roleIdList.Sort(SortKeyRoleByInstId);
            for (int i = 0; i < roleIdList.Count; ++i)
            {
                RoleLogic temLg = (RoleLogic)GameWorld.Instance.Roles[roleIdList[i]];
                if (!temLg)
                {
                    continue;
                }
                if (temLg.IsRoleDead())
                {
                    continue;
                }
                if (temLg.isRealBuild() && !ignoreRealBuildCheck)
                {
                    continue;
                }
                if (rtJudgeFunc(temLg) && goSkillConfirmEffectRelative(temLg))
                {
                    lgList.Add(temLg);
                }
            }
            for (int i1 = 0; i1 < lgList.Count; i1++)
            {
                RoleLogic chr = lgList[i1];
                if (chr != null)
                {
                    hitRole = false;
                    {
                        int effectListCount = mEffectList.Count;
                        for (int i = 0; i < effectListCount; i++)
                        {
                            SkillEffect effect = mEffectList[i];
                            hitRole |= effect.Activate(chr);
                        }
                    }
                    // The hit effect plays only when at least one effect's Activate returned true
                    // for this role.
                    if (hitRole && mTerrainBuffArtSetting && mTerrainBuffArtSetting.hitRoleFx)
                    {
                        chr.PlayFx(chr, mTerrainBuffArtSetting.hitRoleFx.name, 1,Coordinate.Local,false);
                    }
                }
            }
            // Realigns the next tick to a multiple of dotTime_od, so frame jitter does not pile
            // up. For example, dotTime_od 1.0 and lifeAge 2.3 give remainder 0.3 and dotAge 0.7,
            // so the next tick lands at lifeAge 3.0.
            float remainder = lifeAge % mTerrainBuffRunData.dotTime_od;
            dotAge = (mTerrainBuffRunData.dotTime_od - remainder);
        }
        // A timed buff ends once lifeAge reaches sustainTime_od plus lifeAddTime. closeBuff leaves
        // it in the manager list.
        if (lifeAge >= mTerrainBuffRunData.sustainTime_od + lifeAddTime)
        {
            closeBuff();
        }
    }

    private void UpdateOneOff()
    {
        if( !m_bIsUsed )
        {
            return;
        }
        if (updateFlag)
        {
            return;
        }
        updateFlag = true;
        // lifeAge runs down from 0, and the negative sustainTime_od is the timeout. For example,
        // sustainTime_od -5 closes the trap after 5 seconds of deltaTime, after OnFinished has
        // been called.
        lifeAge -= GameDriver.Instance.deltaTime;
        if ( lifeAge <= mTerrainBuffRunData.sustainTime_od )
        {
            if (OnFinished != null)
            {
                OnFinished(OnFinishedObject);
                OnFinished = null;
                OnFinishedObject = null;
            }
            closeBuff();
            TerrainBufferMgr.Instance.mTerrainBuffList.Remove( this );
            return;
        }

        lgList.Clear();
        List<int> roleIdList = new List<int>(GameWorld.Instance.Roles.Keys);
        roleIdList.Sort(SortKeyRoleByInstId);
         for (int i = 0; i < roleIdList.Count; ++i)
        {
            RoleLogic temLg = (RoleLogic)GameWorld.Instance.Roles[roleIdList[i]];
            if (!temLg)
            {
                continue;
            }
            if (temLg.IsRoleDead())
            {
                continue;
            }
            if (temLg.isRealBuild() && !ignoreRealBuildCheck)
            {
                continue;
            }
            if (rtJudgeFunc(temLg))
            {
                // This applies only with mOpenTestRoleWalk set. A role standing still still passes
                // when its move effect is anything other than sse_none or userFree.
                if (mOpenTestRoleWalk && !temLg.IsRoleWalking() && (temLg.mMoveEffect == MoveEffect.sse_none ||
                    temLg.mMoveEffect == MoveEffect.userFree))// 不是移动状态的角色 不会触发
                {
                    continue;
                }
                if (goSkillConfirmEffectRelative(temLg))
                {
                    lgList.Add(temLg);
                }
            }
        }
        if (lgList.Count == 0)
        {
            return;
        }
        // Only the first collected role, which has the lowest id after sorting, triggers the trap.
        // The buff closes before its effects activate, and the manager drops the unused one-off
        // buff after this update.
        RoleLogic role = lgList[0];
        if (role != null)
        {
            if (OnFinished != null)
            {
                OnFinished(OnFinishedObject);
                OnFinished = null;
                OnFinishedObject = null;
            }
            closeBuff();
            {
                for (int i = 0, iMax = mEffectList.Count; i < iMax; i++)
                {
                    SkillEffect effect = mEffectList[i];
                    effect.Activate(role);
                }
            }
            if( mTerrainBuffArtSetting && mTerrainBuffArtSetting.hitRoleFx )
            {
                role.PlayFx(role, mTerrainBuffArtSetting.hitRoleFx.name, 1,Coordinate.Local,false);
            }
        }
    }
}
