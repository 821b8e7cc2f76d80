/*
 * Holds the skill on a very long cooldown until the caster dies. At that point it clears the
 * cooldown and places the skill's first area buff at the caster's feet, with no rotation.
 */
using UnityEngine;

using ZendaVo.Util;

public class SkillShengdan : SkillBase
{
    protected override void Init(string justForOverride)
    {
        mCoolDownAge = 999999;
    }


    protected override void OnRoleDead(RoleLogic role)
    {
        if (role == m_Role)
        {
            mCoolDownAge = 0;
            SkillTargetPoint = m_Role.footMan.transform.position;

            TerrainBuff tb = TerrainBufferMgr.Instance.CreateTerrainBuff(this.mSkillRunData.area_buff_id_od[0], mSkillRunData.quality,mSkillRunData.level,
                                                                  m_Role, this, this.SkillTargetPoint, Quaternion.identity);

            
        }
    }

}
