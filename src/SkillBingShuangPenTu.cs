/*
 * After the normal projectile-hit handling, creates a terrain buff at the skill target's position.
 * It uses the first area buff id and this skill's quality and level.
 */
using System;
using UnityEngine;

/// <summary>
/// 功能描述：SkillBingShuangPenTu会冰的技能
/// </summary>
public class SkillBingShuangPenTu : SkillCommonShoot
{
    public SkillBingShuangPenTu()
    {
        
    }

    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, Boolean isPlayFx)
    {
        base.AmmoHit(hitAmmo, whoHitMe, isPlayFx);

        // Called on every hit, at the target's position at the time of the hit.
        TerrainBufferMgr.Instance.CreateTerrainBuff( mSkillRunData.area_buff_id_od[0], mSkillRunData.quality, mSkillRunData.level
                    , m_Role, this, SkillTarget.transform.position, Quaternion.identity);
    }
}
