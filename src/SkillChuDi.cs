/*
 * Replaces the normal launch with a delayed one. Launch picks a random enemy, moves the role to
 * the target point and shows an alert ring of the effect range, then calls the base launch only
 * after _iAlertTime seconds through vp_Timer. The trigger shakes the camera, and SkillOver
 * restores targeting and collision and spawns a rock effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillChuDi : SkillBase
{
    int _iAlertTime;
    public SkillChuDi()
    {

    }
    protected override void Init(string justForOverride)
    {
        // Parsed with the current culture; the entry must be a whole number.
        _iAlertTime = int.Parse(mSkillRunData.tplData.customParam_od[0]);
    }
    public override void Launch()
    {
        State = SkillState.Launched;
        m_Role.PlayRoleAnimation(RoleAnimationEnum.ExRoot);
        List<RoleLogic> enemyRoleList = m_Role.GetEnemyRoles();
        // With no enemies, the skill stays in the Launched state and the base launch is never
        // scheduled.
        if (enemyRoleList.Count == 0)
        {
            return;
        }
        int randomIndex = GameWorld.Instance.Range(0, enemyRoleList.Count);
        RoleLogic theTarget = enemyRoleList[randomIndex];
        SetSkillTarget(theTarget);
        m_Role.ChaseTarget(theTarget);

        // The role is moved to SkillTargetPoint before the alert ring appears at that same spot.
        m_Role.mRootGameObject.transform.position = SkillTargetPoint;

        Scene3DUI.Instance.ShowAlertUI(GetEffectAoeRange(1), SkillTargetPoint);
        // The delay is in whole seconds; xj and the alert hide run once it elapses.
        vp_Timer.In(_iAlertTime, delegate()
        {
            xj();
            Scene3DUI.Instance.HideAlertUI();
        });
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        CameraShakeManager.Instance.DoShake();
    }

    protected override void SkillOver(string justForOverride)
    {
        // The restore steps only run for a living role. The rock effect below is created either
        // way and requires m_Role to be a Role_RYJC.
        if (!m_Role.IsRoleDead())
        {
            RoleLogic nearestenemy = m_Role.getNearestEnemy();
            SetSkillTarget(nearestenemy);
            m_Role.ChaseTarget(nearestenemy);
            m_Role.SetCannotBeSelected(false);
            m_Role.SetBlockInfo(true);

            m_Role.MyZoneObject.BoxCollider.enabled = true;
            m_Role.m_bIsInBattleArea = true;
        }
        ((Role_RYJC)m_Role).mRockFx = Fx.CreateFxAndPlay("XDPA_EF_Npc26_tu_A", null, m_Role.GetMountPoint(0).transform.position, Vector3.one, Quaternion.identity, true);
    }

    void xj()
    {
        base.Launch();
    }

}
