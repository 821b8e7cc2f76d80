/*
 * Raises the owner's base attack once in Init by the enemy door's tower level times the ore growth
 * from config 9. With no enemy door, the attack stays the same.
 */
using UnityEngine;

public class SkillKuangquTaAttack : SkillBase
{
    public SkillKuangquTaAttack()
        : base()
    {
    }

    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);
        var info = bsConfigDB.Ins.getConfig(9) as mineCfg;
        float offsetbuff = 0f;
        if (bsMapInfoMgr.Ins.enemyInfo.mDoor != null)
            offsetbuff = bsMapInfoMgr.Ins.enemyInfo.mDoor.tolite.tower_lvl * info.oreGrowth;
        var AD = m_Role.mPropIO.GetBaseProp(RolePropID.rpAttack);
        // For example, base 100, level 3 and growth 0.1 give an offset of 0.3 and an attack of
        // 130. Each run of Init multiplies the value again.
        AD += AD * offsetbuff;
        m_Role.mPropIO.SetBaseProp(RolePropID.rpAttack, AD);
    }

}
