/*
 * Throws a bomb at SkillTargetPoint. SkillTriggered flies a prefab, chosen by jibie, along a
 * CurveMove path that DoUpdate advances. On arrival, MoveOverCallBack destroys it, starts paochu
 * and shows an alert area. After baozhaTime it closes both, plays the blast effect and activates
 * the skill's effects. OnBeforeRoleBuffHitted scales this skill's damage by the victim's distance
 * from SkillTargetPoint.
 */
using UnityEngine;

public class SkillTouZhiZhadan : SkillBase
{

	public SkillTouZhiZhadan()

		:base()
	{

	}



    /// <summary>
    /// jibie indexes jibieS to build all three asset names. The configured second parameter must be
    /// 1 to 4 because Init subtracts 1; without it, jibie stays 0 and "A" is used.
    /// </summary>
    string[] jibieS = { "A", "B", "C", "D" };
    int jibie;

    float baozhaTime = 3;

    Fx paochu;

    protected override void Init(string justForOverride)
    {
        // Both parameters are optional: without them baozhaTime stays 3 and jibie stays 0.
        if (mSkillRunData.tplData.customParam_od.Length > 0)
        {
            baozhaTime = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture);
        }
        if (mSkillRunData.tplData.customParam_od.Length > 1)
        {
            jibie = int.Parse(mSkillRunData.tplData.customParam_od[1])-1;
        }
    }

    protected override void SkillBeginCast(string justForOverride)
    {
        base.SkillBeginCast(justForOverride);
        // Cleared at cast start so DoUpdate stops driving a projectile from an earlier cast.
        _curveMove = null;

    }

protected override void OnBeforeRoleBuffHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
{
	if (skill == this)
	{
        Vector3 pos = victim.footMan.transform.position-SkillTargetPoint;
        pos.y = 0;
        // The excess is the distance beyond the first range parameter, and Lerp clamps t = 1 -
        // excess to 0..1. Inside the range the factor is 0.5; 0.5 beyond it gives 0.75; 1 or more
        // beyond gives 1.
        float male = Mathf.Lerp(1, 0.5f, 1-Mathf.Max(pos.magnitude - mSkillRunData.skillEffectRangeParam_od[0][0][0], 0));
        damageInfo.mValue = damageInfo.mValue * male;
	}
}


    protected override void SkillTriggered(string justForOverride)
    {
        //发炮
        //飞行特效
        Vector3 startPoint = ZendaVo.Util.Utils.NGUIToWorldPointLB(SkillTargetPoint, 0.4f);
        GameObject obj = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance("EF_BOOM_ammo_"+jibieS[jibie]+".prefab");

        _curveMove = obj.AddComponent<CurveMove>();
        startPoint = GameDriver.Instance.mirrorPositionDirect(startPoint);
        Vector3 targetpoint = GameDriver.Instance.mirrorPositionDirect(SkillTargetPoint);
        _curveMove.SetMoveParameter(1, startPoint, targetpoint, -10,MoveOverCallBack);




    }

    protected override void SkillOver(string justForOverride)
    {
        if (alertUI != null)
        {
            Scene3DUI.Instance.HideAlertUI2(alertUI);
            alertUI = null;
        }
    }

    private void MoveOverCallBack(Transform tr)
    {
        //炸弹炸开


        GameObject.Destroy(tr.gameObject);

        paochu = Fx.CreateFxAndPlay("EF_BOOM_321_"+jibieS[jibie], null, SkillTargetPoint, Vector3.one, Quaternion.identity);
        paochu.setLayer(LayerMask.NameToLayer("Fx"));

        GameObject alertUI=null;

        if (m_Role.footMan.name == "enemyVR")
        {
            alertUI = Scene3DUI.Instance.ShowAlertUI(mSkillRunData.skillEffectRangeParam_od[0][0][0], SkillTargetPoint);
        }
        else
        {
            alertUI = Scene3DUI.Instance.ShowAlertUI2(mSkillRunData.skillEffectRangeParam_od[0][0][0], SkillTargetPoint);
        }

        _curveMove = null;
        // ActivateEffects runs only when this timer fires, after the alert and paochu have been
        // closed.
        vp_Timer.In(baozhaTime, () =>
        {
            if (paochu != null)
            {
                paochu.Close();
                paochu = null;
            }
            if (alertUI!=null)
            {
                Scene3DUI.Instance.HideAlertUI2(alertUI);
                alertUI = null;
            }
         Fx effectFx = Fx.CreateFxAndPlay("EF_BOOM_" + jibieS[jibie], null, SkillTargetPoint, Vector3.one, Quaternion.identity);
         effectFx.setLayer(LayerMask.NameToLayer("Fx"));
         ActivateEffects();
            }
            
        );

    }
    private CurveMove _curveMove;

    GameObject alertUI;

    public override void DoUpdate()
    {
        base.DoUpdate();

        if (_curveMove!=null)
        {
            _curveMove.DoUpdate();
        }
    }

}
