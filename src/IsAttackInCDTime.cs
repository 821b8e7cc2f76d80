/*
 * Succeeds while less than the attack cooldown has passed since the last attack.
 */
using UnityEngine;

public class IsAttackInCDTime : BehaviorTree.ConditionNode
{
	public IsAttackInCDTime() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		return  GameDriver.Instance.time - theOwner.m_fLastAttackTime < theOwner.m_fAttackCDTime;
	}
}
