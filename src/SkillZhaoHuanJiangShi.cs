/*
 * Summons a fixed number of copies of one configured monster beside the caster each time the skill
 * fires. Each copy gets its health and attack scaled by the caster's intensity percentages. It is
 * placed on alternating sides of the caster and plays an "enter" animation while it cannot be
 * selected and takes no input. A timer set to that clip's length then removes it from GameWorld's
 * BornRoleList, and either registers it on the grid and battlefield or, if the tollgate process is
 * ending, shuts it down.
 */
using System.Collections.Generic;
using BehaviorTree;
using ZendaVo.Util;
using UnityEngine;

public class SkillZhaoHuanJiangShi : SkillBase
{
    private List<int> _monsterIDList = new List<int>();
    private int monsterRoleId, monsterNum;

    public SkillZhaoHuanJiangShi()
    {

    }

    protected override void Init(string justForOverride)
    {
        // Custom parameter 0 is the summon count and parameter 1 is the monster role ID; both must
        // parse as integers.
        monsterNum = int.Parse(mSkillRunData.tplData.customParam_od[0]);
        monsterRoleId = int.Parse(mSkillRunData.tplData.customParam_od[1]);
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        CallGhostMonster();
    }

    private void CallGhostMonster()
    {
        // A count of zero or less spawns nothing.
        for (int i = 0; i < monsterNum; ++i)
        {
            int monsterID = monsterRoleId;
            // Every copy takes the caster's base level and camp.
            RoleLogic roleLogic = RoleCreator.Instance.CreateRole(monsterID, (int)m_Role.mPropIO.GetBaseProp(RolePropID.rpLevel), 1, m_Role.mRoleCamp, false);
            roleLogic.m_iLifeIntensity = m_Role.m_iLifeIntensity;
            roleLogic.m_iAttackIntensity = m_Role.m_iAttackIntensity;

            float health = roleLogic.mPropIO.GetBaseProp(RolePropID.rpHealth);
            // Both intensities are percentages applied to the template stats: base attack 80 with
            // attack intensity 125 becomes 100. Health is written to the base and age values
            // alike.
            roleLogic.mPropIO.SetBaseProp(RolePropID.rpHealth, (health * roleLogic.m_iLifeIntensity) * 0.01f);
            roleLogic.mPropIO.SetAgeProp(RolePropID.rpHealth, (health * roleLogic.m_iLifeIntensity) * 0.01f);

            float attack = roleLogic.mPropIO.GetBaseProp(RolePropID.rpAttack);
            roleLogic.mPropIO.SetBaseProp(RolePropID.rpAttack, (attack * roleLogic.m_iAttackIntensity) * 0.01f);

            float xpos = 1.0f;
            // i = 0 gives -1 and i = 1 gives +1, so with four copies two stand on each side,
            // stacked on the same two points.
            if (i % 2 == 0)
                xpos = -1.0f;
            else
                xpos = 1.0f;

            Vector3 pos = new Vector3(xpos, 0.0f, 0.0f);
            Vector3 wpos = m_Role.footMan.transform.TransformPoint(pos);

            roleLogic.SetRolePosition(wpos);

            roleLogic.SetRoleFaceDirectly(Vector3.left);
            roleLogic.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));
            roleLogic.m_AI = new BT_Auto2();
            roleLogic.DivideIntoCamp();

            roleLogic.m_bIsSummonedRole = true;

            roleLogic.ForceAdjustPosition();

            // The grid at the minimum blocked X and Z indices is checked; a spawn outside the
            // battle area logs an error but is not stopped.
            Grid gridFrist = AIGridPathFind.Instance.grids[roleLogic.MyZoneObject.m_iBlockedGridsXIndexMin, roleLogic.MyZoneObject.m_iBlockedGridsZIndexMin];

            if (!AIGridPathFind.Instance.IsGridInBattleArea(gridFrist, roleLogic.MyZoneObject))
            {
                Debuger.LogError("配置了入场动作，但是出生点不在屏幕内！：" + roleLogic.m_iRoleID);
            }

            roleLogic.PlayRoleAnimation("enter");
            roleLogic.SetCannotBeSelected(true);
            // Grid blocking is set with false for the zone object during the entrance, and set
            // again with true at the role's grid index in the timer callback.
            AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(roleLogic.MyZoneObject, -1, -1, false);

            if (!string.IsNullOrEmpty(roleLogic.m_strBornFxName))
                roleLogic.PlayFx(roleLogic, roleLogic.m_strBornFxName, 0, Coordinate.World);

            GameWorld.Instance.BornRoleList.Add(roleLogic);
            GameWorld.Instance.setRoleCanReciveInput(roleLogic, false);

            // The callback fires after the length of the "enter" clip and receives roleLogic back
            // as obj.
            vp_Timer.In(roleLogic.footMan.GetComponent<Animation>()["enter"].length, (obj) =>
            {
                RoleLogic role = (RoleLogic)obj;

                GameWorld.Instance.BornRoleList.Remove(role);
                role.PlayRoleAnimation("root", true);
                // An ending tollgate process closes the role's FSM and returns early, so neither
                // the created nor the battlefield event fires and input stays off.
                if (TollgateAI.Instance.getProcessIsEnding() > 0)
                {
                    role.SetForceClose(true);
                    role.CloseFSM(false);
                    role.mBlackBoard.ResetEvent();
                    return;
                }
                Vector2 vpo = AIGridPathFind.Instance.TransWorldPositionToGridIndex(role.transform.position);
                AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(role.MyZoneObject, (int)vpo.x, (int)vpo.y, true);
                EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, role);

                Grid grid = AIGridPathFind.Instance.grids[role.MyZoneObject.m_iBlockedGridsXIndexMin, role.MyZoneObject.m_iBlockedGridsZIndexMin];

                if (AIGridPathFind.Instance.IsGridInBattleArea(grid, role.MyZoneObject))
                {
                    role.SetCannotBeSelected(false);
                    role.m_bIsInBattleArea = true;
                    EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, role);
                }
                else
                {
                    // An off-screen landing is corrected by ForceAdjustPosition, and the summon
                    // becomes selectable in that branch too.
                    role.ForceAdjustPosition();
                    role.SetCannotBeSelected(false);
                    role.m_bIsInBattleArea = true;
                    EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, role);
                }

                // Both battle-area branches meet here: the module state is reset, the highlight is
                // refreshed and input comes back on.
                role.resetRoleModuleState();
                Panel_CastSkill.getInst().refreshRoleHigh();
                GameWorld.Instance.setRoleCanReciveInput(role, true);
            }, roleLogic, roleLogic._mRole_delayHandle);
        }

    }
}
