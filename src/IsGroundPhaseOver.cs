/*
 * Ends a Role_KBBZZ ground phase once its length has elapsed, or when m_bFirstDiaoQi is set and
 * health drops below half (40 of 100, for example). When it passes, mPhaseID becomes None.
 */
using UnityEngine;

public class IsGroundPhaseOver : BehaviorTree.ConditionNode
{
	public IsGroundPhaseOver() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		Role_KBBZZ oRole = (Role_KBBZZ)theOwner;
		if (GameDriver.Instance.time - oRole.m_fGroundPhaseBeginTime >= oRole.m_iGroundPhaseLength 
		    || (oRole.m_bFirstDiaoQi && oRole.mPropIO.GetAgeHealthProp()/oRole.mPropIO.GetFinalHealthProp() < 0.5f)) {
			oRole.mPhaseID = Role_KBBZZ.PhaseID.None;
			return true;
		}
		return false;
	}
}
