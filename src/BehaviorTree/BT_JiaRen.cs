/*
 * Builds a minimal tree: finish a launching skill; otherwise choose an activatable skill and cast
 * it; otherwise idle.
 */
namespace BehaviorTree
{
	public class BT_JiaRen : BehaviorTreeRootNode
	{
		public BT_JiaRen ()
		{
			SelectorNode rootSelector = new SelectorNode();
			AddChild(rootSelector);

			// 技能命中目标
			SequenceNode skillHitSequence = new SequenceNode();
			rootSelector.AddChild(skillHitSequence);
			skillHitSequence.AddChild(new IsSkillLaunching());
			skillHitSequence.AddChild(new Skill());

			// 自动技能
			SequenceNode activeSkillSequence = new SequenceNode();
			rootSelector.AddChild(activeSkillSequence);
			activeSkillSequence.AddChild(new IsAICanActivateSkill());
			activeSkillSequence.AddChild(new ChooseActiveSkillAndChaseSkillTarget());
			// Skill runs in the same sequence right after the choice, with no range or target
			// check.
			activeSkillSequence.AddChild(new Skill());

			// 待机
			rootSelector.AddChild(new Idle());
		}
	}
}
