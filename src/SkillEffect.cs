/*
 * Wraps one configured skill effect for one skill and its casting role, and applies it either as a
 * plain activation event or against a hit role. Init must run first, because every property and
 * both Activate overloads read mSkillEffectRunData. Init copies the good/bad class, the required
 * charge count and a parsed parameter from the run data, and the parameter decides whether the
 * effect starts available. Activate(hitLg) runs a chain of gates, then works out and starts one
 * displacement, then adds buffs, clears buffs or computes damage by function type.
 * confirmEffectRelative matches the target's camp against Enemy or Partner targeting, and
 * OnDestroy drops the references.
 */
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;
using BehaviorTree;
/// <summary>
/// Init sets m_iParam and IsAvailable together: a parsed param of 0 makes the effect available at
/// once, and any other value leaves it unavailable until outside code sets IsAvailable. Each hit
/// activation compares m_iNeedChargeNum against the skill's ChargeNum.
/// </summary>
public class SkillEffect
{

    /// <summary>
    /// 技能效果数据
    /// </summary>
    public SkillEffectRunData mSkillEffectRunData;

    /// <summary>
    /// Buff效果用的参数整数(用来控制BUFF小怪数量)
    /// </summary>
    public int m_iParam;

    /// <summary>
    /// 技能对象
    /// </summary>
    public SkillBase mSkill;

    /// <summary>
    /// 角色
    /// </summary>
    public RoleLogic mRole;

    /// <summary>
    /// 附加的Buff列表
    /// </summary>
    public List<RoleBuff> mBuffList = new List<RoleBuff>(0);

    /// <summary>
    /// 是否可用，目前只有死亡狂欢起作用
    /// </summary>
    private bool _bIsAvailable;

    /// <summary>
    /// 技能效果的id
    /// </summary>
    public int ID
    {
        get
        {
            // Reads straight from the run data, so it throws if Init has not run or OnDestroy has
            // cleared mSkillEffectRunData; the same holds for Target, FunctionType and Type.
            return mSkillEffectRunData.id_od;
        }
    }

    /// <summary>
    /// 功能作用方
    /// </summary>
    public EffectTarget Target
    {
        get
        {
            // Target and FunctionType together choose the branches of both Activate overloads;
            // Type is only checked against MagicShield in the buff branch.
            return mSkillEffectRunData.mEffectTarget;
        }
    }

    /// <summary>
    /// 功能类型
    /// </summary>
    public EffectFunctionType FunctionType
    {
        get
        {
            return mSkillEffectRunData.mEffectFunctionType;
        }
    }

    /// <summary>
    /// 效果类型
    /// </summary>
    public EffectType Type
    {
        get
        {
            return mSkillEffectRunData.mEffectType;
        }
    }

    /// <summary>
    /// 消耗技能充能次数
    /// </summary>
    public int m_iNeedChargeNum;

    /// <summary>
    /// 技能效果的好坏分类: 0-好， 1-坏
    /// </summary>
    public GoodBadType mGoodBadType;

    /// <summary>
    /// 召唤物ID
    /// </summary>
    public int m_iSeedIndex;

    /// <summary>
    /// 是否可用，目前只有死亡狂欢起作用
    /// </summary>
    public bool IsAvailable
    {
        get
        {
            return _bIsAvailable;
        }
        set
        {
            // In the code shown, only Init writes this flag, so an effect with a nonzero param
            // stays inert until another caller sets it.
            _bIsAvailable = value;
        }
    }

