/*
 * Succeeds when a Role_YGFYJZ owner's mPhaseID equals the phase given at construction.
 */
using UnityEngine;

public class IsInPhase : BehaviorTree.ConditionNode
{
	private Role_YGFYJZ.PhaseID _phaseID;

	public IsInPhase(Role_YGFYJZ.PhaseID phaseID) {
		_phaseID = phaseID;
	}
	
	public override bool Proc (RoleLogic theOwner) {
		Role_YGFYJZ oRole = (Role_YGFYJZ)theOwner;
		if (oRole.mPhaseID == _phaseID) {
			return true;
		}
		return false;
	}
}
