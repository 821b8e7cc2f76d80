/*
 * Builds a fixed priority tree. Branches are ordered as follows: scripted movement, a skill launch
 * in progress, a chained cast, a skill waiting to be cast, choosing a new skill, chasing when
 * there is no target, and attack handling, with Idle as the fallback.
 */
using BehaviorTree;

public class BT_RYJC : BehaviorTreeRootNode
{
    public BT_RYJC()
    {
        SelectorNode finalSelect = new SelectorNode();
        this.AddChild(finalSelect);

        SequenceNode s1 = new SequenceNode();
        finalSelect.AddChild(s1);

        SelectorNode _select = new SelectorNode();
        s1.AddChild(_select);

        _select.AddChild(new IsAIEventTriggered(AIEvent.PlayerMove));
        _select.AddChild(new IsAIEventTriggered(AIEvent.EnterSceneMove));
        _select.AddChild(new IsAIEventTriggered(AIEvent.ExitSceneMove));

        s1.AddChild(new Not().AddChild(new ClearAIEventWhenArriveAtDestination().AddChild(new Walk())));

        SequenceNode s2 = new SequenceNode();
        finalSelect.AddChild(s2);
        s2.AddChild(new IsSkillLaunching());
        s2.AddChild(new Skill());

        SequenceNode s22 = new SequenceNode();
        finalSelect.AddChild(s22);

        // Casts 200505 when the SkillLaunchOver event for 200504 is seen. It sits ahead of the
        // skill-choice branches.
        s22.AddChild(new IsAIEventTriggered(AIEvent.SkillLaunchOver, 200504));
        s22.AddChild(new ClearAIEvent().AddChild(new Skill(200505)));

        SequenceNode s3 = new SequenceNode();
        finalSelect.AddChild(s3);

        s3.AddChild(new IsSkillWatingCast());

        SelectorNode _select2 = new SelectorNode();
        s3.AddChild(_select2);

        SequenceNode select2_s0 = new SequenceNode();
        _select2.AddChild(select2_s0);

        select2_s0.AddChild(new Not().AddChild(new IsTargetInSkillRange()));
        select2_s0.AddChild(new Walk());

        SequenceNode select2_s1 = new SequenceNode();
        _select2.AddChild(select2_s1);

        select2_s1.AddChild(new IsTargetInSkillRange());
        select2_s1.AddChild(new Skill());

        SequenceNode s4 = new SequenceNode();
        finalSelect.AddChild(s4);
        s4.AddChild(new IsHaveTarget(2));

        // s3 can fail while a cast is still waiting, for example when neither the walk branch nor
        // the cast branch succeeds. This guard stops s4 from choosing another skill in that case.
        s4.AddChild(new Not().AddChild(new IsSkillWatingCast()));
        s4.AddChild(new IsAICanActivateSkill());
        s4.AddChild(new ChooseActiveSkillAndChaseSkillTarget());

        SequenceNode s5 = new SequenceNode();
        finalSelect.AddChild(s5);
        s5.AddChild(new Not().AddChild(new IsHaveTarget(2)));
        s5.AddChild(new ChaseClosestEnemyInWorld());

        SequenceNode s6 = new SequenceNode();
        finalSelect.AddChild(s6);
        s6.AddChild(new IsHaveTarget(2));

        SelectorNode s6_Select = new SelectorNode();
        s6.AddChild(s6_Select);

        SequenceNode s6_1 = new SequenceNode();
        s6_Select.AddChild(s6_1);
        s6_1.AddChild(new IsAttacking());
        s6_1.AddChild(new Attack());

        SequenceNode s6_2 = new SequenceNode();
        s6_Select.AddChild(s6_2);

        s6_2.AddChild(new Not().AddChild(new IsTargetInAttackRange()));
        s6_2.AddChild(new Walk(1));
        // AlwaysTrue stops a failed chase-time check from failing the approach. Once the chase
        // runs past 2.0, the closest enemy in the world is picked again.
        AlwaysTrue at1 = new AlwaysTrue();
        s6_2.AddChild(at1);
        SequenceNode s6_3 = new SequenceNode();
        at1.AddChild(s6_3);
        s6_3.AddChild(new IsChaseTimeGreatThan(2.0f));
        s6_3.AddChild(new ChaseClosestEnemyInWorld());

        SequenceNode s6_4 = new SequenceNode();
        s6_Select.AddChild(s6_4);

        s6_4.AddChild(new IsTargetInAttackRange());
        s6_4.AddChild(new Attack());

        // Idle is reached only when every earlier branch fails.
        finalSelect.AddChild(new Idle());
    }
}
