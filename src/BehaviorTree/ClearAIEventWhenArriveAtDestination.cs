/*
 * Reports whether a role has finished moving. On arrival it clears a pending move event and raises
 * MoveComplete.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

namespace BehaviorTree
{
	public class ClearAIEventWhenArriveAtDestination : DecoratorNode
	{
		public ClearAIEventWhenArriveAtDestination() {
		}

		public override bool Proc (RoleLogic theOwner) {
			// If the child fails, the node fails without checking arrival.
			if (base.Proc(theOwner)) {
				bool bIsArrived = theOwner.IsMoveCompleted();
				if (bIsArrived) {
					// 移动到玩家
					if (theOwner.mBlackBoard.mCurrentAIEvent == AIEvent.PlayerMove 
					    || theOwner.mBlackBoard.mCurrentAIEvent == AIEvent.EnterSceneMove 
					    || theOwner.mBlackBoard.mCurrentAIEvent == AIEvent.ExitSceneMove) {
						// Only the three move events are reset; any other event is left in place
						// for lower branches.
						theOwner.mBlackBoard.ResetEvent();
					}
					
					EventDispatcher.TriggerEvent<RoleLogic>(RoleEvents.MoveComplete, theOwner);
				}
				return bIsArrived;
			}
			return false;
		}
	}
}