    /// <summary>
    /// Activate this instance.
    /// 主动激活
    /// </summary>
    public bool Activate()
    {
        //激活条件不满足，直接返回
        if (!IsAvailable)
        {
            // An unavailable effect is the only case that returns false; every other path returns
            // true, even when no event fires.
            return false;
        }

        // Only two combinations raise SkillEffectActivated with this instance as payload: Skill
        // with Replace, and Effect with OpenClose. Every other combination falls through and still
        // reports success.
        if (Target == EffectTarget.Skill)
        {
            if (FunctionType == EffectFunctionType.Replace)
            {
                EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectActivated, this);
            }
        }
        else if (mSkillEffectRunData.mEffectTarget == EffectTarget.Effect)
        {
            if (FunctionType == EffectFunctionType.OpenClose)
            {
                EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectActivated, this);
            }
        }
        return true;
    }

    /// <summary>
    /// Called when Effect Activated .
    /// </summary>
    public bool Activate(RoleLogic hitLg)
    {
        //激活条件不满足，直接返回
        if (!IsAvailable)
        {
            // The gates run in a fixed order, and any failure returns false before any movement,
            // buff or damage: availability, charge count, the hit role leaving the scene, the
            // probability roll, the scene's FIGHT state, then bad-effect immunity.
            return false;
        }
        // Example: with m_iNeedChargeNum 2 and a ChargeNum of 1 the effect is skipped; with a
        // required count of 0, any non-negative ChargeNum passes.
        if (mSkill.ChargeNum < m_iNeedChargeNum)
        {
            return false;
        }
        if (hitLg.mBlackBoard.mCurrentAIEvent == AIEvent.ExitSceneMove)
        {
            return false;
        }
        //被动技能判断具体的触发几率
        if(mSkillEffectRunData.probability < 100)
        {
            // Probability is a percent, and values of 100 or more skip the roll. The effect fails
            // only when the roll is strictly greater, so with probability 30 a roll of 30 still
            // passes.
            if(GameWorld.Instance.Range(0,100) > mSkillEffectRunData.probability)
            {
                // Both outcomes write the same log line. The placeholders follow argument index,
                // not text position: {4} is the world's last random value and {3} its range-call
                // count. mSkill.m_Role here is the same role as mRole, because Init copies it.
                LoggerHelper.m_logWriter.WriteLog(string.Format("技能效果激活随机：角色ID：{1}, 战斗ID：{0}, 效果ID：{2}, 随机值：{4}, 随机次数{3}, 帧数：{5}", 
                      mSkill.m_Role.m_iBattleID, mSkill.m_Role.m_iRoleID, mSkillEffectRunData.id_od, GameWorld.sm_iRangeCount, GameWorld.sm_iRandomValue, GameDriver.sm_iValidGameFrameCount), LogLevel.INFO, true);
                return false;
            }
            else
            {
                LoggerHelper.m_logWriter.WriteLog(string.Format("技能效果激活随机：角色ID：{1}, 战斗ID：{0}, 效果ID：{2}, 随机值：{4}, 随机次数{3}, 帧数：{5}",
                       mSkill.m_Role.m_iBattleID, mSkill.m_Role.m_iRoleID, mSkillEffectRunData.id_od, GameWorld.sm_iRangeCount, GameWorld.sm_iRandomValue, GameDriver.sm_iValidGameFrameCount), LogLevel.INFO, true);
            }
        }
        //混沌入侵不是战斗状态，故无伤害(技能受击并不是层层嵌套的逻辑，当我技能已经发动伤害了再改层数已经来不及了)
        if (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            // This check comes after the roll, so a random value is still drawn when the scene is
            // not fighting and the effect is then dropped.
            return false;
        }
        //是否免疫减益效果，并且有飘字
        if (mGoodBadType == GoodBadType.Bad && hitLg.m_iFlagImmuneBadEffect > 0 && hitLg.m_iFlagHideHurtNumber < 1)
        {
            // Shows the immune head marker at the hit role's feet, unless that role hides hurt
            // numbers; the buff branch below uses the same call for immune buffs.
            BattleNumberMgr.inst.setNumberOnRoleHead(hitLg, 3, BattleNumberStyle.white, enuXdBattleNumberSignStyle.nullg,
                false, hitLg.footMan.transform.position, BattleNumberMgr.CHNOFFSET);
            return false;
        }

        // me is a local copy of the configured move effect. The filters that follow can only reset
        // it to sse_none, never pick another effect, and they leave the run data unchanged.
        MoveEffect me = mSkillEffectRunData.mMoveEffect;
        //击飞击退在免疫控制时的判断
        if (me == MoveEffect.HitBack || me == MoveEffect.HitDown || me == MoveEffect.HitFlyBack ||
            me == MoveEffect.HitFlyBackDown || me == MoveEffect.HitFlyUp || me == MoveEffect.Drag)
        {
            //免疫控制 失败
            if ((hitLg.IsImmuneControl() && mSkill.m_Role != hitLg) || !hitLg.MyZoneObject.m_bIsCreature)
            {
                // Knockback-type effects are cancelled when the hit role is immune to control
                // (unless it is the caster itself) or when its zone object is not a creature.
                me = MoveEffect.sse_none;
            }
        }

        //无法移动的debuff，击退、击飞、拖拽效果不生效
        if (me == MoveEffect.HitBack || me == MoveEffect.HitFlyBack || me == MoveEffect.HitFlyBackDown ||  me == MoveEffect.Drag)
        {
            // The cannot-move flag blocks the horizontal displacements, but not HitDown or
            // HitFlyUp, which only the control-immunity check above filters.
            if (hitLg.m_iFlagCannotMove > 0)
            {
                me = MoveEffect.sse_none;
            }
        }
        //击退免疫(这个标记影响击退和击飞)
        if (me == MoveEffect.HitBack || me == MoveEffect.HitFlyBack || me == MoveEffect.HitFlyBackDown)
        {
            // Knockback immunity covers HitBack and both fly-back variants, but not Drag.
            if (hitLg.m_iFlagImmuneHitBack > 0)
            {
                me = MoveEffect.sse_none;
            }
        }

        // For the caster's own movement effects, cannot-move buffs on the hit role are destroyed.
        // The index only advances past kept entries, so this loop relies on SetDestroy taking the
        // buff out of mBufferList; the loops further down rely on the same thing.
        if (me == MoveEffect.BackStab || me == MoveEffect.Blink || me == MoveEffect.JumpForward ||
            me == MoveEffect.MoveForward || me == MoveEffect.ForwardMoveForward || me == MoveEffect.JumpForwardOnTime)
        {
            //计算位移类型
            for (int i = 0; i < hitLg.mBufferList.Count; )
            {
                //其他位移类型之前的绑定buff有"无法移动"控制类时，让控制类buff失效
                if(hitLg.mBufferList[i].mControlType == ControlType.CannotMove)
                {
                    hitLg.mBufferList[i].SetDestroy();
                }
                else
                {
                    ++i;
                }
            }
        }
        else if (hitLg.isOnPvpBossMode())
        {
            // PvP boss mode cancels every other move effect on the hit role, including knockbacks
            // that passed the filters above; the self-movement group is not affected.
            me = MoveEffect.sse_none;
        }

        // A role already under a move effect is never given a second one, whichever group the new
        // effect belongs to.
        if (hitLg.mMoveEffect != MoveEffect.sse_none)
        {
            me = MoveEffect.sse_none;
        }
        #region 位移
        //施加移动
        switch (me)
        {
            //后退 需要转身面对源角色
            case MoveEffect.HitBack:
                // The hit role turns to face the caster, then is pushed 4 units along the
                // caster-to-target direction. Example: caster at (0,0,0) and target at (3,0,0)
                // give endPos (7,0,0). Lose-control is set before the flight and cleared in the
                // landing callback.
                hitLg.turnBodyOn(mRole.footMan.transform.position);
                Vector3 normalizedDir = (hitLg.transform.position - mRole.footMan.transform.position).normalized;
                Vector3 endPos = hitLg.transform.position + normalizedDir * 4f;

                hitLg.SetFlagLoseControl(true);
                hitLg.PlayRoleAnimation(RoleAnimationEnum.Hit);
                hitLg.setRoleFlyForward(delegate (ZoneObject hitTarget, ZoneObject whoHitMe)
                    {
                        // The callback looks up RoleLogic again from the flown zone object, rather
                        // than using the captured hitLg.
                        RoleLogic hitLgTemp = hitTarget.Lbi.GetComponent<RoleLogic>();

                        hitLgTemp.SetFlagLoseControl(false);
                    },
                        mRole.MyZoneObject,
                        endPos,
                        MoveEffect.HitBack,
                        2.1f//HitBackSpeed
                    );
                break;
            case MoveEffect.JumpForward:
                Vector3 newTarAt = Vector3.zero;
                // For enemy-targeted skills, the caster lands at the target's edge on the side it
                // came from, or stays where it is if already within touching distance. Other
                // target types land exactly on SkillTargetPoint.
                if (mSkill.TargetType == SkillTargetType.EnemyTarget)
                {
                    if (mRole.IsWithInDistance(mSkill.SkillTarget.mRootGameObject.transform.position, mSkill.SkillTarget.MyZoneObject.m_fRadius + mRole.MyZoneObject.m_fRadius))
                    {
                        endPos = mRole.mRootGameObject.transform.position;
                    }
                    else
                    {
                        newTarAt = mSkill.SkillTarget.transform.InverseTransformPoint(mRole.footMan.transform.position);
                        // The caster's position is taken into the target's local space,
                        // normalized, scaled by both radii plus 0.1, and divided by the target's x
                        // scale, because TransformPoint applies the scale again. Example: radii 1
                        // and 0.5 with scale 2 give a local length of 0.8, which is 1.6 in the
                        // world. This is exact only for uniform scale.
                        endPos = mSkill.SkillTarget.transform.TransformPoint(newTarAt.normalized * (mSkill.SkillTarget.MyZoneObject.m_fRadius + mRole.MyZoneObject.m_fRadius + 0.1f) / mSkill.SkillTarget.mRootGameObject.transform.lossyScale.x);
                    }
                    mRole.footMan.transform.LookAt(mSkill.SkillTarget.transform);
                }
                else
                {
                    endPos = mSkill.SkillTargetPoint;
                    mRole.footMan.transform.LookAt(mSkill.SkillTargetPoint);
                }

                mRole.setRoleFlyForward(delegate (ZoneObject hitTarget, ZoneObject whoHitMe)
                {
                    RoleLogic hitLgTemp = hitTarget.Lbi.GetComponent<RoleLogic>();
                    // On landing, the caster turns to face the skill target again, but only if it
                    // still exists.
                    if (mSkill.SkillTarget != null)
                    {
                        mRole.footMan.transform.LookAt(mSkill.SkillTarget.transform);
                    }
                },
                        mRole.MyZoneObject,
                        endPos,
                        MoveEffect.JumpForward,
                        2.1f//HitBackSpeed
                        );
                break;

            case MoveEffect.JumpForwardOnTime:
                newTarAt = Vector3.zero;
                // Works out the same landing point as JumpForward, but moves through
                // setRoleFlyForwardOnTime with 0.5 as its last argument.
                if (mSkill.TargetType == SkillTargetType.EnemyTarget)
                {
                    if (mRole.IsWithInDistance(mSkill.SkillTarget.mRootGameObject.transform.position, mSkill.SkillTarget.MyZoneObject.m_fRadius + mRole.MyZoneObject.m_fRadius))
                    {
                        endPos = mRole.mRootGameObject.transform.position;
                    }
                    else
                    {
                        newTarAt = mSkill.SkillTarget.transform.InverseTransformPoint(mRole.footMan.transform.position);
                        endPos = mSkill.SkillTarget.transform.TransformPoint(newTarAt.normalized * (mSkill.SkillTarget.MyZoneObject.m_fRadius + mRole.MyZoneObject.m_fRadius + 0.1f) / mSkill.SkillTarget.mRootGameObject.transform.lossyScale.x);
                    }
                    mRole.footMan.transform.LookAt(mSkill.SkillTarget.transform);
                }
                else
                {
                    endPos = mSkill.SkillTargetPoint;
                    mRole.footMan.transform.LookAt(mSkill.SkillTargetPoint);
                }

                mRole.setRoleFlyForwardOnTime(delegate (ZoneObject hitTarget, ZoneObject whoHitMe)
                {
                    RoleLogic hitLgTemp = hitTarget.Lbi.GetComponent<RoleLogic>();
                    if (mSkill.SkillTarget != null)
                    {
                        mRole.footMan.transform.LookAt(mSkill.SkillTarget.transform);
                    }
                },
                        mRole.MyZoneObject,
                        endPos,
                        MoveEffect.JumpForwardOnTime,
                        0.5f//HitBackSpeed
                        );
                break;
            case MoveEffect.MoveForward:
                // Distance and landing point use the role's own Target, while the facing uses
                // mSkill.SkillTarget, so both must be set for this case.
                if (mRole.IsWithInDistance(mRole.Target.mRootGameObject.transform.position, mRole.Target.MyZoneObject.m_fRadius + mRole.MyZoneObject.m_fRadius))
                {
                    endPos = mRole.mRootGameObject.transform.position;
                }
                else
                {
                    newTarAt = mRole.Target.transform.InverseTransformPoint(mRole.footMan.transform.position);
                    endPos = mRole.Target.transform.TransformPoint(newTarAt.normalized * (mRole.Target.MyZoneObject.m_fRadius + mRole.MyZoneObject.m_fRadius + 0.1f) / mRole.Target.mRootGameObject.transform.lossyScale.x);
                }
                mRole.footMan.transform.LookAt(mSkill.SkillTarget.transform);
                mRole.setRoleFlyForward(delegate (ZoneObject hitTarget, ZoneObject whoHitMe)
                {
                    RoleLogic hitLgTemp = hitTarget.Lbi.GetComponent<RoleLogic>();
                    mRole.footMan.transform.LookAt(mSkill.SkillTarget.transform);
                },
                        mRole.MyZoneObject,
                        endPos,
                        MoveEffect.MoveForward,
                        1f//HitBackSpeed
                        );
                break;
            case MoveEffect.ForwardMoveForward:
                //根据距离获取斜线方向距离目标点的坐标
                List<float> _values = mSkill.mSkillRunData.skillEffectRangeParam_od[0][0];
                float forwardDis = _values[0];
                Vector3 d = mSkill.SkillTargetPoint - mRole.footMan.transform.position;
                d.y = 0;
                // Both branches land exactly forwardDis away. Example: forwardDis 5 and a point 3
                // units east land 5 units east. If the point is directly under the caster, the
                // zero direction normalizes to zero, and the caster stays in place.
                if(d.magnitude > forwardDis)
                {
                    //出框严重，所以这里就不限制位移距离了
                    endPos = mRole.footMan.transform.position + d.normalized * forwardDis;
                }
                else
                {
                    endPos = mRole.footMan.transform.position + d.normalized * forwardDis;
                }
                mRole.footMan.transform.LookAt(mSkill.SkillTargetPoint);
                mRole.setRoleFlyForward(delegate (ZoneObject hitTarget, ZoneObject whoHitMe)
                {
                    RoleLogic hitLgTemp = hitTarget.Lbi.GetComponent<RoleLogic>();
                    mRole.footMan.transform.LookAt(mSkill.SkillTargetPoint);
                },
                        mRole.MyZoneObject,
                        endPos,
                        MoveEffect.ForwardMoveForward,
                        1f//HitBackSpeed
                        );
                break;

            //浮空，对应startX的火焰符文大招
            case MoveEffect.HitFlyUp:
                hitLg.SetFlagLoseControl(true);
                hitLg.PlayRoleAnimation(RoleAnimationEnum.Hit);
                // setRoleFlyUp takes no end point; control comes back in its callback.
                hitLg.setRoleFlyUp(delegate (ZoneObject hitTarget, ZoneObject whoHitMe)
                {
                    RoleLogic hitLgTemp = hitTarget.Lbi.GetComponent<RoleLogic>();

                    hitLgTemp.SetFlagLoseControl(false);
                },
                        mRole.MyZoneObject,
                        0//HitBackSpeed
                        );
                break;

            //击飞后退(目前无用)
            case MoveEffect.HitFlyBack:
                hitLg.turnBodyOn(mRole.footMan.transform.position);
                normalizedDir = (hitLg.transform.position - mRole.footMan.transform.position).normalized;
                // The same push as HitBack, but over 6 units.
                endPos = hitLg.transform.position + normalizedDir * 6f;

                hitLg.SetFlagLoseControl(true);
                hitLg.PlayRoleAnimation(RoleAnimationEnum.Hit);
                hitLg.setRoleFlyForward(delegate (ZoneObject hitTarget, ZoneObject whoHitMe)
                {
                    RoleLogic hitLgTemp = hitTarget.Lbi.GetComponent<RoleLogic>();

                    hitLgTemp.SetFlagLoseControl(false);

                },
                        mRole.MyZoneObject,
                        endPos,
                        MoveEffect.HitFlyBack,
                    2.1f//HitBackSpeed
                    );
                break;

            case MoveEffect.HitFlyBackDown:
                hitLg.turnBodyOn(mRole.footMan.transform.position);
                normalizedDir = (hitLg.transform.position - mRole.footMan.transform.position).normalized;
                endPos = hitLg.transform.position + normalizedDir * 6f;

                hitLg.SetFlagLoseControl(true);
                // A role that is already dead when struck plays death instead of down.
                string anim = hitLg.IsRoleDead() ? "death" : "down";
                hitLg.PlayRoleAnimation(anim, true);


                hitLg.setRoleFlyForward(delegate (ZoneObject hitTarget, ZoneObject whoHitMe)
                {
                    RoleLogic hitLgTemp = hitTarget.Lbi.GetComponent<RoleLogic>();

                    // The callback checks the captured hitLg. If that role is alive, it plays up
                    // and restores control after the up clip's length, checking death again then,
                    // so a role that dies during the clip keeps lose-control set.
                    if (!hitLg.IsRoleDead())
                    {
                        hitLgTemp.PlayRoleAnimation("up", true);
                        vp_Timer.In(hitLgTemp.footMan.GetComponent<Animation>()["up"].length, delegate (object args)
                        {
                            RoleLogic hltCrew = (RoleLogic)args;
                            if (!hltCrew.IsRoleDead())
                            {
                                hltCrew.SetFlagLoseControl(false);
                            }
                        }, hitLgTemp);
                    }

                },
                        mRole.MyZoneObject,
                        endPos,
                        MoveEffect.HitFlyBackDown,
                    2.1f//HitBackSpeed
                    );
                break;

            //下砸(目前无用)
            case MoveEffect.HitDown:
                hitLg.turnBodyOn(mRole.footMan.transform.position);
                // There is no flight: the role stays in place and two timers drive recovery.
                // Example: a 0.8 s down clip and a 0.5 s up clip play up at 0.8 s, then at 1.3 s
                // restore control, fall back to root if the role is not running and under 0.01 s
                // of its animation remains, and raise MoveEffectOverUp.
                endPos = hitLg.transform.position;
                hitLg.SetFlagLoseControl(true);

                RoleLogic hitDownRole = hitLg.MyZoneObject.Lbi.GetComponent<RoleLogic>();
                string hitDownAnim = hitDownRole.IsRoleDead() ? "death" : "down";
                hitDownRole.footMan.GetComponent<Animation>().Play(hitDownAnim);
                vp_Timer.In(hitDownRole.footMan.GetComponent<Animation>()[hitDownAnim].length, delegate (object args)
                {
                    RoleLogic hltCrew = (RoleLogic)args;

                    if (!hltCrew.IsRoleDead())
                    {
                        hitDownRole.footMan.GetComponent<Animation>().Play("up");
                    }
                }, hitDownRole);
                vp_Timer.In(hitDownRole.footMan.GetComponent<Animation>()[hitDownAnim].length +
                    hitDownRole.footMan.GetComponent<Animation>()["up"].length, delegate (object args)
                    {
                        RoleLogic hltCrew = (RoleLogic)args;

                        if (!hltCrew.IsRoleDead())
                        {
                            hltCrew.SetFlagLoseControl(false);

                            if (hltCrew.ActState != RoleAnimationEnum.Run && hltCrew.m_fCurrentAnimationRemainTime < 0.01f)
                            {
                                hltCrew.footMan.GetComponent<Animation>().Play("root");
                            }
                            EventDispatcher.TriggerEvent(Events.RoleEvents.MoveEffectOverUp, hltCrew);
                        }
                    }, hitDownRole);

                break;

            //背击(目前用于王权3的燃烧4阶段)
            case MoveEffect.BackStab:
                // The caster is placed the hit role's radius plus 1 behind it; dividing by the x
                // scale makes the world offset equal that distance. If that grid cell is outside
                // the caster's battle area, the same distance in front is used instead. The caster
                // then faces the hit role, with no flight.
                endPos = hitLg.footMan.transform.TransformPoint(Vector3.back / hitLg.transform.lossyScale.x * (hitLg.MyZoneObject.m_fRadius + 1f));
                Vector2 tarIndex = AIGridPathFind.Instance.TransWorldPositionToGridIndex(endPos);
                if (!AIGridPathFind.Instance.IsGridInBattleArea(AIGridPathFind.Instance.grids[(int)tarIndex.x, (int)tarIndex.y], mRole.MyZoneObject))
                {
                    endPos = hitLg.footMan.transform.TransformPoint(Vector3.forward / hitLg.transform.lossyScale.x * (hitLg.MyZoneObject.m_fRadius + 1f));
                }
                mRole.SetRolePosition(endPos);
                mRole.SetRoleFaceDirectly(hitLg.footMan.transform.position - mRole.footMan.transform.position);
                break;

                case MoveEffect.Drag:
                newTarAt = mRole.transform.InverseTransformPoint(hitLg.footMan.transform.position);
                // The hit role is pulled to the caster's edge on its own side: both radii plus 0.1
                // along the caster-local direction to it, divided by the caster's x scale.
                endPos = mRole.transform.TransformPoint(newTarAt.normalized * (hitLg.MyZoneObject.m_fRadius + mRole.MyZoneObject.m_fRadius + 0.1f) / mRole.transform.lossyScale.x);
                hitLg.SetFlagLoseControl(true);
                hitLg.setRoleFlyForward(delegate (ZoneObject hitTarget, ZoneObject whoHitMe)
                {
                    RoleLogic hitLgTemp = hitTarget.Lbi.GetComponent<RoleLogic>();
                    hitLgTemp.SetFlagLoseControl(false);
                },
                        mRole.MyZoneObject,
                        endPos,
                        MoveEffect.Drag,
                        2.1f//HitBackSpeed
                    );
                    break;

            //闪现
            case MoveEffect.Blink:
                // Places the caster on SkillTargetPoint at once, with no flight and no
                // lose-control change.
                mRole.SetRolePosition(mSkill.SkillTargetPoint);
                break;
        }
        #endregion

        #region 给目标加buff效果或者清除buff效果
        //不管有没有位移，给目标加buff效果或者清除buff效果
        RoleBuff roleBuffTemp = null;
        // diTemp starts as a template; Reborn, Buff, Additional and Direct each recompute it
        // through Calculator.
        DamageInfo diTemp = DamageInfo.Template();
        BuffRunData bufTemp = null;

        // This switch runs after movement whether or not any movement happened. Only Clear and
        // Direct return from inside it; the other cases reach the final return true.
        switch (FunctionType)
        {
            case EffectFunctionType.None:
            break;

            #region "加复活次数类"
            case EffectFunctionType.Reborn:
                // Each entry of buff_list_od adds one reborn buff, with damage info computed fresh
                // for that entry.
                for (int i = 0; i < mSkillEffectRunData.buff_list_od.Count; i++)
                {
                    bufTemp = mSkillEffectRunData.buff_list_od[i];
                    diTemp = Calculator.GetSkillEffectDamageInfo(this, mRole, hitLg);
                    roleBuffTemp = RoleBuffManager.Instance.AddRebornBuff(hitLg, mRole, mSkillEffectRunData.sustainTime_od, diTemp, bufTemp,this);
                }
                break;
            #endregion

            #region "buff类"
            case EffectFunctionType.Buff:
                // A missing hit role, or one flagged to ignore skills, skips every buff while
                // Activate still returns true.
                if (hitLg == null || hitLg.m_iFlagSkillIgnor > 0)
                {
                    break;
                }
                for (int i = 0; i < mSkillEffectRunData.buff_list_od.Count; i++)
                {
                    bufTemp = mSkillEffectRunData.buff_list_od[i];
                    diTemp = Calculator.GetSkillEffectDamageInfo(this, mRole, hitLg);
                    // Every effect type from MagicShield upward is treated as a shield.
                    if (Type >= EffectType.MagicShield)
                    {
                        // Shields skip the battle-area and immunity checks below.
                        roleBuffTemp = RoleBuffManager.Instance.AddShieldBuff(hitLg, mRole, mSkillEffectRunData.sustainTime_od, diTemp, bufTemp, this);
                    }
                    else
                    {
                        if (!hitLg.m_bIsInBattleArea && mGoodBadType != GoodBadType.Good)
                        {
                            // This break leaves the for loop, not the switch, so a non-good effect
                            // on a role outside the battle area drops this buff and every
                            // remaining one in the list.
                            break;
                        }
                        // Immunity is checked per buff by its control type and its first control
                        // parameter, or an empty string when there is none.
                        bool isImmune = hitLg.isImmuneBuffCtrlType(bufTemp.controlType_od, bufTemp.controlParamStr_od.Count > 0 ? bufTemp.controlParamStr_od[0] : string.Empty);
                        if(isImmune && hitLg.IsImmuneControl() && bufTemp.controlType_od == (int)ControlType.Stun)
                        {
                            // A stun the role is immune to, while it is also immune to control, is
                            // skipped silently; any other immune buff shows the immune marker
                            // instead of being added.
                            continue;
                        }

                        if (!isImmune)
                        {
                            roleBuffTemp = RoleBuffManager.Instance.AddBuff(hitLg, mRole, mSkillEffectRunData.sustainTime_od, bufTemp.dotSpaceTime_od, diTemp, bufTemp, this);
                        }
                        else
                        {
                            if (hitLg.m_iFlagHideHurtNumber < 1)
                            {
                                BattleNumberMgr.inst.setNumberOnRoleHead(hitLg, 3, BattleNumberStyle.white, enuXdBattleNumberSignStyle.nullg,
                                false, hitLg.footMan.transform.position, BattleNumberMgr.CHNOFFSET);
                            }

                        }
                    }
                }
                break;
            #endregion

            #region "清除buff类"
            case EffectFunctionType.Clear:
                // An id of -1 removes every bad buff from mBufferList only; a specific id removes
                // matching buffs from both mBufferList and mStaticBufferList. Clear then returns
                // true straight away.
                RoleLogic hltLg = hitLg;
                for (int i = 0; i < mSkillEffectRunData.buffClearList_od.Count; i++)
                {
                    int bufferId = mSkillEffectRunData.buffClearList_od[i];
                    //-1表示清除所有减益buff
                    if (bufferId == -1)
                    {
                        for (int j = 0; j < hltLg.mBufferList.Count; )
                        {
                            if (hltLg.mBufferList[j].mGoodBadType == GoodBadType.Bad)
                            {
                                hltLg.mBufferList[j].SetDestroy();
                            }
                            else
                            {
                                ++j;
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < hltLg.mBufferList.Count; )
                        {
                            if (hltLg.mBufferList[j].mBuffRunData.id_od == bufferId)
                            {
                                hltLg.mBufferList[j].SetDestroy();
                            }
                            else
                            {
                                ++j;
                            }
                        }
                        //清除静态buff列表
                        for (int j = 0; j < hltLg.mStaticBufferList.Count; )
                        {
                            if (hltLg.mStaticBufferList[j].mBuffRunData.id_od == bufferId)
                            {
                                hltLg.mStaticBufferList[j].SetDestroy();
                            }
                            else
                            {
                                ++j;
                            }
                        }
                    }
                }
                return true;
            #endregion

            #region "附加伤害类"
            case EffectFunctionType.Additional:
                // Outside the battle area the extra damage is skipped, and the method still
                // returns true.
                if (!hitLg.m_bIsInBattleArea)
                {
                    break;
                }
                diTemp = Calculator.GetSkillEffectDamageInfo(this, mRole, hitLg);
                if (Calculator.JudgeImmune(mRole, hitLg, ref diTemp))
                {
                    break;
                }
                // Runs the same modifier chain as Direct, in the same order, but without the
                // critical roll or any events.
                Calculator.AddBySkillTypeModify(mSkill, ref diTemp);
                Calculator.AddByModify(mRole, ref diTemp);
                Calculator.DefenceByShield(hitLg, ref diTemp);
                Calculator.Defence(mRole, hitLg, ref diTemp);
                Calculator.DefenceByModify(hitLg, ref diTemp);
                break;
            #endregion

            #region "直接伤害类"
            case EffectFunctionType.Direct:
                if (!hitLg.m_bIsInBattleArea)
                {
                    break;
                }
                //先置为normal。  有暴击的 calculator里面会改动 
                diTemp = Calculator.GetSkillEffectDamageInfo(this, mRole, hitLg);
                diTemp.mDmgJudgeType = DamageJudgeType.Normal;
                //技能中断机制实现：在伤害计算前派发攻击前事件
                EventDispatcher.TriggerEvent(Events.RoleEvents.BeforeRoleHitted, mSkill.m_Role, hitLg, diTemp, mSkill);

                //自己被攻击事件
                if (GameWorld.Instance.Roles.ContainsKey(mRole.m_iBattleID))
                {
                    // The self-hurt AI event fires only when the caster is still registered by
                    // battle id and the hit role runs BT_Auto2; it names the skill's role as the
                    // attacker.
                    if (hitLg.m_AI is BT_Auto2)
                    {
                        EventDispatcher.TriggerEvent(Events.RoleAIEvents.SelfBeHurted, Events.RoleAIEvents.SelfBeHurted, hitLg, new object[] { mSkill.m_Role });
                    }
                }

                // Immune hits only log and skip all modifiers. They still clear once-buffs, raise
                // RoleHitted and reach notifyHitMe with whatever JudgeImmune left in diTemp.
                if (Calculator.JudgeImmune(mRole, hitLg, ref diTemp))
                {
                    ZendaVo.Util.LoggerHelper.m_logWriter.WriteLog(string.Format("免疫伤害效果：战斗ID：{0}, 帧数：{1}", hitLg.m_iBattleID, GameDriver.sm_iValidGameFrameCount), ZendaVo.Util.LogLevel.INFO, true);
                }
                else
                {
                    // Heals never roll critical; any other damage type may have its judge type
                    // changed from Normal here.
                    if (diTemp.mDmgType != DamageType.Heal)
                    {
                        Calculator.JudgeCritical(mRole, hitLg, ref diTemp);
                    }
                    Calculator.AddBySkillTypeModify(mSkill, ref diTemp);
                    Calculator.AddByModify(mRole, ref diTemp);
                    Calculator.DefenceByShield(hitLg, ref diTemp);
                    Calculator.Defence(mRole, hitLg, ref diTemp);
                    Calculator.DefenceByModify(hitLg, ref diTemp);
                }

                //检查承受伤害的对象身上有的一次性的buff，去掉他们
                for (int i = 0; i < hitLg.mStaticBufferList.Count;)
                {
                    // Every direct hit destroys bt_Once buffs on the static list, except taunts,
                    // which the index steps past.
                    if (hitLg.mStaticBufferList[i].mBuffType == BuffType.bt_Once)
                    {
                        //嘲讽情况下不将一次性buff销毁
                        if(hitLg.mStaticBufferList[i].mControlType == ControlType.Taunt)
                        {
                            i++;
                            continue;
                        }
                        hitLg.mStaticBufferList[i].SetDestroy();
                    }
                    else
                    {
                        i++;
                    }
                }

                //派发角色被击中的事件
                EventDispatcher.TriggerEvent(Events.RoleEvents.RoleHitted, mRole, hitLg, diTemp, mSkill);

                // Passes the final diTemp, the same one RoleHitted just carried, to the hit role.
                hitLg.notifyHitMe(diTemp, mRole, mSkill);

                if (GameWorld.Instance.Roles.ContainsValue(mRole) && diTemp.mDmgType != DamageType.Heal && mSkill.Type == SkillType.Auto)
                {
                    // Life steal uses the property as a direct multiplier. Example: damage 200,
                    // steal 0.1 and healed addition 0.5 heal 200 × 0.1 × 1.5 = 30. The heal
                    // reaches the caster through its own notifyHitMe, with itself as the source.
                    float healedPer = mRole.mPropIO.GetFinalProp(RolePropID.rpHealthStealPre);
                    DamageInfo diTempHeal = DamageInfo.Template();
                    diTempHeal.m_iSkillID = mSkill.mSkillRunData.id_od;
                    diTempHeal.mDmgJudgeType = DamageJudgeType.Normal;
                    diTempHeal.mDmgType = DamageType.Heal;
                    diTempHeal.mValue = diTemp.mValue * healedPer;
                    float healedAdd = mRole.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
                    diTempHeal.mValue *= (1f + healedAdd);
                    mRole.notifyHitMe(diTempHeal, mRole, mSkill);
                }
                return true;
            #endregion
        }
        #endregion
        return true;
    }

    /// <summary>
    /// 释放时的回调
    /// </summary>
    public void OnDestroy()
    {
        // Leaves mBuffList and the availability flag untouched; the properties and both Activate
        // overloads read these references, so the instance needs Init again before any reuse.
        mSkillEffectRunData = null;
        mSkill = null;
        mRole = null;
    }

    #region Methods
    /// <summary>
    /// Init the specified SkillEffectRunData and SkillBase.
    /// </summary>
    /// <param name="skillEffectRunData">Skill effect run data.</param>
    public void Init(SkillEffectRunData skillEffectRunData, SkillBase skill)
    {
        mSkillEffectRunData = skillEffectRunData;
        mSkill = skill;
        // skill must be non-null, because the role is taken from it.
        mRole = mSkill.m_Role;

        mGoodBadType = (GoodBadType)skillEffectRunData.tplData.goodorbad;
        m_iNeedChargeNum = skillEffectRunData.effectID_Ex_od;
        // int.Parse throws FormatException when param is not an integer.
        m_iParam = int.Parse(skillEffectRunData.tplData.param);
        if (m_iParam == 0)
        {
            IsAvailable = true;
        }
        else
        {
            IsAvailable = false;
        }
    }
    #endregion

    /// <summary>
    /// confirmEffectRelative
    /// 
    /// </summary>
    public bool confirmEffectRelative(RoleLogic hitLg)
    {
        // Enemy effects apply to any relation other than Alliance, and Partner effects only to
        // Alliance; every other target setting returns false.
        CampState re = mRole.CheckTargetRelation(hitLg);
        if ((mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy && re != CampState.Alliance) ||
            (mSkillEffectRunData.mEffectTarget == EffectTarget.Partner && re == CampState.Alliance))
        {
            return true;
        }
        { return false; }
    }
}
