/*
 * On an ammo hit, applies extra group 2 to the target, then removes the target's stack buffs with
 * id 1053011 that have at least 5 stacks. If any were removed, extra group 1 hits the target and
 * every valid hostile role within a radius of it. Otherwise the normal ammo hit runs.
 */
using System;
using System.Collections.Generic;

using ZendaVo.Util;

public class SkillShengguangsheji : SkillCommonShoot {
    private bool fivefloor = false;
    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx) {
        this.fivefloor = false;

        this.ActivateExtraEffects(2, SkillTarget);

        // The index advances only in the else branch, and the effect plays only for the first
        // qualifying buff, however many there are.
        for(Int32 i = 0;i < this.SkillTarget.mAllBufferList.Count;) {
            RoleBuff rb = this.SkillTarget.mAllBufferList[i];
            if((rb.mControlType == ControlType.st_stack) && (rb.mBuffRunData.id_od == 1053011) && (rb.m_iBuffStackCount >= 5)) {
                if(!this.fivefloor) {
                    this.m_Role.PlayFx(this.SkillTarget, "EF_Npc71_shizibao_A", 0, Coordinate.World);
                }

                rb.SetDestroy();
                this.fivefloor = true;
            }
            else
                ++i;
        }

        if(this.fivefloor) {
            this.fivefloor = false;
            // The radius is the first value of range entry [1][1].
            List<float> skillEffectRange = this.mSkillRunData.skillEffectRangeParam_od[1][1];

            List<RoleLogic> friend = GameWorld.Instance.RoleList;
            for(int i = 0;i < friend.Count; i++) {
                var target = friend[i];
                // This skips the target itself, which gets group 1 after the loop. It also skips
                // roles that are not Against the caster, roles outside the battle area and roles
                // flagged to ignore skills.
                if(target == this.SkillTarget || target.CheckTargetRelation(this.m_Role) != CampState.Against || !target.m_bIsInBattleArea || target.m_iFlagSkillIgnor > 0)
                    continue;

                if(target != this.m_Role && !target.IsRoleDead() && SkillBase.isInCycle(target, this.SkillTarget.footMan.transform.position, skillEffectRange[0])) {
                    this.ActivateExtraEffects(1, target);
                }
            }

            this.ActivateExtraEffects(1, this.SkillTarget);
        }
        else
            base.AmmoHit(hitAmmo, whoHitMe, isPlayFx);
    }

}
