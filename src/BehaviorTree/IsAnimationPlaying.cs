/*
 * Succeeds while base.Proc succeeds and the owner's current animation is not over.
 */
using UnityEngine;

namespace BehaviorTree
{
	public class IsAnimationPlaying : DecoratorNode
	{
		public IsAnimationPlaying() {
		}

		public override bool Proc (RoleLogic theOwner) {
			if (base.Proc(theOwner)) {
				return !theOwner.IsCurrentAnimationOver();
			}
			return false;
		}
	}
}
