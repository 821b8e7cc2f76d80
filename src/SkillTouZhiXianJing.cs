/*
 * Throws a projectile to SkillTargetPoint and lays a terrain buff where it lands. SkillTriggered
 * loads a prefab, attaches a CurveMove and sets its path, and DoUpdate advances that movement each
 * frame. When the flight ends, MoveOverCallBack destroys the projectile and plays an effect at the
 * target. One timer unit later it shows an alert area and creates a terrain buff there; the buff's
 * callback hides that alert UI.
 */
using UnityEngine;

public class SkillTouZhiXianJing : SkillBase
{

	public SkillTouZhiXianJing()

		:base()
	{

	}

    private CurveMove _curveMove;

    protected override void SkillTriggered(string justForOverride)
    {
        Vector3 startPoint = ZendaVo.Util.Utils.NGUIToWorldPointLB(SkillTargetPoint, 0.4f);
        GameObject obj = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance("AMMO_item_jiazi_A.prefab");
        _curveMove=obj.AddComponent<CurveMove>();
        // Both ends of the path go through mirrorPositionDirect, while the effect, alert and buff
        // created later use the unmirrored SkillTargetPoint.
        startPoint = GameDriver.Instance.mirrorPositionDirect(startPoint);
        Vector3 targetpoint = GameDriver.Instance.mirrorPositionDirect(SkillTargetPoint);
        _curveMove.SetMoveParameter(1, startPoint, targetpoint, -10, MoveOverCallBack);
    }

    private void MoveOverCallBack(Transform tr)
    {
        Debuger.LogError("生成陷阱----------------------------------------------------" + TerrainBufferMgr.Instance.mTerrainBuffList.Count);
        Object.Destroy(tr.gameObject);
        Fx effectFx = Fx.CreateFxAndPlay("EF_Npc28_jiazi_A", null, SkillTargetPoint, Vector3.one, Quaternion.identity);
        effectFx.setLayer(LayerMask.NameToLayer("Fx"));

        vp_Timer.In(1, () =>
            {
                GameObject alertui;
                // The caster's footMan name picks the alert variant: "enemyVR" uses ShowAlertUI
                // and any other name uses ShowAlertUI2. Either way, the radius is the first range
                // parameter.
                if (m_Role.footMan.name == "enemyVR")
                {
                    alertui = Scene3DUI.Instance.ShowAlertUI(mSkillRunData.skillEffectRangeParam_od[0][0][0], SkillTargetPoint);
                }
                else
                {
                    alertui = Scene3DUI.Instance.ShowAlertUI2(mSkillRunData.skillEffectRangeParam_od[0][0][0], SkillTargetPoint);
                }
                Vector3 _startPoint = GameDriver.Instance.mirrorPositionDirect(SkillTargetPoint);
                // The alert UI is handed to the buff so that onClickTripCallBack can later hide
                // that same object.
                TerrainBuff hinderBuff = TerrainBufferMgr.Instance.CreateTerrainBuff(mSkillRunData.area_buff_id_od[0], mSkillRunData.quality, mSkillRunData.level, m_Role, this, SkillTargetPoint, Quaternion.identity, onClickTripCallBack, alertui);
                hinderBuff.mOpenTestRoleWalk = true;               

            }

        );

    }

    private void onClickTripCallBack(GameObject _alertUI)
    {
        Scene3DUI.Instance.HideAlertUI(_alertUI);
    }


    public override void DoUpdate()
    {
        base.DoUpdate();

        if (_curveMove != null)
        {
            _curveMove.DoUpdate();
        }
    }



    
}
