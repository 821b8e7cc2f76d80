/*
 * A charge skill. When the cast begins, it activates extra effect group 4 on the target and sets
 * the owner walking to the target's position. When it triggers, it applies group 1 to the owner,
 * and groups 2 and 3 once for each learned SkillXuexingkuangbao. It also listens for the global
 * PlayerUseSkill event and opens the owner's AI when the owner has that skill.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillKuangbao : SkillBase
{

    public SkillKuangbao()
        : base()
    {
    }

    protected override void Init(string justForOverride)
    {
        // Paired with the removal in OnDestroy, so a destroyed skill stops receiving the event.
        EventDispatcher.AddEventListener<string, RoleLogic, object[]>(RoleAIEvents.PlayerUseSkill, HandleAIEvent); 
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventDispatcher.RemoveEventListener<string, RoleLogic, object[]>(RoleAIEvents.PlayerUseSkill, HandleAIEvent);
    }

    public void HandleAIEvent(string type, RoleLogic fromWho, object[] param)
    {
        // The event is global, so only events from this skill's own owner are handled.
        if (fromWho == m_Role)
        {
            // OpenAI runs once per matching list entry, so duplicate entries call it more than
            // once.
            for (int i = 0; i < fromWho.mAllSkillList.Count;i++ )
            {
                if (fromWho.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillXuexingkuangbao")
                {
                    fromWho.OpenAI();
                }
            }
        }
    }

    public override void Launch()
    {
        base.Launch();
    }

    protected override void SkillBeginCast(string justForOverride)
    {
        base.SkillBeginCast(justForOverride);
        ActivateExtraEffects(4,SkillTarget);
        m_Role.SetRoleWalk(this.SkillTarget.transform.position,false);
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        ActivateExtraEffects(1, m_Role);
        //如果有学习血型狂暴
        for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
        {
            // Groups 2 and 3 run once per matching entry, so duplicate entries apply them again.
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillXuexingkuangbao")
            {
                ActivateExtraEffects(2,m_Role);
                ActivateExtraEffects(3,m_Role);
            }
        }
    }

}
