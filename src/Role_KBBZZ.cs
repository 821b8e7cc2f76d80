/*
 * Boss role that tracks an air or ground phase and summons two kinds of spider minions. FightBegin
 * is subscribed in Awake and removed in OnDestroy; it puts the boss in the ground phase, which
 * empties mSpiderList and zeroes both call counters. CallBigSpiders places spiders at random
 * points inside a quadrilateral built from born positions. CallSmallSpiders places them on
 * distinct born positions split between a left and a right group of five. Both scale each spider
 * by this boss's life and attack intensities, add it to mSpiderList, and raise RoleCreated, plus
 * EnterBattleField when its grid cell is in the battle area.
 */
using UnityEngine;
using System.Collections.Generic;

using ZendaVo.Util;
using BehaviorTree;

public class ExtraDamage
{
	public DamageType mType;
	public float m_fValue;
}

public class Role_KBBZZ : RoleLogic
{
#region Role_KBBZZ
    /// <summary>
    /// Set when the death shake fires; only Awake clears it, so the shake runs at most once per
    /// instance.
    /// </summary>
    private bool isShaked;

    public enum PhaseID
    {
        None = 0,
        Air = 1,
        Ground = 2,
    }

    public PhaseID mPhaseID;

    /// <summary>
    /// Game-clock times from GameDriver.Instance.time, stamped when each phase is entered.
    /// </summary>
    public float m_fAirPhaseBeginTime;
    public float m_fGroundPhaseBeginTime;

    public int m_iAirPhaseLength;
    public int m_iGroundPhaseLength;
    
    /// <summary>
    /// Big-spider call state: the time of the last call, the calls made since the ground phase
    /// began, and an inclusive min/max number of spiders per call.
    /// </summary>
    public float m_fLastCallSpiderTime_Big;
    public int m_iCallSpiderInternal_Big;
    public int m_iCallNumMin_Big ;
    public int m_iCallNumMax_Big;
    public int m_iSpiderID_Big;
	public int m_iCallCurrentCount_Big;
    public int m_iCallTotalCount_Big;
	
	public float m_fLastCallSpiderTime_Small;
    public int m_iCallSpiderInternal_Small;
    public int m_iCallNumMin_Small;
    public int m_iCallNumMax_Small;
    public int m_iSpiderID_Small;
	public int m_iCallCurrentCount_Small;
    public int m_iCallTotalCount_Small;
	
    /// <summary>
    /// Set back to true on every FightBegin.
    /// </summary>
    public bool m_bFirstDiaoQi = true;

    /// <summary>
    /// Each summoned spider is appended here. EnterGroundPhase clears the list, which only drops
    /// the references.
    /// </summary>
    public List<RoleLogic> mSpiderList = new List<RoleLogic>();
    /// <summary>
    /// IDs looked up in TollgateAI.Instance.mBornPositionList. The big list needs at least four
    /// entries, because its first four points form the spawn quadrilateral. The small list needs at
    /// least ten: indices 0–4 are the left group and 5–9 the right.
    /// </summary>
    public List<int> mPositionIDList_Big = new List<int>();
    public List<int> mPositionIDList_Small = new List<int>();

    public override void Awake()
    {
        base.Awake();
    
        isShaked = false;
        
        // Paired with the removal in OnDestroy, so a destroyed boss stops receiving FightBegin.
        EventDispatcher.AddEventListener(Events.SceneEvents.FightBegin, OnFightBegin);
        
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        EventDispatcher.RemoveEventListener(Events.SceneEvents.FightBegin, OnFightBegin);
    }

    public override void onDoUpdate()
    {
        if (m_strCurrentAnimationName == "death")
        {
            // Example: a 2.5 s clip with 0.9 s left gives 1 - 0.36 = 0.64, the point where the
            // shake fires.
            float animationPlayedPercent = 1 - m_fCurrentAnimationRemainTime/m_fCurrentAnimationLength;
            if (animationPlayedPercent >= 0.64f && !isShaked)
            {
                isShaked = true;
                CameraShakeManager.Instance.DoShake2(2.7f, 50, 0.7f, 0.15f);
            }
        }
    }

	
    public void EnterAirPhase()
    {
        mPhaseID = PhaseID.Air;
        m_fAirPhaseBeginTime = GameDriver.Instance.time;
    }

    public void EnterGroundPhase()
    {
        mPhaseID = PhaseID.Ground;
        m_fGroundPhaseBeginTime = GameDriver.Instance.time;
        // Earlier spiders are forgotten and both counters restart, so the counts are per ground
        // phase. EnterAirPhase resets neither.
        mSpiderList.Clear();
		m_iCallCurrentCount_Big = 0;
		m_iCallCurrentCount_Small = 0;
    }
    
