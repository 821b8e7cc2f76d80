/*
 * Before a hit, this class passes the hit to the AI trigger check. After a hit on its own role
 * whose damage type is Physical or higher, it removes the role's static buffs with ID 1038041. If
 * any were removed, it plays hitFx on the role.
 */
using UnityEngine;

public class SkillMoFaQingHe : SkillBase
{
    public GameObject hitFx;

    public SkillMoFaQingHe() : base()
    {
    }

    public override void onCopyData(SkillBase cpSkb)
    {
        base.onCopyData(cpSkb);

        // cpSkb must be a SkillMoFaQingHe, or this cast throws an InvalidCastException. Only the
        // hitFx reference is shared.
        SkillMoFaQingHe tmpSkillBase = (SkillMoFaQingHe)cpSkb;
        this.hitFx = tmpSkillBase.hitFx;
    }

    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        this.CheckTriggeredByAI(attacker, victim, damageInfo, skill, TriggerPoint.RoleHitted);
    }

  
    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (victim != m_Role)
            return;

        // This uses the order of the enum, so damage types ordered below Physical are ignored.
        if (damageInfo.mDmgType < DamageType.Physical)
            return;

        bool is_da_zhao = false;
        // The index only moves forward on buffs that don't match. The loop therefore depends on
        // SetDestroy taking the matched buff out of mStaticBufferList.
        for (int i = 0; i < m_Role.mStaticBufferList.Count; )
        {
            if (m_Role.mStaticBufferList[i].mBuffRunData.id_od == 1038041)
            {
                m_Role.mStaticBufferList[i].SetDestroy();
                is_da_zhao = true;
            }
            else
            {
                ++i;
            }
        }
        if (is_da_zhao)
        {
            m_Role.PlayFx(m_Role, hitFx.name, 1, Coordinate.Local);
        }
    }
}
