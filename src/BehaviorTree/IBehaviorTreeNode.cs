/*
 * Node contract whose Proc runs the node for a RoleLogic owner and returns a bool.
 */
namespace BehaviorTree
{
	public interface IBehaviorTreeNode
	{
		bool Proc(RoleLogic theOwner);
	}
}
