/*
 * Succeeds when the owner's target has the lowest current health among that target's camp roles.
 */
using UnityEngine;
using System.Collections.Generic;

public class IsTargetLowestHealthInCamp : BehaviorTree.ConditionNode
{
	public IsTargetLowestHealthInCamp() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		// Roles with 999999 health or more are never picked, and ties keep the earliest role
		// because the comparison is strict.
		float fMinHealth = 999999;
		RoleLogic oSelect = null;

		// 已知的所有己方
		List<RoleLogic> oCampRoles = theOwner.Target.GetCampRoles();
		for (int i=0; i<oCampRoles.Count; ++i) {
			if (fMinHealth > oCampRoles[i].mPropIO.GetAgeProp(RolePropID.rpHealth)) {
				fMinHealth = oCampRoles[i].mPropIO.GetAgeProp(RolePropID.rpHealth);
				oSelect = oCampRoles[i];
			}
		}

		if (oSelect == theOwner.Target) {
			return true;
		}
		
		return false;
	}
}
