/*
 * A hook skill. At cast start it records the caster's position and axes and reads a length and
 * width from its first range entry. When triggered, it shakes the camera and then follows one of
 * two paths, depending on whether the role also owns SkillBingchuanzhiyao. Without that skill,
 * DoUpdate ends the skill once the animation passes shouTimePot2. With it, DoUpdate waits until
 * the animation passes shouTimePot and then drags each hostile role in a front rectangle back
 * toward the caster, applying extra effects 1 and 2. Init also switches this skill to the
 * second-stage animation, range and cast effect when that skill is present. DoUpdate does nothing
 * unless the scene AI is in state 4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/*===============================================
 * 功能描述：SkillBingChuanZhiMao的功能
 * ==============================================*/


public class SkillBingChuanZhiMao : SkillBase
{
    /// <summary>
    /// 第二阶段位置
    /// </summary>
    public FxTarget dazhaoFxTarget = FxTarget.Self;
    /// <summary>
    /// 第二阶段位置
    /// </summary>
    public Coordinate dazhaoFxCoordinate = Coordinate.World;
    /// <summary>
    /// 第二阶段time
    /// </summary>
    public float shouTimePot = 0.9f;

    /// <summary>
    /// 第三阶段time
    /// </summary>
    public float shouTimePot2 = 0.5f;

    /// <summary>
    /// 第二阶段动作
    /// </summary>
    public string dazhaoDongzuo = "skill02";

    /// <summary>
    /// Replaces the first cast effect when SkillBingchuanzhiyao is present, and is copied by
    /// onCopyData.
    /// </summary>
    public GameObject dazhaoFxObject;
    public int dazhaoFxParam;
    float _fBeginCastTime;
    /// <summary>
    /// When true, DoUpdate ends the skill once animation progress reaches shouTimePot2.
    /// </summary>
    private Boolean jizhonghoujieshu;

    public SkillBingChuanZhiMao()
    {
    }

    /// <summary>
    /// Copies the second-stage settings from another instance. The cast throws an
    /// InvalidCastException if cpSkb is a different skill type.
    /// </summary>
    public override void onCopyData(SkillBase cpSkb)
    {
        base.onCopyData(cpSkb);
        SkillBingChuanZhiMao source = (SkillBingChuanZhiMao)cpSkb;
        dazhaoFxObject = source.dazhaoFxObject;
        dazhaoFxParam = source.dazhaoFxParam;
        dazhaoFxTarget = source.dazhaoFxTarget;
        dazhaoFxCoordinate = source.dazhaoFxCoordinate;

        shouTimePot = source.shouTimePot;
        shouTimePot2 = source.shouTimePot2;
        dazhaoDongzuo = source.dazhaoDongzuo;
    }
    /// <summary>
    /// False means a drag is pending. It is set back to true after the drag runs, so the drag
    /// happens once per trigger.
    /// </summary>
    bool _bIsActivateExtraEffect;
    /// <summary>
    /// The hook's forward axis, start point and right axis, captured at cast start.
    /// </summary>
    Vector3 gouziVec = Vector3.forward;
    Vector3 gouziStartPt = Vector3.zero;
    Vector3 gouziRight = Vector3.zero;

    /// <summary>
    /// The four corners of the hook rectangle, computed in SkillBeginCast.
    /// </summary>
    Vector3 r1 = Vector3.zero;
    Vector3 r2 = Vector3.zero;
    Vector3 r3 = Vector3.zero;
    Vector3 r4 = Vector3.zero;

    /// <summary>
    /// chang and kuan are the length and width from the first range entry. lahuiJuli is the maximum
    /// drag distance, set to 6 at each cast.
    /// </summary>
    float chang = 0f;
    float kuan = 0f;
    float lahuiJuli = 1f;

