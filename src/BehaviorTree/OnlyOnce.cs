/*
 * Lets base.Proc run on the first call only and fails on every later call.
 */
using UnityEngine;

namespace BehaviorTree
{
	public class OnlyOnce : DecoratorNode
	{
		public bool _isExecuted;
		public OnlyOnce() {
		}

		public override bool Proc (RoleLogic theOwner) {
			if (_isExecuted) {
				return false;
			}

			// The flag is set before the child runs, so a failing first run still counts.
			_isExecuted = true;
			return base.Proc(theOwner);
		}
	}
}
