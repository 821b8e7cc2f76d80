/*
 * Decides whether one skill's AI condition holds and, in many cases, picks the role the skill will
 * act on. An instance is built from one SkillBase and keeps that skill's role as its owner. It
 * then reads mCondition and the integer list mParamList, both of which the caller must set before
 * any check. IsTriggered answers event conditions for hit, death and before-hit trigger points
 * from the attacker, victim and damage passed in, and never sets a target. IsMatched answers
 * conditions polled for a role and, when one succeeds, usually calls SetSkillTarget on the owning
 * skill. Nearly every condition first goes through IsRandomOK, which treats mParamList[0] as a
 * percent chance drawn from the shared GameWorld random source and logs each draw.
 */
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;
public class SkillAIParam
{
    public bool m_bOpen;
    /// <summary>
    /// Positional parameters for the chosen condition. Index 0 is the percent chance read by
    /// IsRandomOK, and index 1 usually holds the threshold, id, type or property compared against.
    /// Indexes 2 to 4 pick a range, a target source or a list kind, depending on the case. The List
    /// indexer throws ArgumentOutOfRangeException past the end, so the list must hold every index
    /// the configured condition reads.
    /// </summary>
    public List<int> mParamList = new List<int>(0);
    /// <summary>
    /// Selects the branch that IsTriggered or IsMatched evaluates. IsTriggered treats values at or
    /// below zero as no condition, while IsMatched rejects only negative values.
    /// </summary>
    public UseSkillCondition_ mCondition;
    public RoleLogic mTargetRole;
    /// <summary>
    /// Skill whose target is set when a condition matches. Its m_Role also supplies the
    /// owner-identity checks in several hit conditions.
    /// </summary>
    SkillBase _ownerSkill;
    /// <summary>
    /// Owner role, copied once from the skill at construction. Later changes to the skill's m_Role
    /// do not reach this field, although some checks read _ownerSkill.m_Role directly.
    /// </summary>
    RoleLogic _ownerRole;

    /// <summary>
    /// The skill must not be null, because its m_Role is read immediately. mCondition and
    /// mParamList are left for the caller to fill.
    /// </summary>
    public SkillAIParam(SkillBase skill)
    {
        _ownerSkill = skill;
        _ownerRole = skill.m_Role;
    }

