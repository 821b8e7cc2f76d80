/*
 * Runs base.Proc, then clears the alert flag and always succeeds.
 */
using UnityEngine;

public class EndAlert : BehaviorTree.DecoratorNode
{
	public EndAlert() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		base.Proc(theOwner);
		theOwner.m_bIsAlerting = false;
		
		return true;
	}
}
