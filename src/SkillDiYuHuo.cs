/*
 * Picks a random point inside a four-cornered area made of configured spawn positions, shows a
 * warning there, and after a delay explodes there. Init reads the warning delay and the list of
 * position ids from JSON. SkillTriggered turns the ids into positions and draws points until one
 * falls inside the area. It then schedules two timers: the explosion effect at the delay, and 0.6
 * later the warning removal, camera shake, flame effect and extra effect group 1.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using ZendaVo.Util;


/// <summary>
/// 怪物释放
/// 在配置的区域内随机选点预警，预警结束后爆炸并造成伤害
/// </summary>
public class SkillDiYuHuo : SkillBase
{
    //预警时间
    int _iAlertTime = 0;
    GameObject uiAlert = null;
    List<int> _positionIDList = new List<int>();
    protected override void Init(string justForOverride)
    { 
        // The custom parameter is a JSON object with "Warning" (the delay) and "Drop" (a list of
        // born-position ids).
        JsonData originData = JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
        _iAlertTime = (int)originData["Warning"];
        _positionIDList = JsonMapper.ToObject<List<int>>( originData["Drop"].ToJson());

        mCoolDownAge = 0f;
    }
    protected override void SkillOver(string justForOverride)
    {
        base.SkillOver(justForOverride);
    }
    bool startShitou = false;

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
        base.SkillTriggered(attacker, victim, damageInfo, triggerPoint);

        List<Vector3> posList = new List<Vector3>();
        for (int i = 0; i < _positionIDList.Count; i++)
        {
            Vector3 pos = Vector3.zero;
            // Each id is looked up in TollgateAI's born positions. The po string is expected as
            // "x,y,z" and parsed with the invariant culture, so '.' is the decimal separator on
            // any locale.
            string _bornPosStr = TollgateAI.Instance.mBornPositionList.Find(data => data.id == _positionIDList[i]).po;
            string[] _bornPosStrList = _bornPosStr.Split(',');
            // A string that does not split into three parts logs an error and adds the origin,
            // which keeps posList the same length as the id list.
            if (_bornPosStrList.Length != 3)
            {
                Debuger.LogError("怪物生成点位置解析出错！");
                pos = Vector3.zero;
            }
            else
            {
                pos = new Vector3(float.Parse(_bornPosStrList[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(_bornPosStrList[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(_bornPosStrList[2], System.Globalization.CultureInfo.InvariantCulture));
            }
            posList.Add(pos);
        }

        // After this loop maxX and maxZ hold the smallest x and z, and minX and minZ the largest:
        // together they form the bounding box of the positions.
        float maxX = 99999, maxZ = 99999, minX = -99999, minZ = -99999;
        for (int i = 0; i < posList.Count; i++)
        {
            if (posList[i].x < maxX) 
            { maxX = posList[i].x; }
            if (posList[i].z < maxZ)
            { maxZ = posList[i].z; }

            if (posList[i].x > minX)
            { minX = posList[i].x; }
            if (posList[i].z > minZ)
            { minZ = posList[i].z; }
        }

        Vector3 targetPostion = new Vector3();
        targetPostion.y = 10f;
        do
        {
            // Draws integer coordinates inside the bounding box and repeats until the point lies
            // in the shape of positions 0, 1, 3 and 2, so at least four positions are needed.
            targetPostion.x = GameWorld.Instance.Range((int)maxX, (int)minX);
            targetPostion.z = GameWorld.Instance.Range((int)maxZ, (int)minZ);

        } while (Utils.InRect(targetPostion, posList[0], posList[1], posList[3], posList[2]) == false);


        SetSkillTarget(targetPostion);
        uiAlert = Scene3DUI.Instance.ShowAlertUI(GetEffectAoeRange(1), targetPostion);
        startShitou = true;
        // The closures capture this call's targetPostion, so each trigger explodes at its own
        // point.
        vp_Timer.In(_iAlertTime, () =>
        {
            //地狱火爆炸
            Fx.CreateFxAndPlay("EF_Npc55_diyuhuo_A", null, targetPostion, Vector3.one, Quaternion.identity);
        });
        // Runs 0.6 later than the explosion effect timer.
        vp_Timer.In(_iAlertTime+0.6f, () =>
        {
            if (uiAlert != null)
            {
                Scene3DUI.Instance.HideAlertUI2(uiAlert);
                uiAlert = null;
            }
            //震屏
            CameraShakeManager.Instance.DoShake();
            //爆炸火焰
            Fx.CreateFxAndPlay("hit_EF_lvhuo_A", null, targetPostion, Vector3.one, Quaternion.identity);
            //伤害
            ActivateExtraEffects(1);
        });
    }
}
