/*
 * Builds a fixed priority tree with no updateProc override. Branch order under finalSelect decides
 * which behaviour wins. Scripted movement events come first, then the ChaseTarget event, then a
 * skill waiting to be cast, then a skill being launched. After those come the alert handling, a
 * chase when there is no target, and attack handling, with Idle last. BeginAlert and EndAlert wrap
 * the first two branches, and IsAlerting gates a separate selector for the alert state.
 */
using BehaviorTree;

public class BT_Manual : BehaviorTreeRootNode
{
    public BT_Manual()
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

        // This movement walk is wrapped in BeginAlert(1.0f) instead of Not, which makes it differ
        // from the other trees' movement branches.
        s1.AddChild(new BeginAlert(1.0f).AddChild(new ClearAIEventWhenArriveAtDestination().AddChild(new Walk())));

        SequenceNode s2 = new SequenceNode();
        finalSelect.AddChild(s2);

        s2.AddChild(new IsAIEventTriggered(AIEvent.ChaseTarget));
        // ChaseTarget sits inside ClearAIEvent and EndAlert, which pairs with the BeginAlert
        // wrapper above.
        s2.AddChild(new EndAlert().AddChild(new ClearAIEvent().AddChild(new ChaseTarget())));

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
        select3_s1.AddChild(new ClearAIEvent().AddChild(new Skill()));

        // Here the launching branch comes after the waiting-cast branch. Other trees put it
        // earlier.
        SequenceNode s31 = new SequenceNode();
        finalSelect.AddChild(s31);

        s31.AddChild(new IsSkillLaunching());
        s31.AddChild(new Skill());

        SequenceNode s4 = new SequenceNode();
        finalSelect.AddChild(s4);

        s4.AddChild(new IsAlerting());

        SelectorNode alertSelector = new SelectorNode();
        s4.AddChild(alertSelector);

        // 尚未发现目标
        SequenceNode alert2 = new SequenceNode();
        alertSelector.AddChild(alert2);
        alert2.AddChild(new Not().AddChild(new IsHaveTarget(2)));
        // This chases with ChaseClosestEnemy, whereas s5 below uses ChaseClosestEnemyInWorld.
        alert2.AddChild(new ChaseClosestEnemy());

        // 发现目标，开始攻击
        SequenceNode alert3 = new SequenceNode();
        alertSelector.AddChild(alert3);
        alert3.AddChild(new IsHaveTarget(2));
        alert3.AddChild(new IsTargetInAttackRange());
        alert3.AddChild(new Attack());

        // Idle ends the alert selector, so while IsAlerting holds, s5 and s6 are reached only if
        // all three alert options fail.
        alertSelector.AddChild(new Idle());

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

        SequenceNode s6_3 = new SequenceNode();
        s6_Select.AddChild(s6_3);

        s6_3.AddChild(new IsTargetInAttackRange());
        s6_3.AddChild(new Attack());

        finalSelect.AddChild(new Idle());
    }
}
