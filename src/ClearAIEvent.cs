/*
 * Runs base.Proc, then resets the blackboard event to None and succeeds, even when the child
 * fails.
 */
using UnityEngine;

public class ClearAIEvent : BehaviorTree.DecoratorNode
{
	public ClearAIEvent() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		base.Proc(theOwner);
		theOwner.mBlackBoard.mCurrentAIEvent = AIEvent.None;
		
		return true;
	}
}
