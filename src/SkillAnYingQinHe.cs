using CymeNia.Json;
using LitJson;
using UnityEngine;
using ZendaVo.Actor;
using ZendaVo.Binding;
using ZendaVo.Equip;
using ZendaVo.Feature;
using ZendaVo.Manager;
using ZendaVo.Module;
using ZendaVo.Npc;
using ZendaVo.Quest;
using ZendaVo.Role;
using ZendaVo.Statemachine;
using ZendaVo.UI;
using ZendaVo.Task;
using ZendaVo.TestGuideScene;
using ZendaVo.WorldCup;
using LuaInterface;

/// <summary> 暗影学者等技能 
/// 3场景：【暗影亲和】
/// </summary>
public class SkillAnYingQinHe: SkillBase
{
    /// <summary>
    /// Adds extra effect 1 whenever the caster itself takes shadow damage.
    /// </summary>
    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (victim == m_Role && damageInfo.mDmgType == DamageType.Shadow)
        {
            ActivateExtraEffects(1);
        }
    }
}
