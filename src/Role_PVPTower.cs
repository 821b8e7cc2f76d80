/*
 * PVP flag tower built on Role_Tower. It subscribes to RoleDead, Reborn and PVPAllReborn in Awake
 * and removes them in OnDestroy. notifyHitMe always returns false, so ordinary hits don't lower
 * its health; instead OnRoleDead takes a configured share of health off for each friendly role
 * that dies without a reborn pending. The reborn handlers play effects and fire follow-up skills.
 */
using UnityEngine;

using ZendaVo.Util;

public class Role_PVPTower : Role_Tower
{
    public Role_PVPTower()
	{
	
	}

    public override void Awake ()
    {
        base.Awake ();

        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleDead, OnRoleDead);
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.Reborn, OnRoleReborn);
        EventDispatcher.AddEventListener(Events.SceneEvents.PVPAllReborn, OnPVPAllReborn);

		// Config entry 6, read as versionCfg, sets qizichijineng when _pvpFlagType is above zero;
		// Role_Tower.notifyHitMe checks that flag.
		if ((bsConfigDB.Ins.getConfig(6) as versionCfg)._pvpFlagType > 0) {
			qizichijineng = true ;
		} else {
			qizichijineng = false ;
		}
	} 
    
    public override void OnDestroy ()
    {
        base.OnDestroy ();

        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleDead, OnRoleDead);
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.Reborn, OnRoleReborn);
        EventDispatcher.RemoveEventListener(Events.SceneEvents.PVPAllReborn, OnPVPAllReborn);
    }

    protected override void RoleDead ()
    {
        base.RoleDead ();
    }

    /// <summary>
    /// Removes this tower from GameWorld, hides its overhead UI and makes it unselectable.
    /// </summary>
    public void OnTowerRead ()
    {
        GameWorld.Instance.clearRoleInHere (this);
        mOverHeadUI.gameObject.SetActive (false);
        SetCannotBeSelected (true);
    }

    /// <summary>
    /// Deaths with a positive rpReborn are ignored. Each other friendly death removes deathPunish
    /// percent of final health: final 10000 with punish 5 removes 500. Below zero, health clamps to
    /// 0 and RoleDead runs before the value is stored, and the overhead bar then shows age over
    /// final health.
    /// </summary>
    private void OnRoleDead (RoleLogic role)
    {
        if (role.mPropIO.GetAgeProp (RolePropID.rpReborn) > 0)
            return;

        if (role != this && role.IsFriend (this))
        {
            //减少城防血量
            double ageHealth = mPropIO.GetAgeHealthProp () - mPropIO.GetFinalHealthProp () * (bsConfigDB.Ins.getConfig(5) as battleRewardCfg).deathPunish * 0.01f;

            if(ageHealth < 0f)
            {
                ageHealth = 0;
                RoleDead();
            }

            mPropIO.SetAgeProp(RolePropID.rpHealth, ageHealth);
            mOverHeadUI.SetHealthValue((float)(mPropIO.GetAgeHealthProp()/mPropIO.GetFinalHealthProp()));
        }
    }

    private void OnRoleReborn (RoleLogic role)
    {
        // Acts only while this tower's own rpReborn is below 1. It fires extra effects 1 and 2 of
        // skill slot 1 on the reborn friend, so mAllSkillList needs at least two skills.
        if (role != this && role.IsFriend (this) && mPropIO.GetAgeProp (RolePropID.rpReborn) < 1)
        {
            Fx.CreateFxAndPlay("UI_battle_reborn_A", role.GetMountPoint(0), Vector3.zero, Vector3.one, Quaternion.identity, false);

            //防止由 重生+复活 导致的空旗子 之前写在skill_96的时候使用的是NotifyAddBuff的方法，因为那个方法对死旗子不起作用 
            //这样改的的话rpReborn的值在重生+复活中会被重置，导致旗子监听不到自身重生，扣除城防
            mAllSkillList [1].ActivateExtraEffects(1, role);
            mAllSkillList [1].ActivateExtraEffects(2, role);
        }
    }

    /// <summary>
    /// Runs only in modes below 2. If this is PVPManager's mMyTower, the effect plays on mMyLeader
    /// and the skill search uses mMyVirtualRole; otherwise the opponent's pair is used. Only the
    /// first matching skill is launched.
    /// </summary>
    private void OnPVPAllReborn ()
    {
        if (PVPManager.Instance.m_iCurrentMode < 2)
        {
            RoleLogic localTower = this == PVPManager.Instance.mMyTower ? PVPManager.Instance.mMyVirtualRole :
                                                                          PVPManager.Instance.mOpponentVirtualRole;
			
            RoleLogic remoteTower = this == PVPManager.Instance.mMyTower ? PVPManager.Instance.mMyLeader :
                                                                           PVPManager.Instance.mOpponentLeader;
			
            Fx.CreateFxAndPlay("UI_battle_reborn_B", remoteTower.GetMountPoint(0), Vector3.zero, Vector3.one, Quaternion.identity, false);

            for (int i = 0; i < localTower.mAllSkillList.Count; i++)
            {
                if (localTower.mAllSkillList[i].mSkillRunData.id_od == 2000003)
                {
                    localTower.mAllSkillList[i].Launch ();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Rejects every hit, skipping Role_Tower's own filtering.
    /// </summary>
    public override bool notifyHitMe (DamageInfo di, RoleLogic whoHitMe, SkillBase skill, bool isNetwork)
    {	
        return false;
    }

    public override void onDoUpdate ()
    {
        base.onDoUpdate();

        // While the tower is alive and its act state isn't Empty, the animation advances and falls
        // back to "root" once the current clip ends.
        if ((!IsRoleDead()) && (ActState != RoleAnimationEnum.Empty))
        {
            UpdateRoleAnimation ();
            if (IsCurrentAnimationOver())
            {
                PlayRoleAnimation ("root");
            }
        }
    }
}
