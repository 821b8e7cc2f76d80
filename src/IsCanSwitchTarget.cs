/*
 * Decides whether the role listed first in the AI event parameters may replace the current target.
 */
using UnityEngine;

public class IsCanSwitchTarget : BehaviorTree.ConditionNode
{
	public IsCanSwitchTarget() {
	}

	public override bool Proc (RoleLogic theOwner) {
		RoleLogic oTarget = theOwner.mBlackBoard.mAIEventParam.mRoleList[0];
		if (oTarget == null) {
			return false;
		}

		// A switch needs a current target that is not targeting the owner back, and that role must
		// be within the owner's attack view.
		if (theOwner.Target != null && theOwner.Target.Target != theOwner) {
			if (theOwner.IsWithInDistance(oTarget.MyZoneObject, theOwner.MyZoneObject, theOwner.mPropIO.GetFinalProp(RolePropID.rpAttackView))) {
				return true;
			}
		}
		
		return false;
	}
}
