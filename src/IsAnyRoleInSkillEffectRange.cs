/*
 * Succeeds when any role in the chosen group lies within the AOE range of one effect of one of the
 * owner's skills. A roleType of 1 checks partners, 2 checks enemies, and 3 checks every world role
 * except the owner; any other value fails.
 */
using UnityEngine;
using System.Collections.Generic;

public class IsAnyRoleInSkillEffectRange : BehaviorTree.ConditionNode
{
	private int _skillID, _effectID, _iRoleType;

	public IsAnyRoleInSkillEffectRange(int skillID, int effectID, int roleType) {
		// The ids are 1-based: a skillID of 1 and an effectID of 1 both address index 0.
		_skillID = skillID - 1;
		_effectID = effectID - 1;
		_iRoleType = roleType;
	}
	
	public override bool Proc (RoleLogic theOwner) {
		// A skill index past the end of mAllSkillList makes the node fail instead of throwing.
		if (theOwner.mAllSkillList.Count <= _skillID) {
			return false;
		}

		SkillBase oSkill = theOwner.mAllSkillList[_skillID];
		// The range is read once and shared by every distance check below.
		float fRange = oSkill.GetEffectAoeRange(_effectID);

		// Partners
		if (_iRoleType == 1) {
			List<RoleLogic> oPartners = theOwner.GetPartnerRoles();
			for (int i=0; i<oPartners.Count; ++i) {
				if (theOwner.IsWithInDistance(oPartners[i].MyZoneObject, theOwner.MyZoneObject, fRange)) {
					return true;
				}
			}
		}
		else if (_iRoleType == 2) {
			List<RoleLogic> oEnemies = theOwner.GetEnemyRoles();
			for (int i=0; i<oEnemies.Count; ++i) {
				if (theOwner.IsWithInDistance(oEnemies[i].MyZoneObject, theOwner.MyZoneObject, fRange)) {
					return true;
				}
			}
		}
		else if (_iRoleType == 3) { // 所有角色
			List<int> indexList = new List<int>(GameWorld.Instance.Roles.Keys);
			indexList.Sort();
			for (int i=0; i<indexList.Count; ++i) {
				// 自己
				if (theOwner == GameWorld.Instance.Roles[indexList[i]]) {
					continue;
				}
				
				if (theOwner.IsWithInDistance(GameWorld.Instance.Roles[indexList[i]].MyZoneObject, theOwner.MyZoneObject, fRange)) {
					return true;
				}
			}
		}

		return false;
	}
}
