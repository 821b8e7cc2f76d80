/*
 * Builds a fixed priority tree for an automatically fighting role. The root selector tries
 * branches top to bottom, so an earlier branch that succeeds shuts out the later ones. Move events
 * come first, then the ChaseTarget event, then skills waiting to cast or launching, then choosing
 * an auto skill, then finding an enemy when there is no target, then normal attacks, and Idle
 * last. ClearAIEvent wrappers reset the blackboard event after their branch acts.
 */
namespace BehaviorTree
{
	public class BT_Auto : BehaviorTreeRootNode
	{
		public BT_Auto ()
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
			// Not inverts arrival. While the role is still walking this branch succeeds and holds
			// the root; once arrival is reported and the event is cleared, it fails so lower
			// branches run.
			playerMoveSequence.AddChild(new Not().AddChild(new ClearAIEventWhenArriveAtDestination().AddChild(new Walk())));
			
			// 追杀
			SequenceNode chaseSequence = new SequenceNode();
			rootSelector.AddChild(chaseSequence);
			chaseSequence.AddChild(new IsAIEventTriggered(AIEvent.ChaseTarget));
			// ClearAIEvent returns true whatever ChaseTarget returns, so the ChaseTarget event is
			// handled and consumed in one tick.
			chaseSequence.AddChild(new ClearAIEvent().AddChild(new ChaseTarget()));
			
			// 技能前摇后处理 target在范围内，使用技能，否则行走
			SequenceNode skillWatingCastSequence_R = new SequenceNode();
			rootSelector.AddChild(skillWatingCastSequence_R);
			// This branch and the next both open with IsSkillWatingCast; this one also clears the
			// AI event after Skill.
			skillWatingCastSequence_R.AddChild(new IsSkillWatingCast());
			SelectorNode skillWatingCastSelector_R = new SelectorNode();
			skillWatingCastSequence_R.AddChild(skillWatingCastSelector_R);
			{
				// 不在技能攻击范围，行走
				SequenceNode targetOutSkillRangeSequence_R = new SequenceNode();
				skillWatingCastSelector_R.AddChild(targetOutSkillRangeSequence_R);
				// Outside skill range the role walks toward the target instead of casting.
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
			// Tried only when the branch above fails; Skill runs here without clearing the event.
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
			autoSequence.AddChild(new IsAutoCastSkill());
			// No new skill is chosen while one is still waiting to cast.
			autoSequence.AddChild(new Not().AddChild(new IsSkillWatingCast()));
			autoSequence.AddChild(new IsAICanActivateSkill());
			autoSequence.AddChild(new ChooseActiveSkillAndChaseSkillTarget());
			
			// 没目标
			SequenceNode noTargetSequence = new SequenceNode();
			rootSelector.AddChild(noTargetSequence);
			// The attack branch below opens with the same IsHaveTarget(2) test, without Not.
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
				// The parameterless IsAttacking reads m_bIsAttackNotJudged, so an attack not yet
				// judged keeps running before range is rechecked.
				enterAttackSequence.AddChild(new IsAttacking());
				enterAttackSequence.AddChild(new Attack());
				
				// 不在攻击范围，行走
				SequenceNode targetOutRangeSequence = new SequenceNode();
				attackingSelector.AddChild(targetOutRangeSequence);
				targetOutRangeSequence.AddChild(new Not().AddChild(new IsTargetInAttackRange()));
				targetOutRangeSequence.AddChild(new Walk(1));
				
				// 在攻击范围，攻击
				SequenceNode targetInRangeSequence = new SequenceNode();
				attackingSelector.AddChild(targetInRangeSequence);
				// If every attack sub-branch fails, the root falls through to Idle.
				targetInRangeSequence.AddChild(new IsTargetInAttackRange());
				targetInRangeSequence.AddChild(new Attack());
			}
			
			// 待机
			rootSelector.AddChild(new Idle());
		}
	}
}
