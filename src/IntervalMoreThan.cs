/*
 * Passes base.Proc through at most once per interval of GameDriver time.
 */
using UnityEngine;

public class IntervalMoreThan : BehaviorTree.DecoratorNode
{
	private float _fLastTime;
	private float _fInterval;

	public IntervalMoreThan(float interval) {
		_fInterval = interval;
		// The clock starts at construction: an interval of 3 built at t=10 first passes after
		// t=13.
		_fLastTime = GameDriver.Instance.time;
	}

	public override bool Proc (RoleLogic theOwner) {
		if (GameDriver.Instance.time - _fLastTime > _fInterval) {
			if (base.Proc(theOwner)) {
				// Only a successful child restarts the interval; a failing child is retried on the
				// next call.
				_fLastTime = GameDriver.Instance.time;
				return true;
			}
			return false;
		}
		return false;
	}
}
