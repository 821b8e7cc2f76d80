/*
 * Answers bDIYAllTarget true only for roles whose hero_type_od is Ice.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillYuanSuShouHuBing : SkillBase
{
    public override bool bDIYAllTarget(RoleLogic role)
    {
        if(role.mRoleRunData.hero_type_od==TalentType.Ice)
        {
            return true;
        }
        return false;
    }
}
