/*
 * When triggered, the skill plays an effect on the caster that depends on the caster's talent
 * type, then spawns roles beside it. Init takes the number of roles from the first custom
 * parameter and their role id from the second, so Init must run before any trigger. Each summon
 * copies the caster's life and attack intensities and has its base health and attack scaled by
 * them. It is placed one unit to the left or right of the caster and given a BT_Auto2 AI. It is
 * then flagged as summoned, announced through RoleCreated and entered into the battle field.
 */
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;
using BehaviorTree;

public class SkillZhaoHuanZhiZhu : SkillBase
{
	private int monsterRoleId;
	private int monsterNum;
	private List<int> _monsterIDList = new List<int>();

	public SkillZhaoHuanZhiZhu()
	{
	}

	protected override void Init(string justForOverride)
	{
		// int.Parse throws on a missing or non-numeric entry; a count of zero or less makes the
		// spawn loop run no times.
		this.monsterNum = int.Parse(this.mSkillRunData.tplData.customParam_od[0]);
		this.monsterRoleId = int.Parse(this.mSkillRunData.tplData.customParam_od[1]);
	}

	protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
	{
		base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);
		string str = string.Empty;
		switch (this.m_Role.mRoleRunData.hero_type_od)
		{
		case TalentType.Fire:
			str = "EF_Npc77_zibao_A";
			break;
		case TalentType.Ice:
			str = "EF_Npc13_zibao_A";
			break;
		case TalentType.Physical:
			str = "EF_Npc12_zibao_A";
			break;
		case TalentType.Natural:
			str = "EF_Npc11_zibao_A";
			break;
		}
		this.m_Role.PlayFx(this.m_Role, str, 0, Coordinate.Local, false);
		this.CallGhostMonster();
	}

	private void CallGhostMonster()
	{
		int count = this.monsterNum;
		for (int i = 0; i < count; i++)
		{
			int key = this.monsterRoleId;
			// The summon is created at the caster's base level and in the caster's camp.
			RoleLogic vo = RoleCreator.Instance.CreateRole(key, (int)this.m_Role.mPropIO.GetBaseProp(RolePropID.rpLevel), 1, this.m_Role.mRoleCamp, false);
			vo.m_iLifeIntensity = this.m_Role.m_iLifeIntensity;
			vo.m_iAttackIntensity = this.m_Role.m_iAttackIntensity;
			float originalSpProp = vo.mPropIO.GetBaseProp(RolePropID.rpHealth);
			// Intensities are percentages: a base health of 1000 with intensity 150 gives 1000 *
			// 150 * 0.01 = 1500. The same value is written to both base and age health so the two
			// match.
			vo.mPropIO.SetBaseProp(RolePropID.rpHealth, originalSpProp * vo.m_iLifeIntensity * 0.01f);
			vo.mPropIO.SetAgeProp(RolePropID.rpHealth, originalSpProp * vo.m_iLifeIntensity * 0.01f);
			float originalAttackProp = vo.mPropIO.GetBaseProp(RolePropID.rpAttack);
			// Attack is scaled only in its base value; no age value is written for it.
			vo.mPropIO.SetBaseProp(RolePropID.rpAttack, originalAttackProp * vo.m_iAttackIntensity * 0.01f);
			float direction = 1f;
			// Even indices go to local x = -1 and odd ones to +1, so three summons stand two on
			// one side: i = 0 and 2 at -1, i = 1 at +1.
			if (i % 2 == 0)
			{
				direction = -1f;
			}
			else
			{
				direction = 1f;
			}
			Vector3 localPos = new Vector3(direction, 0f, 0f);
			// TransformPoint applies the caster's foot transform, so the left or right offset
			// follows the caster's rotation and scale.
			Vector3 worldPos = this.m_Role.footMan.transform.TransformPoint(localPos);
			vo.SetRolePosition(worldPos);
			vo.SetRoleFaceDirectly(Vector3.left);
			vo.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));
			vo.m_AI = new BT_Auto2();
			vo.DivideIntoCamp();
			vo.m_bIsSummonedRole = true;
			EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleCreated, vo);
			Grid zoneObjGrid = AIGridPathFind.Instance.grids[vo.MyZoneObject.m_iBlockedGridsXIndexMin, vo.MyZoneObject.m_iBlockedGridsZIndexMin];
			if (AIGridPathFind.Instance.IsGridInBattleArea(zoneObjGrid, vo.MyZoneObject))
			{
				vo.m_bIsInBattleArea = true;
				EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, vo);
			}
			else
			{
				// Both branches end with the summon marked as in the battle area; this one first
				// runs ForceAdjustPosition.
				vo.ForceAdjustPosition();
				vo.m_bIsInBattleArea = true;
				EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, vo);
			}
		}
	}
}
