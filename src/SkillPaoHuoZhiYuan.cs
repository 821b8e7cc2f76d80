/*
 * When triggered, waits one second and then creates the first area buff at the skill target point,
 * using the skill's quality and level. base.SkillTriggered is not called.
 */
using UnityEngine;

/// <summary>
/// 火烧战术.嗯。只能燃烧不能冰(补充：我想多了！)
/// </summary>
public class SkillPaoHuoZhiYuan : SkillBase
{
    public SkillPaoHuoZhiYuan()
    {
    }

    protected override void SkillTriggered(string justForOverride)
    {
        vp_Timer.In(1f, delegate()
        {
            // SkillTargetPoint is read when the timer fires, not when the skill triggers.
            TerrainBufferMgr.Instance.CreateTerrainBuff(mSkillRunData.area_buff_id_od[0], mSkillRunData.quality, mSkillRunData.level, m_Role, this, SkillTargetPoint, Quaternion.identity);
        }, null);
    }
}
