/*
 * Summons a random number of monsters around the caster when the skill fires, drawing each
 * monster's role ID at random from a JSON-configured list. Init reads the JSON once.
 * SkillTriggered runs the base behaviour and then CallGhostMonster, which creates each role,
 * scales its health and attack by the caster's intensity percentages, places it beside the caster
 * and plays its "enter" animation. While that clip runs, the role sits in GameWorld's BornRoleList
 * with input off. A timer set to the clip length then finishes the spawn, or shuts the role down
 * if the tollgate process is ending.
 */
using System;
using System.Collections.Generic;
using BehaviorTree;
using LitJson;
using ZendaVo.Util;
using UnityEngine;

public class SkillZhaoHuanDiJing : SkillBase
{
    private List<int> _positionIDList = new List<int>();
    private List<int> _monsterIDList = new List<int>();
    private int _iCallNumMin;
    private int _iCallNumMax;

    public SkillZhaoHuanDiJing()
    {

    }

    protected override void Init(string justForOverride)
    {
        // The first custom parameter is a JSON object: MaxNumber and LastNumber bound the summon
        // count, and the Drop and Monster arrays are turned back into JSON text so LitJson can
        // read them as integer lists.
        JsonData jsonData = JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
        _iCallNumMax = (int)jsonData["MaxNumber"];
        _iCallNumMin = (int)jsonData["LastNumber"];
        _positionIDList = JsonMapper.ToObject<List<int>>(jsonData["Drop"].ToJson());
        _monsterIDList = JsonMapper.ToObject<List<int>>(jsonData["Monster"].ToJson());
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        CallGhostMonster();
    }

