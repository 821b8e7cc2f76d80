/*
 * A singleton MonoBehaviour on an AmmoDir object that pools Ammo instances by name and drives
 * their updates each frame. CreateAmmo reuses an idle ammo with the same name or builds a new one
 * (an empty GameObject for "emptyAmmo", otherwise a loaded prefab), fills in owner and target
 * data, then calls Ammo.active. Ammo handed out wait in ammoListNew until the next DoUpdate merges
 * them into ammoList sorted by mInstID, so each is first updated on that call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;

public class AmmoManager : MonoBehaviour
{
	public static GameObject AmmoDir;
	public static AmmoManager _instance;
	/// <summary>
	/// Holds used and idle ammo alike; reuse searches only this list.
	/// </summary>
	public List<Ammo> ammoList = new List<Ammo>(0);
	
	private List<Ammo> ammoListNew = new List<Ammo>(0);
	/// <summary>
	/// Reset to 0 whenever a new instance is resolved.
	/// </summary>
	public static int zhonglejianCount = 0;

	public int bindMount;
	public bool isNormalMount;
	/// <summary>
	/// When set, DoUpdate neither merges new ammo nor updates any.
	/// </summary>
	public bool mCloseUpdate;

	public static AmmoManager Instance
	{
		// Finds or creates AmmoDir on the BattleField layer, then gets or adds this component on
		// it.
		get
		{
			if(!_instance)
			{
				if(AmmoDir == null)
				{
					AmmoDir = GameObject.Find("AmmoDir");
					if(AmmoDir == null)
					{
						AmmoDir = new GameObject("AmmoDir");
						AmmoDir.SetLayer(LayerMask.NameToLayer("BattleField"));
					}
				}
				if(AmmoDir != null)
				{
					_instance = AmmoDir.gameObject.GetComponent<AmmoManager>();
					if(_instance == null)
					{
						_instance = AmmoDir.gameObject.AddComponent<AmmoManager>();
					}
				}
				
				zhonglejianCount = 0;
			}
			
			return _instance;
		}
	}

	/// <summary>
	/// Destroys every pooled object in both lists and clears the statics, so the next Instance
	/// access rebuilds the manager.
	/// </summary>
	public void DestorySelf()
	{
		for(int i= 0; i<ammoList.Count; i++)
		{
			UnityEngine.Object.Destroy(ammoList[i].mAmmoObject);
			ammoList[i].OnDestroy();
		}
		for(int i= 0; i<ammoListNew.Count; i++)
		{
			UnityEngine.Object.Destroy(ammoListNew[i].mAmmoObject);
			ammoListNew[i].OnDestroy();
		}
		ammoList.Clear();
		ammoListNew.Clear();
		_instance = null;
		AmmoDir = null;
	}
	public Ammo CreateAmmo(RoleLogic meLg, RoleLogic targetLg, SkillBase skill,
		string ammoGeroy, string fxHitName, float speed, float height, Ammo.notifyAmmoHitMeHandle funcNAHitMe)
	{
		if (AmmoDir == null)
		{
			AmmoDir = new GameObject("AmmoDir");
			AmmoDir.SetLayer(LayerMask.NameToLayer("BattleField"));
		}
		if(ammoGeroy == string.Empty)
			ammoGeroy = "emptyAmmo";
		
		Ammo a = null;
		for(int i=0; i<ammoList.Count; ++i)
		{
			Ammo templ = ammoList[i];
			// The first idle ammo with a matching name is moved to ammoListNew until the next
			// merge.
			if(templ.ammoName == ammoGeroy && !templ.m_bIsUsed)
			{
				a = templ;
				ammoList.RemoveAt(i);
				ammoListNew.Add(a);
				break;
			}
		}
		
		if(a == null)
		{
			a = new Ammo();
			ammoListNew.Add(a);
			if(ammoGeroy == "emptyAmmo")
			{
				GameObject obj = new GameObject();
				obj.name = "emptyAmmo";
				a.mAmmoObject = obj;
			}
			else
			{
				a.mAmmoObject = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance(ammoGeroy + ".prefab");
				a.ammoName = ammoGeroy;
			}
			a.mAmmoObject.transform.parent =  AmmoDir.transform;
			// The ID is the pool size after adding. Example: 3 in ammoList and this one new gives
			// 4. A reused ammo keeps its old ID.
			a.mInstID = ammoListNew.Count + ammoList.Count;
		}
		
		// For a dead target, aims at a fixed point at the target's feet, raised to the owner's
		// chest height.
		if(targetLg && targetLg.IsRoleDead())
		{
			a.mTargetRole = null;
			a.lastPos = targetLg.footMan.transform.position;
			a.lastPos.y = meLg.GetMountPoint((int)HUMAN_MSG_DEFINE.ID_MOUNT_POINT_CHEST).transform.position.y;
		}
		else
		{
			a.mTargetRole = targetLg;
		}
		a.mOwnerRole = meLg;
		a.isNoTarget = false;
		a.mSkill = skill;

		a.active(fxHitName, speed, height, DamageInfo.Template(), funcNAHitMe);
		
		bindMount = 0;
		isNormalMount = false;

		GameDriver.Instance.createMirrorData((int)MIRROR_NTF_ID.ADD_EFFECT, a.mAmmoObject);
		return a;
	}
	
	/// <summary>
	/// 无目标技能时发射
	/// </summary>
	public Ammo CreateAmmo(RoleLogic meLg, Vector3 startPos, Vector3 endPos,  
		string ammoGeroy, string fxHitName, float ammoSpeed, float height, Ammo.notifyAmmoHitMeHandle funcNAHitMe)
	{
		if (AmmoDir == null)
		{
			AmmoDir = new GameObject("AmmoDir");
			AmmoDir.SetLayer(LayerMask.NameToLayer("BattleField"));
		}
		if(ammoGeroy == string.Empty)
			ammoGeroy = "emptyAmmo";
		
		Ammo a = null;
		for(int i=0; i<ammoList.Count; ++i)
		{
			Ammo templ = ammoList[i];
			if(templ.ammoName == ammoGeroy && !templ.m_bIsUsed)
			{
				a = templ;
				ammoList.RemoveAt(i);
				ammoListNew.Add(a);
				break;
			}
		}
		
		if(a == null)
		{
			a = new Ammo();
			ammoListNew.Add(a);
			if(ammoGeroy == "emptyAmmo")
			{
				GameObject obj = new GameObject();
				obj.name = "emptyAmmo";
				a.mAmmoObject = obj;
			}
			else
			{
				GameObject prefab = (GameObject)AssetCacheMgr.AssetMgr.SynLoadAsset(ammoGeroy + ".prefab");
				a.mAmmoObject = GameObject.Instantiate(prefab) as GameObject;
				a.ammoName = ammoGeroy;
			}
			a.mAmmoObject.transform.parent =  AmmoDir.transform;
			a.mInstID = ammoListNew.Count + ammoList.Count;
		}

		// A no-target ammo flies between fixed points; active places it at startPos.
		a.mTargetRole = null;
		a.isNoTarget = true;
		a.mOwnerRole = meLg;
		a.lastPos = endPos;
		a.startPos = startPos;

		a.active(fxHitName, ammoSpeed, height, DamageInfo.Template(), funcNAHitMe);

		bindMount = 0;
		isNormalMount = false;

        GameDriver.Instance.createMirrorData((int)MIRROR_NTF_ID.ADD_EFFECT, a.mAmmoObject);
		return a;
	}

	/// <summary>
	/// For each used ammo in ammoList aimed at or owned by the role whose footMan is target,
	/// freezes that role's last position.
	/// </summary>
	public void notifyTargetAlreadyCycle(GameObject target)
	{
		for(int i=0; i < ammoList.Count; ++i)
		{
			Ammo templ = ammoList[i];
			if (!templ.m_bIsUsed)
				continue;

			if(templ.mTargetRole != null && templ.mTargetRole.footMan == target)
			{
				templ.targetHaveDead();
			}
			if (templ.mOwnerRole != null && templ.mOwnerRole.footMan == target)
			{
				templ.meHaveDead();
			}
		}
	}

	void Start () 
	{
		
	}

	public int SortAmmoByInstId(Ammo a, Ammo b)
	{
		return a.mInstID.CompareTo(b.mInstID);
	}

	public void DoUpdate () 
	{
		if(mCloseUpdate)
		{
			return ;
		}
		if(ammoListNew.Count > 0)
		{
			for(int i=0;i<ammoListNew.Count;++i)
			{
				ammoList.Add(ammoListNew[i]);
			}
			// Ascending mInstID, so ammo are updated in creation order.
			ammoList.Sort(SortAmmoByInstId);
			ammoListNew.Clear();
		}

		for(int i=0; i < ammoList.Count; ++i)
		{
			Ammo templ = ammoList[i];
			if(!templ.m_bIsUsed)
				continue;

			templ.DoUpdate(GameDriver.Instance.deltaTime);
		}
	}


}
