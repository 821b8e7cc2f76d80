/*
 * When the cast begins, the caster becomes unselectable, frees its grid cell, disables its
 * collider and leaves the battle area. It then closes its rock effect, spawns the first area buff
 * at its root position and destroys every buff not marked Good. When the skill ends, SkillOverToAI
 * is raised and buffs not marked Good are destroyed again.
 */
using System;
using ZendaVo.Util;
using UnityEngine;

public class SkillZuanDi : SkillBase
{
	public SkillZuanDi()
	{
	}

	protected override void SkillBeginCast(string justForOverride)
	{
		EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.CannotBeSelected, this.m_Role);
		this.m_Role.SetCannotBeSelected(true);
		Vector2 gridIndex = AIGridPathFind.Instance.TransWorldPositionToGridIndex(this.m_Role.footMan.transform.position);
		AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(this.m_Role.MyZoneObject, (int)gridIndex.x, (int)gridIndex.y, false);
		this.m_Role.MyZoneObject.BoxCollider.enabled = false;
		this.m_Role.m_bIsInBattleArea = false;
		// The direct cast throws InvalidCastException when the owner is not a Role_RYJC.
		Role_RYJC mRoleRYJC = (Role_RYJC)this.m_Role;
		mRoleRYJC.mRockFx.BeginClose();
		TerrainBufferMgr.Instance.CreateTerrainBuff(this.mSkillRunData.area_buff_id_od[0], this.mSkillRunData.quality, this.mSkillRunData.level, this.m_Role, this, this.m_Role.mRootGameObject.transform.position, Quaternion.identity, null, null);
		int i = 0;
		// i moves forward only past kept buffs, so the loop ends only if SetDestroy takes the buff
		// out of mAllBufferList.
		while (i < this.m_Role.mAllBufferList.Count)
		{
			RoleBuff buffer = this.m_Role.mAllBufferList[i];
			if (buffer.mGoodBadType != GoodBadType.Good)
			{
				buffer.SetDestroy();
			}
			else
			{
				i++;
			}
		}
	}

	protected override void SkillOver(string justForOverride)
	{
		EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.SkillEvents.SkillOverToAI, Events.SkillEvents.SkillOverToAI, this.m_Role, new object[]
		{
			this.mSkillRunData.id_od
		});
		int i = 0;
		while (i < this.m_Role.mAllBufferList.Count)
		{
			RoleBuff buffer = this.m_Role.mAllBufferList[i];
			if (buffer.mGoodBadType != GoodBadType.Good)
			{
				buffer.SetDestroy();
			}
			else
			{
				i++;
			}
		}
	}
}
