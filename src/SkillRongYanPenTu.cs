/*
 * Each ammo hit runs the base hit handling and then creates the first area buff at the current
 * position of the skill target, using the skill's quality and level.
 */
using UnityEngine;
using ZendaVo.Util;

//熔岩喷吐
public class SkillRongYanPenTu : SkillCommonShoot
{
    public SkillRongYanPenTu() : base()
    {
    }

    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx)
    {
        base.AmmoHit(hitAmmo, whoHitMe, isPlayFx);
        // The buff goes at the skill target's position, not where the ammo hit or at whoHitMe, so
        // SkillTarget must be set.
        TerrainBufferMgr.Instance.CreateTerrainBuff(mSkillRunData.area_buff_id_od[0], mSkillRunData.quality, mSkillRunData.level, m_Role, this, this.SkillTarget.transform.position, Quaternion.identity);
    }
}
