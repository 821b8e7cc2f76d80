/*
 * Reads one of two attack flags, chosen by a token.
 */
using UnityEngine;

public class IsAttacking : BehaviorTree.ConditionNode
{
	private int _iToken;

	public IsAttacking() {
	}

	public IsAttacking(int token) {
		_iToken = token;
	}

	public override bool Proc (RoleLogic theOwner) {
		// 攻击已经判断了，正在攻击
		if (_iToken == 1) {
			return theOwner.m_bIsAttacking;
		}
		// 攻击还没有判断，需要再次检查
		else {
			// The parameterless constructor leaves the token at 0, so that form reads
			// m_bIsAttackNotJudged.
			return theOwner.m_bIsAttackNotJudged;
		}
	}
}
