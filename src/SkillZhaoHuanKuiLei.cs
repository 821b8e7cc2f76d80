/*
 * Throws a prop from the prop-skill button to the skill's target point and, when it lands, spawns
 * a role fixed in code, in the tollgate's partner camp, with BT_Auto2 AI. CurveMove is ticked from
 * DoUpdate until the landing callback clears it. All spawned roles are killed and removed when the
 * scene exit begins.
 */
using System;
using System.Collections.Generic;
using BehaviorTree;
using ZendaVo.Util;
using UnityEngine;

public class SkillZhaoHuanKuiLei : SkillBase
{
    private CurveMove _curveMove;
    private List<RoleLogic> _kuiLeiList = new List<RoleLogic>();

    public SkillZhaoHuanKuiLei()
    {

    }

    protected override void Awake()
    {
        base.Awake();
        EventDispatcher.AddEventListener(Events.SceneEvents.ExitBegin, OnExitBegin);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventDispatcher.RemoveEventListener(Events.SceneEvents.ExitBegin, OnExitBegin);
    }

    protected override void SkillTriggered(string justForOverride)
    {
        var btnSkill = UIManager.Instance.transform.GetChild("Btn_PropSkill").gameObject;
        // The flight starts at the on-screen Btn_PropSkill button, converted from UI to world
        // space and mirrored like the target point.
        var sTarget = Utils.NGUIToWorldPoint(btnSkill.transform.position);
        var chuzi = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance("UI_daoju_muxiang_A.prefab");
        _curveMove = chuzi.AddComponent<CurveMove>();
        sTarget = GameDriver.Instance.mirrorPositionDirect(sTarget);
        var vpos = GameDriver.Instance.mirrorPositionDirect(SkillTargetPoint);
        _curveMove.SetMoveParameter(1.0f, sTarget, vpos, -10.0f, MoveOverCallBack, false);
    }

    private void MoveOverCallBack(Transform tr)
    {
        _curveMove = null;
        UnityEngine.Object.Destroy(tr.gameObject);
        Fx.CreateFxAndPlay("UI_daoju_muxiang_B", null, SkillTargetPoint, Vector3.one, Quaternion.identity);
        // The spawned role ID is set here in code rather than read from the skill's custom
        // parameters.
        int roleID = 4002;

        var roleLogic = CreateKuiLei(roleID, SkillTargetPoint, TollgateAI.Instance.mPartnerCamp);
        roleLogic.m_AI = new BT_Auto2();
        roleLogic.OpenAI();
        _kuiLeiList.Add(roleLogic);
        EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, roleLogic);
        EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, roleLogic);
    }

    private RoleLogic CreateKuiLei(int roleID, Vector3 bornPosition, Camp roleCamp)
    {
        bsRoleRunData runData = bsRoleRunData.createRoleRunData(roleID, (int)m_Role.mPropIO.GetBaseProp(RolePropID.rpLevel), 1, string.Empty, null);
        // The role is placed in TollgateAI's partner camp and keeps its prefab layer.
        RoleLogic role = RoleCreator.Instance.CreateRole(runData, TollgateAI.Instance.mPartnerCamp, false);
        role.SetRolePosition(bornPosition);
        role.m_bIsSummonedRole = true;
        role.m_bIsInBattleArea = true;

        GameDriver.Instance.createMirrorData(0, role.footMan);

        return role;
    }

    public override void DoUpdate()
    {
        base.DoUpdate();
        if (_curveMove != null)
        {
            _curveMove.DoUpdate();
        }
    }

    private void OnExitBegin()
    {
        // Every role spawned since the last scene exit is sent to DEAD and removed from GameWorld,
        // and then the list is emptied.
        for (int i = 0; i < _kuiLeiList.Count; ++i)
        {
            _kuiLeiList[i].ChangeState(FSMRole.StateEnum.DEAD);
            GameWorld.Instance.RemoveRole(_kuiLeiList[i]);
        }
        _kuiLeiList.Clear();
    }
}
