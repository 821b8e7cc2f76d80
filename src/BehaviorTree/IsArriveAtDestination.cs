/*
 * Succeeds once base.Proc succeeds and the owner's move is complete. It raises MoveComplete on
 * each such call and leaves the AI event unchanged.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

namespace BehaviorTree
{
	public class IsArriveAtDestination : DecoratorNode
	{
		public IsArriveAtDestination() {
		}

		public override bool Proc (RoleLogic theOwner) {
			if (base.Proc(theOwner)) {
				bool bIsArrived = theOwner.IsMoveCompleted();
				if (bIsArrived) {
					EventDispatcher.TriggerEvent<RoleLogic>(RoleEvents.MoveComplete, theOwner);
				}
				return bIsArrived;
			}
			return false;
		}
	}
}
