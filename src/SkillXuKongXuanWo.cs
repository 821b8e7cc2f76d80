/*
 * Ending this skill only raises SkillOverToAI with the role and this skill's id; the base
 * SkillOver is not called.
 */
using System.Net.Sockets;


using ZendaVo.Util;
using Events;
using UnityEngine;

public class SkillXuKongXuanWo : SkillBase
{
    
    public SkillXuKongXuanWo()
        : base()
    {

    }

    protected override void SkillOver(string justForOverride)
    {
        EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(SkillEvents.SkillOverToAI, SkillEvents.SkillOverToAI, m_Role, new object[] { mSkillRunData.id_od });
    }

    
}
