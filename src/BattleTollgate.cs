/*
 * Sets up and runs a team-versus-team fight. DoWhenSceneInit places the player's team on one side
 * and the roles in TollgateAI.sm_lRoles on the other, scaling each opponent's health by a
 * dan-level table row and the win count. ProcessEnemyDead counts each death of a non-friendly,
 * non-summoned role and calls NewGameOver once that count equals the scene's total monster number.
 * Outside PVP, DoUpdateWhenFight spawns each timed monster wave once its time has passed and
 * removes it from the scene's list. All shared state lives in the TollgateAI, GameWorld and
 * RoleCreator singletons, so DoWhenSceneInit has to run before the fight updates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;
using BehaviorTree;


/// <summary>
/// 战斗副本类
/// </summary>
public class BattleTollgate : ITollgate
{
    /// <summary>
    /// Raised only for deaths that pass the filter in ProcessEnemyDead; ResetDeadEnemyNum puts it
    /// back to zero.
    /// </summary>
    private int _iDeadEnemyNum = 0;//场景中被打死的敌人数量
    private int _refreshEnemyNum = 0;//总共刷新出来的敌人数量

    /// <summary>
    /// 处理怪物死亡
    /// </summary>
    public int ProcessEnemyDead(RoleLogic role)
    {
        // Deaths of the main role's friends and of summoned roles are ignored, so only opposing,
        // non-summoned roles move the fight toward its end.
        if (!role.IsFriend(RoleLogic.sm_MainRole) && !role.m_bIsSummonedRole)//不是主角队友或召唤物
        {
            _iDeadEnemyNum++;
            //怪物总数和死亡数相等,杀死所有怪物,进入结束状态
            if (_iDeadEnemyNum == TollgateAI.Instance.mCurrentSceneAI.m_iTotalMonsterNum)
            {
                // The test is an exact equality, so the end fires on the one death that brings the
                // count to m_iTotalMonsterNum. Pending vp_Timer callbacks are cancelled before
                // NewGameOver(1) is called.
                vp_Timer.CancelAll();
                TollgateAI.Instance.NewGameOver(1);
                return 1;
            }
        }

        // Returns 1 only when this death ended the fight, otherwise 0.
        return 0;
    }

    /// <summary>
    /// 获取死亡敌人数
    /// </summary>
    public int GetDeadEnemyNum()
    {
        return _iDeadEnemyNum;
    }

    /// <summary>
    /// 获取总共刷新出来的敌人数
    /// </summary>
    public int GetRefreshEnemyNum()
    {
        return 0;
    }

    /// <summary>
    /// 重置场景中被打死的敌人数
    /// </summary>
    public void ResetDeadEnemyNum()
    {
        _iDeadEnemyNum = 0;
    }

    /// <summary>
    /// 场景加载时执行的方法
    /// </summary>
    public void DoWhenSceneInit()
    {
        //创建角色
        //主角和队友
        for (int i = TollgateAI.Instance.mRoleRunDataList.Count - 1; i > -1; i--)
        {
            // The run-data list is walked from the last entry down to index 0, so entry 0 is
            // placed last; its real_id_od is later used to pick the main role.
            RoleLogic roleTmp = null;
            // A role that already has stored data is reused. It is skipped if dead, otherwise it
            // is put back to IDLE with its blackboard events cleared. A role with no stored data
            // is created in the partner camp, and its current health is set to its base health.
            if (RoleDataContainer.Instance.GetRoleData(TollgateAI.Instance.mRoleRunDataList[i].id_od) != null)
            {
                roleTmp = RoleDataContainer.Instance.GetRoleData(TollgateAI.Instance.mRoleRunDataList[i].id_od).mRole;
                if (roleTmp.IsRoleDead())
                {
                    continue;
                }
                roleTmp.ChangeState(FSMRole.StateEnum.IDLE);
                roleTmp.mBlackBoard.ResetEvent();
            }
            else
            {
                roleTmp = RoleCreator.Instance.CreateRole(TollgateAI.Instance.mRoleRunDataList[i].id_od, TollgateAI.Instance.mPartnerCamp);
                //设置血量
                float fValue = roleTmp.mPropIO.GetBaseProp(RolePropID.rpHealth);
                roleTmp.mPropIO.SetAgeProp(RolePropID.rpHealth, fValue);//重置为基础值

                //设置足底层级
                roleTmp.footMan.SetLayer(LayerMask.NameToLayer("Partner"));
            }

            //获得位置
            string posString = TollgateAI.Instance.mBornPositionList.Find(data => data.id == 100 + i + 1).po;
            // Team born-position ids are 100 + i + 1, so index 0 reads entry 101 and index 2 reads
            // entry 103. The entry's po string is split on commas into x, y and z.
            string[] posList = posString.Split(',');
            // Values are parsed with the invariant culture, so a dot is the decimal separator
            // whatever the device locale. The team's x is shifted by -15, and opponents below get
            // +15.
            roleTmp.SetRolePosition(new Vector3(float.Parse(posList[0], System.Globalization.CultureInfo.InvariantCulture) - 15, float.Parse(posList[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(posList[2], System.Globalization.CultureInfo.InvariantCulture)));

            // The battle-area test uses the grid cell at the minimum x and z indices of the role's
            // blocked-grid range. Only roles starting inside that area get the EnterBattleField
            // event.
            Grid startGrid = AIGridPathFind.Instance.grids[roleTmp.MyZoneObject.m_iBlockedGridsXIndexMin, roleTmp.MyZoneObject.m_iBlockedGridsZIndexMin];
            if (AIGridPathFind.Instance.IsGridInBattleArea(startGrid, roleTmp.MyZoneObject))//起始点在战斗区域内
            {
                roleTmp.m_bIsInBattleArea = true;
                EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, roleTmp);
                Debuger.Log("进入战斗区域");
            }
            else
            {
                roleTmp.m_bIsInBattleArea = false;
            }

            roleTmp.SetRoleFaceDirectly(Vector3.right);
            roleTmp.CloseAI(false);

            //触发角色创建完成的消息
            EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleCreated, roleTmp);
            //被选为激活技能的技能加载完成时触发的消息
            EventDispatcher.TriggerEvent<SkillBase>(Events.SkillEvents.SkillLoaded, roleTmp.mActiveSkill);
        }

        //设置主角角色
        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
        {
            if (pair.Value is RoleLogic)
            {
                RoleLogic role = (pair.Value as RoleLogic);
                // The first RoleLogic in Entities whose m_iRoleID matches real_id_od of run-data
                // entry 0 becomes both main role and controlled role. The break stops the search,
                // so later matches are never looked at.
                if (role.m_iRoleID == TollgateAI.Instance.mRoleRunDataList[0].real_id_od)
                {
                    role.SetAsMainRole();
                    role.SetAsControlledRole();
                    break;
                }
            }
        }

        //创建对手玩家
        for (int i = 0; i < TollgateAI.sm_lRoles.Count; i++)
        {
            // One opponent is created in the enemy camp for each id in sm_lRoles. Their born ids
            // are i + 1, that is 1, 2 and so on.
            RoleLogic tmpRole = RoleCreator.Instance.CreateRole(TollgateAI.sm_lRoles[i], TollgateAI.Instance.mEnemyCamp, false);
            //设置血量
            float fValue = tmpRole.mPropIO.GetBaseProp(RolePropID.rpHealth);
            float addPercent = 0f;
            // A dan level of -1 logs an error and returns from the whole method. The camp
            // division, the partner AI setup and the skill cooldown call below then do not run for
            // this load.
            if (TollgateAI.sm_iDanLevel == -1)
            {
                Debuger.LogError("没有获取到对手玩家的段位信息！");
                return;
            }
            bsBattleDuanData duanData = bsDataTempletPool.Inst.battleDuanDataTplList.Find(data1 => data1.id_d == TollgateAI.sm_iDanLevel);
            // The health bonus is life_add_d percent plus percent_add_d percent for each win. For
            // example, life_add_d 20, percent_add_d 5 and sm_iWinNumber 3 give 0.2 + 0.15 = 0.35,
            // so base health 1000 becomes 1350, written to both base and current health.
            addPercent = duanData.life_add_d * 0.01f + duanData.percent_add_d * 0.01f * TollgateAI.sm_iWinNumber;
            fValue *= 1 + addPercent;
            tmpRole.mPropIO.SetBaseProp(RolePropID.rpHealth, fValue);
            tmpRole.mPropIO.SetAgeProp(RolePropID.rpHealth, fValue);

            //设置足底层级
            tmpRole.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));

            //获得位置
            string posS = TollgateAI.Instance.mBornPositionList.Find(data => data.id == i + 1).po;
            string[] posL = posS.Split(',');
            tmpRole.SetRolePosition(new Vector3(float.Parse(posL[0], System.Globalization.CultureInfo.InvariantCulture) + 15, float.Parse(posL[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(posL[2], System.Globalization.CultureInfo.InvariantCulture)));

            tmpRole.SetRoleFaceDirectly(Vector3.left);
            // Opponents run BT_Auto whatever SystemSwitch.AutoPlay says.
            tmpRole.m_AI = new BT_Auto();
            tmpRole.CloseAI(false);

            //触发角色创建完成的消息
            EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleCreated, tmpRole);
        }

        //阵营划分
        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
        {
            if (pair.Value is RoleLogic)
            {
                RoleLogic role = (RoleLogic)pair.Value;
                // Camp division runs only after every team member and opponent has been created,
                // so each role in the world is included.
                role.DivideIntoCamp();
            }
        }

        // Every partner's AI is replaced: BT_Auto when AutoPlay is on, BT_Manual otherwise.
        foreach (var pair in GameWorld.Instance.Partners)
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

        //skip AI
        TollgateAI.Instance.doPartnerSkillCDReduce();
    }

    /// <summary>
    /// 战斗中更新的特殊处理
    /// </summary>
    public void DoUpdateWhenFight()
    {
        // No timed waves are spawned in PVP.
        if (TollgateAI.sm_iPVP == 1)
        {
            return;
        }

        //动态刷兵
        for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.Count; i++)
        {

            // Only entries with CreateType 1 are handled; other entries stay in the list
            // untouched. CreateParam is parsed as a number, and the wave fires once m_fFightTime
            // is greater than it.
            if (TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateType == 1)//定时刷怪
            {
                //判断时间
                if (TollgateAI.Instance.mCurrentSceneAI.m_fFightTime > float.Parse(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].CreateParam, System.Globalization.CultureInfo.InvariantCulture))
                {
                    //刷新怪物
                    MonsterWaveCreator.Instance.CreateOneWaveMonsters(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);
                    _refreshEnemyNum += TollgateAI.Instance.GetMonsterNum(TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList[i].WaveId);

                    //从信息列表中去除
                    TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.RemoveAt(i);
                    // Stepping i back after RemoveAt keeps the next entry from being skipped. With
                    // [A, B], removing A at i = 0 sets i to -1, the loop increments it to 0, and B
                    // is checked. Because of the removal, each entry spawns at most once.
                    i--;
                }
            }
        }
    }
}
