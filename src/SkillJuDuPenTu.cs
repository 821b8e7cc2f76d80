/*
 * After the base projectile hit, creates a ground buff from the skill's first area buff id at the
 * skill target's position, with no rotation.
 */
using UnityEngine;

public class SkillJuDuPenTu : SkillCommonShoot
{
    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx)
    {
        base.AmmoHit(hitAmmo, whoHitMe, isPlayFx);
        // The ground buff is placed at the target's transform, not at the ammo's last position.
        TerrainBufferMgr.Instance.CreateTerrainBuff(this.mSkillRunData.area_buff_id_od[0], this.mSkillRunData.quality, this.mSkillRunData.level, this.m_Role, this, this.SkillTarget.transform.position, Quaternion.identity);
    }
}