    protected override void Init(String justForOverride)
    {
        // Start with no pending drag and no early end.
        _bIsActivateExtraEffect = true;
        jizhonghoujieshu = false;

        for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
        {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillBingchuanzhiyao")
            {
                // Both animation names switch to the second-stage animation.
                CastSkillAnimName = dazhaoDongzuo;
                CastSkillAnimNameBack = dazhaoDongzuo;
                // Copies the other skill's first two range values into every entry of this skill's
                // first range group, in place.
                List<float> tmpList = m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[0][0];

                for (int j = 0; j < mSkillRunData.skillEffectRangeParam_od[0].Count; j++)
                {
                    List<float> paramList = mSkillRunData.skillEffectRangeParam_od[0][j];
                    paramList[0] = tmpList[0];
                    paramList[1] = tmpList[1];
                }

                // Replaces the first entry of all four parallel cast-effect lists, but only when a
                // cast effect exists.
                if (CastFxList.Count > 0)
                {
                    CastFxList[0] = dazhaoFxObject;
                    CastFxParamList[0] = dazhaoFxParam;
                    CastFxTargetList[0] = dazhaoFxTarget;
                    CastCoordinateList[0] = dazhaoFxCoordinate;
                }
                break;
            }
        }
    }

    protected override void SkillBeginCast(String justForOverride)
    {
        base.SkillBeginCast(justForOverride);

        _fBeginCastTime = GameDriver.Instance.time;

        // Resets both flags for each cast.
        _bIsActivateExtraEffect = true;
        jizhonghoujieshu = false;

        // The axes come from the caster's pose at cast start, so a later drag uses that pose even
        // if the caster has turned.
        gouziVec = m_Role.footMan.gameObject.transform.forward;
        gouziStartPt = m_Role.footMan.gameObject.transform.position;
        gouziRight = m_Role.footMan.gameObject.transform.right;

        List<float> areaRange = mSkillRunData.skillEffectRangeParam_od[0][0];
        chang = areaRange[0];
        kuan = areaRange[1];

        lahuiJuli = 6f;

        // Example: with start (0,0,0), forward (0,0,1), right (1,0,0), chang 8 and kuan 2, the
        // corners are r1 (2,0,0), r2 (2,0,8), r3 (-2,0,8) and r4 (-2,0,0).
        r1 = gouziStartPt+kuan* gouziRight;
        r2 = gouziStartPt + chang * gouziVec + kuan * gouziRight;

        r3 = gouziStartPt + chang * gouziVec - kuan * gouziRight;

        r4 = gouziStartPt - kuan * gouziRight;
    }

    protected override void SkillTriggered(String justForOverride)
    {
        base.SkillTriggered(justForOverride);
        Boolean tmpDazhao = false;

        // Only checks whether the role owns SkillBingchuanzhiyao.
        for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
        {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillBingchuanzhiyao")
            {
                List<float> tmpList = m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[0][0];
                tmpDazhao = true;
                break;
            }
        }

        CameraShakeManager.Instance.DoShake();

        // With that skill, a drag is queued and the skill does not end early. Without it, the
        // skill ends early and no drag is queued.
        if (tmpDazhao)
        {
            _bIsActivateExtraEffect = false;
            jizhonghoujieshu = false;
        }
        else
        {
            _bIsActivateExtraEffect = true;
            jizhonghoujieshu = true;
        }
    }

