/*
 * Succeeds while a Role_KBBZZ owner's phase is Ground; any other owner type fails the cast.
 */
using UnityEngine;

public class IsInGroundPhase : BehaviorTree.ConditionNode
{
	public IsInGroundPhase() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		Role_KBBZZ oRole = (Role_KBBZZ)theOwner;
		return oRole.mPhaseID == Role_KBBZZ.PhaseID.Ground;
	}
}
