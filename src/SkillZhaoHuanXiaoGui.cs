/*
 * Spawns one scaled companion role near the caster when the skill's trigger point fires, picking
 * its role ID at random from three configured IDs. The companion copies the caster's final stats,
 * with health, attack and both defences cut to an inherited fraction. Its skill set is rebuilt
 * from its role's skill config. Only one companion exists at a time: a new one is blocked while
 * the current one lives, and the reference is cleared when it dies. The caster's own death or
 * scene-exit move kills the companion.
 */
using System;
using System.Collections.Generic;
using ZendaVo.Util;
using UnityEngine;

public class SkillZhaoHuanXiaoGui : SkillBase
{
    private List<int> _xiaoGuiIDList = new List<int>();
    private float _fInheritPercent;
    private float _fScalePercent;
    private RoleLogic _currentXiaoGui;

    public SkillZhaoHuanXiaoGui()
    {

    }

    protected override void Awake()
    {
        base.Awake();
        EventDispatcher.AddEventListener<string, RoleLogic, object[]>(Events.SceneEvents.ExitSceneMove, OnExitSceneMove);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventDispatcher.RemoveEventListener<string, RoleLogic, object[]>(Events.SceneEvents.ExitSceneMove, OnExitSceneMove);
    }

    protected override void Init(string justForOverride)
    {
        // Exactly five parameters are expected: three role IDs, an inheritance percentage and a
        // scale factor. Any other count logs an error and returns before any field is set.
        if (mSkillRunData.tplData.customParam_od.Length != 5)
        {
            Debuger.LogError("召唤小鬼技能的自定义参数格式不对！");
            return;
        }

        for (int i = 0; i < 3; ++i)
        {
            _xiaoGuiIDList.Add(int.Parse(mSkillRunData.tplData.customParam_od[i]));
        }
        // Parameter 3 is a percentage, so "40" becomes 0.4; parameter 4 is used as a raw scale
        // multiplier. Invariant culture keeps "." as the decimal separator on every locale.
        _fInheritPercent = float.Parse(mSkillRunData.tplData.customParam_od[3], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;
        _fScalePercent = float.Parse(mSkillRunData.tplData.customParam_od[4], System.Globalization.CultureInfo.InvariantCulture);
    }

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
        if (!IsCanLaunch())
        {
            return;
        }

        // A living companion stops the cast before the cooldown is set, so the skill does not go
        // on cooldown while one is up.
        if (_currentXiaoGui != null && !_currentXiaoGui.IsRoleDead())
        {
            return;
        }

        mCoolDownAge = GetCDTime();

        // TransformPoint applies the foot transform's scale, so dividing by lossyScale.x keeps the
        // offset near one world unit along the caster's local right on that axis. At scale 2,
        // local 0.5 lands 1 unit away.
        Vector3 pos = m_Role.footMan.transform.TransformPoint(Vector3.right / m_Role.footMan.transform.lossyScale.x);
        SetSkillTarget(pos);

        // Each trigger effect plays on the caster, the current skill target or the target point,
        // as its parallel entry in TriggerFxTargetList says; other target kinds are skipped.
        for (int i = 0; i < TriggerFxList.Count; ++i)
        {
            if (TriggerFxTargetList[i] == FxTarget.Self)
            {
                m_Role.PlayFx(m_Role, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
            }
            else if (TriggerFxTargetList[i] == FxTarget.Target)
            {
                m_Role.PlayFx(SkillTarget, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
            }
            else if (TriggerFxTargetList[i] == FxTarget.TargetPoint)
            {
                m_Role.PlayFx(TriggerFxList[i].name, SkillTargetPoint);
            }
        }

        // Picks one of the three configured IDs at random.
        int index = GameWorld.Instance.Range(0, 3);
        int id = _xiaoGuiIDList[index];

        // The companion joins the partner camp when the caster is a friend of the currently
        // controlled role, and the enemy camp otherwise.
        if (m_Role.IsFriend(RoleLogic.sm_CurrentControlledRole))
        {
            _currentXiaoGui = CreateXiaoGui(id, pos, TollgateAI.Instance.mPartnerCamp);
        }
        else
        {
            _currentXiaoGui = CreateXiaoGui(id, pos, TollgateAI.Instance.mEnemyCamp);
        }

        _currentXiaoGui.DivideIntoCamp();
        _currentXiaoGui.m_AI = new BehaviorTree.BT_Auto2();
        // It starts by chasing the caster's current target.
        _currentXiaoGui.ChaseTarget(m_Role.Target);
        _currentXiaoGui.OpenAI();

        EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, _currentXiaoGui);
        EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, _currentXiaoGui);
    }


