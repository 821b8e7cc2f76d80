/*
 * Builds the decision tree for another role type with the same priority layout but no phases.
 * After movement and a launching skill, a single opening cast of 200605 chains into 200604, and
 * 200605 is cast again whenever buff 2006051 disappears. Then come a pending cast, free skill
 * choice, chasing, combat with a time-based retarget, and idle. Branch order in the root selector
 * decides priority.
 */
using BehaviorTree;

public class BT_YGSHZ : BehaviorTree.BehaviorTreeRootNode
{
	public BT_YGSHZ()
	{
		BehaviorTree.SelectorNode rootSelector = new BehaviorTree.SelectorNode(); 
		AddChild(rootSelector);
		{
			// 主角移动或者进场移动，必须优先处理，可能需要清除当前执行的技能
			BehaviorTree.SequenceNode move = new BehaviorTree.SequenceNode();
			rootSelector.AddChild(move);
			{
				BehaviorTree.SelectorNode playerMoveOrSceneMove = new BehaviorTree.SelectorNode(); 
				move.AddChild(playerMoveOrSceneMove);
				playerMoveOrSceneMove.AddChild(new IsAIEventTriggered(AIEvent.PlayerMove));
				playerMoveOrSceneMove.AddChild(new IsAIEventTriggered(AIEvent.EnterSceneMove));
				playerMoveOrSceneMove.AddChild(new IsAIEventTriggered(AIEvent.ExitSceneMove));

				move.AddChild(new Not().AddChild(new ClearAIEventWhenArriveAtDestination().AddChild(new Walk())));
			}

			BehaviorTree.SequenceNode skillResume = new BehaviorTree.SequenceNode();
			rootSelector.AddChild(skillResume);
			{
				skillResume.AddChild(new IsSkillLaunching());
				skillResume.AddChild(new Skill());
			}

			//一次性
			rootSelector.AddChild(new OnlyOnce().AddChild(new Skill(200605)));
			BehaviorTree.SequenceNode skillResume604 = new BehaviorTree.SequenceNode();
			rootSelector.AddChild(skillResume604);
			{
				skillResume604.AddChild(new IsAIEventTriggered(AIEvent.SkillLaunchOver, 200605));           // 如果是施放200605,则前往施放200604
				skillResume604.AddChild(new ClearAIEvent().AddChild(new Skill(200604)));
			}


			//激怒回归常态技能end
			BehaviorTree.SequenceNode removeBuff = new BehaviorTree.SequenceNode();
			rootSelector.AddChild(removeBuff);
			{
				// Recasting 200605 here leads back into the 200604 branch above when it finishes,
				// so the two skills alternate each time the buff expires.
				removeBuff.AddChild(new IsAIEventTriggered(AIEvent.BuffDisappear, 2006051));
				removeBuff.AddChild(new ClearAIEvent().AddChild(new Skill(200605)));
			}


			{
				BehaviorTree.SequenceNode s = new BehaviorTree.SequenceNode();
				rootSelector.AddChild(s);
				{
					s.AddChild(new IsSkillWatingCast());

					BehaviorTree.SelectorNode b4f4 = new BehaviorTree.SelectorNode();
					s.AddChild(b4f4);
					{
						BehaviorTree.SequenceNode outRange = new BehaviorTree.SequenceNode();
						b4f4.AddChild(outRange);
						{
							outRange.AddChild(new Not().AddChild(new IsTargetInSkillRange()));
							outRange.AddChild(new Walk());
						}
						
						BehaviorTree.SequenceNode inRange = new BehaviorTree.SequenceNode();
						b4f4.AddChild(inRange);
						{
							inRange.AddChild(new IsTargetInSkillRange());
							inRange.AddChild(new Skill());
						}
					}
				}

			}
			{
				BehaviorTree.SequenceNode s = new BehaviorTree.SequenceNode();
				rootSelector.AddChild(s);
				{
                    s.AddChild(new IsHaveTarget(2));
					// The Not guard keeps a new skill from being chosen while one still waits to
					// be cast, even when the branch above failed; unlike the phase tree,
					// IsAICanActivateSkill gets no skill list.
					s.AddChild(new Not().AddChild(new IsSkillWatingCast()));
					s.AddChild(new IsAICanActivateSkill());
					s.AddChild(new ChooseActiveSkillAndChaseSkillTarget());
                }
            }
			//游荡
			BehaviorTree.SequenceNode wander = new BehaviorTree.SequenceNode();
			rootSelector.AddChild(wander);
			{
				wander.AddChild(new Not().AddChild(new IsHaveTarget(2)));
				wander.AddChild(new ChaseClosestEnemyInWorld());
			}
			//战斗
			BehaviorTree.SequenceNode battle = new BehaviorTree.SequenceNode();
			rootSelector.AddChild(battle);
			{
				battle.AddChild(new IsHaveTarget(2));

				BehaviorTree.SelectorNode b4f2 = new BehaviorTree.SelectorNode();
				battle.AddChild(b4f2);
				{
					BehaviorTree.SequenceNode alwaysAttack = new BehaviorTree.SequenceNode();
					b4f2.AddChild(alwaysAttack);
					alwaysAttack.AddChild(new IsAttacking());
					alwaysAttack.AddChild(new Attack());

					BehaviorTree.SequenceNode outRange = new BehaviorTree.SequenceNode();
					b4f2.AddChild(outRange);
					{
						outRange.AddChild(new Not().AddChild(new IsTargetInAttackRange()));
						// Added after Walk(1), AlwaysTrue wraps the chase-time check so the
						// out-of-range sequence does not hinge on it; once chasing passes 2f,
						// ChaseClosestEnemyInWorld runs.
						AlwaysTrue alway = new AlwaysTrue();
						outRange.AddChild(new Walk(1));
						outRange.AddChild(alway);
						BehaviorTree.SequenceNode range = new BehaviorTree.SequenceNode();
						alway.AddChild(range);
						{
							range.AddChild(new IsChaseTimeGreatThan(2f));
							range.AddChild(new ChaseClosestEnemyInWorld());
						}
					}
						
					BehaviorTree.SequenceNode inRange = new BehaviorTree.SequenceNode();
					b4f2.AddChild(inRange);
					{
						inRange.AddChild(new IsTargetInAttackRange());
						inRange.AddChild(new Attack());
					}
				}
			}
			//idle
			rootSelector.AddChild(new Idle());
		}
	}
	
}
