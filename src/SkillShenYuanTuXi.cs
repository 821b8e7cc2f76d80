/*
 * Keeps the role facing its skill target while the skill runs, then restores its previous facing.
 * Init turns off normal facing. SkillBeginCast records the current forward and starts tracking.
 * DoUpdate re-aims every frame while tracking and the scene AI is in state 4. SkillOver stops
 * tracking and restores the recorded forward.
 */
using ZendaVo.Util;
using UnityEngine;

public class SkillShenYuanTuXi : SkillBase
{
	protected override void Init(string justForOverride)
	{
		startOrg = false;
		m_Role.m_bNoRoleFace = true;
	}
	bool startOrg = false;
	Vector3 orgV = Vector3.forward;
	protected override void SkillBeginCast(string justForOverride)
	{
		base.SkillBeginCast(justForOverride);

		orgV = m_Role.footMan.transform.forward;
		Vector3 ray = SkillTarget.footMan.transform.position-m_Role.footMan.transform.position;
		m_Role.SetRoleFaceBack(ray.normalized);
		startOrg = true;
	}
	protected override void SkillTriggered(string justForOverride)
	{
		base.SkillTriggered(justForOverride);
	}
	protected override void SkillOver(string justForOverride)
	{
		startOrg = false;
		m_Role.SetRoleFaceBack(orgV);

	}
	public override void DoUpdate ()
	{
		if(TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4)
			return;
		
		base.DoUpdate ();
		if(startOrg)
		{
			Vector3 ray = SkillTarget.footMan.transform.position-m_Role.footMan.transform.position;
			m_Role.SetRoleFaceBack(ray.normalized);
		}
	}
}