    /// <summary>
    /// Evaluates event-driven conditions. The trigger point selects a group of conditions, and a
    /// condition outside that group falls through to false. Each case calls IsRandomOK before
    /// checking roles, so a roll is drawn even when the later role or damage check fails. Cases
    /// that break out of the switch reach the final return false.
    /// </summary>
    public bool IsTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill, TriggerPoint triggerPoint)
    {
        // Zero and negative condition values are treated as unset, so no roll is drawn for them.
        if (mCondition <= 0)
        {
            return false;
        }
        if (triggerPoint == TriggerPoint.RoleHitted)
        {
            switch (mCondition)
            {
                // The owner was hit, and the attacker stood within mParamList[1] distance of the
                // owner. A hit from farther away breaks out of the switch and returns false.
                case UseSkillCondition_.SelfHurted:
                    if (!IsRandomOK()) return false;
                    if (victim != _ownerSkill.m_Role) return false;
                    if (victim.IsWithInDistance(attacker.MyZoneObject, victim.MyZoneObject, mParamList[1])) return true;
                    break;
                // The owner's current Target was hit, and it is not a friend, by damage whose
                // m_iSkillID equals mParamList[1]. The damage record's skill id is compared here,
                // not the skill argument.
                case UseSkillCondition_.TargetHitted:
                    if (!IsRandomOK()) return false;
                    if (_ownerRole.IsFriend(victim)) return false;
                    if (_ownerRole.Target != victim) return false;
                    if (damageInfo.m_iSkillID == mParamList[1]) return true;
                    break;
                // The owner was hit by damage whose type, cast to int, equals mParamList[1]. For
                // example, a value of 2 matches only damage whose mDmgType casts to 2.
                case UseSkillCondition_.SelfDamaged:
                    if (!IsRandomOK()) return false;
                    if (victim != _ownerSkill.m_Role) return false;
                    if ((int)damageInfo.mDmgType == mParamList[1]) return true;
                    break;
				// The owner's Target was hit by the exact skill instance stored as the owner's
				// mAutoSkill. Reference equality is used, so a different skill of auto type does
				// not match.
				case UseSkillCondition_.TargetHittedByAutoSkill:
					if (!IsRandomOK()) return false;
					if ((_ownerRole.Target == victim )&& skill == _ownerRole.mAutoSkill) 
						return true;
					return false;
				// Unlike the previous case, any skill whose Type is SkillType.Auto counts,
				// provided the victim is the owner.
				case UseSkillCondition_.SelfHittedByAutoSkill:
					if (!IsRandomOK()) return false;
					if (victim != _ownerSkill.m_Role) return false;
					if (skill.Type == SkillType.Auto) return true;
					break;
                default:
                    return false;
            }
        }
        else if (triggerPoint == TriggerPoint.RoleDead)
        {
            // Death conditions. A condition with no case here leaves the switch and returns false
            // at the end.
            switch (mCondition)
            {
                case UseSkillCondition_.SelfDead:
                    if (!IsRandomOK()) return false;
                    if (victim == _ownerRole) return true;
                    return false;
                // Any dying role that IsFriend does not report as friendly to the owner satisfies
                // this.
                case UseSkillCondition_.EnemyDead:
                    if (!IsRandomOK()) return false;
                    if (_ownerRole.IsFriend(victim)) return false;
                    return true;
                // Passes only when IsFriend reports the dead role as friendly to the owner.
                case UseSkillCondition_.PartnerDead:
                    if (!IsRandomOK()) return false;
                    if (_ownerRole.IsFriend(victim))
                        return true;
                    return false;
            }
        }
        else if (triggerPoint == TriggerPoint.RoleBeforeHitted)
        {
            // Checks run before damage is applied. They compare mDmgType against the same
            // parameter slot that the hit conditions use.
            switch (mCondition)
            {
                case UseSkillCondition_.SelfBeforeHurted:
                    if (!IsRandomOK())
                        return false;

                    if (victim != _ownerRole)
                        return false;

                    // A zero in mParamList[1] accepts any damage type; otherwise the type must
                    // match exactly. For example, 3 accepts only damage whose mDmgType casts to 3.
                    if (mParamList[1] == 0 || (int)damageInfo.mDmgType == mParamList[1])
                        return true;

                    return false;
                case UseSkillCondition_.TargetBeforeHurted:
                    if (!IsRandomOK())
                        return false;

                    // Compares the victim against the skill's SkillTarget, not against the owner
                    // role's Target that the hit conditions use.
                    if (victim !=_ownerSkill.SkillTarget)
                        return false;

                    if (mParamList[1] == 0 || (int)damageInfo.mDmgType == mParamList[1])
                        return true;

                    return false;
            }
        }
        // Reached by cases that break after a failed final check, and by trigger points or
        // conditions that have no case.
        return false;
    }

    /// <summary>
    /// Rolls the percent chance stored in mParamList[0]. A value of 100 or more passes without
    /// drawing from GameWorld, so the shared random sequence does not advance. Otherwise one value
    /// is drawn from Range(0, 100), and the check passes only when that value is below the chance.
    /// With 30, a draw of 29 passes and a draw of 30 fails.
    /// </summary>
    public bool IsRandomOK()
    {
        if (mParamList[0] >= 100)
        {
            return true;
        }
        int value;
        value = GameWorld.Instance.Range(0, 100);

        // Logs on every draw, recording the owner's battle and role ids, GameWorld's static
        // counters and the frame count. The format places index 1 before index 0, so the role id
        // appears before the battle id in the text.
        LoggerHelper.m_logWriter.WriteLog(string.Format("触发技能随机：角色ID：{1}, 战斗ID：{0}, 随机值：{3}, 随机次数{2}, 帧数：{4}", _ownerRole.m_iBattleID, _ownerRole.m_iRoleID, GameWorld.sm_iRangeCount, GameWorld.sm_iRandomValue, GameDriver.sm_iValidGameFrameCount),LogLevel.INFO,true);

        if (value >= mParamList[0])
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Evaluates polled conditions for the given role. For most successful cases, it stores a
    /// chosen role through _ownerSkill.SetSkillTarget. Some cases read the role argument and others
    /// read the captured _ownerRole, so passing a role other than the owner mixes the two. Each
    /// random-gated case calls IsRandomOK first, which draws a roll even if the later check fails.
    /// </summary>
    public bool IsMatched(RoleLogic role)
    {
        // Shared across cases; each case that uses it assigns it before reading it.
        List<RoleLogic> roleList = null;
        // Only negative values are rejected here. Zero reaches the switch and ends in the default
        // unless it equals a listed case.
        if (mCondition < 0)
        {
            return false;
        }
        if (role == null)
        {
            return false;
        }
        switch (mCondition)
        {
            // Always fails and draws no roll.
            case UseSkillCondition_.NeverHappen:
                return false;
            // Fails without a roll when the role has no target. Otherwise that target becomes the
            // skill target and the check passes.
            case UseSkillCondition_.ConditionNull:
                if (role.Target == null)
                {
                    return false;
                }
                _ownerSkill.SetSkillTarget(role.Target);
                return true;
            // mParamList[2] chooses whose health is checked: 1 selects the owner's Target, 2
            // selects the skill's current SkillTarget, and any other value fails after the roll.
            // mParamList[1] is a whole-percent threshold.
            case UseSkillCondition_.TargetLifeAbove:
                if (!IsRandomOK()) return false;
                int target = mParamList[2];
                if (target == 1)
                {
                    if (_ownerRole.Target == null)
                    {
                        return false;
                    }
                    // Current health divided by final health, times 100 and truncated by the int
                    // cast, must be strictly above the threshold. A ratio of 0.509 becomes 50,
                    // which fails a threshold of 50 and passes a threshold of 49.
                    if ((int)((_ownerRole.Target.mPropIO.GetAgeHealthProp() / _ownerRole.Target.mPropIO.GetFinalHealthProp()) * 100) > mParamList[1])
                    {
                        if (_ownerSkill != null && _ownerRole.Target != null)
                        {
                            _ownerSkill.SetSkillTarget(_ownerRole.Target);
                        }
                        return true;
                    }
                    return false;
                }
                else if(target ==2)
                {
                    // A null SkillTarget fails through the short-circuit before any health is
                    // read. On success, the current target is set again unchanged.
                    if (_ownerSkill.SkillTarget != null && (int)((_ownerSkill.SkillTarget.mPropIO.GetAgeHealthProp() / _ownerSkill.SkillTarget.mPropIO.GetFinalHealthProp()) * 100) > mParamList[1])
                    {
                        if (_ownerSkill != null && _ownerSkill.SkillTarget != null)
                        {
                            _ownerSkill.SetSkillTarget(_ownerSkill.SkillTarget);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            // Mirrors the Above case with a strict less-than test. With a threshold of 30, a ratio
            // of 0.299 becomes 29 and passes, while 0.305 becomes 30 and fails.
            case UseSkillCondition_.TargetLifeBelow:
                if (!IsRandomOK()) return false;
                int target01 = mParamList[2];
                if (target01 == 1)
                {
                    if (_ownerRole.Target == null)
                    {
                        return false;
                    }
                    if ((int)((_ownerRole.Target.mPropIO.GetAgeHealthProp() / _ownerRole.Target.mPropIO.GetFinalHealthProp()) * 100) < mParamList[1])
                    {
                        if (_ownerSkill != null && _ownerRole.Target != null)
                        {
                            _ownerSkill.SetSkillTarget(_ownerRole.Target);
                        }
                        return true;
                    }
                    return false;
                }
                else if (target01 == 2)
                {
                    // Selector 2 keeps the existing SkillTarget as the target when its truncated
                    // percent is below the threshold.
                    if (_ownerSkill.SkillTarget != null && (int)((_ownerSkill.SkillTarget.mPropIO.GetAgeHealthProp() / _ownerSkill.SkillTarget.mPropIO.GetFinalHealthProp()) * 100) < mParamList[1])
                    {
                        if (_ownerSkill != null && _ownerRole.Target != null)
                        {
                            _ownerSkill.SetSkillTarget(_ownerSkill.SkillTarget);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            // Checks the owner's own health percent against mParamList[1]. The target is not
            // changed; it is only set again to itself when one exists.
            case UseSkillCondition_.MyLifeAbove:
                if (!IsRandomOK()) return false;
                if ((int)((_ownerRole.mPropIO.GetAgeHealthProp() / _ownerRole.mPropIO.GetFinalHealthProp()) * 100) > mParamList[1])
                {
                    if (_ownerSkill != null && _ownerSkill.SkillTarget != null)
                    {
                        _ownerSkill.SetSkillTarget(_ownerSkill.SkillTarget);
                    }
                    return true;
                }
                return false;
            // Strict below test on the owner's own health. With a threshold of 40, an owner at 39
            // percent passes.
            case UseSkillCondition_.MyLifeBelow:
                if (!IsRandomOK()) return false;
                if ((int)((_ownerRole.mPropIO.GetAgeHealthProp() / _ownerRole.mPropIO.GetFinalHealthProp()) * 100) < mParamList[1])
                {
                    if (_ownerSkill != null && _ownerSkill.SkillTarget != null)
                    {
                        _ownerSkill.SetSkillTarget(_ownerSkill.SkillTarget);
                    }
                    return true;
                }
                return false;
            // Both friend-health conditions return false without drawing a roll.
            case UseSkillCondition_.AnyFriendLifeAbove:
                return false;
            case UseSkillCondition_.AnyFriendLifeBelow:
                return false;
            // Passes when the chosen target lies outside mParamList[1] distance of the owner.
            // mParamList[2] picks 1 for the owner's Target or 2 for the skill's SkillTarget, and
            // the null test on role.Target runs before either selector.
            case UseSkillCondition_.TargetDisAbove:
                if (!IsRandomOK()) return false;
                if (role.Target == null)
                {
                    return false;
                }
                int range_TDA = mParamList[2];
                if (range_TDA == 1)
                {
                    // IsWithInDistance receives the target's zone object first and the owner's
                    // second. The negation turns "within range" into "beyond range".
                    if (!_ownerRole.IsWithInDistance(_ownerRole.Target.MyZoneObject, _ownerRole.MyZoneObject, mParamList[1]))
                    {

                        if (_ownerSkill != null && _ownerSkill.SkillTarget != null)
                        {
                            _ownerSkill.SetSkillTarget(_ownerSkill.SkillTarget);
                        }
                        return true;
                    }
                    return false;
                }
                else if (range_TDA == 2)
                {
                    // Same distance test measured from the skill's SkillTarget. On success, that
                    // target is set again unchanged.
                    if (!_ownerRole.IsWithInDistance(_ownerSkill.SkillTarget.MyZoneObject, _ownerRole.MyZoneObject, mParamList[1]))
                    {

                        if (_ownerSkill != null && _ownerSkill.SkillTarget != null)
                        {
                            _ownerSkill.SetSkillTarget(_ownerSkill.SkillTarget);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            // Inverse of TargetDisAbove: passes when the chosen target is within mParamList[1]
            // distance, using the same selector in mParamList[2]. Neither distance case picks a
            // new target.
            case UseSkillCondition_.TargetDisBelow:
                if (!IsRandomOK()) return false;
                if (role.Target == null)
                {
                    return false;
                }
                int range_TDB = mParamList[2];
                if (range_TDB == 1)
                {
                    if (_ownerRole.IsWithInDistance(_ownerRole.Target.MyZoneObject, _ownerRole.MyZoneObject, mParamList[1]))
                    {

                        if (_ownerSkill != null && _ownerSkill.SkillTarget != null)
                        {
                            _ownerSkill.SetSkillTarget(_ownerSkill.SkillTarget);
                        }
                        return true;
                    }
                    return false;
                }
                else if (range_TDB == 2)
                {
                    if (_ownerRole.IsWithInDistance(_ownerSkill.SkillTarget.MyZoneObject, _ownerRole.MyZoneObject, mParamList[1]))
                    {

                        if (_ownerSkill != null && _ownerSkill.SkillTarget != null)
                        {
                            _ownerSkill.SetSkillTarget(_ownerSkill.SkillTarget);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            // Counts the roles returned by GetEnemyRolesInRange on a centre role, within range
            // mParamList[2]. mParamList[3] picks the centre: 1 for the owner's Target, 2 for the
            // skill's SkillTarget, and any other value fails. More than mParamList[1] roles are
            // required, so a threshold of 2 needs at least 3.
            case UseSkillCondition_.TargetRangeEnemyAbove:
                if (!IsRandomOK()) return false;
                int moduleType = mParamList[3];
                if (moduleType == 1)
                {
                    if (_ownerRole.Target == null) return false;
                    roleList = _ownerRole.Target.GetEnemyRolesInRange(mParamList[2]);
                }
                else if (moduleType == 2)
                {
                    if (_ownerSkill.SkillTarget == null) return false;
                    roleList = _ownerSkill.SkillTarget.GetEnemyRolesInRange(mParamList[2]);
                }
                else
                {
                    return false;
                }

                if (roleList.Count > mParamList[1])
                {
                    if (_ownerSkill != null)
                    {
                        // One counted role is picked at random as the new skill target. This is a
                        // second draw from GameWorld after the chance roll.
                        RoleLogic target2 = roleList[GameWorld.Instance.Range(0, roleList.Count)];
                        _ownerSkill.SetSkillTarget(target2);
                    }
                    return true;
                }
                return false;
            // Same counting as the Above case, but it fails only when the count exceeds
            // mParamList[1]. A count equal to the threshold still passes, so with a threshold of
            // 2, counts 0 to 2 pass.
            case UseSkillCondition_.TargetRangeEnemyBelow:
                if (!IsRandomOK()) return false;
                int moduleType_TREB = mParamList[3];
                if (moduleType_TREB == 1)
                {
                    if (_ownerRole.Target == null) return false;
                    roleList = _ownerRole.Target.GetEnemyRolesInRange(mParamList[2]);
                }
                else if (moduleType_TREB == 2)
                {
                    if (_ownerSkill.SkillTarget == null) return false;
                    roleList = _ownerSkill.SkillTarget.GetEnemyRolesInRange(mParamList[2]);
                }
                else
                {
                    return false;
                }

                if (roleList.Count > mParamList[1])
                {
                    return false;
                }

                // An empty list still satisfies the condition but leaves the skill target
                // unchanged. Only a non-empty list draws a random pick.
                if (roleList.Count > 0 && _ownerSkill != null)
                {
                    RoleLogic target_TREB = roleList[GameWorld.Instance.Range(0, roleList.Count)];
                    _ownerSkill.SetSkillTarget(target_TREB);
                }
                return true;
            // Parameter layout: [1] count threshold, [2] range, [3] centre selector as above, [4]
            // list kind, where 1 uses GetCampRolesInRange and 2 uses GetPartnerRolesInRange. A
            // wrong selector or list kind logs an error and fails after the chance roll has
            // already been drawn.
            case UseSkillCondition_.TargetRangePartnerAbove:
                if (!IsRandomOK()) return false;
                int count = mParamList[1];
                int range_TRFA = mParamList[2];
                int moduleType_TRFA = mParamList[3];
                int includeSelf = mParamList[4];
                roleList = new List<RoleLogic>();
                if (moduleType_TRFA == 1)
                {
                    if (_ownerRole.Target == null) return false;
                    if (includeSelf == 1)
                    {
                        roleList = _ownerRole.Target.GetCampRolesInRange(range_TRFA);
                    }
                    else if (includeSelf == 2)
                    {
                        roleList = _ownerRole.Target.GetPartnerRolesInRange(range_TRFA);
                    }
                    else
                    {
                        Debuger.LogError("是否包括自己参数错误：" + includeSelf);
                        return false;
                    }
                }
                else if (moduleType_TRFA == 2)
                {
                    if (_ownerSkill.SkillTarget == null) return false;
                    if (includeSelf == 1)
                    {
                        roleList = _ownerSkill.SkillTarget.GetCampRolesInRange(range_TRFA);
                    }
                    else if (includeSelf == 2)
                    {
                        roleList = _ownerSkill.SkillTarget.GetPartnerRolesInRange(range_TRFA);
                    }
                    else
                    {
                        Debuger.LogError("是否包括自己参数错误：" + includeSelf);
                        return false;
                    }
                }
                else
                {
                    Debuger.LogError("目标类型参数错误：" + moduleType_TRFA);
                    return false;
                }
                // Strictly more roles than the threshold are needed. On success, a random member
                // becomes the skill target.
                if (roleList.Count > count)
                {
                    if (_ownerSkill != null)
                    {
                        RoleLogic target_TRBP = roleList[GameWorld.Instance.Range(0, roleList.Count)];
                        _ownerSkill.SetSkillTarget(target_TRBP);
                    }
                    return true;
                }
                return false;
            // Same parameter layout and error handling as TargetRangePartnerAbove, with the
            // comparison reversed.
            case UseSkillCondition_.TargetRangePartnerBelow:
                if (!IsRandomOK()) return false;
                int count2 = mParamList[1];
                int range_TRB = mParamList[2];
                int moduleType_TRB = mParamList[3];
                int includeSelf2 = mParamList[4];
                if (moduleType_TRB == 1)
                {
                    if (_ownerRole.Target == null) return false;
                    if (includeSelf2 == 1)
                    {
                        roleList = _ownerRole.Target.GetCampRolesInRange(range_TRB);
                    }
                    else if (includeSelf2 == 2)
                    {
                        roleList = _ownerRole.Target.GetPartnerRolesInRange(range_TRB);
                    }
                    else
                    {
                        Debuger.LogError("是否包括自己参数错误：" + includeSelf2);
                        return false;
                    }
                }
                else if (moduleType_TRB == 2)
                {
                    if (_ownerSkill.SkillTarget == null) return false;
                    if (includeSelf2 == 1)
                    {
                        roleList = _ownerSkill.SkillTarget.GetCampRolesInRange(range_TRB);
                    }
                    else if (includeSelf2 == 2)
                    {
                        roleList = _ownerSkill.SkillTarget.GetPartnerRolesInRange(range_TRB);
                    }
                    else
                    {
                        Debuger.LogError("是否包括自己参数错误：" + includeSelf2);
                        return false;
                    }
                }
                else
                {
                    Debuger.LogError("目标类型参数错误：" + moduleType_TRB);
                    return false;
                }
                // Fails at or above the threshold, so the count must be strictly below it. A
                // threshold of 3 passes for 0, 1 or 2 roles.
                if (roleList.Count >= count2)
                {
                    return false;
                }

                // With no roles found, the check passes without touching the skill target.
                if (roleList.Count > 0 && _ownerSkill != null)
                {
                    RoleLogic target_TRB = roleList[GameWorld.Instance.Range(0, roleList.Count)];
                    _ownerSkill.SetSkillTarget(target_TRB);
                }
                return true;
            // Counts roles from GetEnemyRolesInRange around the owner within mParamList[2]. It
            // passes with more than mParamList[1] such roles and picks one at random as the
            // target.
            case UseSkillCondition_.MyRangeEnemyAbove:
                if (!IsRandomOK()) return false;
                roleList = _ownerRole.GetEnemyRolesInRange(mParamList[2]);
                if (roleList.Count > mParamList[1])
                {
                    if (_ownerSkill != null)
                    {
                        RoleLogic target_MREA = roleList[GameWorld.Instance.Range(0, roleList.Count)];
                        _ownerSkill.SetSkillTarget(target_MREA);
                    }

                    return true;
                }
                return false;
            // Passes only with fewer than mParamList[1] roles in range. With a threshold of 1,
            // only an empty range passes, and then no target is set.
            case UseSkillCondition_.MyRangeEnemyBelow:
                if (!IsRandomOK()) return false;
                roleList = _ownerRole.GetEnemyRolesInRange(mParamList[2]);
                if (roleList.Count >= mParamList[1])
                {
                    return false;
                }

                if (roleList.Count > 0 && _ownerSkill != null)
                {
                    RoleLogic target_MREB = roleList[GameWorld.Instance.Range(0, roleList.Count)];
                    _ownerSkill.SetSkillTarget(target_MREB);
                }
                return true;
            // The list kind sits at index 3, not 4, because there is no centre selector. This case
            // never sets the skill target.
            case UseSkillCondition_.MyRangePartnerAbove:
                if (!IsRandomOK()) return false;
                int count_MRFA = mParamList[1];
                int range_MRFA = mParamList[2];
                int includeSelf_MRA = mParamList[3];

                if (includeSelf_MRA == 1)
                {
                    roleList = _ownerRole.GetCampRolesInRange(range_MRFA);
                }
                else if (includeSelf_MRA == 2)
                {
                    roleList = _ownerRole.GetPartnerRolesInRange(range_MRFA);
                }
                else
                {
                    // An invalid list kind is logged and treated as an empty list, so this Above
                    // check then fails for any threshold of zero or more.
                    roleList = new List<RoleLogic>();
                    Debuger.LogError("是否包括自己的参数值应该为1或者2：" + includeSelf_MRA);
                }
                if (roleList.Count > count_MRFA)
                {
                    return true;
                }
                return false;
            case UseSkillCondition_.MyRangePartnerBelow:
                if (!IsRandomOK()) return false;
                int count_MRB = mParamList[1];
                int range_MRB = mParamList[2];
                int includeSelf_MRB = mParamList[3];

                if (includeSelf_MRB == 1)
                {
                    roleList = _ownerRole.GetCampRolesInRange(range_MRB);
                }
                else if (includeSelf_MRB == 2)
                {
                    roleList = _ownerRole.GetPartnerRolesInRange(range_MRB);
                }
                else
                {
                    // An invalid list kind leaves an empty list, which passes the Below test
                    // whenever count_MRB is positive.
                    roleList = new List<RoleLogic>();
                    Debuger.LogError("是否包括自己的参数值应该为1或者2：" + includeSelf_MRB);
                }
                // The count must be strictly below count_MRB. Like the Above case, this one sets
                // no target.
                if (roleList.Count >= count_MRB)
                {
                    return false;
                }
                return true;
            // Searches the chosen role's mBufferList and then its mStaticBufferList for an entry
            // whose mBuffRunData.id_od equals mParamList[1]. Any entry with that id counts, and
            // the skill target is not changed. mParamList[2] picks 1 for the owner's Target or 2
            // for SkillTarget, and other values fail.
            case UseSkillCondition_.TargetHasDebuff:
                if (!IsRandomOK()) return false;
                int target_THD = mParamList[2];
                if (target_THD == 1)
                {
                    if (role.Target == null)
                    {
                        return false;
                    }
                    for (int i = 0; i < _ownerRole.Target.mBufferList.Count; i++)
                    {
                        if (_ownerRole.Target.mBufferList[i].mBuffRunData.id_od == mParamList[1])
                        {
                            return true;
                        }
                    }
                    for (int i = 0; i < _ownerRole.Target.mStaticBufferList.Count; i++)
                    {
                        if (_ownerRole.Target.mStaticBufferList[i].mBuffRunData.id_od == mParamList[1])
                        {
                            return true;
                        }
                    }
                }
                else if (target_THD == 2)
                {
                    if (_ownerSkill.SkillTarget == null)
                    {
                        return false;
                    }
                    for (int i = 0; i < _ownerSkill.SkillTarget.mBufferList.Count; i++)
                    {
                        if (_ownerSkill.SkillTarget.mBufferList[i].mBuffRunData.id_od == mParamList[1])
                        {
                            return true;
                        }
                    }
                    for (int i = 0; i < _ownerSkill.SkillTarget.mStaticBufferList.Count; i++)
                    {
                        if (_ownerSkill.SkillTarget.mStaticBufferList[i].mBuffRunData.id_od == mParamList[1])
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return false;
                }
                return false;
            // Runs the same two-list search on the owner itself and returns on the first match
            // without setting a target.
            case UseSkillCondition_.MeHasDebuff:
                if (!IsRandomOK()) return false;
                for (int i = 0; i < _ownerRole.mBufferList.Count; i++)
                {
                    if (_ownerRole.mBufferList[i].mBuffRunData.id_od == mParamList[1])
                    {
                        return true;
                    }
                }
                for (int i = 0; i < _ownerRole.mStaticBufferList.Count; i++)
                {
                    if (_ownerRole.mStaticBufferList[i].mBuffRunData.id_od == mParamList[1])
                    {
                        return true;
                    }
                }

                return false;
            // Reads property (RolePropID)mParamList[1] on each living enemy inside the battle area
            // and keeps the largest. The best value starts at 0 with a strict comparison, so only
            // a positive value can win, and ties keep the earliest role: values 0, 5, 5 pick the
            // second role.
            case UseSkillCondition_.FindHighestPropertyEnemy:
                if (!IsRandomOK()) return false;
                float value1 = 0;
                RoleLogic target1 = null;
                roleList = role.GetEnemyRoles();
                for (int i = 0; i < roleList.Count; i++)
                {
                    if (roleList[i].IsRoleDead())
                    {
                        continue;
                    }
                    if (!roleList[i].m_bIsInBattleArea)
                    {
                        continue;
                    }
                    float value2 = roleList[i].mPropIO.GetAgeProp((RolePropID)mParamList[1]);
                    if (value2 > value1)
                    {
                        value1 = value2;
                        target1 = roleList[i];
                    }
                }

                if (target1 != null)
                {
                    _ownerSkill.SetSkillTarget(target1);
                    return true;
                }
                return false;
            // Starts from 100000000 and keeps strictly smaller values. Ties keep the first role,
            // and a role is chosen only when some value falls below that starting point.
            case UseSkillCondition_.FindLowestPropertyEnemy:
                if (!IsRandomOK()) return false;
                float value2_FLP = 100000000;
                target1 = null;
                roleList = role.GetEnemyRoles();
                for (int i = 0; i < roleList.Count; i++)
                {
                    if (roleList[i].IsRoleDead())
                    {
                        continue;
                    }
                    if (!roleList[i].m_bIsInBattleArea)
                    {
                        continue;
                    }

                    float value22 = roleList[i].mPropIO.GetAgeProp((RolePropID)mParamList[1]);
                    if (value22 < value2_FLP)
                    {
                        value2_FLP = value22;
                        target1 = roleList[i];
                    }
                }

                if (target1 != null)
                {
                    _ownerSkill.SetSkillTarget(target1);
                    return true;
                }
                return false;
            // value1 and target1 come from an earlier case, because C# switch sections share one
            // scope, so they are reset here rather than redeclared. At least three parameters are
            // needed. mParamList[2] picks GetCampRoles for 1 or GetPartnerRoles for 2; any other
            // value logs an error and searches an empty list, so the case fails.
            case UseSkillCondition_.FindHighestPropertyPartner:
                if (!IsRandomOK()) return false;
                value1 = 0;
                target1 = null;
                if (mParamList.Count < 3)
                {
                    Debuger.LogError("FindHighestPropertyPartner：AI参数数量不正确");
                    return false;
                }
                if (mParamList[2] == 1)
                {
                    roleList = role.GetCampRoles();
                }
                else if (mParamList[2] == 2)
                {
                    roleList = role.GetPartnerRoles();
                }
                else
                {
                    roleList = new List<RoleLogic>();
                    Debuger.LogError("是否包括自己的参数值应该为1或者2：" + mParamList[2]);
                }

                for (int i = 0; i < roleList.Count; i++)
                {
                    if (roleList[i].IsRoleDead())
                    {
                        continue;
                    }
                    if (!roleList[i].m_bIsInBattleArea)
                    {
                        continue;
                    }
                    float value3 = roleList[i].mPropIO.GetAgeProp((RolePropID)mParamList[1]);
                    if (value3 > value1)
                    {
                        value1 = value3;
                        target1 = roleList[i];
                    }
                }
                // Only the single best role is passed to panduanNoTower. If it is rejected, the
                // case fails rather than falling back to the runner-up.
                if (target1 != null && target1.panduanNoTower(target1))
                {
                    _ownerSkill.SetSkillTarget(target1);
                    return true;
                }
                return false;
            // Lowest-value counterpart that reuses value2_FLP and target1 from earlier cases. It
            // has the same parameter count, list kind and panduanNoTower rules as the Highest
            // case.
            case UseSkillCondition_.FindLowestPropertyPartner:
                if (!IsRandomOK()) return false;
                value2_FLP = 100000000;
                target1 = null;
                if (mParamList.Count < 3)
                {
                    Debuger.LogError("FindHighestPropertyPartner：AI参数数量不正确");
                    return false;
                }
                if (mParamList[2] == 1)
                {
                    roleList = role.GetCampRoles();
                }
                else if (mParamList[2] == 2)
                {
                    roleList = role.GetPartnerRoles();
                }
                else
                {
                    roleList = new List<RoleLogic>();
                    Debuger.LogError("是否包括自己的参数值应该为1或者2：" + mParamList[2]);
                }
                for (int i = 0; i < roleList.Count; i++)
                {
                    if (roleList[i].IsRoleDead())
                    {
                        continue;
                    }
                    if (!roleList[i].m_bIsInBattleArea)
                    {
                        continue;
                    }
                    float value3 = roleList[i].mPropIO.GetAgeProp((RolePropID)mParamList[1]);
                    if (value3 < value2_FLP)
                    {
                        value2_FLP = value3;
                        target1 = roleList[i];
                    }
                }
                if (target1 != null && target1.panduanNoTower(target1))
                {
                    _ownerSkill.SetSkillTarget(target1);
                    return true;
                }
                return false;
            // Two modes, chosen by the skill's TargetType. For DIYSingleTarget, it scans
            // GetPartnerRoles in order and takes the first role that is under the mParamList[1]
            // health percent, accepted by bDIYSingleTarget, alive and in the battle area.
            // Otherwise, the given role itself is tried first, then the list picked by
            // mParamList[2].
            case UseSkillCondition_.FindPartnerLifeBelow:
                if (!IsRandomOK()) return false;
                if (_ownerSkill.TargetType == SkillTargetType.DIYSingleTarget)
                {
                    roleList = role.GetPartnerRoles();
                    for (int i = 0; i < roleList.Count; i++)
                    {
                        // The health test and bDIYSingleTarget run before the dead and area
                        // checks. A role that fails any of them moves the loop on to the next
                        // role.
                        if ((int)((roleList[i].mPropIO.GetAgeHealthProp() / roleList[i].mPropIO.GetFinalHealthProp()) * 100) < mParamList[1] && _ownerSkill.bDIYSingleTarget(roleList[i]))
                        {
                            if (roleList[i].IsRoleDead())
                            {
                                continue;
                            }
                            if (!roleList[i].m_bIsInBattleArea)
                            {
                                continue;
                            }

                            _ownerSkill.SetSkillTarget(roleList[i]);
                            return true;
                        }
                    }
                }
                else
                {
                    // The role itself wins first if it is below the threshold, alive and passes
                    // panduanNoTower. The parameter count is checked only after this, so a
                    // two-entry list can still succeed here.
                    if ((int)((role.mPropIO.GetAgeHealthProp() / role.mPropIO.GetFinalHealthProp()) * 100) < mParamList[1])
                    {
                        if (!role.IsRoleDead() && role.panduanNoTower(role))
                        {
                            _ownerSkill.SetSkillTarget(role);
                            return true;
                        }
                    }
                    if (mParamList.Count < 3)
                    {
                        Debuger.LogError("FindPartnerLifeBelow：AI参数数量不正确");
                        return false;
                    }
                    if (mParamList[2] == 1)
                    {
                        roleList = role.GetCampRoles();
                    }
                    else if (mParamList[2] == 2)
                    {
                        roleList = role.GetPartnerRoles();
                    }
                    else
                    {
                        roleList = new List<RoleLogic>();
                        Debuger.LogError("是否包括自己的参数值应该为1或者2：" + mParamList[2]);
                    }
                    //低血量的队友

                    for (int i = 0; i < roleList.Count; i++)
                    {

                        // The first qualifying role in list order wins; no lowest-health search is
                        // done. This loop does not call panduanNoTower.
                        if ((int)((roleList[i].mPropIO.GetAgeHealthProp() / roleList[i].mPropIO.GetFinalHealthProp()) * 100) < mParamList[1])
                        {
                            if (roleList[i].IsRoleDead())
                            {
                                continue;
                            }
                            if (!roleList[i].m_bIsInBattleArea)
                            {
                                continue;
                            }
                            _ownerSkill.SetSkillTarget(roleList[i]);
                            return true;
                        }
                    }
                }
                return false;
            // Takes the first enemy, in GetEnemyRoles order, that is below the health percent,
            // alive and in the battle area.
            case UseSkillCondition_.FindEnemyLifeBelow:
                if (!IsRandomOK()) return false;
                roleList = role.GetEnemyRoles();
                for (int i = 0; i < roleList.Count; i++)
                {
                    if ((int)((roleList[i].mPropIO.GetAgeHealthProp() / roleList[i].mPropIO.GetFinalHealthProp()) * 100) < mParamList[1])
                    {
                        if (roleList[i].IsRoleDead())
                        {
                            continue;
                        }

                        if (!roleList[i].m_bIsInBattleArea)
                        {
                            continue;
                        }
                        _ownerSkill.SetSkillTarget(roleList[i]);
                        return true;
                    }
                }
                return false;
            // Scans every role's mBufferList before any role's mStaticBufferList. A dynamic match
            // on a later role therefore wins over a static match on an earlier role.
            case UseSkillCondition_.FindPartnerHasBuff:
                if (!IsRandomOK()) return false;
                if (mParamList.Count < 3)
                {
                    Debuger.LogError("FindPartnerHasBuff：AI参数数量不正确");
                    return false;
                }
                if (mParamList[2] == 1)
                {
                    roleList = role.GetCampRoles();
                }
                else if (mParamList[2] == 2)
                {
                    roleList = role.GetPartnerRoles();
                }
                else
                {
                    roleList = new List<RoleLogic>();
                    Debuger.LogError("是否包括自己的参数值应该为1或者2：" + mParamList[2]);
                }
                for (int i = 0; i < roleList.Count; i++)
                {
                    for (int j = 0; j < roleList[i].mBufferList.Count; j++)
                    {
                        if (roleList[i].mBufferList[j].mBuffRunData.id_od == mParamList[1])
                        {
                            // These continue statements belong to the inner buff loop. A dead or
                            // out-of-area role just has its remaining buffs checked, and it never
                            // qualifies.
                            if (roleList[i].IsRoleDead())
                            {
                                continue;
                            }
                            if (!roleList[i].m_bIsInBattleArea)
                            {
                                continue;
                            }
                            _ownerSkill.SetSkillTarget(roleList[i]);
                            return true;
                        }
                    }
                }
                for (int i = 0; i < roleList.Count; i++)
                {
                    for (int j = 0; j < roleList[i].mStaticBufferList.Count; j++)
                    {
                        if (roleList[i].mStaticBufferList[j].mBuffRunData.id_od == mParamList[1])
                        {
                            if (roleList[i].IsRoleDead())
                            {
                                continue;
                            }
                            if (!roleList[i].m_bIsInBattleArea)
                            {
                                continue;
                            }
                            _ownerSkill.SetSkillTarget(roleList[i]);
                            return true;
                        }
                    }
                }
                return false;
            // Same two-pass search over enemies from GetEnemyRoles. The first living, in-area
            // enemy that carries id mParamList[1] becomes the target.
            case UseSkillCondition_.FindEnemyHasBuff:
                if (!IsRandomOK()) return false;
                roleList = role.GetEnemyRoles();
                for (int i = 0; i < roleList.Count; i++)
                {
                    for (int j = 0; j < roleList[i].mBufferList.Count; j++)
                    {
                        if (roleList[i].mBufferList[j].mBuffRunData.id_od == mParamList[1])
                        {
                            if (roleList[i].IsRoleDead())
                            {
                                continue;
                            }
                            if (!roleList[i].m_bIsInBattleArea)
                            {
                                continue;
                            }
                            _ownerSkill.SetSkillTarget(roleList[i]);
                            return true;
                        }
                    }
                }
                for (int i = 0; i < roleList.Count; i++)
                {
                    for (int j = 0; j < roleList[i].mStaticBufferList.Count; j++)
                    {
                        if (roleList[i].mStaticBufferList[j].mBuffRunData.id_od == mParamList[1])
                        {
                            if (roleList[i].IsRoleDead())
                            {
                                continue;
                            }
                            if (!roleList[i].m_bIsInBattleArea)
                            {
                                continue;
                            }
                            _ownerSkill.SetSkillTarget(roleList[i]);
                            return true;
                        }
                    }
                }
                return false;
            // Picks any enemy of the owner at random, with no dead or battle-area filtering. An
            // empty list fails before the second draw is made.
            case UseSkillCondition_.FindRandomEnemy:
                if (!IsRandomOK()) return false;
                roleList = _ownerRole.GetEnemyRoles();
                if (roleList.Count == 0)
                {
                    return false;
                }
                int value = GameWorld.Instance.Range(0, roleList.Count);
                // Logs with the role argument's ids, while the list came from _ownerRole.
                LoggerHelper.m_logWriter.WriteLog(string.Format("FindRandomEnemy随机：角色ID：{1}, 战斗ID：{0}, 随机值：{3}, 随机次数{2}, 帧数：{4}", role.m_iBattleID, role.m_iRoleID, GameWorld.sm_iRangeCount, GameWorld.sm_iRandomValue, GameDriver.sm_iValidGameFrameCount), LogLevel.INFO, true);

                _ownerSkill.SetSkillTarget(roleList[value]);
                return true;
            // Keeps the camp role with the lowest ratio of current to final health among roles in
            // the battle area. The <= comparison lets later roles win ties, so ratios 0.5, 0.3,
            // 0.3 pick the third role.
            case UseSkillCondition_.FindLowestHealthPercentCamper:
                if (!IsRandomOK()) return false;
                List<RoleLogic> roleListFLHPC = _ownerRole.GetCampRoles();
                if (roleListFLHPC.Count == 0)
                {
                    return false;
                }
                float HealthPercent = 999999;
                RoleLogic FLHPC = null;
                for (int i = 0; i < roleListFLHPC.Count; i++)
                {
                    if (!roleListFLHPC[i].m_bIsInBattleArea)
                    {
                        continue;
                    }
                    // The ratio stays a fraction here rather than a whole percent, so no int
                    // truncation affects the comparison.
                    float healthPercentCur = (float)(roleListFLHPC[i].mPropIO.GetAgeHealthProp() / roleListFLHPC[i].mPropIO.GetFinalHealthProp());
                    if (healthPercentCur <= HealthPercent)
                    {
                        HealthPercent = healthPercentCur;
                        FLHPC = roleListFLHPC[i];
                    }
                }

                // Only the single lowest role is tested with panduanNoTower. If it is rejected,
                // the case fails.
                if (FLHPC != null && FLHPC.panduanNoTower(FLHPC))
                {
                    _ownerSkill.SetSkillTarget(FLHPC);
                    return true;
                }
                return false;
            // Enemy counterpart of the camper search, with the same tie rule, battle-area filter
            // and panduanNoTower gate.
            case UseSkillCondition_.FindLowestHealthPercentEnemy:
                if (!IsRandomOK()) return false;
                List<RoleLogic> roleListFLHPE = _ownerRole.GetEnemyRoles();
                if (roleListFLHPE.Count == 0)
                {
                    return false;
                }
                HealthPercent = 9999999;
                RoleLogic FLHPE = null;
                for (int i = 0; i < roleListFLHPE.Count; i++)
                {
                    if (!roleListFLHPE[i].m_bIsInBattleArea)
                    {
                        continue;
                    }
                    float healthPercentCur = (float)(roleListFLHPE[i].mPropIO.GetAgeHealthProp() / roleListFLHPE[i].mPropIO.GetFinalHealthProp());
                    if (healthPercentCur <= HealthPercent)
                    {
                        HealthPercent = healthPercentCur;
                        FLHPE = roleListFLHPE[i];
                    }
                }

                if (FLHPE != null && FLHPE.panduanNoTower(FLHPE))
                {
                    _ownerSkill.SetSkillTarget(FLHPE);
                    return true;
                }
                return false;
            // For each role from GetCampRoles with the given flags, counts GetCampRolesInRange
            // within mParamList[1] and keeps the role with the largest count. maxNum starts at 0
            // with a strict test, so a role needs at least one counted role, and ties keep the
            // earliest: counts 2, 4, 4 pick the second role.
            case UseSkillCondition_.FindMostCampRolesAroundPartner:
                if (!IsRandomOK()) return false;
                FLHPE = null;
                int maxNum = 0;

                roleListFLHPC = _ownerRole.GetCampRoles(true, true, true, false);
                for (int i = 0; i < roleListFLHPC.Count; i++)
                {
                    int temp = roleListFLHPC[i].GetCampRolesInRange(mParamList[1]).Count;
                    if (temp > maxNum)
                    {
                        maxNum = temp;
                        FLHPE = roleListFLHPC[i];
                    }
                }
                if (FLHPE != null && FLHPE.panduanNoTower(FLHPE))
                {
                    _ownerSkill.SetSkillTarget(FLHPE);
                    return true;
                }
                return false;
            // Same search over the owner's enemies. The count still comes from
            // GetCampRolesInRange, called on each enemy, and the winner must pass panduanNoTower.
            case UseSkillCondition_.FindMostCampRolesAroundEnemy:
                if (!IsRandomOK()) return false;
                FLHPE = null;
                maxNum = 0;

                roleListFLHPE = _ownerRole.GetEnemyRoles(true, true, true, false);
                for (int i = 0; i < roleListFLHPE.Count; i++)
                {
                    int temp = roleListFLHPE[i].GetCampRolesInRange(mParamList[1]).Count;
                    if (temp > maxNum)
                    {
                        maxNum = temp;
                        FLHPE = roleListFLHPE[i];
                    }
                }

                if (FLHPE != null && FLHPE.panduanNoTower(FLHPE))
                {
                    _ownerSkill.SetSkillTarget(FLHPE);
                    return true;
                }
                return false;
            // Any condition without a case fails without a roll.
            default:
                return false;
        }
        return false;
    }
}
