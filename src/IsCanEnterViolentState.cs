/*
 * Succeeds on a Role_YGSHZ once m_fEnterViotentStateInternal has elapsed since m_fFightBeginTime,
 * counting the boundary itself.
 */
using UnityEngine;

public class IsCanEnterViolentState : BehaviorTree.ConditionNode
{
	public IsCanEnterViolentState() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		Role_YGSHZ oRole = (Role_YGSHZ)theOwner;
		if (GameDriver.Instance.time - oRole.m_fFightBeginTime >= oRole.m_fEnterViotentStateInternal) {
			return true;
		}
		return false;
	}
}
