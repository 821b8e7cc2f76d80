/*
 * Throws a projectile at the target point and leaves an area buff there. Init reads baozhaTime and
 * jibie, and a trigger loads the projectile prefab and attaches a CurveMove that carries it to the
 * mirrored target point. DoUpdate steps that movement. On arrival the callback destroys the
 * projectile, plays a burst effect at the target and creates the area buff.
 */
using System;
using ZendaVo.Util;
using UnityEngine;

public class Skillyiliaobao : SkillBase
{
	private Fx paochu;

	private CurveMove _curveMove;

	private string[] jibieS = new string[]
	{
		"A",
		"B",
		"C",
		"D"
	};

	private int jibie;

	private float baozhaTime = 3f;

	private bool chufa;

	public Skillyiliaobao()
	{
	}

	protected override void Init(string justForOverride)
	{
		this.baozhaTime = float.Parse(this.mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture);
		// The parameter is 1-based and stored 0-based: "2" becomes 1.
		this.jibie = int.Parse(this.mSkillRunData.tplData.customParam_od[1]) - 1;
	}

	protected override void SkillTriggered(string justForOverride)
	{
		Vector3 startPos = Utils.NGUIToWorldPointLB(this.SkillTargetPoint, 0.4f);
		GameObject mCurveMoveObject = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance("EF_YILIAO_ammo_A.prefab");
		this._curveMove = mCurveMoveObject.AddComponent<CurveMove>();
		startPos = GameDriver.Instance.mirrorPositionDirect(startPos);
		Vector3 targetPos = GameDriver.Instance.mirrorPositionDirect(this.SkillTargetPoint);
		this._curveMove.SetMoveParameter(1f, startPos, targetPos, -10f, new Action<Transform>(this.MoveOverCallBack), false);
		// The callback clears chufa, so the area buff is created at most once per trigger even if
		// the callback runs again.
		this.chufa = true;
	}

	private void MoveOverCallBack(Transform tr)
	{
		UnityEngine.Object.Destroy(tr.gameObject);
		this.paochu = Fx.CreateFxAndPlay("EF_yiliao_B", null, this.SkillTargetPoint, Vector3.one, Quaternion.identity, false);
		this.paochu.setLayer(LayerMask.NameToLayer("Fx"));
		if (this.chufa)
		{
			this.chufa = false;
			TerrainBufferMgr.Instance.CreateTerrainBuff(this.mSkillRunData.area_buff_id_od[0], this.mSkillRunData.quality, this.mSkillRunData.level, this.m_Role, this, this.SkillTargetPoint, Quaternion.identity, null, null);
		}
	}

	public override void DoUpdate()
	{
		base.DoUpdate();
		// The projectile's movement is stepped here through CurveMove.DoUpdate on each skill
		// update.
		if (this._curveMove != null)
		{
			this._curveMove.DoUpdate();
		}
	}
}
