/*
 * Launches with its skill target fixed at world point (54, 10, 50).
 */
using ZendaVo.Util;
using UnityEngine;

public class SkillShenYuanZhiXi : SkillBase
{
	public override void Launch ()
	{
		SetSkillTarget(new Vector3(54, 10, 50));
		
		base.Launch ();		
	}	
}
