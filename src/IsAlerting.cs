/*
 * Succeeds while the owner's alert is active and not yet expired.
 */
using UnityEngine;

public class IsAlerting : BehaviorTree.ConditionNode
{
	public IsAlerting() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		if (theOwner.m_bIsAlerting) {
			// Expiry clears the flag: a begin time of 10 and a duration of 3 give true at 12.9 and
			// false from 13.
			if (GameDriver.Instance.time - theOwner.m_fAlertBeginTime >= theOwner.m_fAlertDuration) {
				theOwner.m_bIsAlerting = false;
				return false;
			}
			
			return true;
		}
		return false;
	}
}
