/*
 * Builds buffs for roles and ticks the buffs held in mBuffList, and every buff it builds shares
 * one BuffArtEffectMgr. The single instance is a component on the scene object named mainMap and
 * is reached through Instance. DoUpdate drops buffs flagged for destruction and ticks the rest by
 * type. A skill-effect deactivation event flags the buffs that effect spawned, so the next
 * DoUpdate removes them. Awake must run before any Add method, because each new buff copies the
 * art manager reference.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;

public class RoleBuffManager : MonoBehaviour 
{
    public List<RoleBuff> mBuffList = new List<RoleBuff> (0);
    public BuffArtEffectMgr mBuffArtEffectMgr;

    public bool mCloseUpdate = false;

    #region 指定场景里的物体为单件
    public static RoleBuffManager _instance = null;

    public static RoleBuffManager Instance
    {
        get
        {
            // When the cache is empty, the component is fetched from mainMap or added to it. If
            // mainMap is absent, null is returned and the next call searches again.
            if (_instance == null)
            {
                GameObject obj = GameObject.Find("mainMap");
                if (obj)
                {
                    RoleBuffManager mgr = obj.GetComponent<RoleBuffManager>();
                    if (mgr == null)
                    {
                        mgr = obj.AddComponent<RoleBuffManager>();
                    }
                    _instance = mgr;
                }
            }
            return _instance;
        }
 
    }
    #endregion

    /// <summary>
    /// Returns null for a dead target. Both the total value and the shield value start from
    /// damageInfo.mValue, converted to float, before InitShieldBuff runs.
    /// </summary>
    public RoleBuff AddShieldBuff(RoleLogic roleLg, RoleLogic whoBuffMe, float effTime, DamageInfo damageInfo, BuffRunData bdTemp, SkillEffect effect)
    {
        if (roleLg.IsRoleDead())
        {
            return null;
        }
        RoleBuff newBuff = new RoleBuff();
        newBuff.m_fLifeTime = effTime;
        newBuff.m_fTotalValue = (float)damageInfo.mValue;
        newBuff.mDamageInfo = damageInfo;
        newBuff.mBuffArtEffectMgr = this.mBuffArtEffectMgr;
        newBuff.m_fShieldValueAge = (float)damageInfo.mValue;
        int effectFlag = newBuff.InitShieldBuff(roleLg, whoBuffMe, bdTemp, effect);
        return newBuff;
    }

    /// <summary>
    /// Same setup as AddShieldBuff, but it uses InitBuff and has no dead check, so it also builds a
    /// buff for a role that is already dead.
    /// </summary>
    public RoleBuff AddRebornBuff(RoleLogic roleLg, RoleLogic whoBuffMe, float effTime, DamageInfo damageInfo, BuffRunData bdTemp, SkillEffect effect)
    {
        RoleBuff newBuff = new RoleBuff();
        newBuff.m_fLifeTime = effTime;
        newBuff.m_fTotalValue = (float)damageInfo.mValue;
        newBuff.mDamageInfo = damageInfo;
        newBuff.mBuffArtEffectMgr = this.mBuffArtEffectMgr;
        newBuff.m_fShieldValueAge = (float)damageInfo.mValue;
        int effectFlag = newBuff.InitBuff(roleLg, whoBuffMe, bdTemp, effect);
        return newBuff;
    }

    /// <summary>
    /// Returns null for a dead target, or when the target already carries a buff whose id is in
    /// buffRunData's restraint list, in either its normal or its static list. For example, a
    /// restraint list of {12} blocks the new buff while a buff with id 12 is on the role.
    /// </summary>
    public RoleBuff AddBuff(RoleLogic roleLg, RoleLogic whoBuffMe, float effTime, float dotSpTime, 
                            DamageInfo dotHitValue, BuffRunData buffRunData, SkillEffect effect )
    {
        if (roleLg.IsRoleDead())
        {
            return null;
        }
        for (int i = 0, iMax = buffRunData.buffRestraintList_od.Count; i < iMax; i++)
        {
            int id = buffRunData.buffRestraintList_od[i];
            for (int j = 0, jMax = roleLg.mBufferList.Count; j < jMax; j++)
            {
                RoleBuff tempBuff = roleLg.mBufferList[j];
                if (tempBuff.mBuffRunData.id_od == id)
                {
                    return null;
                }
            }
            for (int j = 0, jMax = roleLg.mStaticBufferList.Count; j < jMax; j++)
            {
                RoleBuff tempBuff = roleLg.mStaticBufferList[j];
                if (tempBuff.mBuffRunData.id_od == id)
                {
                    return null;
                }
            }
        }
        RoleBuff newBuff = new RoleBuff();
        newBuff.m_fLifeTime = effTime;
        newBuff.m_fJumpInterval = dotSpTime;
        newBuff.m_fTotalValue = (float)dotHitValue.mValue;
        newBuff.mDamageInfo = dotHitValue;
        newBuff.mBuffArtEffectMgr = this.mBuffArtEffectMgr;
        int effectFlag = newBuff.InitBuff(roleLg, whoBuffMe, buffRunData, effect);
        return newBuff;
    }
    
	// Use this for initialization
	void Awake () 
    {
        // Created here so it exists before Start and before any Add method hands it to a new buff.
        mBuffArtEffectMgr = new BuffArtEffectMgr ();
	}
	// Use this for initialization
	void Start () 
    {
        // Each registration is matched by a removal in OnDestroy, so a destroyed manager stops
        // receiving these events.
        EventDispatcher.AddEventListener<SkillEffect>(Events.SkillEvents.SkillEffectDeActivated, OnSkillEffectDeactivated);
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleDead, OnRoleDead);
	}

    void OnDestroy ()
    {
        EventDispatcher.RemoveEventListener<SkillEffect>(Events.SkillEvents.SkillEffectDeActivated, OnSkillEffectDeactivated);
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleDead, OnRoleDead);
    }

    public void DoUpdate()
    {
        if (mCloseUpdate)
        {
            return;
        }
        // The index only advances when nothing is removed, because Remove shifts the next buff
        // into slot i.
        for( int i = 0; i < mBuffList.Count; )
        {
            RoleBuff roleBuff = mBuffList[i];
            if (roleBuff.m_bWaitDestroy)
            {
                mBuffList.Remove(roleBuff);
                continue;
            }
            // Persistent buffs and every type ordered at or after bt_Static are ticked. Any other
            // type stays in the list untouched.
            if (roleBuff.mBuffType == BuffType.bt_Persistant)
                roleBuff.UpdatePersistantBuff();
            else if (roleBuff.mBuffType >= BuffType.bt_Static)
                roleBuff.UpdateStaticBuff();
            ++i;
        }
        mBuffArtEffectMgr.update();
    }  

    /// <summary>
    /// Destroys every buff and the art manager, then destroys the cached component and clears the
    /// cache, so Instance will find or add a fresh one.
    /// </summary>
    public void destroySelf ()
    {
		for (int i = 0; i < mBuffList.Count; i++)
		{
			mBuffList [i].destroySelf ();
		}
        mBuffArtEffectMgr.destroySelf ();
        if (_instance)
        {
            GameObject.Destroy(_instance);
        }
        _instance = null;
    }

    void OnSkillEffectDeactivated(SkillEffect skillEffect)
    {
        for (int i = 0; i < mBuffList.Count; i++)
        {
            // Only flags the buff. The next DoUpdate does the removal, which keeps this loop's
            // indices valid.
            if (mBuffList[i].mParentSkillEffect == skillEffect)
            {
                mBuffList[i].SetDestroy();
            }
        }
    }

    void OnRoleDead(RoleLogic role)
    {

    }
}
