/*
 * The skill changes when the same role also owns a skill whose logic class is SkillZiranzhixi. On
 * a match, Init sets dazhao, copies the sibling's range values into this skill and swaps the first
 * trigger effect entry for the dazhao fields. A hit from this skill on a living victim other than
 * the attacker activates extra effect 2 with dazhao, or 1 without it. onCopyData copies the four
 * public dazhao fields so copies keep them.
 */
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;

public class SkillZiranzhinu : SkillBase
{
	public GameObject dazhaoFxObject;

	public int dazhaoFxParam;

	private bool dazhao;

	public FxTarget dazhaoFxTarget = FxTarget.Self;

	public Coordinate dazhaoFxCoordinate = Coordinate.World;

	public SkillZiranzhinu()
	{
	}

	public override void onCopyData(SkillBase cpSkb)
	{
		base.onCopyData(cpSkb);
		SkillZiranzhinu skb = (SkillZiranzhinu)cpSkb;
		this.dazhaoFxObject = skb.dazhaoFxObject;
		this.dazhaoFxParam = skb.dazhaoFxParam;
		this.dazhaoFxTarget = skb.dazhaoFxTarget;
		this.dazhaoFxCoordinate = skb.dazhaoFxCoordinate;
	}

	protected override void Init(string justForOverride)
	{
		for (int i = 0; i < this.m_Role.mAllSkillList.Count; i++)
		{
			// Only the first matching skill is used; the loop breaks right after it.
			if (this.m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillZiranzhixi")
			{
				this.dazhao = true;
				// Every range row of this skill takes the first two values of the sibling's first
				// row.
				List<float> parameList1 = this.m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[0][0];
				// Every row here, and the sibling's first row, needs at least two entries, or the
				// indexing throws.
				for (int q = 0; q < this.mSkillRunData.skillEffectRangeParam_od[0].Count; q++)
				{
					List<float> parameList2 = this.mSkillRunData.skillEffectRangeParam_od[0][q];
					parameList2[0] = parameList1[0];
					parameList2[1] = parameList1[1];
				}
				// Only entry 0 of the four parallel trigger lists is replaced, and only when the
				// trigger effect list is not empty; the other three lists are indexed at 0
				// unchecked.
				if (this.TriggerFxList.Count > 0)
				{
					this.TriggerFxList[0] = this.dazhaoFxObject;
					this.TriggerFxParamList[0] = this.dazhaoFxParam;
					this.TriggerFxTargetList[0] = this.dazhaoFxTarget;
					this.TriggerCoordinateList[0] = this.dazhaoFxCoordinate;
				}
				break;
			}
		}
	}

	protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
	{
		if (skill != this)
		{
			return;
		}
		// Hits on oneself and on dead victims activate nothing.
		if (victim != attacker && !victim.IsRoleDead())
		{
			if (this.dazhao)
			{
				this.ActivateExtraEffects(2, victim);
			}
			else
			{
				this.ActivateExtraEffects(1, victim);
			}
		}
	}

	protected override void SkillTriggered(string justForOverride)
	{
		base.SkillTriggered(justForOverride);
	}
}