    protected override void OnRoleDead(RoleLogic role)
    {
        // When the companion dies, it is removed from GameWorld.Partners by battle ID and the
        // reference is cleared, so the next trigger can spawn a new one. When the caster dies, the
        // companion is sent to its DEAD state.
        if (role == _currentXiaoGui)
        {
            GameWorld.Instance.Partners.Remove(_currentXiaoGui.m_iBattleID);
            _currentXiaoGui = null;
        }
        else if (role == m_Role && _currentXiaoGui != null)
        {
            _currentXiaoGui.ChangeState(FSMRole.StateEnum.DEAD);
        }
    }

    private RoleLogic CreateXiaoGui(int roleID, Vector3 bornPosition, Camp roleCamp)
    {
        xdRoleExplorer.g_Explorer = 0;

        bsRoleRunData runData = bsRoleRunData.createRoleRunData(roleID, (int)m_Role.mPropIO.GetBaseProp(RolePropID.rpLevel), 1, string.Empty, null);

        // The role is built by hand from the template rather than through RoleCreator.CreateRole:
        // its prefab is loaded, named with the running instance count and parented under
        // RoleCreator's mEnemyList.
        GameObject roleBase = AssetCacheMgr.AssetMgr.SynLoadInstance(runData.fbxName_od + ".prefab") as GameObject;
        roleBase.name = runData.fbxName_od + "__" + ZoneManager.Instance.createInstCount;
        roleBase.transform.parent = RoleCreator.Instance.mEnemyList.transform;

        // The whole prefab is scaled by parameter 4, so 0.8 gives 80 percent size.
        roleBase.transform.localScale *= _fScalePercent;

        // The RoleLogic sits on the child named "lbi", and roleBase refers to that child from here
        // on.
        roleBase = roleBase.GetChild("lbi").gameObject;
        RoleLogic role = roleBase.GetComponent<RoleLogic>();
        role.m_iRoleID = runData.real_id_od;
        role.moduleName = runData.fbxName_od;
        role.mRoleType = (RoleType)runData.role_type_od;
        role.m_iBodySize = runData.bodySize;
        role.mInstId = ZoneManager.Instance.createInstCount;
        ZoneManager.Instance.createInstCount++;
        // The battle ID is the role ID times 1000 plus a random 0 to 999, redrawn until
        // GameWorld.Roles lacks the key. For example, role 3001 gets an ID from 3001000 to
        // 3001999.
        do
        {
            role.m_iBattleID = role.m_iRoleID * 1000 + GameWorld.Instance.Range(0,1000);
        } while (GameWorld.Instance.Roles.ContainsKey(role.m_iBattleID));

        GameWorld.Instance.AddRole(role);

        // Health, attack and the two defences are multiplied by the inheritance fraction, while
        // walk speed, attack speed, crit, dodge, level and attack view are copied whole. With 2000
        // caster health and a parameter of 40, the companion gets 800.
        role.mPropIO.SetBaseProp(RolePropID.rpHealth, m_Role.mPropIO.GetFinalProp(RolePropID.rpHealth) * _fInheritPercent);
        role.mPropIO.SetBaseProp(RolePropID.rpWalkSpeed, m_Role.mPropIO.GetFinalProp(RolePropID.rpWalkSpeed));
        role.mPropIO.SetBaseProp(RolePropID.rpAttack, m_Role.mPropIO.GetFinalProp(RolePropID.rpAttack) * _fInheritPercent);
        role.mPropIO.SetBaseProp(RolePropID.rpAttackSpeed, m_Role.mPropIO.GetFinalProp(RolePropID.rpAttackSpeed));
        role.mPropIO.SetBaseProp(RolePropID.rpCritDamageAddPercent, m_Role.mPropIO.GetFinalProp(RolePropID.rpCritDamageAddPercent));
        role.mPropIO.SetBaseProp(RolePropID.rpCritRate, m_Role.mPropIO.GetFinalProp(RolePropID.rpCritRate));
        role.mPropIO.SetBaseProp(RolePropID.rpPhysicDefence, m_Role.mPropIO.GetFinalProp(RolePropID.rpPhysicDefence) * _fInheritPercent);
        role.mPropIO.SetBaseProp(RolePropID.rpMagicDefense, m_Role.mPropIO.GetFinalProp(RolePropID.rpMagicDefense) * _fInheritPercent);
        role.mPropIO.SetBaseProp(RolePropID.rpDodgeRate, m_Role.mPropIO.GetFinalProp(RolePropID.rpDodgeRate));
        role.mPropIO.SetBaseProp(RolePropID.rpLevel, m_Role.mPropIO.GetFinalProp(RolePropID.rpLevel));
        role.mPropIO.SetBaseProp(RolePropID.rpAttackView, m_Role.mPropIO.GetFinalProp(RolePropID.rpAttackView));

        float health = role.mPropIO.GetBaseProp(RolePropID.rpHealth);
        // The age value of health is set to the new base health.
        role.mPropIO.SetAgeProp(RolePropID.rpHealth, health);

        bsRoleSkillConfigData skillCfg = bsIdBuildingMan.getRoleSkillConfigDataTpl(runData.id_od);
        // Without a skill config, the template's own runSkillList is used unchanged.
        if (skillCfg != null)
        {
            List<int> addSkillList = new List<int>();
            addSkillList.Add(skillCfg.skillId3_d);
            addSkillList.Add(skillCfg.skillId4_d);
            addSkillList.Add(skillCfg.skillId5_d);
            addSkillList.Add(skillCfg.skillId6_d);
            runData.runSkillList.Clear();

            bsSkillRunData run = bsSkillRunData.createSkillRunData(skillCfg.skillId1_d, runData.level, 1, string.Empty);
            runData.runSkillList.Add(run);

            run = bsSkillRunData.createSkillRunData(skillCfg.skillId2_d, runData.level, 1, string.Empty);
            runData.runSkillList.Add(run);

            // The star rating adds star - 1 skills from skill IDs 3 to 6 in order, so star 3 adds
            // skills 3 and 4. addSkillList holds four entries, so star must not exceed 5.
            if (runData.star > 1)
            {
                for (int i = 0; i < runData.star - 1; ++i)
                {
                    run = bsSkillRunData.createSkillRunData(addSkillList[i], runData.level, 1, string.Empty);
                    runData.runSkillList.Add(run);
                }
            }
        }

        if (roleBase)
        {
            SkillBase skillBase;
            GameObject skillObj;
            bsSkillRunData sRunData = null;
            for (int j = 0; j < runData.runSkillList.Count; j++)
            {
                sRunData = runData.runSkillList[j];
                if (sRunData != null)
                {
                    // Each skill is instanced from a prefab named after its logic class; a prefab
                    // with no SkillBase is destroyed and skipped.
                    skillObj = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance(sRunData.skillLogicClassName_od + ".prefab");
                    skillBase = skillObj.GetComponent<SkillBase>();
                    if (!skillBase)
                    {
                        UnityEngine.Object.Destroy(skillObj);
                        continue;
                    }
                    // A skill of the same runtime type is created on the role and takes the
                    // prefab's art data before the prefab instance is destroyed; DB data and Init
                    // follow, and then the skill is added.
                    SkillBase skill = role.CreateSkill(skillBase.GetType().Name);
                    if (skillBase)
                    {
                        skill.LoadArtData(skillBase);
                        UnityEngine.Object.Destroy(skillBase.gameObject);// 使用完毕立即删除，否则游戏结束后残留太多东西
                    }

                    skill.LoadDBData(sRunData);
                    skill.Init();
                    role.AddSkill(skill);
                }
            }
        }

        // Placement, zone joining and grid blocking come after the skills, and then the camp and a
        // thin black outline.
        role.footMan.transform.position = bornPosition;
        role.JoinZone(string.Empty, role.m_iBodySize);
        role.mZoneObjectType = ZoneObjectType.RoleObject_S;
        role.SetBlockInfo(true);

        role.setRoleCamp(roleCamp);
        role.SetRoleOutline(RoleLogic.OUTLINE_WIDTH_THIN, RoleLogic.OUTLINE_BLACK, false);

        role.m_bIsSummonedRole = true;

        return role;
    }

    private void OnExitSceneMove(string type, RoleLogic role, object[] param)
    {
        // A scene-exit move by the caster sends the companion to its DEAD state.
        if (role == m_Role && _currentXiaoGui != null)
        {
            _currentXiaoGui.ChangeState(FSMRole.StateEnum.DEAD);
        }
    }
}
