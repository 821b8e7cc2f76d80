/*
 * Starts an alert of the configured duration when the child succeeds during a PlayerMove event,
 * and always succeeds.
 */
using UnityEngine;

public class BeginAlert : BehaviorTree.DecoratorNode
{
	private float _fDuration;

	public BeginAlert(float duration) {
		_fDuration = duration;
	}
	
	public override bool Proc (RoleLogic theOwner) {
		// The event is read before base.Proc runs, so a child that clears it cannot hide a
		// PlayerMove.
		AIEvent iEvent = theOwner.mBlackBoard.mCurrentAIEvent;

		bool result = base.Proc(theOwner);
		if (result && iEvent == AIEvent.PlayerMove) {
			theOwner.m_bIsAlerting = true;
			theOwner.m_fAlertBeginTime = GameDriver.Instance.time;
			theOwner.m_fAlertDuration = _fDuration;
		}
		
		return true;
	}
}
