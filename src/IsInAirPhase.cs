/*
 * Succeeds while a Role_KBBZZ owner's phase is Air; any other owner type fails the cast.
 */
using UnityEngine;

public class IsInAirPhase : BehaviorTree.ConditionNode
{
	public IsInAirPhase() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		Role_KBBZZ oRole = (Role_KBBZZ)theOwner;
		return oRole.mPhaseID == Role_KBBZZ.PhaseID.Air;
	}
}