    public override void DoUpdate()
    {
        if ((TollgateAI.Instance.mCurrentSceneAI == null) || (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4))
        {
            return;
        }
        base.DoUpdate();

        if (jizhonghoujieshu)
        {
           // Progress through the current animation. For example, a length of 2 and a remaining
           // time of 0.8 give 0.6, which is at least 0.5 and ends the skill.
           float _fCastTimePot = 1f - m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength;

           if (_fCastTimePot >= shouTimePot2)
           {
               SkillOver();
               jizhonghoujieshu = false;
           }
        }

        if (!_bIsActivateExtraEffect)

        {
            // The same progress measure against shouTimePot. For example, a length of 2 and a
            // remaining time of 0.2 give 0.9.
            float _fCastTimePot = 1f - m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength;

            if (_fCastTimePot >= shouTimePot)
            {

                // Checks again for the other skill, to decide whether extra effect 2 is applied.
                Boolean tmpDazhao = false;

                for (int j = 0; j < m_Role.mAllSkillList.Count; j++)
                {
                    if (m_Role.mAllSkillList[j].mSkillRunData.skillLogicClassName_od == "SkillBingchuanzhiyao")
                    {
                        List<float> tmpList = m_Role.mAllSkillList[j].mSkillRunData.skillEffectRangeParam_od[0][0];
                        tmpDazhao = true;
                        break;
                    }
                }

                // The search rectangle is built from mAoeTransform with the captured length and
                // width.
                List<Int32> allEntList = ZendaVo.Util.Utils.GetEntitiesInFrontRect(m_Role.mAoeTransform, chang, kuan, 0);

                if (allEntList.Contains(m_Role.m_iInstanceID))
                {
                    allEntList.Remove(m_Role.m_iInstanceID);
                }

                List<RoleLogic> roleList = new List<RoleLogic>();

                for (Int32 i = 0; i < allEntList.Count; i++)
                {
                    EntityBase targetEntityBase = GameWorld.Instance.Entities[allEntList[i]];
                    if (targetEntityBase is RoleLogic)
                    {
                        RoleLogic role = (RoleLogic)targetEntityBase;
                        // Only living, hostile roles in the world and the battle area that do not
                        // ignore skills are affected.
                        if (!role.IsRoleDead() && GameWorld.Instance.Roles.ContainsValue(role) && role.m_bIsInBattleArea && !m_Role.IsFriend(role) 
                            && role.m_iFlagSkillIgnor < 1)
                        {
                            float tmpKuan = lahuiJuli;
                            Vector3 worldPt = role.footMan.transform.position;
                            // Horizontal offset from the hook start to the role.
                            Vector3 huigouziStartPt2Role = worldPt - gouziStartPt;
                            huigouziStartPt2Role.y = 0;

                            // The dot product with the right axis is the sideways offset. The
                            // square root of the squared length minus that offset squared is the
                            // distance along the hook. For example, a role 5 forward and 1 right
                            // gives sqrt(26-1) = 5.
                            float degree = Vector3.Dot(huigouziStartPt2Role, gouziRight);
                            degree = Mathf.Abs(Mathf.Sqrt(huigouziStartPt2Role.sqrMagnitude - degree * degree));

                            // The pull is that distance minus 1.5, clamped to between 0 and
                            // lahuiJuli. For example, 5 gives 3.5, and 10 gives 6.
                            degree =Mathf.Max(Mathf.Min((degree-1.5f), tmpKuan),0f);

                            // Pulls the destination back along the hook axis. With a pull of 3.5,
                            // a role 5 units out lands 1.5 units from the start.
                            worldPt = worldPt - gouziVec * degree;
                            

                            // Dragging also requires the caster itself to have no movement effect
                            // active.
                            if (!role.IsImmuneControl() && role.MyZoneObject.m_bIsCreature && role.m_iFlagImmuneBadEffect < 1 && role.m_iFlagCannotMove < 1
                                && role.m_iFlagImmuneHitBack < 1 && m_Role.mMoveEffect == MoveEffect.sse_none && !role.isOnPvpBossMode())
                            {
                                // The target stays out of control until the drag callback clears
                                // the flag.
                                role.SetFlagLoseControl(true);

                                // When the drag finishes, the callback restores control and
                                // applies the effects to the captured role.
                                role.setRoleFlyForward(new MovableEntity.notifyRoleSpcl((ZoneObject hitTarget, ZoneObject whoHitMe) =>
                                {
                                    RoleLogic role2 = hitTarget.Lbi.GetComponent<RoleLogic>();
                                    role2.SetFlagLoseControl(false);
                                    ActivateExtraEffects(1, role);
                                    if (tmpDazhao)
                                    {
                                        ActivateExtraEffects(2, role);
                                    }
                                }), role.MyZoneObject, worldPt, MoveEffect.Drag, 2.1f);
                            }
                            else
                            {

                                // Roles that cannot be dragged still receive the effects,
                                // immediately.
                                ActivateExtraEffects(1, role);
                                if (tmpDazhao)
                                {
                                    ActivateExtraEffects(2, role);
                                }
                            }
                            
                        }
                    }
                }

                // Marks the drag as done so later updates do not repeat it.
                _bIsActivateExtraEffect = true;
            }
        }
    }
}
