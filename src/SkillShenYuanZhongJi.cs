/*
 * Init passes the first range parameter to the role as its radius and turns off normal facing.
 * Init throws if the role is not Role_SYKM.
 */
using System.Collections.Generic;
using ZendaVo.Util;
using UnityEngine;

public class SkillShenYuanZhongJi : SkillBase
{
	protected override void Init(string justForOverride)
	{
		List<float> param_od = mSkillRunData.skillEffectRangeParam_od[0][0];
		Role_SYKM temp = (Role_SYKM)m_Role;
		temp.m_fZhongJiRadius = param_od[0];
		m_Role.m_bNoRoleFace = true;
	}
}
