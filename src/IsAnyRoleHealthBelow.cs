/*
 * Succeeds when any role in the chosen group has current health, as a fraction of final health,
 * below the threshold. A roleType of 1 checks camp roles, 2 checks enemies, and 3 checks every
 * world role except the owner; any other value fails.
 */
using UnityEngine;
using System.Collections.Generic;

public class IsAnyRoleHealthBelow : BehaviorTree.ConditionNode
{
	private RolePropID _iPropID;
	private float _fPercent;
	private int _iRoleType;

	public IsAnyRoleHealthBelow(RolePropID propID, float percent, int roleType) {
		_iPropID = propID;
		_fPercent = percent;
		_iRoleType = roleType;
	}
	
	public override bool Proc (RoleLogic theOwner) {
		// 已知的所有己方
		if (_iRoleType == 1) {
			List<RoleLogic> oCampRoles = theOwner.GetCampRoles();
			for (int i=0; i<oCampRoles.Count; ++i) {
				// Health of 30 out of 100 gives 0.3, which passes a 0.5 threshold; the first match
				// returns at once.
				if (oCampRoles[i].mPropIO.GetAgeHealthProp()/oCampRoles[i].mPropIO.GetFinalHealthProp() < _fPercent) {
					return true;
				}
			}
		}
		// 已知的所有敌方
		else if (_iRoleType == 2) {
			List<RoleLogic> oEnemies = theOwner.GetEnemyRoles();
			for (int i=0; i<oEnemies.Count; ++i) {
				if (oEnemies[i].mPropIO.GetAgeHealthProp()/oEnemies[i].mPropIO.GetFinalHealthProp() < _fPercent) {
					return true;
				}
			}
		}
		// 场上所有角色
		else if (_iRoleType == 3) {
			// The world role keys are copied and sorted, so roles are visited in ascending key
			// order.
			List<int> indexList = new List<int>(GameWorld.Instance.Roles.Keys);
			indexList.Sort();
			for (int i=0; i<indexList.Count; ++i) {
				// 自己
				if (theOwner == GameWorld.Instance.Roles[indexList[i]]) {
					continue;
				}
				
				RoleLogic oRole = GameWorld.Instance.Roles[indexList[i]];
				if (oRole.mPropIO.GetAgeHealthProp()/oRole.mPropIO.GetFinalHealthProp() < _fPercent) {
					return true;
				}
			}
		}
		
		return false;
	}
}