    /// <summary>
    /// Counts the call and stamps its time. It then parses every big born position, builds their
    /// X/Z bounding box, and spawns a random number of spiders at points sampled in the box and
    /// accepted by Utils.InRect against the first four points.
    /// </summary>
    public void CallBigSpiders()
    {
		m_iCallCurrentCount_Big++;
        m_fLastCallSpiderTime_Big = GameDriver.Instance.time;

        List<Vector3> posList = new List<Vector3>();
		
		
        for (int i = 0; i < mPositionIDList_Big.Count; i++)
        {
            Vector3 topRight = Vector3.zero;
            // Matches a born position by ID. Its po field is an "x,y,z" string parsed with the
            // invariant culture, so a dot is the decimal separator under any locale.
            string po = TollgateAI.Instance.mBornPositionList.Find(delegate(BornPosition data)
                                                                              {
                                                                                  return data.id == mPositionIDList_Big[i];
                                                                              }).po;
            string[] posArray = po.Split(',');
            // A malformed entry logs an error and contributes the origin, which then widens the
            // bounding box to include x = 0 and z = 0.
            if (posArray.Length != 3)
            {
                topRight = Vector3.zero;
                Debuger.LogError("怪物生成点位置解析出错！");
            }
            else
            {
                topRight = new Vector3(float.Parse(posArray[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(posArray[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(posArray[2], System.Globalization.CultureInfo.InvariantCulture));
            }
            posList.Add(topRight);
        }
        // The sentinels lie outside normal coordinates, so the first point sets all four bounds.
        // Points (1,0,2), (5,0,2), (5,0,8) and (1,0,8) give x from 1 to 5 and z from 2 to 8.
        float minX = 99999, minZ = 99999, maxX = -99999, maxZ = -99999;
        for(int i = 0; i <posList.Count; i++)
        {
            if (posList[i].x < minX)
            {
                minX = posList[i].x;
            }
            if (posList[i].z < minZ)
            {
                minZ = posList[i].z;
            }
            if (posList[i].x > maxX)
            {
                maxX = posList[i].x;
            }
            if (posList[i].z > maxZ)
            {
                maxZ = posList[i].z;
            }
        }
        
        // Integer Random.Range excludes its maximum, so the +1 makes the configured maximum
        // reachable: min 2 and max 4 yield 2, 3 or 4 spiders.
        int callNum = UnityEngine.Random.Range(m_iCallNumMin_Big, m_iCallNumMax_Big + 1);
        for (int i = 0; i < callNum; i++)
        {
            Vector3 posInArea = new Vector3(0,10,0); //判断蜘蛛是否生在区域内，位置初始高度设置成10，可以避免这一步中断条件出问题
            do
            {
                // The bounds are truncated to int and the maximum is exclusive, so with x from 1
                // to 5 the candidates are whole numbers 1–4. Sampling repeats until InRect accepts
                // the point.
                posInArea.x = UnityEngine.Random.Range((int)minX, (int)maxX);
                posInArea.z = UnityEngine.Random.Range((int)minZ, (int)maxZ);
            } while (!Utils.InRect(posInArea, posList[0], posList[1], posList[2], posList[3]));
			
            RoleLogic role = RoleCreator.Instance.CreateRole(m_iSpiderID_Big, (int)mPropIO.GetBaseProp(RolePropID.rpLevel), 1,
                                                             mRoleCamp, false);
            role.m_iLifeIntensity = m_iLifeIntensity;
            role.m_iAttackIntensity = m_iAttackIntensity;

            // Intensities are percentages. A base health of 1000 with life intensity 150 becomes
            // 1000 * 150 * 0.01 = 1500, written to both the base and the age health values.
            float hp = role.mPropIO.GetBaseProp (RolePropID.rpHealth);
            role.mPropIO.SetBaseProp (RolePropID.rpHealth, hp * role.m_iLifeIntensity * 0.01f);
            role.mPropIO.SetAgeProp (RolePropID.rpHealth, hp * role.m_iLifeIntensity * 0.01f);

            // Attack is scaled the same way, but only its base value is written.
            float attack = role.mPropIO.GetBaseProp (RolePropID.rpAttack);
            role.mPropIO.SetBaseProp (RolePropID.rpAttack, attack * role.m_iAttackIntensity * 0.01f);
			
            role.SetRolePosition(posInArea);
            role.SetRoleFaceDirectly(Vector3.left);
            role.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));
			
            // Each spider is flagged as summoned and gets its own new BT_Auto2 tree. It is then
            // placed into its camp before RoleCreated is raised.
            role.m_bIsSummonedRole = true;
            role.m_iEnterType = 1;
            role.m_AI = new BT_Auto2();
            role.DivideIntoCamp();
            mSpiderList.Add(role);
			EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleCreated, role);
			// Checks the grid cell at the minimum X/Z index of the spider's blocked span. Only
			// when that cell is in the battle area is the spider flagged and EnterBattleField
			// raised.
			Grid grid = AIGridPathFind.Instance.grids[role.MyZoneObject.m_iBlockedGridsXIndexMin, role.MyZoneObject.m_iBlockedGridsZIndexMin];
			if(AIGridPathFind.Instance.IsGridInBattleArea(grid, role.MyZoneObject))
			{
				role.m_bIsInBattleArea = true;
				EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, role);
			}
        }
    }
    
