/*
 * Builds a smaller fixed tree. Branches are ordered as: scripted movement, a waiting cast, a
 * launching skill, the ChaseTarget event, and a plain approach-then-attack, with Idle last. It has
 * no skill-choice branch and no branch that looks for an enemy.
 */
using BehaviorTree;

public class BT_Replay : BehaviorTreeRootNode
{
    public BT_Replay()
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

        SequenceNode s3 = new SequenceNode();
        finalSelect.AddChild(s3);
        s3.AddChild(new IsSkillWatingCast());

        SelectorNode s3_Select = new SelectorNode();
        s3.AddChild(s3_Select);

        SequenceNode select3_s0 = new SequenceNode();
        s3_Select.AddChild(select3_s0);

        select3_s0.AddChild(new Not().AddChild(new IsTargetInSkillRange()));
        select3_s0.AddChild(new Walk());

        SequenceNode select3_s1 = new SequenceNode();
        s3_Select.AddChild(select3_s1);

        select3_s1.AddChild(new IsTargetInSkillRange());
        select3_s1.AddChild(new Skill());

        SequenceNode s31 = new SequenceNode();
        finalSelect.AddChild(s31);

        s31.AddChild(new IsSkillLaunching());
        s31.AddChild(new Skill());

        SequenceNode s4 = new SequenceNode();
        finalSelect.AddChild(s4);

        // The ChaseTarget event is handled after the skill branches, so a waiting or launching
        // skill is checked first.
        s4.AddChild(new IsAIEventTriggered(AIEvent.ChaseTarget));
        s4.AddChild(new ClearAIEvent().AddChild(new ChaseTarget()));

        // There is no IsAttacking branch, and approach uses Walk() with no argument, unlike
        // Walk(1) in other trees.
        SequenceNode s6 = new SequenceNode();
        finalSelect.AddChild(s6);
        s6.AddChild(new IsHaveTarget(2));

        SelectorNode s6_Select = new SelectorNode();
        s6.AddChild(s6_Select);

        SequenceNode s6_2 = new SequenceNode();
        s6_Select.AddChild(s6_2);

        // Closes in until the target is within attack range, then attacks.
        s6_2.AddChild(new Not().AddChild(new IsTargetInAttackRange()));
        s6_2.AddChild(new Walk());

        SequenceNode s6_3 = new SequenceNode();
        s6_Select.AddChild(s6_3);

        s6_3.AddChild(new IsTargetInAttackRange());
        s6_3.AddChild(new Attack());

        // With no branch that searches for an enemy, a role without a target ends up here unless
        // an event or skill branch applies.
        finalSelect.AddChild(new Idle());
    }
}
