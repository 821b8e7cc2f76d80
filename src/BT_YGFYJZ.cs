/*
 * Builds, in the constructor, the fixed decision tree for one role type as a root selector whose
 * branches are tried in the order they are added, so earlier branches take priority. Movement
 * events come first, then a skill already launching, then reactions to finished skills that move
 * the role from phase First to Second to Third. After those come a pending cast, a skill choice
 * gated by phase, chasing when there is no target, combat, and idle. The phase read by IsInPhase
 * links the skill chains to the phase branches.
 */
using BehaviorTree;
using System.Collections.Generic;

public class BT_YGFYJZ : BehaviorTree.BehaviorTreeRootNode
{
	public BT_YGFYJZ()
	{
		// As a selector, the root stops at the first child that succeeds, so moving a branch up or
		// down changes which behavior wins.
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

				// Walk sits inside ClearAIEventWhenArriveAtDestination, and Not inverts that
				// wrapper's result, so the sequence's outcome is the opposite of the wrapper's.
				move.AddChild(new Not().AddChild(new ClearAIEventWhenArriveAtDestination().AddChild(new Walk())));
			}

			BehaviorTree.SequenceNode skillResume = new BehaviorTree.SequenceNode();
			rootSelector.AddChild(skillResume);
			{
				skillResume.AddChild(new IsSkillLaunching());
				skillResume.AddChild(new Skill());
			}
		
