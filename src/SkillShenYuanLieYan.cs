/*
 * Drops this skill's effects at a random point inside an area formed by spawn positions. Init
 * reads a JSON custom parameter holding a "Drop" list of position ids, an interval and a number.
 * On trigger, ActivateOnceEffect looks up each id's spawn position and picks a random point inside
 * the rectangle they form. It then sets that point as the target, plays the trigger fx and
 * activates the effects two seconds later.
 */
using System.Collections.Generic;
using ZendaVo.Util;
using UnityEngine;
using LitJson;

public class SkillShenYuanLieYan : SkillBase
{
	int _iActivateNum;
	int _iActivateCount;
	int _iActivateInterval;
	List<int> _positionIDList = new List<int>();
	
	protected override void Init(string justForOverride)
	{
		LitJson.JsonData jd = LitJson.JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
		_positionIDList = LitJson.JsonMapper.ToObject<List<int>>(jd["Drop"].ToJson());
		_iActivateInterval = (int)jd["interval"];
		_iActivateNum = (int)jd["number"];
	}
	
	protected override void SkillTriggered(string justForOverride) 
	{
		mCoolDownAge = 10000.0f;
		
		ActivateOnceEffect();
	}
	
	protected override void SkillOver(string justForOverride) 
	{
		_iActivateCount = 0;
	}
	
	private void ActivateOnceEffect()
	{
		int selectIndex = GameWorld.Instance.Range(0, _positionIDList.Count);
		int selectID = _positionIDList[selectIndex];
		List<Vector3> posList = new List<Vector3>();
		
		for(var i = 0; i < _positionIDList.Count; i++)
		{
			Vector3 destPos = Vector3.zero;
			var bornPositionAttribute = TollgateAI.Instance.mBornPositionList.Find(
				data => data.id == _positionIDList[i]);
			var positionString = bornPositionAttribute.po;
			var positions = positionString.Split(',');
			// The entry must be exactly three comma-separated numbers, parsed in invariant
			// culture, such as "12.5,0,30". Any other form logs an error and uses the world
			// origin.
			if (positions.Length != 3)
			{
				Debuger.LogError("怪物生成点位置解析出错！");
				destPos = Vector3.zero;
			}
			else
			{
				destPos = new Vector3(float.Parse(positions[0], System.Globalization.CultureInfo.InvariantCulture),float.Parse(positions[1], System.Globalization.CultureInfo.InvariantCulture),float.Parse(positions[2], System.Globalization.CultureInfo.InvariantCulture));
			}
			posList.Add(destPos);
		}
		// These track the x/z bounding box of all the positions.
		float targetPositionMinX = 99999f;
		float targetPositionMinZ = 99999f;
		float targetPositionMaxX = -99999f;
		float targetPositionMaxZ = -99999f;
		for(int i = 0; i < posList.Count; i++)
		{
			if(posList[i].x < targetPositionMinX)
				targetPositionMinX = posList[i].x;
			if(posList[i].z < targetPositionMinZ)
				targetPositionMinZ = posList[i].z;
			if(posList[i].x > targetPositionMaxX)
				targetPositionMaxX = posList[i].x;
			if(posList[i].z > targetPositionMaxZ)
				targetPositionMaxZ = posList[i].z;
		}
		// The height stays fixed at 10; only x and z are randomised.
		Vector3 randomPosition = new Vector3(0,10,0);
		do
		{
			// The bounds are truncated to int before sampling. The loop keeps drawing until the
			// point lies inside the rectangle whose corners are positions 0, 1, 3 and 2, so at
			// least four ids are needed.
			randomPosition.x = GameWorld.Instance.Range((int)targetPositionMinX, (int)targetPositionMaxX);
			randomPosition.z = GameWorld.Instance.Range((int)targetPositionMinZ, (int)targetPositionMaxZ);
		}while(!Utils.InRect(randomPosition, posList[0], posList[1], posList[3], posList[2]));
		
		SetSkillTarget(randomPosition);
		
		for(int i = 0; i < TriggerFxList.Count; i++)
		{
			if(TriggerFxTargetList[i] == FxTarget.Self)
		    {
		       m_Role.PlayFx(m_Role, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i], false);
		    }
		    else if(TriggerFxTargetList[i] == FxTarget.Target)
		    {
		       m_Role.PlayFx(SkillTarget, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i], false);
		    }
		    else if(TriggerFxTargetList[i] == FxTarget.TargetPoint)
		    {
		       m_Role.PlayFx(TriggerFxList[i].name, SkillTargetPoint);
		    }
		}
		
		// The effects fire two seconds after the trigger fx start, on a timer.
		vp_Timer.In(2.0f, () => {
			ActivateEffects();
		});
	}
}
