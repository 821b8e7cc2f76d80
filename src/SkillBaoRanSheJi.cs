/*
 * When a projectile from this skill hits, the base hit handling runs first. If the owning role is
 * awakened, hostile roles within 3 units of the target that can be moved are then knocked back,
 * and a separate effect is applied to the target itself. Init builds that separate effect and, for
 * an awakened role, loads a different hit effect. Knocked-back roles lose control until
 * flyCallBack clears the flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/*===============================================
 * 功能描述：SkillBaoRanSheJi继承SkillCommonShoot，具有击飞的效果
 * ==============================================*/
public class SkillBaoRanSheJi : SkillCommonShoot
{
    /// <summary>
    /// Built in Init and activated on the main target after each awakened hit.
    /// </summary>
    private SkillEffect jifei;
    private SkillEffect jifeifanwei;
    public SkillBaoRanSheJi()
    {
    }
    protected override void Init(String justForOverride)
    {
        // The effect data is built here once and bound to this skill by jifei.Init.
        SkillEffectRunData tmpEffRunData = SkillEffectRunData.createSkillEffectRunData(1063031, 1, 1, mSkillRunData.showName, 100);
        jifei = new SkillEffect();
        jifei.Init(tmpEffRunData, this);
        //如果召唤有觉醒
        if (m_Role.mRoleRunData.bAwake)
        {
            // The awakened check happens only once, during Init, so the hit effect does not change
            // if the role awakens later.
            hitFx = (GameObject)AssetCacheMgr.AssetMgr.SynLoadAsset("hit_EF_baozha_B.prefab");        
        }
    }
    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, Boolean isPlayFx)
    {
        base.AmmoHit(hitAmmo,whoHitMe,isPlayFx);


        if (m_Role.mRoleRunData.bAwake)
        {
            List<RoleLogic> roleList = new List<RoleLogic>();
            // Searches a 3-unit radius around the target's feet. The target is removed next, so it
            // gets jifei but is not knocked back.
            List<Int32> allEntList = ZendaVo.Util.Utils.GetEntitiesInRange(SkillTarget.footMan.transform.position, 3f, 0, 0, 0, 0);
            allEntList.Remove(SkillTarget.m_iInstanceID);
            for (int i = 0; i < allEntList.Count; i++)
            {
                EntityBase targetEntityBase = null;
                // Ids with no entry in Entities leave targetEntityBase null, and the type check
                // below then skips them.
                if (GameWorld.Instance.Entities.ContainsKey(allEntList[i]))
                {
                    targetEntityBase = GameWorld.Instance.Entities[allEntList[i]];
                }
                if (targetEntityBase is RoleLogic)
                {
                    RoleLogic role = (RoleLogic)targetEntityBase;
                    if (role.IsRoleDead() || !role.IsRoleDead())
                    {
                        if (!m_Role.IsFriend(role) && GameWorld.Instance.Roles.ContainsValue(role) && role.m_bIsInBattleArea
                            && !role.IsImmuneControl() && role.MyZoneObject.m_bIsCreature && role.m_iFlagImmuneBadEffect < 1 && role.m_iFlagCannotMove < 1
                            && role.m_iFlagImmuneHitBack < 1 && !role.isOnPvpBossMode())
                        {
                            roleList.Add(role);
                        }
                    }
                }
            }

            for (int i = 0; i < roleList.Count; i++)
            {
                roleList[i].turnBodyOn(SkillTarget.footMan.transform.position);
                // The direction is the full 3D difference, normalised. For example, a role 2 units
                // along +x from the target gets direction (1,0,0) and a destination 6 units
                // further along +x.
                Vector3 direct = (roleList[i].transform.position - SkillTarget.footMan.transform.position).normalized;
                Vector3 target = roleList[i].transform.position + direct * 6f;
                // The flag stays set until flyCallBack clears it.
                roleList[i].SetFlagLoseControl(true);
                roleList[i].PlayRoleAnimation(RoleAnimationEnum.Hit);
                roleList[i].setRoleFlyForward(new MovableEntity.notifyRoleSpcl(this.flyCallBack), SkillTarget.MyZoneObject, target, MoveEffect.HitFlyBack, 2.1f);
            }
            // This runs once per awakened hit, even when no role was knocked back.
            jifei.Activate(SkillTarget);
        }

    }

    /// <summary>
    /// Looks up the RoleLogic on the moved object and restores the control that AmmoHit removed.
    /// </summary>
    void flyCallBack(ZoneObject hitTarget, ZoneObject whoHitMe)
    {
        RoleLogic role = hitTarget.Lbi.GetComponent<RoleLogic>();
        
        role.SetFlagLoseControl(false);
    }
}
