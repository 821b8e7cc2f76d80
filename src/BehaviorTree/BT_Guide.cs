/*
 * Builds a reduced priority tree with this order: move events, then finishing a launching skill,
 * then seeking the closest enemy when there is no target, then attacking or walking to the target,
 * with Idle last. It has no skill choice, no IsAttacking check and no event clearing except on
 * arrival.
 */
namespace BehaviorTree
{
	public class BT_Guide : BehaviorTreeRootNode
	{
		public BT_Guide ()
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
			// Not inverts arrival, so this branch holds the root while the role is still walking
			// and releases it once arrival clears the event.
			playerMoveSequence.AddChild(new Not().AddChild(new ClearAIEventWhenArriveAtDestination().AddChild(new Walk())));
			
			// 技能命中目标
			SequenceNode skillHitSequence = new SequenceNode();
			rootSelector.AddChild(skillHitSequence);
			skillHitSequence.AddChild(new IsSkillLaunching());
			skillHitSequence.AddChild(new Skill());
			
			// 没目标
			SequenceNode noTargetSequence = new SequenceNode();
			rootSelector.AddChild(noTargetSequence);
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
				
				// 在范围内
				SequenceNode targetInShadowRangeSequence = new SequenceNode();
				attackingSelector.AddChild(targetInShadowRangeSequence);
				// The in-range check comes before the walk branch here, the reverse of the order
				// in the automatic trees.
				targetInShadowRangeSequence.AddChild(new IsTargetInAttackRange());
				targetInShadowRangeSequence.AddChild(new Attack());
				
				// 不在范围，行走
				SequenceNode targetOutRangeSequence = new SequenceNode();
				attackingSelector.AddChild(targetOutRangeSequence);
				targetOutRangeSequence.AddChild(new Not().AddChild(new IsTargetInAttackRange()));
				targetOutRangeSequence.AddChild(new Walk(1));
			}
			
			// 待机
			rootSelector.AddChild(new Idle());
		}
	}
}
