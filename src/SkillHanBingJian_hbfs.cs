/*
 * After a projectile from the common shoot logic hits, spreads its extra effects to other enemies
 * in a sector behind the main target. The scene's shared virtual role is placed at the target's
 * feet and faced along the ammo's flight direction, and it serves as the origin for both the hit
 * effect and the sector query.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;

public class SkillHanBingJian_hbfs : SkillCommonShoot
{
    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx)
    {
        base.AmmoHit(hitAmmo, whoHitMe, isPlayFx);

        // Effect-range entry [2][0] supplies the two sector arguments passed to
        // GetEntitiesInSector.
        List<float> skillEffectRange = this.mSkillRunData.skillEffectRangeParam_od[2][0];
        // mVirtualRole is a single shared object. Its transform is overwritten here on every hit
        // before it is used as the sector origin.
        TollgateAI.Instance.mVirtualRole.transform.forward = this.ammoFangxiang;
        TollgateAI.Instance.mVirtualRole.transform.position = SkillTarget.footMan.transform.position;
        Fx seFx = Fx.CreateFxAndPlay("EF_Npc04_bingchong_A", null, hitAmmo.lastPos, Vector3.one, TollgateAI.Instance.mVirtualRole.transform.rotation);
        seFx.Play();

        List<int> iEntityList = Utils.GetEntitiesInSector(TollgateAI.Instance.mVirtualRole.transform, skillEffectRange[0], skillEffectRange[1], p_iCampFilter: 0);
        // The entity ids are sorted so that the extra effects, and the damage buffers they create
        // on enemies, are applied in the same order every time.
        iEntityList.Sort(); //保证敌方创建的伤害buffer顺序
        for (int iEntity = 0; iEntity < iEntityList.Count; iEntity++)
        {
            var entity = GameWorld.Instance.Entities[iEntityList[iEntity]];

            if (entity is RoleLogic)
            {
                var role = (RoleLogic)entity;

                // The main target is excluded because base.AmmoHit has already handled it. The
                // other filters drop the caster, friends, the dead, roles outside the battle area,
                // and roles flagged to ignore skills.
                if ( role != this.SkillTarget
                    && role != this.m_Role
                    && !m_Role.IsFriend(role)
                    && !role.IsRoleDead()
                    && role.m_bIsInBattleArea
                    && role.m_iFlagSkillIgnor < 1)
                {
                    // Group 2 is applied before group 1 on each qualifying role.
                    ActivateExtraEffects(2, role);
                    ActivateExtraEffects(1,role);
                } 
            }
        }
    }
}