			BehaviorTree.SequenceNode skill2LaunchOver = new BehaviorTree.SequenceNode();
			rootSelector.AddChild(skill2LaunchOver);
			{
				// When skill 200705 finishes, phase First follows with 200706 and phase Second
				// with 200709; in phase Third neither child matches, is2Haze fails and evaluation
				// falls through.
				skill2LaunchOver.AddChild(new IsAIEventTriggered(AIEvent.SkillLaunchOver, 200705));
				BehaviorTree.SelectorNode is2Haze = new BehaviorTree.SelectorNode();
				skill2LaunchOver.AddChild(is2Haze);
				{
					BehaviorTree.SequenceNode firstPhase = new BehaviorTree.SequenceNode();
					is2Haze.AddChild(firstPhase);
					{
						firstPhase.AddChild(new IsInPhase(Role_YGFYJZ.PhaseID.First));
						firstPhase.AddChild(new ClearAIEvent().AddChild(new Skill(200706)));
					}

					BehaviorTree.SequenceNode secondPhase = new BehaviorTree.SequenceNode();
					is2Haze.AddChild(secondPhase);
					{
						secondPhase.AddChild(new IsInPhase(Role_YGFYJZ.PhaseID.Second));
						secondPhase.AddChild(new ClearAIEvent().AddChild(new Skill(200709)));
					}
				}
			}
			BehaviorTree.SequenceNode skill4LaunchOver = new BehaviorTree.SequenceNode();
			rootSelector.AddChild(skill4LaunchOver);
			{
				// 200706 is cast only from phase First above and 200709 only from Second, giving
				// the chain First, 200705, 200706, Second, 200705, 200709, Third.
				skill4LaunchOver.AddChild(new IsAIEventTriggered(AIEvent.SkillLaunchOver, 200706));
				skill4LaunchOver.AddChild(new ClearAIEvent().AddChild(new EnterPhase_YGFYJZ(Role_YGFYJZ.PhaseID.Second)));
			}
			BehaviorTree.SequenceNode skill5LaunchOver = new BehaviorTree.SequenceNode();
			rootSelector.AddChild(skill5LaunchOver);
			{
				skill5LaunchOver.AddChild(new IsAIEventTriggered(AIEvent.SkillLaunchOver, 200709));
				skill5LaunchOver.AddChild(new ClearAIEvent().AddChild(new EnterPhase_YGFYJZ(Role_YGFYJZ.PhaseID.Third)));
			}
			{
				BehaviorTree.SequenceNode s = new BehaviorTree.SequenceNode();
				rootSelector.AddChild(s);
				{
					// A chosen but uncast skill makes the role walk while the target is out of
					// skill range and cast once it is in range.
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
							inRange.AddChild(new ClearAIEvent().AddChild(new Skill()));
						}
					}
				}

			}
			{
				// Each phase branch needs its phase, IsHaveTarget(2) and an activatable skill from
				// its own list; 200704 is in all three lists, e.g. phase Second offers 200704,
				// 200707 and 200708.
				BehaviorTree.SequenceNode PHASE_1 = new BehaviorTree.SequenceNode();
				rootSelector.AddChild(PHASE_1);
				{
					PHASE_1.AddChild(new IsInPhase(Role_YGFYJZ.PhaseID.First));
					PHASE_1.AddChild(new IsHaveTarget(2));
					PHASE_1.AddChild(new IsAICanActivateSkill(new List<int>(new int[]{200703,200704})));
					PHASE_1.AddChild(new ChooseActiveSkillAndChaseSkillTarget());
				}
				BehaviorTree.SequenceNode PHASE_2 = new BehaviorTree.SequenceNode();
				rootSelector.AddChild(PHASE_2);
				{
					PHASE_2.AddChild(new IsInPhase(Role_YGFYJZ.PhaseID.Second));
					PHASE_2.AddChild(new IsHaveTarget(2));
					PHASE_2.AddChild(new IsAICanActivateSkill(new List<int>(new int[]{200704,200707,200708})));
					PHASE_2.AddChild(new ChooseActiveSkillAndChaseSkillTarget());
				}
				BehaviorTree.SequenceNode PHASE_3 = new BehaviorTree.SequenceNode();
				rootSelector.AddChild(PHASE_3);
				{
					PHASE_3.AddChild(new IsInPhase(Role_YGFYJZ.PhaseID.Third));
					PHASE_3.AddChild(new IsHaveTarget(2));
					PHASE_3.AddChild(new IsAICanActivateSkill(new List<int>(new int[]{200704,200712,200710})));
					PHASE_3.AddChild(new ChooseActiveSkillAndChaseSkillTarget());
				}
			}
			//游荡
			BehaviorTree.SequenceNode wander = new BehaviorTree.SequenceNode();
			rootSelector.AddChild(wander);
			{
				// The battle branch below requires the same IsHaveTarget(2) to succeed, so at most
				// one of the two applies per evaluation.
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
					// Children of b4f2 are tried in order: keep attacking while IsAttacking(1)
					// holds, walk with Walk(1) when out of attack range, otherwise the in-range
					// branch.
					BehaviorTree.SequenceNode alwaysAttack = new BehaviorTree.SequenceNode();
					b4f2.AddChild(alwaysAttack);
					alwaysAttack.AddChild(new IsAttacking(1));
					alwaysAttack.AddChild(new Attack());

					BehaviorTree.SequenceNode outRange = new BehaviorTree.SequenceNode();
					b4f2.AddChild(outRange);
					{
						outRange.AddChild(new Not().AddChild(new IsTargetInAttackRange()));
						outRange.AddChild(new Walk(1));
					}
						
					BehaviorTree.SequenceNode inRange = new BehaviorTree.SequenceNode();
					b4f2.AddChild(inRange);
					{
						// ChaseClosestEnemyInWorld must succeed before the range test and Attack
						// run.
						inRange.AddChild(new ChaseClosestEnemyInWorld());
						inRange.AddChild(new IsTargetInAttackRange());
						inRange.AddChild(new Attack());
					}
				}
			}
			
			//idle
			BehaviorTree.SelectorNode idle = new BehaviorTree.SelectorNode();
			// Fallback when every branch above fails: phase Third uses ExIdle, any other phase
			// plain Idle.
			rootSelector.AddChild(idle);
			{
				BehaviorTree.SequenceNode PHASE_3 = new BehaviorTree.SequenceNode();
				idle.AddChild(PHASE_3);
				{
					PHASE_3.AddChild(new IsInPhase(Role_YGFYJZ.PhaseID.Third));
					PHASE_3.AddChild(new ExIdle());
				}

				idle.AddChild(new Idle());
			}
		}
	}
	
}
