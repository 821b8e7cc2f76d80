/*
 * A role state that, on activation, clears the role's target, followed target and current skill,
 * has the cast panel cancel a skill it holds for this role, resets the blackboard's AI skill ID
 * and events, and raises a lose-control event; each frame it only updates animation.
 */
using UnityEngine;

public class StateRoleLoseControl : StateBase<RoleLogic>
{
    public StateRoleLoseControl(int iStateID)
        : base(iStateID)
    {
    }

    public override void OnActive(int iFromStateID, params object[] param)
    {
        mAgent.ChooseTarget(null);//角色失去控制后，没有了Target
        mAgent.SetFollowedTarget(null);
        //是否在释放技能
        if (mAgent.CurrentSkill != null && Panel_CastSkill.getInst()._currentSkill != null
            && Panel_CastSkill.getInst()._currentSkill.m_Role == mAgent
            )
        {
            Panel_CastSkill.getInst().useSkillRole = mAgent;//记录被取消技能的人物
            //取消角色技能
            LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");
            TouchControl.Instance.ExitSelectSkillTarget();
        }
        // This is cleared after the panel check above, because that check needs CurrentSkill still
        // set to spot a skill in progress.
        mAgent.SetCurrentSkill(null);

        mAgent.mBlackBoard.m_iAIActivateSkillID = 0;
        mAgent.mBlackBoard.ResetEvent();

        //发送事件
        ZendaVo.Util.EventDispatcher.TriggerEvent(Events.RoleEvents.RoleLoseControl, mAgent);
    }

    public override void OnExit(int iToStateID)
    {
    }

    public override void Update()
    {
        //播放动画
        mAgent.UpdateRoleAnimation();
    }
}
