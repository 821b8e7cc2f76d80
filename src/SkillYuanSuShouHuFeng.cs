/*
 * Answers bDIYAllTarget true only for roles whose hero_type_od is Natural.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillYuanSuShouHuFeng : SkillBase
{
    public override bool bDIYAllTarget(RoleLogic role)
    {
        if (role.mRoleRunData.hero_type_od == TalentType.Natural)
        {
            return true;
        }
        return false;
    }
}
