/*
 * Boss that walls off the map at fight start, moves through three skill phases, and chooses
 * between two auto skills on each attack. FightBegin, subscribed in Awake and removed in
 * OnDestroy, calls Appear and then EnterPhase(First). DoOneAttack uses skill 0 on the closest
 * eligible enemy when any live enemy is within m_fZhongJiRadius, and otherwise skill 1 on the
 * current Target. EnterPhase adds and removes skills by ID through AddSkill and RemoveSkill.
 */
using UnityEngine;
using System.Collections.Generic;

using Events;
using ZendaVo.Util;

public class Role_SYKM : RoleLogic
{
    #region SYKM
    #region Role_SYKM
    public enum PhaseID
    {
        None = 0,
        First = 1,
        Second = 2,
        Third = 3,
    }

    public PhaseID mPhaseID;

    public float m_fZhongJiAngle;
    public float m_fZhongJiRadius;
    
    private bool isShaked;

    public override void Awake()
    {
        isShaked = false;
        base.Awake();
        
        EventDispatcher.AddEventListener(SceneEvents.FightBegin, OnFightBegin);

    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        EventDispatcher.RemoveEventListener(SceneEvents.FightBegin, OnFightBegin);
    }

    public override void onDoUpdate()
    {
        if (m_strCurrentAnimationName == "death")
        {
            if (m_fCurrentAnimationRemainTime  < 0.6f && !isShaked)
            {
            }
            // Unlike the other roles, the test uses absolute time: the shake fires once, when 0.5
            // s or less of the death clip remains.
            if (m_fCurrentAnimationRemainTime  <= 0.5f && !isShaked)
            {
                isShaked = true;
                CameraShakeManager.Instance.DoShake2(10.0f, 60, 0.4f, 0.13f);
            }
        }
    }

   
    public override void DoOneAttack()
    {
        if (IsAnyEnemyInZhongJiRange())
        {
            mAutoSkill = mAutoSkillList[0];
            Target = GetClosetEnemy();
        }
        else
        {
            mAutoSkill = mAutoSkillList[1];
        }
        // The skill is marked Selected and launched only when startAutoSkillInner returns a
        // positive value; both attack flags are set just before that.
        if (mAutoSkill != null)
        {
            ClearWaitBlockGone();
            
            mAutoSkill.SetSkillTarget(Target);
            if (mAutoSkill.startAutoSkillInner (Target) > 0)
            {
                m_bIsAttacking = true;
                m_bIsAttackNotJudged = true;
                
                mAutoSkill.State = SkillState.Selected;
                mAutoSkill.Launch();
            }
        }
    }
    
	/// <summary>
	/// First removes skills 200808 and 200803, Second adds 200803, and Third adds 200808. AddSkill
	/// creates a new skill on every call.
	/// </summary>
	public void EnterPhase(PhaseID phaseID)
    {
        mPhaseID = phaseID;
        if (mPhaseID == PhaseID.First)
        {
            RemoveSkill(200808);
            RemoveSkill(200803);
        }
        else if (mPhaseID == PhaseID.Second)
        {
            AddSkill(200803);
        }
        else if (mPhaseID == PhaseID.Third)
        {
            AddSkill(200808);
        }
    }
    
    public void Appear()
    {
        
        // Every cell from the boss's grid column to the last column, across all rows, gets this
        // zone object as a blocker and leaves the battle area. With the boss at column 40 of a
        // 50-wide map, columns 40–49 are blocked.
        Vector2 gridIndex = AIGridPathFind.Instance.TransWorldPositionToGridIndex(mRootGameObject.transform.position);
        for (int x = (int)gridIndex.x; x < AIGridPathFind.Instance.mMapWd; x++)
        {
            for (int z = 0; z < AIGridPathFind.Instance.mMapHt; z++)
            {
                AIGridPathFind.Instance.grids[x, z].AddBlockZoneObject(MyZoneObject, false);
				AIGridPathFind.Instance.grids[x, z].m_bIsBattleAreaGrid = false;
            }
        }
    }
    
