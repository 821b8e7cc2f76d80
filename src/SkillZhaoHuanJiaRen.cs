/*
 * Throws a prop along a curve to the skill's target point and, when it lands, spawns a role there
 * with BT_JiaRen AI. The flying object is moved by CurveMove, which this skill ticks from DoUpdate
 * until the landing callback clears it. Each spawned role is kept in a list. When the scene exit
 * begins, the listener registered in Awake kills and removes all of them.
 */
using System;
using System.Collections.Generic;
using BehaviorTree;
using UnityEngine;
using ZendaVo.Util;


public class SkillZhaoHuanJiaRen : SkillBase
{
    private int _iJiaRenID;
    private CurveMove _curveMove;
    private List<RoleLogic> _jiaRenList = new List<RoleLogic>();

    public SkillZhaoHuanJiaRen()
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

    protected override void Init(string justForOverride)
    {
        // The first custom parameter is the role ID to spawn, and it must parse as an integer.
        _iJiaRenID = int.Parse(mSkillRunData.tplData.customParam_od[0]);
    }

    protected override void SkillTriggered(string justForOverride)
    {
        // The flight starts from a world point derived from the target point with 0.4f, and both
        // ends are mirrored before use.
        Vector3 sTarget = Utils.NGUIToWorldPointLB(SkillTargetPoint, 0.4f);
        var chuzi = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance("UI_daoju_muxiang_A.prefab");
        _curveMove = chuzi.AddComponent<CurveMove>();
        sTarget = GameDriver.Instance.mirrorPositionDirect(sTarget);
        var vpos = GameDriver.Instance.mirrorPositionDirect(SkillTargetPoint);
        _curveMove.SetMoveParameter(1.0f, sTarget, vpos, -10.0f, MoveOverCallBack, false);
    }

    /// <summary>
    /// Runs when the curve ends: it destroys the flying object, plays the landing effect and
    /// creates the role, which is given itself as chase target before its AI opens.
    /// </summary>
    private void MoveOverCallBack(Transform tr)
    {
        _curveMove = null;
        UnityEngine.Object.Destroy(tr.gameObject);
        Fx.CreateFxAndPlay("UI_daoju_muxiang_B", null, SkillTargetPoint, Vector3.one, Quaternion.identity);

        var roleLogic = CreateJiaRen(_iJiaRenID, SkillTargetPoint, m_Role.mRoleCamp);
        roleLogic.m_AI = new BT_JiaRen();
        roleLogic.ChaseTarget(roleLogic);
        roleLogic.OpenAI();
        _jiaRenList.Add(roleLogic);
        EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, roleLogic);
        EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, roleLogic);
    }

    private RoleLogic CreateJiaRen(int roleID, Vector3 bornPosition, Camp roleCamp)
    {
        bsRoleRunData runData = bsRoleRunData.createRoleRunData(roleID, (int)m_Role.mPropIO.GetBaseProp(RolePropID.rpLevel), 1, string.Empty, null);
        RoleLogic role = RoleCreator.Instance.CreateRole(runData, roleCamp, false);
        // When the template's life_od has a third entry, health gains a per-level percentage. For
        // example, life_od[2] of 5 at level 10 gives alpha 1.5, so 1000 health becomes 1500 for
        // both the base and the age value.
        if (runData.tplData.life_od.Length > 2)
        {
            float alpha = runData.tplData.life_od[2] * 0.01f * runData.level + 1.0f;
            float health = role.mPropIO.GetBaseProp(RolePropID.rpHealth) * alpha;
            role.mPropIO.SetBaseProp(RolePropID.rpHealth, health);
            role.mPropIO.SetAgeProp(RolePropID.rpHealth, health);
            Debuger.LogError("生成假人血量：" + (int)health);
        }
        role.SetRolePosition(bornPosition);
        role.m_bIsSummonedRole = true;
        role.m_bIsInBattleArea = true;
        // Roles spawned by the tollgate's virtual role keep their prefab layer; all others move to
        // the Enemy layer.
        if(m_Role == TollgateAI.Instance.mVirtualRole)
        {
        } 
        else
            role.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));

        GameDriver.Instance.createMirrorData(0, role.footMan);
        return role;
    }

    public override void DoUpdate()
    {
        base.DoUpdate();
        // CurveMove is ticked only here, so the flight advances only while this skill's DoUpdate
        // runs.
        if (_curveMove != null)
        {
            _curveMove.DoUpdate();
        }
    }

    private void OnExitBegin()
    {
        // The list holds every role spawned since the last scene exit, across any number of casts.
        for (int i = 0; i < _jiaRenList.Count; ++i)
        {
            _jiaRenList[i].ChangeState(FSMRole.StateEnum.DEAD);
            GameWorld.Instance.RemoveRole(_jiaRenList[i]);
        }
        _jiaRenList.Clear();
    }
}
