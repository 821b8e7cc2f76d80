/*
 * Spawns health items as ammo projectiles on the battlefield and launches a health skill when an
 * allied role picks one up. A lazily created singleton on its own object loads the skill and item
 * model in init, unless the stage is PVP or has no virtual role, and then listens for role deaths.
 * Deaths, or in mode 1 the calls to ansyCutHealthShootItem, go through ansyDeadShootItem, whose
 * per-role drop setting decides whether createShootItem fires an item toward an open grid spot
 * chosen by randomItemPosition. Items stay in itemSaveList until eatOff removes them on pickup or
 * expiry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;

	/// <summary>
	/// 刷子体系 
	/// </summary>
public class bsBattleItemBuilder : MonoBehaviour 
{
	static public GameObject	bsBattleItemDir = null;
	static public bsBattleItemBuilder	Inst;
	
	/// <summary>
	/// Each access re-runs GameObject.Find for the directory object; only when Inst is null or a
	/// destroyed Unity object does it build a new object on the BattleField layer, add this
	/// component and run init.
	/// </summary>
	public static	bsBattleItemBuilder	inst
	{
		get
		{
		bsBattleItemDir = GameObject.Find("bsBattleItemDir");
		
		if( !(bool)Inst ) 
		{
			bsBattleItemDir = new GameObject("bsBattleItemDir");
			bsBattleItemDir.SetLayer(LayerMask.NameToLayer("BattleField"));
			Inst = bsBattleItemDir.gameObject.AddComponent<bsBattleItemBuilder>() ;
			Inst.init();
		}
		
		return	Inst ;
		}
	}
	
	/// <summary>
	/// Stays 0 when init succeeds and becomes -1 when it bails out, which makes ansyDeadShootItem
	/// ignore every call.
	/// </summary>
	int	initState = 0 ;
	public	int	battleItemMode ;		//0--普通体系（转换为 回血刷子）  ；  1--回合制转换体系 （远离战斗区）
	public	List<Ammo>	itemSaveList = new List<Ammo>(0);
	/// <summary>
	/// Both arrays are indexed by (int)bsbi_type; init fills only the health slot, and eatOff picks
	/// the slot from the ammo's userData.
	/// </summary>
	SkillBase	[]itemSkillArray = new SkillBase[3];
	string	[]itemModuleName = new string[3];

	public void	init()
	{
		if( TollgateAI.Instance.mTollgateType == TollgateType.PVP ||
			TollgateAI.Instance.mVirtualRole == null )
		{
			// Returning here also skips the RoleDead subscription.
			initState = -1 ;
			return ;
		}
		
		initState = 0 ;
		//默认
		for( int i = 0 ; i < 3 ; i ++ )
		{
			itemSkillArray[i] = null ;
			itemModuleName[i] = string.Empty ;
		}
		
		itemSkillArray[(int)bsbi_type.bsbiHealth] =	TollgateAI.Instance.useLoadSkill(600031);
		itemModuleName[(int)bsbi_type.bsbiHealth] = "AMMO_item_xueping_A";

		battleItemMode	=	TollgateAI.Instance.battleItemMode ;
		EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleDead, ansyDeadShootItem);
	}
	void OnDestroy()
	{
		itemSaveList.Clear() ;
		EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleDead, ansyDeadShootItem);
	}
	
	Vector3	randomItemPosition( RoleLogic	role,float	lastMinDist )
	{
		Vector3	originPos = role.footMan.gameObject.transform.position ,
			hitCheckPos  ;
		
		MovableEntity me = role.GetComponent<MovableEntity>() ;
		float	gridP2 = me.MyZoneObject.m_fRadius * 2.0f ;
		int	zoneXIndex	=	me.MyZoneObject.m_iZoneXIndex ;
		int	zoneZIndex	=	me.MyZoneObject.m_iZoneZIndex ;
		
		int	mapWidth = AIGridPathFind.Instance.mMapWd ;
        int mapHeight = AIGridPathFind.Instance.mMapHt;
		int	finalGridJ = 0 ;
		Vector3	[]finalPos = new Vector3[ 3 ] ;
		float	magnitude1 = 99999f ,
				magnitude2 = 99999f ,
				magnitude3 = 99999f ;
		Vector3	tmpV3 ;
		Grid	tmpGrid = null ;
		
		const int spc = 5 ;
		
		// Samples every fifth cell on each axis; a cell counts only if IsSurroundingGridBlocked
		// with radius 2 is false and its distance from the foot position exceeds lastMinDist.
		for( int i = 0 ; i < mapWidth ; i += spc )
		{
		for( int j = 0 ; j < mapHeight ; j += spc )
		{
			tmpGrid = AIGridPathFind.Instance.GetGrid( i,j ) ;
			
			if( AIGridPathFind.Instance.IsSurroundingGridBlocked(tmpGrid, 2) == false )
			{
				//判断符合符合距离要求 就放到  finalPos 中
           		hitCheckPos =  tmpGrid.mWorldCenterPosition ;
				hitCheckPos.y = 10f ;
				
				// The distance includes height, since the candidate is raised to y = 10 while the
				// origin keeps its own height.
				tmpV3 = (originPos-hitCheckPos) ;
				if( tmpV3.magnitude > lastMinDist )
				{
					// A closer candidate overwrites slot 0 without shifting the old best down, so
					// slot 0 holds the nearest overall while slots 1 and 2 keep candidates that
					// were not closer than the slot above when seen; finalGridJ records the
					// highest slot ever filled.
					if( tmpV3.magnitude < magnitude1 )
					{
						magnitude1 = tmpV3.magnitude ;
						finalPos[0] = hitCheckPos ;
						finalGridJ = Mathf.Max( finalGridJ,0 );
					}
					else if( tmpV3.magnitude < magnitude2 )
					{
						magnitude2 = tmpV3.magnitude ;
						finalPos[1] = hitCheckPos ;
						finalGridJ = Mathf.Max( finalGridJ,1 );
					}
					else if( tmpV3.magnitude < magnitude3 )
					{
						magnitude3 = tmpV3.magnitude ;
						finalPos[2] = hitCheckPos ;
						finalGridJ = Mathf.Max( finalGridJ,2 );
					}
				}
			}
		}

		}
		
		//在  finalPos [ 0 ~ finalGridJ ] 总随机选取一个 ， 并加上随机值 
		int	finalGridI	=	UnityEngine.Random.Range(0,finalGridJ + 1);
		// Integer Random.Range excludes its upper bound, so finalGridJ + 1 picks among slots
		// 0..finalGridJ; if nothing qualified, slot 0 is still Vector3.zero and the result is only
		// jitter around the world origin.
		Vector3	finalPos2 = finalPos[finalGridI] ;
		// Jitter spans one scan step, GRIDSIZE * 5; for example GRIDSIZE 1 gives ±5, on x and z.
		magnitude1 = AIGridPathFind.GRIDSIZE * spc ;
		
		finalPos2.x += UnityEngine.Random.Range(-magnitude1,magnitude1) ;
		finalPos2.z += UnityEngine.Random.Range(-magnitude1,magnitude1) ;
		return	finalPos2 ;
	}
	
	public void ansyCutHealthShootItem( RoleLogic	role )
	{
		// This path serves mode 1 only.
		if( battleItemMode != 1 )	return ;
		
		if( role.mDeadBattleItem == 1 )	return ;	//本局不在掉落道具
		if( role.m_bIsSummonedRole ){ return ; }	//恶魔球不在掉落
		//自己方 倒下就掉道具
		if( role.IsFriend(TollgateAI.Instance.mVirtualRole) == false )
		{
			// The flag lets ansyDeadShootItem pass its mode-1 gate for this one call; the finally
			// resets it even if the drop throws.
			cutHealthShoot = true ;
			try { ansyDeadShootItem(role) ; }
			finally { cutHealthShoot = false ; }
		}
	}
	bool	cutHealthShoot = false ;
	/// <summary>
	/// 异步 掉落道具
	/// </summary>
	/// <param name="role"></param>
	public void ansyDeadShootItem( RoleLogic	role )
	{
		if( initState < 0 )	return  ;
		// In mode 1 the RoleDead listener therefore does nothing, and only calls routed through
		// ansyCutHealthShootItem get past.
		if( battleItemMode == 1 && !cutHealthShoot )	return ;	//不可掉落
		
		if( role.CheckTargetRelation(RoleLogic.sm_MainRole) == CampState.Against && 
			role.m_bIsSummonedRole == false )
		{
			// mDeadBattleItem picks the rule: 0 drops by chance, 1 never, 2 always, any other
			// value nothing. For example, battleItemPrc 0.25 gives about one drop in four rolls.
			switch( role.mDeadBattleItem )
			{
				case 0 :
					float	prc = UnityEngine.Random.Range(0.0f,1.0f) ;
					if( prc < TollgateAI.Instance.battleItemPrc )
					{
						// Goes through inst, so a destroyed builder is recreated first; 300 is
						// passed as existTime.
						inst.createShootItem(role,300,bsbi_type.bsbiHealth) ;
					}
					break ;
					
				case 1 :
					break ;
					
				case 2 :
					//直接掉落 道具
					inst.createShootItem(role,300,bsbi_type.bsbiHealth) ;
					break ;
			}
		}
	}
	
	public void	createShootItem( RoleLogic	role,float	existTime,bsbi_type	skillType )
	{
		Vector3	originPos = role.footMan.gameObject.transform.position ,
						hitCheckPos = originPos + role.footMan.gameObject.transform.forward * UnityEngine.Random.Range(4f,15f) ;
		hitCheckPos.y = 0 ;
		// The item flies from the role's feet to a spot from randomItemPosition that lies beyond 6
		// units in mode 1 and beyond 3 otherwise.
		Ammo ammo = AmmoManager.Instance.CreateAmmo(role, originPos, randomItemPosition(role,(battleItemMode == 1)?6:3), itemModuleName[(int)skillType], string.Empty, 
											10f, 16.5f, null ) ;
		ammo.checkHitRange = 0.05f ;
		ammo.fixDir = true ;
		ammo.isTimer = true ;
		ammo.isTimerCheckColl = true ;
		ammo.overTimerAge = existTime ;
		ammo.overCollTimerAge = 1f ;
		ammo.axisDirOpen = false ;
		ammo.funcHandleCheckHit = eatOff ;
		// eatOff uses userData as the index into itemSkillArray.
		ammo.userData = (int)skillType ;	// bsBattleItemDir.ammo->userData
		itemSaveList.Add(ammo) ;
	}
	
	/// <summary>
	/// One shared handler: each createShootItemDirectOnBoard call replaces it, and eatOff invokes
	/// it for any item eaten, dropped ones included.
	/// </summary>
	Ammo.notifyAmmoHitMeHandle2 userEatEvtOk ;
	public void	createShootItemDirectOnBoard( RoleLogic	role,Vector3	pos,bsbi_type	skillType ,Ammo.notifyAmmoHitMeHandle2 evt )
	{
		// Start and target are the same point, so the item appears in place.
		Ammo ammo = AmmoManager.Instance.CreateAmmo(role, pos, pos, itemModuleName[(int)skillType], string.Empty, 
											100f, 0, null ) ;
		ammo.checkHitRange = 0.05f ;
		ammo.fixDir = true ;
		ammo.isTimer = true ;
		ammo.isTimerCheckColl = true ;
		ammo.overTimerAge = -20000f ;
		// Items placed directly get an overtime below -10000, which freezes their timer, and a very
		// negative collision age, so they are not timed out like dropped ones.
		ammo.overCollTimerAge = -20000f ;
		ammo.axisDirOpen = false ;
		ammo.funcHandleCheckHit = eatOff ;
		ammo.userData = (int)skillType ;	// bsBattleItemDir.ammo->userData
		userEatEvtOk	=	evt ;
		itemSaveList.Add(ammo) ;
	}
	
	public bool	eatOff( Ammo hitAmmo , RoleLogic	hitWho,RoleLogic	whoHitMe )
	{
		//如果hitWho 为 空,倒下搜索后 返回空值 ,自动达到时间 ,返回false
		if( hitWho == null )
		{
			itemSaveList.Remove(hitAmmo) ;
			return	false ;
		}
		
		// Pickup needs an ally of the currently controlled role who is below full health.
		if( 
			hitWho.CheckTargetRelation( RoleLogic.sm_CurrentControlledRole )==CampState.Alliance &&
			hitWho.mPropIO.isFullHealthProp() == false &&
			hitWho.footMan.name.Contains("Npc61_") == false )	//不可刷精英回血
		{
			// Before overArrive is set the item is skipped and true is returned.
			if( hitAmmo.overArrive )
			{
				//吃到血瓶 使用技能
				itemSkillArray[hitAmmo.userData].SetSkillTarget( hitWho ) ;
				TollgateAI.Instance.mVirtualRole.SetCurrentSkill( itemSkillArray[hitAmmo.userData] ) ;
				// Zeroing the cooldown lets the skill launch again on every pickup.
				itemSkillArray[hitAmmo.userData].mCoolDownAge = 0;
				itemSkillArray[hitAmmo.userData].Launch();
				
				itemSaveList.Remove(hitAmmo) ;
				if( userEatEvtOk != null )
				{
					userEatEvtOk(hitAmmo,hitWho,whoHitMe) ;
				}
				return	false ;
			}
		}
		// False is returned only where the item leaves itemSaveList; true keeps it listed.
		return	true ;
	}

	void Start() 
	{
	}
	
	void Update()
	{
	}
}
