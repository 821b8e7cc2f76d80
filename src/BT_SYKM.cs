/*
 * Builds a fixed tree that also switches the role between phases. Health thresholds trigger single
 * casts of 200805 and 200807. When each of those launches finishes, EnterPhase_SYKM moves the role
 * to Second or Third. The remaining branches match the other combat trees: movement, an
 * in-progress launch, a waiting cast, skill choice, a chase when there is no target, and attack
 * handling, with Idle as the fallback.
 */
using BehaviorTree;

public class BT_SYKM : BehaviorTreeRootNode
{
    public BT_SYKM()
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

        // The phase-change branches come before the health branches, so a finished 200805 or
        // 200807 switches phase before anything else is decided.
        s22.AddChild(new IsAIEventTriggered(AIEvent.SkillLaunchOver,200805));
        s22.AddChild(new ClearAIEvent().AddChild(new EnterPhase_SYKM(Role_SYKM.PhaseID.Second)));

        SequenceNode s23 = new SequenceNode();
        finalSelect.AddChild(s23);

        s23.AddChild(new IsAIEventTriggered(AIEvent.SkillLaunchOver, 200807));
        s23.AddChild(new ClearAIEvent().AddChild(new EnterPhase_SYKM(Role_SYKM.PhaseID.Third)));
        
        SequenceNode s24 = new SequenceNode();
        finalSelect.AddChild(s24);

        // Health below 0.8 of the rpHealth ratio casts 200805 once. OnlyOnce stops the cast from
        // repeating while health stays low.
        s24.AddChild(new MyHealthBelow(RolePropID.rpHealth, 0.8f));
        s24.AddChild(new OnlyOnce().AddChild(new Skill(200805)));

        SequenceNode s25 = new SequenceNode();
        finalSelect.AddChild(s25);

        // s24 is checked first. If health drops from above 0.8 straight to below 0.3, the branch
        // for 200805 gets the first chance.
        s25.AddChild(new MyHealthBelow(RolePropID.rpHealth, 0.3f));
        s25.AddChild(new OnlyOnce().AddChild(new Skill(200807)));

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

        // This guard stops skill choice while a cast waits, in case s3 fails.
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

        // Because of AlwaysTrue, a failed chase-time check does not fail the approach. After 2.0
        // of chase time, the role chases the closest enemy in the world again.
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

        finalSelect.AddChild(new Idle());
    }
}
