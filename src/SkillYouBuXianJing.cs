/*
 * On trigger, places this skill's first area buff one unit in front of the role's feet, replacing
 * the base trigger entirely.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillYouBuXianJing : SkillBase
{

    protected override void SkillTriggered(string justForOverride)
    {
        Vector3 targetPosition = m_Role.footMan.transform.position + m_Role.footMan.transform.forward.normalized;
        SetSkillTarget(targetPosition);

        TerrainBufferMgr.Instance.CreateTerrainBuff(mSkillRunData.area_buff_id_od[0], mSkillRunData.quality, mSkillRunData.level, m_Role, this, SkillTargetPoint, Quaternion.identity);
    }
}
