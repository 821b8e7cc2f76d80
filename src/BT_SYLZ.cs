/*
 * Builds a fixed priority tree. It uses the same layout as the tree that inserts skills at run
 * time, but has no low-health branch, and its updateProc does nothing, so the tree never changes
 * after construction. Branches run in this order: in-progress launch, scripted movement, waiting
 * cast, skill choice, a chase when there is no target, and attack handling, with Idle last.
 */
using BehaviorTree;

public class BT_SYLZ : BehaviorTreeRootNode
{
    public BT_SYLZ()
    {
        // startChongAdd, myOnce, del_myOnce, myOnce2, insIdx and insIdx_root are declared but
        // never used beyond this initialisation.
        startChongAdd = false;
        root = new SelectorNode();      
        this.AddChild(root);

        // 施法
        SequenceNode s0 = new SequenceNode();
        root.AddChild(s0);
        
        // The launching branch is first, so an in-progress launch comes before movement events.
        s0.AddChild(new IsSkillLaunching());
        s0.AddChild(new Skill());

        SequenceNode s1 = new SequenceNode();
        root.AddChild(s1);

        SelectorNode _select = new SelectorNode();
        s1.AddChild(_select);

        _select.AddChild(new IsAIEventTriggered(AIEvent.PlayerMove));
        _select.AddChild(new IsAIEventTriggered(AIEvent.EnterSceneMove));
        _select.AddChild(new IsAIEventTriggered(AIEvent.ExitSceneMove));

        s1.AddChild(new Not().AddChild(new ClearAIEventWhenArriveAtDestination().AddChild(new Walk())));

        SequenceNode s2 = new SequenceNode();
        root.AddChild(s2);

        s2.AddChild(new IsSkillWatingCast());

        SelectorNode _select2 = new SelectorNode();
        s2.AddChild(_select2);

        SequenceNode select2_s0 = new SequenceNode();
        _select2.AddChild(select2_s0);

        select2_s0.AddChild(new Not().AddChild(new IsTargetInSkillRange()));
        select2_s0.AddChild(new Walk());

        SequenceNode select2_s1 = new SequenceNode();
        _select2.AddChild(select2_s1);

        select2_s1.AddChild(new IsTargetInSkillRange());
        select2_s1.AddChild(new Skill());

        SequenceNode s3 = new SequenceNode();
        root.AddChild(s3);
        s3.AddChild(new IsHaveTarget(2));

        // Without this guard, a failed s2 with a cast still waiting could let s3 choose another
        // skill.
        s3.AddChild(new Not().AddChild(new IsSkillWatingCast()));
        s3.AddChild(new IsAICanActivateSkill());
        s3.AddChild(new ChooseActiveSkillAndChaseSkillTarget());

        SequenceNode s4 = new SequenceNode();
        root.AddChild(s4);
        s4.AddChild(new Not().AddChild(new IsHaveTarget(2)));
        s4.AddChild(new ChaseClosestEnemyInWorld());

        SequenceNode s5 = new SequenceNode();
        root.AddChild(s5);
        s5.AddChild(new IsHaveTarget(2));

        SelectorNode s5_Select = new SelectorNode();
        s5.AddChild(s5_Select);

        SequenceNode s5_1 = new SequenceNode();
        s5_Select.AddChild(s5_1);
        s5_1.AddChild(new IsAttacking());
        s5_1.AddChild(new Attack());

        SequenceNode s5_2 = new SequenceNode();
        s5_Select.AddChild(s5_2);

        s5_2.AddChild(new Not().AddChild(new IsTargetInAttackRange()));
        s5_2.AddChild(new Walk(1));

        // AlwaysTrue keeps a failed chase-time check from failing s5_2. Past 2.0, the role chases
        // the closest enemy in the world.
        AlwaysTrue at1 = new AlwaysTrue();
        s5_2.AddChild(at1);
        SequenceNode s5_3 = new SequenceNode();
        at1.AddChild(s5_3);
        s5_3.AddChild(new IsChaseTimeGreatThan(2.0f));
        s5_3.AddChild(new ChaseClosestEnemyInWorld());

        SequenceNode s5_4 = new SequenceNode();
        s5_Select.AddChild(s5_4);
        s5_4.AddChild(new IsTargetInAttackRange());
        s5_4.AddChild(new Attack());

        root.AddChild(new Idle());
    }
            
    /// <summary>
    /// The override is empty, so nothing is added to root during updates.
    /// </summary>
    public override void updateProc(RoleLogic theOwner)
    {
    }

    private SelectorNode root = null;

    OnlyOnce myOnce = null;
    OnlyOnce del_myOnce = null;
    OnlyOnce myOnce2 = null;
    int insIdx;
    int insIdx_root;
    bool startChongAdd;
}
