/*
 * Runs a lifted phase for a Role_KBBZZ caster. Init copies the summoning and phase-length settings
 * from the JSON custom parameter onto the role. SkillBeginCast makes the caster unselectable and
 * updates its grid cell. SkillOver plays the ExRoot animation, takes the caster out of the battle
 * area, notifies the AI with the skill id, and destroys each buff not marked Good.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using ZendaVo.Util;
/// <summary>
/// 吊起技能
/// 初始化时读取召唤蜘蛛的配置
/// 施放时角色不可被选中
/// 技能结束时离开战斗区域并清除非增益buff
/// </summary>
public class SkillDiaoQi : SkillBase
{
    protected override void Init(string justForOverride)
    {
        JsonData originData = JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
        // The cast throws if the caster is not a Role_KBBZZ.
        Role_KBBZZ temp_Role = (Role_KBBZZ)m_Role;
        temp_Role.m_iCallNumMax_Big = (int)originData["MaxNumber"];
        temp_Role.m_iCallNumMin_Big = (int)originData["LastNumber"];
        temp_Role.m_iCallSpiderInternal_Big = (int)originData["TimeSpan"];
        temp_Role.mPositionIDList_Big = JsonMapper.ToObject<List<int>>(originData["Drop"].ToJson());
        temp_Role.m_iSpiderID_Big = (int)originData["Monster"];
        temp_Role.m_iCallTotalCount_Big = (int)originData["frequency"];

        // Keys ending in 2 fill the second (Small) set of fields, mirroring the first (Big) set.
        temp_Role.m_iCallNumMax_Small = (int)originData["MaxNumber2"];
        temp_Role.m_iCallNumMin_Small = (int)originData["LastNumber2"];
        temp_Role.m_iCallSpiderInternal_Small = (int)originData["TimeSpan2"];
        temp_Role.mPositionIDList_Small = JsonMapper.ToObject<List<int>>(originData["Drop2"].ToJson());
        temp_Role.m_iSpiderID_Small = (int)originData["Monster2"];
        temp_Role.m_iCallTotalCount_Small = (int)originData["frequency2"];

        temp_Role.m_iAirPhaseLength = (int)originData["Continued"];
        temp_Role.m_iGroundPhaseLength = (int)originData["GroundContinued"];
    }
    protected override void SkillBeginCast(string justForOverride)
    {
        EventDispatcher.TriggerEvent(Events.RoleEvents.CannotBeSelected, m_Role);
        m_Role.SetCannotBeSelected(true);
        // Converts the caster's feet position to a grid cell and sets that cell's blocked state
        // with false.
        Vector2 v2GridIndex = AIGridPathFind.Instance.TransWorldPositionToGridIndex(m_Role.footMan.transform.position);
        AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(m_Role.MyZoneObject,(int)v2GridIndex.x, (int)v2GridIndex.y,false);
    }
    protected override void SkillOver(string justForOverride)
    {
        m_Role.PlayRoleAnimation(RoleAnimationEnum.ExRoot);

        m_Role.MyZoneObject.BoxCollider.enabled = false;

        m_Role.m_bIsInBattleArea = false;
        Role_KBBZZ temp_Role = (Role_KBBZZ)m_Role;
        temp_Role.m_bFirstDiaoQi = false;
        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillOverToAI, Events.SkillEvents.SkillOverToAI, m_Role, new object[] { mSkillRunData.id_od });

        // The index moves past a buff only when the buff is kept, so the loop ends only if
        // SetDestroy takes the buff out of mAllBufferList.
        for (int i = 0; i < m_Role.mAllBufferList.Count;)
        {
            RoleBuff buff = m_Role.mAllBufferList[i];
            if (buff.mGoodBadType != GoodBadType.Good)
            {
                buff.SetDestroy();
            }
            else
            {
                i++;
            }
        }
    }
}
