/*
 * Gates a small-spider call on a Role_KBBZZ. It fails once the call count reaches its total or
 * while the interval has not strictly passed; otherwise it returns base.Proc.
 */
using UnityEngine;

public class CallInternalOver_Small : BehaviorTree.DecoratorNode
{
	public CallInternalOver_Small() {
	}
	
	public override bool Proc (RoleLogic theOwner) {
		Role_KBBZZ oRole = (Role_KBBZZ)theOwner;
		
		if (oRole.m_iCallCurrentCount_Small >= oRole.m_iCallTotalCount_Small) {
			return false;
		}
		
		if (GameDriver.Instance.time - oRole.m_fLastCallSpiderTime_Small > oRole.m_iCallSpiderInternal_Small) {
			if (base.Proc(theOwner)) {
				return true;
			}
			return false;
		}
		
		return false;
	}
}
