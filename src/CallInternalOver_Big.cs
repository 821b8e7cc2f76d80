/*
 * Gates a big-spider call on a Role_KBBZZ. It fails once the call count reaches its total or while
 * the interval has not yet passed; otherwise it returns base.Proc.
 */
using UnityEngine;

public class CallInternalOver_Big : BehaviorTree.DecoratorNode
{
	public CallInternalOver_Big() {
	}

	public override bool Proc (RoleLogic theOwner) {
		Role_KBBZZ oRole = (Role_KBBZZ)theOwner;

		if (oRole.m_iCallCurrentCount_Big >= oRole.m_iCallTotalCount_Big) {
			return false;
		}

		if (GameDriver.Instance.time - oRole.m_fLastCallSpiderTime_Big > oRole.m_iCallSpiderInternal_Big) {
			if (base.Proc(theOwner)) {
				return true;
			}
			return false;
		}
		
		return false;
	}
}
