/*
 * Provides a test arena for the ITollgate interface. DoWhenSceneInit places the player's party on
 * the left and the enemies listed in TollgateAI.sm_lRoles on the right. DoUpdateWhenFight keeps
 * spawning one fixed monster whenever few entities remain. Death handling here does nothing:
 * ProcessEnemyDead and both getters return 0 and the reset is empty, so kills never move the scene
 * on through these methods.
 */
using System;
using System.Collections.Generic;
using ZendaVo.Util;
using UnityEngine;
using Events;
using BehaviorTree;

public class TestTollgate : ITollgate
{
    public static bool gBFrameTime = false;
    private int _refreshEnemyNum;
    private float testRefreshTime = 0;

    public TestTollgate()
    {

    }

    public int ProcessEnemyDead(RoleLogic role)
    {
        return 0;
    }

    public int GetDeadEnemyNum()
    {
        return 0;
    }

    public void ResetDeadEnemyNum()
    {

    }

    public int GetRefreshEnemyNum()
    {
        return 0;
    }

    /// <summary>
    /// Places the party the same way as NormalTollgate.DoWhenSceneInit but without the PVP attack
    /// modifier, wave spawning or skill cooldown step. Enemies come from sm_lRoles instead.
    /// </summary>
    public void DoWhenSceneInit()
    {
        for (int i = TollgateAI.Instance.mRoleRunDataList.Count - 1; i > -1; i--)
        {
            RoleLogic role = null;
            if (RoleDataContainer.Instance.GetRoleData(TollgateAI.Instance.mRoleRunDataList[i].id_od) != null)
            {
                role = RoleDataContainer.Instance.GetRoleData(TollgateAI.Instance.mRoleRunDataList[i].id_od).mRole;
                if (role.IsRoleDead())
                {
                    continue;
                }
                role.ChangeState(FSMRole.StateEnum.IDLE);
                role.mBlackBoard.ResetEvent();
            }
            else
            {
                role = RoleCreator.Instance.CreateRole(TollgateAI.Instance.mRoleRunDataList[i].id_od, TollgateAI.Instance.mPartnerCamp);

                float maxhealth = role.mPropIO.GetBaseProp(RolePropID.rpHealth);
                role.mPropIO.SetAgeProp(RolePropID.rpHealth, maxhealth);
                role.footMan.SetLayer(LayerMask.NameToLayer("Partner"));
            }

            // Party member i uses born position id 101 + i, with x shifted by -15.
            BornPosition bornData = TollgateAI.Instance.mBornPositionList.Find((BornPosition data) => data.id == 100 + i + 1);
            string[] pos = bornData.po.Split(',');
            role.SetRolePosition(new Vector3(float.Parse(pos[0], System.Globalization.CultureInfo.InvariantCulture) - 15.0f, float.Parse(pos[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(pos[2], System.Globalization.CultureInfo.InvariantCulture)));
            Grid grid = AIGridPathFind.Instance.grids[role.MyZoneObject.m_iBlockedGridsXIndexMin, role.MyZoneObject.m_iBlockedGridsZIndexMin];
            if (AIGridPathFind.Instance.IsGridInBattleArea(grid, role.MyZoneObject))
            {
                role.m_bIsInBattleArea = true;
                EventDispatcher.TriggerEvent<RoleLogic>(RoleEvents.EnterBattleField, role);
                Debuger.Log("进入战斗区域");
            }
            else
            {
                role.m_bIsInBattleArea = false;
            }
            role.SetRoleFaceDirectly(Vector3.right);
            role.CloseAI();

            EventDispatcher.TriggerEvent<RoleLogic>(RoleEvents.RoleCreated, role);
            EventDispatcher.TriggerEvent<SkillBase>(SkillEvents.SkillLoaded, role.mActiveSkill);
        }

        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
        {
            if (pair.Value is RoleLogic)
            {
                RoleLogic r = (RoleLogic)pair.Value;

                // The role matching the first run entry's real_id_od becomes the main and
                // controlled role.
                if (r.m_iRoleID == TollgateAI.Instance.mRoleRunDataList[0].real_id_od)
                {
                    r.SetAsMainRole();
                    r.SetAsControlledRole();
                    break;
                }
            }
        }

        // Enemy i uses born position id i + 1 (i = 0 uses 1), with x shifted by +15, and it faces
        // left. Its base health is written back unchanged, its current health is set to full, and
        // it gets BT_Auto with its AI closed.
        for (int i = 0; i < TollgateAI.sm_lRoles.Count; i++)
        {
            //根据配置创建怪物
            RoleLogic role = RoleCreator.Instance.CreateRole(TollgateAI.sm_lRoles[i], TollgateAI.Instance.mEnemyCamp, false);
            float maxhealth = role.mPropIO.GetBaseProp(RolePropID.rpHealth);
            role.mPropIO.SetBaseProp(RolePropID.rpHealth, maxhealth);
            role.mPropIO.SetAgeProp(RolePropID.rpHealth, maxhealth);
            role.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));

            BornPosition bornData = TollgateAI.Instance.mBornPositionList.Find((BornPosition data) => data.id == i + 1);
            string[] pos = bornData.po.Split(',');
            role.SetRolePosition(new Vector3(float.Parse(pos[0], System.Globalization.CultureInfo.InvariantCulture) + 15.0f, float.Parse(pos[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(pos[2], System.Globalization.CultureInfo.InvariantCulture)));
            role.SetRoleFaceDirectly(Vector3.left);
            role.m_AI = new BT_Auto();
            role.CloseAI();
            EventDispatcher.TriggerEvent<RoleLogic>(RoleEvents.RoleCreated, role);
        }

        // Camps are assigned after both sides exist.
        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
        {
            if (pair.Value is RoleLogic)
            {
                RoleLogic r = (RoleLogic)pair.Value;
                r.DivideIntoCamp();
            }
        }

        foreach (KeyValuePair<int, RoleLogic> pair in GameWorld.Instance.Partners)
        {
            if (SystemSwitch.AutoPlay)
            {
                pair.Value.m_AI = new BT_Auto();
            }
            else
            {
                pair.Value.m_AI = new BT_Manual();
            }

        }
    }

    /// <summary>
    /// testRefreshTime only ever grows. Once it passes 1, a monster spawns on any frame that has
    /// fewer than 2 entities.
    /// </summary>
    public void DoUpdateWhenFight()
    {
        testRefreshTime += GameDriver.Instance.deltaTime;
        if (testRefreshTime > 1 && GameWorld.Instance.Entities.Count < 2)
        {
            RefreshOneMonster();
        }
    }

    /// <summary>
    /// Spawns one enemy at a fixed point. Its health and attack are scaled by its own intensity and
    /// by the stage's intensity, both read as percentages.
    /// </summary>
    private void RefreshOneMonster()
    {
        RoleLogic role = RoleCreator.Instance.CreateRole(3033, 20, 5, TollgateAI.Instance.mEnemyCamp, false);
        role.m_iLifeIntensity = 100;
        role.m_iAttackIntensity = 1;
        // A wave id of 0 keeps this monster out of any wave, so NormalTollgate.ProcessEnemyDead
        // would not count its death.
        role.m_iWaveID = 0;

        float maxhealth = role.mPropIO.GetBaseProp(RolePropID.rpHealth);
        // Health is base × m_iLifeIntensity% × the stage life %. For example, base 1000 with 100
        // and 150 gives 1000 × 1.0 × 1.5 = 1500, which is set as both base and current health.
        role.mPropIO.SetBaseProp(RolePropID.rpHealth, maxhealth * role.m_iLifeIntensity * 0.01f * TollgateAI.Instance.m_iTollgateLifeIntensity * 0.01f);
        role.mPropIO.SetAgeProp(RolePropID.rpHealth, maxhealth * role.m_iLifeIntensity * 0.01f * TollgateAI.Instance.m_iTollgateLifeIntensity * 0.01f);

        float maxphysicAtk = role.mPropIO.GetBaseProp(RolePropID.rpAttack);
        // With m_iAttackIntensity set to 1, attack becomes 1% of base times the stage percentage.
        // For example, base 200 at a stage value of 100 gives 2.
        role.mPropIO.SetBaseProp(RolePropID.rpAttack, maxphysicAtk * role.m_iAttackIntensity * 0.01f * TollgateAI.Instance.m_iTollgateAttackIntensity * 0.01f);

        role.SetRolePosition(new Vector3(45.6f, 10, 54));
        role.SetRoleFaceDirectly(Vector3.left);
        role.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));
        role.DivideIntoCamp();
        role.m_AI = new BT_Auto();
        role.m_iEnterType = 1;
        EventDispatcher.TriggerEvent<RoleLogic>(RoleEvents.RoleCreated, role);
        // Battle-area entry is announced only if the monster's starting cell lies inside the
        // battle area.
        Grid grid = AIGridPathFind.Instance.grids[role.MyZoneObject.m_iBlockedGridsXIndexMin, role.MyZoneObject.m_iBlockedGridsZIndexMin];
        if (AIGridPathFind.Instance.IsGridInBattleArea(grid, role.MyZoneObject))
        {
            role.m_bIsInBattleArea = true;
            EventDispatcher.TriggerEvent<RoleLogic>(RoleEvents.EnterBattleField, role);
            Debuger.Log("进入战斗区域");
        }
        else
        {
            role.m_bIsInBattleArea = false;
        }
        role.closeAlarmSkill();
    }
}
