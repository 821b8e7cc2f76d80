/*
 * Answers bDIYAllTarget true only for roles whose hero_type_od is Physical.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillYuanSuShouHuDi : SkillBase
{
    public override bool bDIYAllTarget(RoleLogic role)
    {
        if (role.mRoleRunData.hero_type_od == TalentType.Physical)
        {
            return true;
        }
        return false;
    }
}