    private void CallGhostMonster()
    {
        // Range(0, Count) is used below as a list index, so its upper bound is exclusive and the
        // +1 makes MaxNumber reachable. LastNumber 1 and MaxNumber 3 give Range(1, 4), so one to
        // three summons.
        int number = GameWorld.Instance.Range(_iCallNumMin, _iCallNumMax + 1);
        for (int i = 0; i < number; ++i)
        {
            int index = GameWorld.Instance.Range(0, _positionIDList.Count);
            int positionID = _positionIDList[index];
            Vector3 pos = Vector3.zero;
            string poStr = TollgateAI.Instance.mBornPositionList.Find(data =>
            {
                return (data.id == positionID);
            }).po;

            string[] poList = poStr.Split(',');
            if (poList.Length != 3)
            {
                Debuger.LogError("怪物生成点位置解析出错！");
                pos = Vector3.zero;
            }
            else
            {
                pos = new Vector3(float.Parse(poList[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(poList[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(poList[2], System.Globalization.CultureInfo.InvariantCulture));
            }

            // Each summon draws its own monster ID, so one cast can mix several types from the
            // Monster list.
            int index1 = GameWorld.Instance.Range(0, _monsterIDList.Count);
            int monsterID = _monsterIDList[index1];
            // The summon takes the caster's base level and camp.
            RoleLogic roleLogic = RoleCreator.Instance.CreateRole(monsterID, (int)m_Role.mPropIO.GetBaseProp(RolePropID.rpLevel), 1, m_Role.mRoleCamp, false);
            roleLogic.m_iLifeIntensity = m_Role.m_iLifeIntensity;
            roleLogic.m_iAttackIntensity = m_Role.m_iAttackIntensity;

            float health = roleLogic.mPropIO.GetBaseProp(RolePropID.rpHealth);
            // Intensities are percentages of the template stats: base health 500 with life
            // intensity 150 becomes 750, written to both the base and the age value.
            roleLogic.mPropIO.SetBaseProp(RolePropID.rpHealth, (health * roleLogic.m_iLifeIntensity) * 0.01f);
            roleLogic.mPropIO.SetAgeProp(RolePropID.rpHealth, (health * roleLogic.m_iLifeIntensity) * 0.01f);

            float attack = roleLogic.mPropIO.GetBaseProp(RolePropID.rpAttack);
            roleLogic.mPropIO.SetBaseProp(RolePropID.rpAttack, (attack * roleLogic.m_iAttackIntensity) * 0.01f);

            float xpos = 1.0f;
            // Even loop indices get -1 and odd ones +1, so successive summons alternate sides of
            // the caster along its foot transform's local x axis, which TransformPoint then
            // converts to world space.
            if (i % 2 == 0)
                xpos = -1.0f;
            else
                xpos = 1.0f;

            Vector3 pos1 = new Vector3(xpos, 0.0f, 0.0f);
            Vector3 wpos = m_Role.footMan.transform.TransformPoint(pos1);

            roleLogic.SetRolePosition(wpos);

            roleLogic.SetRoleFaceDirectly(Vector3.left);
            roleLogic.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));
            roleLogic.m_AI = new BT_Auto2();
            roleLogic.DivideIntoCamp();

            roleLogic.m_bIsSummonedRole = true;

            roleLogic.ForceAdjustPosition();

            // The grid at the zone object's minimum blocked X and Z indices is the one tested; if
            // it lies outside the battle area, only an error is logged and the spawn goes on.
            Grid gridFrist = AIGridPathFind.Instance.grids[roleLogic.MyZoneObject.m_iBlockedGridsXIndexMin, roleLogic.MyZoneObject.m_iBlockedGridsZIndexMin];

            if (!AIGridPathFind.Instance.IsGridInBattleArea(gridFrist, roleLogic.MyZoneObject))
            {
                Debuger.LogError("配置了入场动作，但是出生点不在屏幕内！：" + roleLogic.m_iRoleID);
            }

            roleLogic.PlayRoleAnimation("enter");
            roleLogic.SetCannotBeSelected(true);
            // Grid blocking for the zone object is set with -1, -1 and false for the entrance, and
            // set again with the role's grid index and true when the timer fires.
            AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(roleLogic.MyZoneObject, -1, -1, false);

            if (!string.IsNullOrEmpty(roleLogic.m_strBornFxName))
                roleLogic.PlayFx(roleLogic, roleLogic.m_strBornFxName, 0, Coordinate.World);

            GameWorld.Instance.BornRoleList.Add(roleLogic);
            // Input stays off and the role stays in BornRoleList until the timer callback reverses
            // both.
            GameWorld.Instance.setRoleCanReciveInput(roleLogic, false);

            // The timer waits for the length of the "enter" clip on the foot object's Animation
            // component; roleLogic is passed as the timer argument and comes back as obj.
            vp_Timer.In(roleLogic.footMan.GetComponent<Animation>()["enter"].length, (obj) =>
            {

                RoleLogic role = (RoleLogic)obj;

                GameWorld.Instance.BornRoleList.Remove(role);
                role.PlayRoleAnimation("root", true);
                // If the tollgate process is ending, the role is force-closed with its FSM and
                // blackboard events reset. It then returns before RoleCreated or EnterBattleField
                // is raised and before input is turned back on.
                if (TollgateAI.Instance.getProcessIsEnding() > 0)
                {
                    role.SetForceClose(true);
                    role.CloseFSM(false);
                    role.mBlackBoard.ResetEvent();
                    return;
                }
                // The role is registered as blocking at the grid that holds its current world
                // position.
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
                    // A summon that lands outside the battle area is pushed back in, counted as in
                    // the area and made selectable.
                    role.ForceAdjustPosition();
                    role.SetCannotBeSelected(false);
                    role.m_bIsInBattleArea = true;
                    EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, role);
                }

                // After either battle-area branch, the module state is reset, the skill panel's
                // role highlight is refreshed and input is restored.
                role.resetRoleModuleState();
                Panel_CastSkill.getInst().refreshRoleHigh();
                GameWorld.Instance.setRoleCanReciveInput(role, true);
            }, roleLogic, roleLogic._mRole_delayHandle);
        }

    }
}