    private bool IsAnyEnemyInZhongJiRange()
    {
        // The AOE transform is turned to face -X before the range query. The returned IDs index
        // GameWorld.Instance.Entities, and the first living non-friend RoleLogic found makes the
        // result true.
        mAoeTransform.transform.forward = Vector3.left;
        List<int> roleList = Utils.GetEntitiesInRange(mAoeTransform, m_fZhongJiRadius, 0f, 0f, 0f);
        for(int i = 0; i < roleList.Count; i ++)
        {
            var role = GameWorld.Instance.Entities[roleList[i]];
            if (role is RoleLogic)
            {
                RoleLogic roleLogic = (RoleLogic)role;
                if ((!IsFriend(roleLogic)) && (!roleLogic.IsRoleDead()))
                    return true;
            }
        }
        return false;
    }
    
    private void OnFightBegin()
    {
        Appear();
        EnterPhase(PhaseID.First);
    }
    
    /// <summary>
    /// Removes each skill with a matching id_od from both lists and destroys it. The i-- keeps the
    /// index on the element that shifted into the freed slot, so adjacent matches are not skipped.
    /// </summary>
    private void RemoveSkill(int skillID)
    {
        for (int i = 0; i < mAllSkillList.Count; i ++)
        {
            if (mAllSkillList[i].mSkillRunData.id_od == skillID)
            {
                
                SkillBase skillBase = mAllSkillList[i];
                mAllSkillList.Remove(skillBase);
                mTriggerSkillList.Remove(skillBase);
                i--;
                Object.Destroy(skillBase);
            }
        }
        
    }
    
    private void AddSkill(int skillID)
    {
        // Builds run data for skillID. For each comma-separated logic class name it loads the
        // prefab and uses its SkillBase as art. It then creates a logic skill of the same type
        // name, binds the art and DB data, runs Init and registers the skill. Prefabs that fail to
        // load are skipped.
        bsSkillRunData bssk = bsSkillRunData.createSkillRunData(skillID, 1, 1, string.Empty);
        string[] logicOptions = bssk.skillLogicClassName_od.Split(',');
        for(int i = 0; i < logicOptions.Length; ++i)
        {
            GameObject prefab = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance(logicOptions[i] + ".prefab");
            if(prefab == null)
            {
                continue;
            }
            SkillBase skillArt = prefab.GetComponent<SkillBase>();
            
            // A prefab without a skill component is skipped.
            if(!skillArt)
            {
                Object.Destroy(prefab);
                continue;
            }
            SkillBase skillLogic = CreateSkill(skillArt.GetType().Name);
            if(skillArt)
            {
                //给Logic绑定Art资源
                skillLogic.LoadArtData(skillArt);
                // The art instance is destroyed once LoadArtData has run.
                Object.Destroy(skillArt.gameObject);
            }
            
            //给Logic绑定DB数据
            skillLogic.LoadDBData(bssk);
            
            skillLogic.Init();
            
            AddSkill(skillLogic);
            
        }
       
    }
    
    /// <summary>
    /// Skips enemies outside the battle area or marked unselectable, and keeps the nearest of the
    /// rest. If none qualify, the result is null.
    /// </summary>
    private RoleLogic GetClosetEnemy()
    {
        float minDistance = 100000000;
        RoleLogic go = null;
        List<RoleLogic> enemys = GetEnemyRoles(true);
        for (int i = 0; i < enemys.Count; i ++)
        {
            if ((!enemys[i].m_bIsInBattleArea) || enemys[i].m_iFlagCannotBeSelected > 0)
                continue;
            Vector3 diff = enemys[i].mRootGameObject.transform.position - mRootGameObject.transform.position;
            if (diff.magnitude < minDistance)
            {
                minDistance = diff.magnitude;
                go = enemys[i];
            }
        }
        return go;
    }
    #endregion
    #endregion
}
