/*
 * Ends a Role_KBBZZ air phase once its length has elapsed, or once both spider call counts reach
 * their totals and no listed spider is alive. When it passes, it sets mPhaseID to None.
 */
using UnityEngine;

public class IsAirPhaseOver : BehaviorTree.ConditionNode
{
	public IsAirPhaseOver() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		Role_KBBZZ oRole = (Role_KBBZZ)theOwner;

		bool bAllSpidersDead = false;
		if (oRole.m_iCallCurrentCount_Big == oRole.m_iCallTotalCount_Big
			&& oRole.m_iCallCurrentCount_Small == oRole.m_iCallTotalCount_Small) {
			bAllSpidersDead = true;
			// If both totals are reached and the spider list is empty, all spiders count as dead.
			for (int i=0; i<oRole.mSpiderList.Count; ++i) {
				if (oRole.mSpiderList[i].IsRoleDead() == false) {
					bAllSpidersDead = false;
					break;
				}
			}
		}

		if (GameDriver.Instance.time - oRole.m_fAirPhaseBeginTime >= oRole.m_iAirPhaseLength || bAllSpidersDead) {
			oRole.mPhaseID = Role_KBBZZ.PhaseID.None;
			return true;
		}
		return false;
	}
}
