/*
 * Inverts base.Proc, turning success into failure and failure into success.
 */
using UnityEngine;

public class Not : BehaviorTree.DecoratorNode
{
	public Not() {
	}

	public override bool Proc (RoleLogic theOwner) {
		return !base.Proc(theOwner);
	}
}
