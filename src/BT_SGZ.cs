/*
 * Builds a fixed priority tree. It has the same branch layout as the other combat trees, and its
 * chained cast uses skills 200302 and 200303. The order is: scripted movement, an in-progress
 * launch, a follow-up cast, a waiting cast, choosing a new skill, a chase when there is no target,
 * and attack handling, with Idle as the fallback.
 */
using BehaviorTree;

public class BT_SGZ : BehaviorTreeRootNode
{
    public BT_SGZ()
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

        // Sits directly after the launching branch. It casts 200303 when the SkillLaunchOver event
        // for 200302 is seen.
        s22.AddChild(new IsAIEventTriggered(AIEvent.SkillLaunchOver,200302));
        s22.AddChild(new ClearAIEvent().AddChild(new Skill(200303)));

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

        // This guard covers the case where s3 fails while a cast is still waiting. Without it, s4
        // could select a second skill.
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
        // A failed IsChaseTimeGreatThan(2.0f) does not fail s6_2, because AlwaysTrue wraps that
        // check. Past 2.0, the closest enemy in the world is chased again.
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

        // Idle is the final fallback when every earlier branch fails.
        finalSelect.AddChild(new Idle());
    }
}
