/*
 * Fires a projectile skill through AmmoManager and handles what happens when the projectile lands.
 * SkillTriggered plays the trigger effects and picks one of three launch paths from traceType. It
 * stores the flat launch direction in ammoFangxiang and passes AmmoHit to the ammo as its hit
 * callback. AmmoHit branches on the logic class name (skillLogicClassName_od) to choose where the
 * hit effect plays and which roles get the skill effects. When the Init flag is set, it also
 * rewrites the jump value of a stacking buff on the target. Subclasses override Init,
 * SkillTriggered or AmmoHit and reuse the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;

/// <summary>
/// 通用发射型技能
/// </summary>
public class SkillCommonShoot : SkillBase
{
    /// <summary>
    /// Selects the launch path in SkillTriggered. TraceRole follows SkillTarget, TracePoint flies
    /// to the target's feet as they are at launch, and any other value flies to SkillTargetPoint.
    /// </summary>
    public TraceType traceType = TraceType.TraceRole;
    public GameObject shoot = null;
    public float flySpeed;//弹药飞行速度 单位为：米/秒
    public float flyHeight;   //弹药飞行高度  单位为：米
    public GameObject hitFx;        //命中特效
    public int hitFxMount;		//命中特效挂点

    /// <summary>
    /// Horizontal unit vector from the caster's feet toward the aim, rewritten on every trigger.
    /// </summary>
    public Vector3 ammoFangxiang = Vector3.zero; //弹药飞行方向

    public bool jishenzhizhong = false;//是否是 技神之种的技能，技神之种技能命中伤害要清除buff所具有的某个属性。

    /// <summary>
    /// Sets jishenzhizhong only when the logic class name matches exactly. A subclass that
    /// overrides Init without calling it leaves the field false.
    /// </summary>
    protected override void Init(string justForOverride)
    {

        jishenzhizhong = false;
        if (mSkillRunData.skillLogicClassName_od == "SkillJiShengZhiZhong")
        {
            jishenzhizhong = true;
        }
    }

    /// <summary>
    /// Copies the configured projectile settings from another instance. The cast throws if
    /// skillBase is not a SkillCommonShoot, and ammoFangxiang and jishenzhizhong are not copied.
    /// </summary>
    public override void onCopyData(SkillBase skillBase)
    {
        SkillCommonShoot sk = (SkillCommonShoot)skillBase;
        shoot = sk.shoot;
        flySpeed = sk.flySpeed;
        hitFx = sk.hitFx;
        hitFxMount = sk.hitFxMount;
        flyHeight = sk.flyHeight;
        traceType = sk.traceType;
    }

    protected override void SkillTriggered(string justForOverride)
    {
        // TriggerFxList, TriggerFxTargetList, TriggerFxParamList and TriggerCoordinateList are
        // read as parallel lists by the same index, so the other three need at least as many
        // entries as TriggerFxList.
        for (int i = 0; i < TriggerFxList.Count; i++)
        {
            if (TriggerFxTargetList[i] == FxTarget.Self)
            {
                m_Role.PlayFx(m_Role, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
            }
            else if (TriggerFxTargetList[i] == FxTarget.Target)
            {
                // For this logic class the target-side trigger effect is skipped.
                if (mSkillRunData.skillLogicClassName_od != "SkillAnYingJian_slfs")
                {
                    m_Role.PlayFx(m_Role.Target, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
                }
            }
            else if (TriggerFxTargetList[i] == FxTarget.TargetPoint)
            {
                m_Role.PlayFx(TriggerFxList[i].name, SkillTargetPoint);
            }
        }

        if (traceType == TraceType.TraceRole)
        {
            // The homing path passes no hit effect name to the ammo; AmmoHit plays the hit effect
            // instead.
            AmmoManager.Instance.CreateAmmo(m_Role, SkillTarget, this, shoot.name, null, flySpeed, flyHeight, AmmoHit);
            ammoFangxiang = SkillTarget.footMan.transform.position - m_Role.footMan.transform.position;
            // Zeroing y before Normalize keeps the direction flat. A caster at (0,0,0) and a
            // target at (3,2,4) give (3,0,4), which normalizes to (0.6,0,0.8).
            ammoFangxiang.y = 0;
            ammoFangxiang.Normalize();
        }
        else if (traceType == TraceType.TracePoint)
        {
            // Starts at the caster's first shoot point and aims at the target's feet sampled now,
            // so a target that moves afterwards is not followed.
            AmmoManager.Instance.CreateAmmo(m_Role, m_Role.GetShootPoint(0).transform.position, SkillTarget.footMan.transform.position, shoot.name, hitFx.name, flySpeed, flyHeight, AmmoHit);
            ammoFangxiang = SkillTarget.footMan.transform.position - m_Role.footMan.transform.position;
            ammoFangxiang.y = 0;
            ammoFangxiang.Normalize();
            
        }
        else
        {
            AmmoManager.Instance.CreateAmmo(m_Role, m_Role.GetShootPoint(0).transform.position, SkillTargetPoint, shoot.name, hitFx.name, flySpeed, flyHeight, AmmoHit);
            ammoFangxiang = SkillTargetPoint - m_Role.footMan.transform.position;
            ammoFangxiang.y = 0;
            ammoFangxiang.Normalize();
            
        }
    }

    /// <summary>
    /// Called by the ammo when it lands. The steps run in this order: hit effect by logic class,
    /// effect activation, the jishenzhizhong jump value, then the facing hit effect for two logic
    /// classes.
    /// </summary>
    protected virtual void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx)
    {
        LoggerHelper.m_logWriter.WriteMsgLog2(string.Format("弹药命中：角色ID：{0}, 当前游戏帧数{1}。", m_Role.m_iBattleID, GameDriver.sm_iValidGameFrameCount));

        bool haveSetPlayFx = false;

        // For this logic class the hit effect plays on the target's hitFxMount mount point instead
        // of where the ammo landed.
        if (mSkillRunData.skillLogicClassName_od == "SkillRongHuoPenTu")//熔火喷吐比较特殊，命中特效播放在目标的挂点上
        {
            Fx.CreateFxAndPlay(hitFx.name, null, SkillTarget.GetMountPoint(hitFxMount).transform.position, Vector3.one, Quaternion.identity).Play(true);
            haveSetPlayFx = true;
        }
        else if (mSkillRunData.skillLogicClassName_od == "SkillAnYingJian_slfs")
        {
            //暗影箭锁链反射不需要命中特效
        }
        else if (mSkillRunData.skillLogicClassName_od == "SkillTouZhiDaLi")
        {
            //投掷大力的命中特效需要在命中目标的位置上面，需要等回掉
        }
        else
        {
            Fx.CreateFxAndPlay(hitFx.name, null, hitAmmo.lastPos, Vector3.one, Quaternion.identity).Play(true);
            haveSetPlayFx = true;
        }

        // Area variant: every living enemy inside the radius around the ammo's last position gets
        // the skill effects, not only the ammo's target.
        if (mSkillRunData.skillLogicClassName_od == "SkillRengXueQiu")//人形雪球比较特殊由源点飞向目标，生成时，目标位置已经不是屏幕中心点了
        {
            // The radius is the first value of the first range parameter group. For example, 3
            // makes the check isInCycle(role, landing point, 3).
            List<float> skillEffectRangePoint = mSkillRunData.skillEffectRangeParam_od[0][0];
            List<RoleLogic> rolelist = GameWorld.Instance.RoleList;
            Vector3 ammoPosition = hitAmmo.lastPos;
            for (int i = 0; i < rolelist.Count; i++)
            {
                RoleLogic role = rolelist[i];

                // Skips roles that are not enemies of the caster, are outside the battle area or
                // have a positive skill-ignore flag.
                if (role.CheckTargetRelation(m_Role) != CampState.Against || role.m_bIsInBattleArea == false || role.m_iFlagSkillIgnor > 0)
                {
                    continue;
                }
                if (role != m_Role && role.IsRoleDead() == false)
                {
                    if (isInCycle(role, ammoPosition, skillEffectRangePoint[0]))
                    {
                        ActivateEffects(role);

                    }
                }
            }
            Fx fx = Fx.CreateFxAndPlay("EF_Npc49_xueqiu_B", null, ammoPosition, Vector3.one, Quaternion.identity);
            fx.Play(true);
            haveSetPlayFx = true;
        }
        else if (hitAmmo.mTargetRole != null && !hitAmmo.mTargetRole.IsRoleDead())
        {
            if (mSkillRunData.skillLogicClassName_od == "SkillBaoZhaSheJi2")
            {
                // These two logic classes call the parameterless ActivateEffects instead of
                // passing the ammo's target.
                ActivateEffects();
            }
            else if (mSkillRunData.skillLogicClassName_od == "SkillBaoRanSheJi")
            {
                ActivateEffects();
            }
            else
            {
                ActivateEffects(hitAmmo.mTargetRole);
            }
        }

        //技神之种加伤处理
        if (jishenzhizhong)
        {
            float percent = 0;
            // Only the first stacking buff with id 1025012 on SkillTarget is used; the loop breaks
            // after it.
            for (int i = 0; i < SkillTarget.mAllBufferList.Count; i++)
            {
                RoleBuff roleBuff = SkillTarget.mAllBufferList[i];
                if (roleBuff.mControlType == ControlType.st_stack && roleBuff.mBuffRunData.id_od == 1025012)
                {
                    // The stack count is clamped to [0, cap], where the cap is
                    // controlParamFloat_od[0]. Example: cap 5, 7 stacks, param[1] of 10 and target
                    // attack 200 give 5 stacks, a percent of 0.5 and a jump value of m_fJumpValue2
                    // plus 100.
                    int realStackCount = Mathf.Max(Mathf.Min(roleBuff.m_iBuffStackCount, (int)roleBuff.mBuffRunData.controlParamFloat_od[0]), 0);
                    percent = roleBuff.mBuffRunData.controlParamFloat_od[1] * 0.01f * realStackCount;
                    roleBuff.m_fJumpValue = roleBuff.m_fJumpValue2 + SkillTarget.mPropIO.GetAgeProp(RolePropID.rpAttack) * percent;
                    break;
                }
            }
        }

        if (mSkillRunData.skillLogicClassName_od == "SkillAnYingJian_slfs" ||
            mSkillRunData.skillLogicClassName_od == "SkillTouZhiDaLi")
        {
            // Keeping the caster's own feet height makes LookAt turn the caster only around the
            // vertical axis. The hit effect then spawns at the mount point with the caster's new
            // rotation.
            Vector3 RolePos = SkillTarget.GetMountPoint(hitFxMount).transform.position;
            RolePos.y = m_Role.footMan.transform.position.y;
            m_Role.footMan.transform.LookAt(RolePos);
            Fx.CreateFxAndPlay(hitFx.name, null, RolePos, Vector3.one, m_Role.footMan.transform.rotation).Play(true);
            haveSetPlayFx = true;
        }
        if (!haveSetPlayFx)
        {
            Fx.CreateFxAndPlay(hitFx.name, null, SkillTarget.GetMountPoint(hitFxMount).transform.position, Vector3.one, Quaternion.identity).Play(true);
        }
    }
}
