/*
 * Aims a strike at a randomly chosen spawn position and shows a rectangular warning first. Init
 * reads a "Warning" time and a "Drop" id list from JSON and turns off normal facing.
 * SkillBeginCast picks an id, parses its position, makes it the skill target and creates the
 * warning along that direction. On trigger, the role plays skill04 looped, shakes the camera and
 * hides the warning. IsSkillOver repeats the cleanup and restores the original facing.
 */
using System.Collections.Generic;
using ZendaVo.Util;
using UnityEngine;
using LitJson;

public class SkillShenYuanZhiHou : SkillBase
{
	int _iAlertTime;
	GameObject uiAlert;
	List<int> _positionIDList = new List<int>();
	bool startPao = false;
	Vector3 orgV = Vector3.forward;
	Vector3 targetPostion = Vector3.zero;
	protected override void Init(string justForOverride)
	{
		LitJson.JsonData jd = LitJson.JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
		_iAlertTime = (int)jd["Warning"];
		_positionIDList = LitJson.JsonMapper.ToObject<List<int>>(jd["Drop"].ToJson());
		m_Role.m_bNoRoleFace = true;
		startPao = false;
	}

	public override void Launch ()
	{
		// The state is set to Launched before base.Launch runs.
		State = SkillState.Launched;
		
		base.Launch ();
	}
	
	protected override void SkillBeginCast(string justForOverride)
	{
		base.SkillBeginCast(justForOverride);
		startPao = true;
		orgV = m_Role.footMan.transform.forward;

		targetPostion = Vector3.zero;
		int selectIndex = GameWorld.Instance.Range(0, _positionIDList.Count);
		int positionID = _positionIDList[selectIndex];
		
		var bornPositionAttribute = TollgateAI.Instance.mBornPositionList.Find(
			data => data.id == positionID);
		var positionString = bornPositionAttribute.po;
		var positions = positionString.Split(',');
		
		// The entry must be three comma-separated numbers in invariant culture; otherwise the
		// target is the world origin.
		if (positions.Length != 3)
		{
			Debuger.LogError("深渊之吼位置解析出错！");
			targetPostion = Vector3.zero;
		}
		else
		{
			targetPostion = new Vector3(float.Parse(positions[0], System.Globalization.CultureInfo.InvariantCulture),float.Parse(positions[1], System.Globalization.CultureInfo.InvariantCulture),float.Parse(positions[2], System.Globalization.CultureInfo.InvariantCulture));
		}
		
		SetSkillTarget(targetPostion);
		
		Quaternion look = Quaternion.LookRotation(targetPostion - m_Role.mRootGameObject.transform.position);
		
		m_Role.footMan.transform.rotation = look;
		
		List<float> param_od = mSkillRunData.skillEffectRangeParam_od[0][0];
		
		// The warning rectangle's two sizes come from range set [0][0].
		uiAlert = Scene3DUI.Instance.ShowOrientRectUI(m_Role,true,param_od[0],param_od[1],2);
		m_Role.footMan.transform.forward = orgV;
		Vector3 ray = targetPostion-m_Role.mRootGameObject.transform.position;
		ray.y = 0;
		m_Role.SetRoleFaceBack(ray.normalized);
	}
	protected override bool IsSkillOver()
	{
		if (uiAlert != null)
		{
			Scene3DUI.Instance.HideAlertUI2(uiAlert);
			uiAlert = null;
		}
		m_Role.SetRoleFaceBack(orgV);
		startPao = false;
		// This returns true on every call, after hiding any warning and restoring facing.
		return true;
	}
	protected override void SkillTriggered(string justForOverride)
	{
		base.SkillTriggered(justForOverride);
		
		m_Role.PlayRoleAnimation("skill04", true);
		
		CameraShakeManager.Instance.DoShake();
		
		if (uiAlert != null)
		{
			Scene3DUI.Instance.HideAlertUI2(uiAlert);
			uiAlert = null;
		}
	}
}
