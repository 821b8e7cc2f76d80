/*
 * Succeeds once strictly more than the interval has passed since the owner's m_fChaseTime.
 */
using UnityEngine;

public class IsChaseTimeGreatThan : BehaviorTree.ConditionNode
{
	private float _interval;

	public IsChaseTimeGreatThan(float interval) {
		_interval = interval;
	}
	
	public override bool Proc (RoleLogic theOwner) {
		return GameDriver.Instance.time - theOwner.m_fChaseTime > _interval;
	}
}