	/// <summary>
	/// Counts the call, stamps its time, and spawns a random number of small spiders. Each spider
	/// goes on a born position drawn without repeats, from the left group for the first half of the
	/// spiders and from the right group for the rest.
	/// </summary>
	public void CallSmallSpiders()
	{
		m_iCallCurrentCount_Small++;
        m_fLastCallSpiderTime_Small = GameDriver.Instance.time;
        
        
        int callNum = UnityEngine.Random.Range(m_iCallNumMin_Small, m_iCallNumMax_Small + 1);
        // Both groups are rebuilt on every call. Removing a drawn ID keeps positions distinct
        // within one call, and all ten are available again on the next call.
        List<int> leftList = new List<int>() { mPositionIDList_Small[0], mPositionIDList_Small[1], mPositionIDList_Small[2], mPositionIDList_Small[3], mPositionIDList_Small[4] };
		List<int> rightList = new List<int>() { mPositionIDList_Small[5], mPositionIDList_Small[6], mPositionIDList_Small[7], mPositionIDList_Small[8], mPositionIDList_Small[9] };
        for (int i = 0; i < callNum; i++)
		{
            int index = 0, positionID =0;
            // Integer division sends the first callNum/2 spiders left and the rest right: callNum
            // 5 gives 2 left and 3 right. Each group holds five IDs, so callNum must not exceed
            // ten.
            if( i< callNum/2)
            {
               index = UnityEngine.Random.Range(0, leftList.Count);
               positionID = leftList[index];
               leftList.RemoveAt(index); 
            }
            else
			{
               index = UnityEngine.Random.Range(0, rightList.Count);
               positionID = rightList[index];
               rightList.RemoveAt(index); 
			}

			Vector3 born = Vector3.zero;
			string po = TollgateAI.Instance.mBornPositionList.Find(delegate(BornPosition data)
			                                                                  {
			                                                                      return data.id == positionID;
			                                                                  }).po;
			string[] posArray = po.Split(',');
			// As in CallBigSpiders, an entry that does not split into three parts logs an error
			// and spawns the spider at the origin.
			if (posArray.Length != 3)
			{
			    born = Vector3.zero;
			    Debuger.LogError("怪物生成点位置解析出错！");
			}
			else
			{
			    born = new Vector3(float.Parse(posArray[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(posArray[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(posArray[2], System.Globalization.CultureInfo.InvariantCulture));
			}
			
			
            RoleLogic role = RoleCreator.Instance.CreateRole(m_iSpiderID_Small, (int) mPropIO.GetBaseProp(RolePropID.rpLevel), 1,
                                                             mRoleCamp, false);
            role.m_iLifeIntensity = m_iLifeIntensity;
            role.m_iAttackIntensity = m_iAttackIntensity;

            float hp = role.mPropIO.GetBaseProp (RolePropID.rpHealth);
            role.mPropIO.SetBaseProp (RolePropID.rpHealth, hp * role.m_iLifeIntensity * 0.01f);
            role.mPropIO.SetAgeProp (RolePropID.rpHealth, hp * role.m_iLifeIntensity * 0.01f);
			
            float attack = role.mPropIO.GetBaseProp (RolePropID.rpAttack);
            role.mPropIO.SetBaseProp (RolePropID.rpAttack, attack * role.m_iAttackIntensity * 0.01f);
			
            role.SetRolePosition(born);
            role.SetRoleFaceDirectly(Vector3.left);
            role.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));
			
            role.m_bIsSummonedRole = true;
            role.m_iEnterType = 1;
            role.m_AI = new BT_Auto2();
            role.DivideIntoCamp();
            mSpiderList.Add(role);
			EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleCreated, role);
			Grid grid = AIGridPathFind.Instance.grids[role.MyZoneObject.m_iBlockedGridsXIndexMin, role.MyZoneObject.m_iBlockedGridsZIndexMin];
			if(AIGridPathFind.Instance.IsGridInBattleArea(grid, role.MyZoneObject))
			{
				role.m_bIsInBattleArea = true;
				EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, role);
			}
		}
	}
    
    /// <summary>
    /// Every fight starts in the ground phase, with m_bFirstDiaoQi set true again.
    /// </summary>
    private void OnFightBegin()
    {
        this.EnterGroundPhase();
        m_bFirstDiaoQi = true;
    }
#endregion
}
