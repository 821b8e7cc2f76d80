/*
 * After the base trigger, places the skill's first area buff at the caster's current foot position
 * with no rotation, once per trigger.
 */
using UnityEngine;

using ZendaVo.Util;

public class SkillShenglingpihu : SkillBase
{
    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
        base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);


        TerrainBuff tb = TerrainBufferMgr.Instance.CreateTerrainBuff(this.mSkillRunData.area_buff_id_od[0], mSkillRunData.quality,mSkillRunData.level,
                                                              m_Role, this, m_Role.footMan.transform.position, Quaternion.identity);

    }
}
