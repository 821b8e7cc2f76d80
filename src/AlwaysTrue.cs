/*
 * Runs base.Proc, discards its result and always succeeds, so a wrapped branch becomes optional.
 */
using UnityEngine;

public class AlwaysTrue : BehaviorTree.DecoratorNode
{
	public AlwaysTrue() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		base.Proc(theOwner);
		
		return true;
	}
}
