/*
 * Answers bDIYAllTarget true only for roles whose hero_type_od is Fire, and passes only its
 * owner's death on to the base death handling.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillYuanSuShouHuHuo : SkillBase
{
    public override bool bDIYAllTarget(RoleLogic role)
    {
        if (role.mRoleRunData.hero_type_od == TalentType.Fire)
        {
            return true;
        }
        return false;
    }

    protected override void OnRoleDead(RoleLogic role)
    {
        if (role != m_Role)
        {
            return;
        }
        base.OnRoleDead(role);
    }
}
