/*
 * Builds a behaviour tree under a root selector, then has updateProc add skill branches to it
 * while the game runs. The constructor stores insIdx_root, the index of the low-health branch, so
 * that later inserts go after the casting and movement branches but before s_hp30. updateProc
 * works in three steps. On its first call it inserts a 7-second one-shot cast and a follow-up
 * chain. After the low-health skill fires, it switches to a 2.5-second repeat, and after the
 * one-shot fires it adds a 15-second repeat. Each step nulls its field so it acts once.
 */
using BehaviorTree;

public class BT_KKJS : BehaviorTreeRootNode
{
    public BT_KKJS()
    {
        startChongAdd = false;
        root = new SelectorNode();      
        this.AddChild(root);

        // 施法
        SequenceNode s0 = new SequenceNode();
        root.AddChild(s0);
        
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

        // 血量低于30%，放召唤技能
        SequenceNode s_hp30 = new SequenceNode();
        root.AddChild(s_hp30);
        s_hp30.AddChild(new MyHealthBelow(RolePropID.rpHealth, 0.3f));
        myOnce2 = new OnlyOnce();
        s_hp30.AddChild(myOnce2.AddChild(new Skill(200105)));

        // This is the index of s_hp30. With s0, s1 and s_hp30 added, Count() is 3, so the value is
        // 2.
        insIdx_root = root.Count() - 1;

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

        // AlwaysTrue keeps the approach sequence from failing when the chase-time check fails.
        // After more than 2.0 of chase time, the closest enemy in the world is chosen again.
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
            
    public override void updateProc(RoleLogic theOwner)
    {
        if(startChongAdd == false)
        {
            startChongAdd = true;

            IntervalMoreThan im = new IntervalMoreThan(7.0f);
            myOnce = new OnlyOnce();
            myOnce.AddChild(new Skill(200103));
            // Trace: root starts as [s0, s1, s_hp30, ...]. Inserting at 2 puts the 7-second
            // one-shot ahead of s_hp30, which moves to index 3.
            root.insertChild(insIdx_root,im.AddChild(myOnce));         

            // Captured right after the first insert, so it points at the inserted branch.
            insIdx = insIdx_root;

            SequenceNode s0 = new SequenceNode();
            // Index 3 puts this chain after the branch just inserted and before s_hp30, which is
            // now at 4. The chain casts 200104 once 200103 has finished launching.
            root.insertChild(insIdx_root+1, s0);
            s0.AddChild(new IsAIEventTriggered(AIEvent.SkillLaunchOver,200103));
            s0.AddChild(new ClearAIEvent().AddChild(new Skill(200104)));
        }


        // This block runs before the myOnce block. If both skills are flagged in the same call,
        // myOnce2 is already null by the time that block runs, so the 15-second repeat is never
        // added.
        if (myOnce2 != null && myOnce2._isExecuted)
        {
            // Removes the 15-second repeat if it exists, so only the 2.5-second repeat of 200103
            // is left. That repeat has no OnlyOnce around it.
            if (del_repeat != null)
                root.DelChild(del_repeat);
            del_repeat = null;
            root.insertChild(insIdx, new IntervalMoreThan(2.5f).AddChild(new Skill(200103)));

            // Nulling myOnce2 stops this block from running again and stops the myOnce block from
            // adding a 15-second repeat later.
            myOnce2 = null;
            del_myOnce = null;
        }

        // When the one-shot skill has fired, add a 15-second repeat unless the low-health repeat is
        // already in place; del_repeat is stored so the low-health handling can remove it later.
        if (myOnce != null && myOnce._isExecuted)
        {
            if (myOnce2 != null)
            {
                del_repeat = new IntervalMoreThan(15f);
                del_repeat.AddChild(new Skill(200103));
                root.insertChild(insIdx, del_repeat);
            }

            del_myOnce = myOnce;
            myOnce = null;
        }
    }

    private SelectorNode root = null;

    OnlyOnce myOnce = null;
    OnlyOnce del_myOnce = null;
    IntervalMoreThan del_repeat = null;
    OnlyOnce myOnce2 = null;
    int insIdx;
    int insIdx_root;
    bool startChongAdd;
}
