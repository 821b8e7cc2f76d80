/*
 * Runs a tower fight. DoWhenSceneInit places the player's team and creates an enemy tower at a
 * fixed point. It then creates either the opposing PVP roles or the scene's initial monster waves,
 * and afterwards divides every role into camps. ProcessEnemyDead ends the game as soon as the role
 * with sm_iTowerID dies and starts a slow-motion ramp. Any other death only raises a counter,
 * which never ends the fight. Outside PVP, DoUpdateWhenFight drives the time scale started by
 * playSlowShark and spawns timed waves; in PVP it returns at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;
using Events;
using BehaviorTree;

/// <summary>
/// 矿山副本类
/// </summary>
public class MineTollgate : ITollgate
{
    /// <summary>
    /// Raised in ProcessEnemyDead for non-friendly, non-summoned wave monsters and read by
    /// GetDeadEnemyNum.
    /// </summary>
    private int _iDeadEnemyNum = 0;//场景中被打死的敌人数量
    private int _refreshEnemyNum = 0;//总共刷新出来的敌人数量

    //减速游戏
    float speedShark = 3.7f;
    /// <summary>
    /// speedShark is the drop in Time.timeScale per unit of GameDriver deltaTime while slowing;
    /// speedSharkUp is the rise per unit while recovering.
    /// </summary>
    float speedSharkUp = 4.7f;
    bool slowShark = false;
    /// <summary>
    /// Only DoUpdateWhenFight advances this, after playSlowShark sets it to 1. It stops at 4, and
    /// this class never sets it back to 0.
    /// </summary>
    int slowSharkState = 0;
    /** < 0没有发生, 1减速时间开始中, 2减速持续时间中, */
    /**  3恢复速度中 4恢复完毕 */
    float speedSharkAge = 0f;

    //启动静态镜头
    public void playSlowShark()
    {
        // Setting state 1 starts the ramp handled in DoUpdateWhenFight. The rest turns off touch
        // input and acceleration, hides the scene and touch UI, clears the skill-cast panel's role
        // and net flag, and hides health bars.
        slowSharkState = 1;

        TouchControl.Instance.CloseTouch();
        SystemSwitch.StopAccelerate();
        //关闭界面显示
        Scene3DUI.Instance.HideAll();
        TouchControl.Instance.HideAll();

        Panel_CastSkill.getInst().useSkillRole = null;
        Panel_CastSkill.getInst().netCastSkill = false;
        LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");

        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, false, true);
        
        LinkObject.SRFC("Panel_RoleIcon", "EnterNormalMode");
        LinkObject.SRFC(RFCGroup.UIHide);

        GameWorld.Instance.showAllRoleHealth(false);
        UIManager.Instance.uiHideState = 2;
    }

    /// <summary>
    /// 处理怪物死亡
    /// </summary>
    public int ProcessEnemyDead(RoleLogic role)
    {
        // The tower check comes first and does not test friendship, so any role whose m_iRoleID
        // equals sm_iTowerID ends the game.
        if (role.m_iRoleID == TollgateAI.sm_iTowerID)
        {
            vp_Timer.CancelAll();
            // Timers are cancelled and NewGameOver(1) is called before the slow motion starts. The
            // method then returns 1 to report the end.
            TollgateAI.Instance.NewGameOver(1);

            playSlowShark();

            return 1;
        }

        // Other deaths only raise the count, and only for non-friendly, non-summoned roles with a
        // non-zero wave id. The return value stays 0.
        if (!role.IsFriend(RoleLogic.sm_MainRole) && role.m_iWaveID != 0 && !role.m_bIsSummonedRole)//不是主角队友或召唤物
        {
            _iDeadEnemyNum++;
        }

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
        return _refreshEnemyNum;
    }

    /// <summary>
    /// 重置场景中被打死的敌人数
    /// </summary>
    public void ResetDeadEnemyNum()
    {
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
            // The run-data list is walked from the end down to index 0. Stored roles are reused,
            // with dead ones skipped and the others reset to IDLE with their blackboard events
            // cleared. Missing roles are created in the partner camp with current health set to
            // base health.
            RoleLogic roleTmp = null;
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
            // Team born ids are 100 + i + 1, so index 0 reads entry 101. Values are parsed with
            // the invariant culture, and x is shifted by -15.
            string[] posList = posString.Split(',');
            roleTmp.SetRolePosition(new Vector3(float.Parse(posList[0], System.Globalization.CultureInfo.InvariantCulture) - 15, float.Parse(posList[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(posList[2], System.Globalization.CultureInfo.InvariantCulture)));

            // Only roles whose minimum blocked-grid cell lies in the battle area get
            // EnterBattleField.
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
                // The first role whose m_iRoleID matches real_id_od of run-data entry 0 becomes
                // both main role and controlled role.
                if (role.m_iRoleID == TollgateAI.Instance.mRoleRunDataList[0].real_id_od)
                {
                    role.SetAsMainRole();
                    role.SetAsControlledRole();
                    break;
                }
            }
        }

        //创建楼塔
        RoleLogic roleTower = RoleCreator.Instance.CreateTower(TollgateAI.sm_iTowerID, TollgateAI.sm_iTowerLevel, TollgateAI.Instance.mEnemyCamp);
        // The tower is created from sm_iTowerID and sm_iTowerLevel in the enemy camp. It is placed
        // at the fixed point (60, 10, 50), faces left and is driven by BT_Tower. The Role_Tower
        // cast is used only to set qizichijineng.
        Role_Tower tower = roleTower as Role_Tower;
        roleTower.SetRolePosition(new Vector3(60, 10, 50));
        roleTower.SetRoleFaceDirectly(Vector3.left);
        roleTower.m_AI = new BT_Tower();
        roleTower.CloseAI(false);
        // The tower is divided into its camp here and again in the camp loop near the end of the
        // method.
        roleTower.DivideIntoCamp();
        roleTower.mRootGameObject.SetLayer(LayerMask.NameToLayer("Enemy"));

        EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleCreated, roleTower);
        // The tower is marked as being in the battle area and gets EnterBattleField without the
        // grid test the team members go through.
        roleTower.m_bIsInBattleArea = true;

        tower.qizichijineng = false;

        EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, roleTower);

        //创建PVP玩家
        if (TollgateAI.sm_iPVP == 1)
        {
            // PVP opponents come from sm_lRoles with born ids 6 + i, so index 0 reads entry 6.
            // Their coordinates are used without any x shift.
            for (int i = 0; i < TollgateAI.sm_lRoles.Count; i++)
            {
                RoleLogic tmpRole = RoleCreator.Instance.CreateRole(TollgateAI.sm_lRoles[i], TollgateAI.Instance.mEnemyCamp, false);
                //设置血量
                float fValue = tmpRole.mPropIO.GetBaseProp(RolePropID.rpHealth);
                tmpRole.mPropIO.SetAgeProp(RolePropID.rpHealth, fValue);//重置为基础值

                //设置足底层级
                tmpRole.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));

                // Facing is set to back here and set again to left after positioning.
                tmpRole.SetRoleFaceDirectly(Vector3.back);

                //获得位置
                string posStringTmp = TollgateAI.Instance.mBornPositionList.Find(data => data.id == 6 + i).po;
                string[] posListTmp = posStringTmp.Split(',');
                tmpRole.SetRolePosition(new Vector3(float.Parse(posListTmp[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(posListTmp[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(posListTmp[2], System.Globalization.CultureInfo.InvariantCulture)));

                tmpRole.SetRoleFaceDirectly(Vector3.left);
                // m_bIsInBattleArea is set to true before the grid test. An opponent starting
                // outside the area is still marked as in it, but it gets no EnterBattleField
                // event.
                tmpRole.m_bIsInBattleArea = true;
                tmpRole.m_AI = new BT_Auto();
                tmpRole.CloseAI(false);

                //触发角色创建完成的消息
                EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleCreated, tmpRole);

                Grid startGrid = AIGridPathFind.Instance.grids[tmpRole.MyZoneObject.m_iBlockedGridsXIndexMin, tmpRole.MyZoneObject.m_iBlockedGridsZIndexMin];
                if (AIGridPathFind.Instance.IsGridInBattleArea(startGrid, tmpRole.MyZoneObject))//起始点在战斗区域内
                {
                    tmpRole.m_bIsInBattleArea = true;
                    EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, tmpRole);
                }
            }
        }
        else
        {
            // Without PVP, the initial waves are spawned instead, and their monster count starts
            // _refreshEnemyNum.
            for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mInitCreateInfoList.Count; i++)
            {
                //刷新怪物
                MonsterWaveCreator.Instance.CreateOneWaveMonsters(TollgateAI.Instance.mCurrentSceneAI.mInitCreateInfoList[i].WaveId);
                _refreshEnemyNum += TollgateAI.Instance.GetMonsterNum(TollgateAI.Instance.mCurrentSceneAI.mInitCreateInfoList[i].WaveId);
            }
        }

        //阵营划分
        foreach (KeyValuePair<int, EntityBase> pair in GameWorld.Instance.Entities)
        {
            if (pair.Value is RoleLogic)
            {
                RoleLogic role = (RoleLogic)pair.Value;
                role.DivideIntoCamp();
            }
        }

        // The partner AI is chosen by AutoPlay and replaces whatever AI each partner had before.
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
        // In PVP this returns before the ramp code, so the time scale does not move even after
        // playSlowShark, and no timed waves spawn.
        if (TollgateAI.sm_iPVP == 1)
        {
            return;
        }

        //减速游戏
        if (slowSharkState > 0)
        {
            if (slowSharkState == 1)
            {
                // At 3.7 per unit the scale falls from 1 to the 0.2 floor after about 0.22 of
                // summed deltaTime. It is then clamped and held for 0.15.
                Time.timeScale -= speedShark * GameDriver.Instance.deltaTime;

                if (Time.timeScale < 0.2f)
                {
                    Time.timeScale = 0.2f;
                    slowSharkState = 2;
                    speedSharkAge = 0.15f;
                }
            }
            else if (slowSharkState == 2)
            {
                speedSharkAge -= GameDriver.Instance.deltaTime;
                if (speedSharkAge < 0)
                {
                    slowSharkState = 3;
                    speedSharkAge = 0;
                }
            }
            else if (slowSharkState == 3)
            {
                // Recovery at 4.7 per unit takes about 0.8 / 4.7 ≈ 0.17 of summed deltaTime. The
                // scale is then clamped to exactly 1 and the phase ends at 4.
                Time.timeScale += speedSharkUp * GameDriver.Instance.deltaTime;

                if (Time.timeScale > 1)
                {
                    Time.timeScale = 1;
                    slowSharkState = 4;
                }
            }
        }

        //动态刷兵
        for (int i = 0; i < TollgateAI.Instance.mCurrentSceneAI.mBattleCreateInfoList.Count; i++)
        {

            // Only CreateType 1 entries are handled. Each one fires once m_fFightTime exceeds its
            // parsed CreateParam, and the monster count of that wave is added to _refreshEnemyNum.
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
                    // Stepping back after RemoveAt keeps the following entry from being skipped.
                    // With [A, B], removing A at 0 leads to B being checked at 0. Because of the
                    // removal, each entry spawns at most once.
                    i--;
                }
            }
        }
    }
}
