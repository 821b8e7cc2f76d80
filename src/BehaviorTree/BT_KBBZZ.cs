/*
 * Builds a two-phase tree driven by Role_KBBZZ.mPhaseID. After move events and launching skills, a
 * SkillLaunchOver event carrying 200203 enters the air phase and one carrying 200205 enters the
 * ground phase; each entry clears the event. Each phase's end check sets mPhaseID to None and then
 * runs Skill with the id that the other phase's entry branch waits for. The root holds no Idle of
 * its own, so while mPhaseID is None and no event is pending, no phase branch succeeds.
 */
using System.Collections.Generic;

namespace BehaviorTree
{
	public class BT_KBBZZ : BehaviorTreeRootNode
	{
		public BT_KBBZZ ()
		{
			SelectorNode rootSelector = new SelectorNode();
			AddChild(rootSelector);
			
			// 玩家移动事件
			SequenceNode playerMoveSequence = new SequenceNode();
			rootSelector.AddChild(playerMoveSequence);
			
			SelectorNode playerMoveSelector = new SelectorNode();
			playerMoveSequence.AddChild(playerMoveSelector);
			playerMoveSelector.AddChild(new IsAIEventTriggered(AIEvent.PlayerMove));
			playerMoveSelector.AddChild(new IsAIEventTriggered(AIEvent.EnterSceneMove));
			playerMoveSelector.AddChild(new IsAIEventTriggered(AIEvent.ExitSceneMove));
			playerMoveSequence.AddChild(new Not().AddChild(new ClearAIEventWhenArriveAtDestination().AddChild(new Walk())));

			// 技能命中目标
			SequenceNode skillHitSequence = new SequenceNode();
			rootSelector.AddChild(skillHitSequence);
			skillHitSequence.AddChild(new IsSkillLaunching());
			skillHitSequence.AddChild(new Skill());
			
			// 空中阶段
			// 进入空中阶段
			SequenceNode isEnterAirPhaseSequence = new SequenceNode();
			rootSelector.AddChild(isEnterAirPhaseSequence);
			isEnterAirPhaseSequence.AddChild(new IsAIEventTriggered(AIEvent.SkillLaunchOver, 200203));
			// ClearAIEvent returns true, so the root stops at this branch once the entry event
			// matches.
			isEnterAirPhaseSequence.AddChild(new ClearAIEvent().AddChild(new EnterAirPhase()));

			// 进入地面阶段
			SequenceNode isEnterGroundPhaseSequence = new SequenceNode();
			rootSelector.AddChild(isEnterGroundPhaseSequence);
			isEnterGroundPhaseSequence.AddChild(new IsAIEventTriggered(AIEvent.SkillLaunchOver, 200205));
			isEnterGroundPhaseSequence.AddChild(new ClearAIEvent().AddChild(new EnterGroundPhase()));

			// 在空中阶段逻辑
			SequenceNode sequenceNode_AirPhase = new SequenceNode();
			rootSelector.AddChild(sequenceNode_AirPhase);
			sequenceNode_AirPhase.AddChild(new IsInAirPhase());
			SelectorNode isInAirPhaseSelector = new SelectorNode();
			sequenceNode_AirPhase.AddChild(isInAirPhaseSelector);
			// 空中阶段逻辑结束
			{
				// 飞行冲刺
				SequenceNode endAirPhaseSequence = new SequenceNode();
				isInAirPhaseSelector.AddChild(endAirPhaseSequence);
				// IsAirPhaseOver resets mPhaseID to None when it passes, so after Skill(200205)
				// the air branch no longer matches.
				endAirPhaseSequence.AddChild(new IsAirPhaseOver());
				endAirPhaseSequence.AddChild(new Skill(200205));

				SequenceNode flySequence = new SequenceNode();
				isInAirPhaseSelector.AddChild(flySequence);
				// Only skill 200204 is considered for activation in the air phase.
				flySequence.AddChild(new IsAICanActivateSkill(new List<int>(new int[] { 200204 })));
				flySequence.AddChild(new ChooseActiveSkillAndChaseSkillTarget());
				flySequence.AddChild(new Skill());

				// Big spiders are called before small ones. Each wrapper checks its own count and
				// interval, and ExIdle catches every other case.
				isInAirPhaseSelector.AddChild(new CallInternalOver_Big().AddChild(new CallBigSpiders()));
				isInAirPhaseSelector.AddChild(new CallInternalOver_Small().AddChild(new CallSmallSpiders()));
				isInAirPhaseSelector.AddChild(new ExIdle());
			}

			// 在地面阶段逻辑
			SequenceNode sequenceNode_GroundPhase = new SequenceNode();
			rootSelector.AddChild(sequenceNode_GroundPhase);
			sequenceNode_GroundPhase.AddChild(new IsInGroundPhase());
			SelectorNode isInGroundPhaseSelector = new SelectorNode();
			sequenceNode_GroundPhase.AddChild(isInGroundPhaseSelector);
			// 地面阶段逻辑结束
			{
				// 落地动作
				SequenceNode enterDiaoqiSequence = new SequenceNode();
				isInGroundPhaseSelector.AddChild(enterDiaoqiSequence);
				// IsGroundPhaseOver likewise clears mPhaseID before Skill(200203) runs.
				enterDiaoqiSequence.AddChild(new IsGroundPhaseOver());
				enterDiaoqiSequence.AddChild(new Skill(200203));

				// 地面巡逻
				SequenceNode autoSequence = new SequenceNode();
				isInGroundPhaseSelector.AddChild(autoSequence);
				autoSequence.AddChild(new IsHaveTarget(2));
				// On the ground only skill 200202 is considered, and only when there is a target.
				autoSequence.AddChild(new IsAICanActivateSkill(new List<int>(new int[] { 200202 })));
				autoSequence.AddChild(new ChooseActiveSkillAndChaseSkillTarget());
				autoSequence.AddChild(new Skill());

				// 没目标
				SequenceNode noTargetSequence = new SequenceNode();
				isInGroundPhaseSelector.AddChild(noTargetSequence);
				// Without a target the role chases the closest enemy in the world.
				noTargetSequence.AddChild(new Not().AddChild(new IsHaveTarget(2)));
				noTargetSequence.AddChild(new ChaseClosestEnemyInWorld());

				// 攻击处理
				SequenceNode attackSequence = new SequenceNode();
				isInGroundPhaseSelector.AddChild(attackSequence);
				attackSequence.AddChild(new IsHaveTarget(2));
				{
					// 攻击处理
					SelectorNode attackingSelector = new SelectorNode();
					attackSequence.AddChild(attackingSelector);
					
					// 进入攻击状态
					SequenceNode enterAttackSequence = new SequenceNode();
					attackingSelector.AddChild(enterAttackSequence);
					// The parameterless IsAttacking reads m_bIsAttackNotJudged.
					enterAttackSequence.AddChild(new IsAttacking());
					enterAttackSequence.AddChild(new Attack());
					
					// 不在攻击范围，行走
					SequenceNode targetOutRangeSequence = new SequenceNode();
					attackingSelector.AddChild(targetOutRangeSequence);
					targetOutRangeSequence.AddChild(new Not().AddChild(new IsTargetInAttackRange()));
					// Walk(1) moves toward a target that is outside attack range.
					targetOutRangeSequence.AddChild(new Walk(1));
					{
						AlwaysTrue alwaysTrueNode_2 = new AlwaysTrue();
						// AlwaysTrue keeps the walk branch successful whether or not the
						// chase-timeout retarget below runs.
						targetOutRangeSequence.AddChild(alwaysTrueNode_2);
						SequenceNode chaseTimeOutSequence = new SequenceNode();
						alwaysTrueNode_2.AddChild(chaseTimeOutSequence);
						chaseTimeOutSequence.AddChild(new IsChaseTimeGreatThan(2));
						chaseTimeOutSequence.AddChild(new ChaseClosestEnemyInWorld());
					}
					
					// 在攻击范围，攻击
					SequenceNode targetInRangeSequence = new SequenceNode();
					attackingSelector.AddChild(targetInRangeSequence);
					targetInRangeSequence.AddChild(new IsTargetInAttackRange());
					targetInRangeSequence.AddChild(new Attack());
				}

				// 待机
				isInGroundPhaseSelector.AddChild(new Idle());
			}
		}
	}
}
