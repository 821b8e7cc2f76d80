/*
 * When a friendly role dies, asks GetPartnerRoles with the first flag true. If that list is empty
 * and no partner has an rpReborn age value above 0, destroys the first buff on the caster whose
 * id_od matches the constant below.
 */
using System.Collections.Generic;


public class SkillTowerInvincible : SkillBase
{
    public SkillTowerInvincible()
        : base()
    {

    }

    protected override void OnRoleDeadAfter(RoleLogic role)
    {
       
            if (!role.IsFriend(m_Role))
            {
                return;
            }

            
            List<RoleLogic> roleLeaderArr = m_Role.GetPartnerRoles( true, false,false,false );
            if (roleLeaderArr.Count == 0)
            {

                roleLeaderArr = m_Role.GetPartnerRoles(false,false,false,false);
                for (int i = 0; i < roleLeaderArr.Count; i++)
                {
                    float age = roleLeaderArr[i].mPropIO.GetAgeProp(RolePropID.rpReborn);
                    // A single partner with a positive rpReborn value leaves the buff in place.
                    if (roleLeaderArr[i].mPropIO.GetAgeProp(RolePropID.rpReborn) > 0)
                    {
                        return;
                    }
                }
                for (int i = 0; i < m_Role.mAllBufferList.Count; i++)
                {

                    if (m_Role.mAllBufferList[i].mBuffRunData.id_od == 20000021)
                    {
                        m_Role.mAllBufferList[i].SetDestroy();
                        // Stops after the first match, so only one such buff is destroyed per
                        // death.
                        break;
                    }
                }
            }

            
    }
}
