/*
 * Builds the priority tree for an automatically fighting role that answers being hurt. A Hurted
 * event is handled first and always consumed. After that, skills waiting to cast or launching are
 * finished, a new skill is chosen once a target exists, the closest enemy is sought when there is
 * none, normal attacks run, and Idle is the fallback. There is no move or chase event branch, and
 * an out-of-range walk may retarget after chasing too long.
 */
namespace BehaviorTree
{
	public class BT_Auto2 : BehaviorTreeRootNode
	{
		public BT_Auto2 ()
		{
			SelectorNode rootSelector = new SelectorNode();
			AddChild(rootSelector);

			// 反击
			SequenceNode hurtedSequence = new SequenceNode();
			rootSelector.AddChild(hurtedSequence);
			hurtedSequence.AddChild(new IsAIEventTriggered(AIEvent.Hurted));
			// ClearAIEvent holds AlwaysTrue, which wraps the switch-target sequence.
			ClearAIEvent clearHurtedAIEventNode = new ClearAIEvent();
			// The Hurted branch always succeeds once the event is seen. ClearAIEvent returns true
			// and clears the event even when the switch is refused, so lower branches do not run
			// that tick.
			hurtedSequence.AddChild(clearHurtedAIEventNode);
			AlwaysTrue alwaysTrueNode = new AlwaysTrue();
			clearHurtedAIEventNode.AddChild(alwaysTrueNode);
			SequenceNode canSwitchTargetSequence = new SequenceNode();
			alwaysTrueNode.AddChild(canSwitchTargetSequence);
			// IsCanSwitchTarget takes the first role in the event parameters. It allows
			// ChaseAttacker only when the current target is not targeting this role and that role
			// is within attack view.
			canSwitchTargetSequence.AddChild(new IsCanSwitchTarget());
			canSwitchTargetSequence.AddChild(new ChaseAttacker());
			
			
			// 技能前摇后处理 target在范围内，使用技能，否则行走
			SequenceNode skillWatingCastSequence_R = new SequenceNode();
			rootSelector.AddChild(skillWatingCastSequence_R);
			// These are the same two skill-waiting branches as in BT_Auto: the first clears the AI
			// event after Skill, the second does not.
			skillWatingCastSequence_R.AddChild(new IsSkillWatingCast());
			SelectorNode skillWatingCastSelector_R = new SelectorNode();
			skillWatingCastSequence_R.AddChild(skillWatingCastSelector_R);
			{
				// 不在技能攻击范围，行走
				SequenceNode targetOutSkillRangeSequence_R = new SequenceNode();
				skillWatingCastSelector_R.AddChild(targetOutSkillRangeSequence_R);
				targetOutSkillRangeSequence_R.AddChild(new Not().AddChild(new IsTargetInSkillRange()));
				targetOutSkillRangeSequence_R.AddChild(new Walk());
				// 在技能攻击范围，使用技能
				SequenceNode skillSequence_R = new SequenceNode();
				skillWatingCastSelector_R.AddChild(skillSequence_R);
				skillSequence_R.AddChild(new IsTargetInSkillRange());
				skillSequence_R.AddChild(new ClearAIEvent().AddChild(new Skill()));
			}
			
			// 技能前摇后处理
			SequenceNode skillWatingCastSequence = new SequenceNode();
			rootSelector.AddChild(skillWatingCastSequence);
			skillWatingCastSequence.AddChild(new IsSkillWatingCast());
			SelectorNode skillWatingCastSelector = new SelectorNode();
			skillWatingCastSequence.AddChild(skillWatingCastSelector);
			{
				// 不在技能攻击范围，行走
				SequenceNode targetOutSkillRangeSequence = new SequenceNode();
				skillWatingCastSelector.AddChild(targetOutSkillRangeSequence);
				targetOutSkillRangeSequence.AddChild(new Not().AddChild(new IsTargetInSkillRange()));
				targetOutSkillRangeSequence.AddChild(new Walk());
				// 在技能攻击范围，使用技能
				SequenceNode skillSequence = new SequenceNode();
				skillWatingCastSelector.AddChild(skillSequence);
				skillSequence.AddChild(new IsTargetInSkillRange());
				skillSequence.AddChild(new Skill());
			}
			
			// 技能命中目标
			SequenceNode skillLaunchSequence = new SequenceNode();
			rootSelector.AddChild(skillLaunchSequence);
			skillLaunchSequence.AddChild(new IsSkillLaunching());
			skillLaunchSequence.AddChild(new Skill());
			
			// 自动技能
			SequenceNode autoSequence = new SequenceNode();
			rootSelector.AddChild(autoSequence);
			// A target is required before a new skill is chosen.
			autoSequence.AddChild(new IsHaveTarget(2));
			autoSequence.AddChild(new Not().AddChild(new IsSkillWatingCast()));
			autoSequence.AddChild(new IsAICanActivateSkill());
			autoSequence.AddChild(new ChooseActiveSkillAndChaseSkillTarget());

			// 没目标
			SequenceNode noTargetSequence = new SequenceNode();
			rootSelector.AddChild(noTargetSequence);
			// Without a target the role chases the closest enemy in the world.
			noTargetSequence.AddChild(new Not().AddChild(new IsHaveTarget(2)));
			noTargetSequence.AddChild(new ChaseClosestEnemyInWorld());
			
			// 攻击处理
			SequenceNode attackSequence = new SequenceNode();
			rootSelector.AddChild(attackSequence);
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
				targetOutRangeSequence.AddChild(new Walk(1));
				{
					AlwaysTrue alwaysTrueNode_2 = new AlwaysTrue();
					// AlwaysTrue keeps the walk branch successful whether or not the timeout check
					// below passes.
					targetOutRangeSequence.AddChild(alwaysTrueNode_2);
					SequenceNode chaseTimeOutSequence = new SequenceNode();
					alwaysTrueNode_2.AddChild(chaseTimeOutSequence);
					// Once more than 2 units of GameDriver time have passed since m_fChaseTime,
					// the role switches to the closest enemy in the world.
					chaseTimeOutSequence.AddChild(new IsChaseTimeGreatThan(2));
					chaseTimeOutSequence.AddChild(new ChaseClosestEnemyInWorld());
				}

				// 在攻击范围，攻击
				SequenceNode targetInRangeSequence = new SequenceNode();
				attackingSelector.AddChild(targetInRangeSequence);
				targetInRangeSequence.AddChild(new IsTargetInAttackRange());
				targetInRangeSequence.AddChild(new Attack());
			}

			//Default
			rootSelector.AddChild(new Idle());
		}
	}
}
