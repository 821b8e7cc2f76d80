/*
 * Builds one fixed sequence: chase the closest enemy in the world, require a target, face it
 * directly, then attack.
 */
using BehaviorTree;

public class BT_Tower : BehaviorTreeRootNode
{
    public BT_Tower()
    {
        SequenceNode s1 = new SequenceNode();
        this.AddChild(s1);

        s1.AddChild(new ChaseClosestEnemyInWorld());
        s1.AddChild(new IsHaveTarget(2));
        s1.AddChild(new FaceTargetDirectly());
        s1.AddChild(new Attack());
    }
}
