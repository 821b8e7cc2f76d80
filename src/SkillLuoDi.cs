/*
 * Makes the role drop onto a random spot inside an area marked out by four born positions, after a
 * warning. Init reads a warning time and a list of drop-point IDs from JSON in the first custom
 * parameter. Launch turns the IDs into positions, draws random points until one falls inside the
 * area, moves the role's foot object there and shows an alert. The base launch runs only after the
 * warning time. SkillOver turns selection, blocking, the collider and the battle-area flag back on
 * and tells the AI that the skill has ended.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;
using LitJson;



/// <summary>
/// 落地技能
/// </summary>
public class SkillLuoDi : SkillBase
{
    /// <summary>
    /// 提前多少秒告诉客户端准备落地攻击
    /// </summary>
    private int _iAlertTime;
    /// <summary>
    /// 落地点位
    /// </summary>
    private List<int> _downPositionIDList = new List<int>();

    public SkillLuoDi()
    {
    }

    protected override void Init(string justForOverride)
    {
        // The JSON needs an integer "Warning", which is a number of seconds, and a "Drop" array of
        // born-position IDs, for example {"Warning":2,"Drop":[5,6,7,8]}.
        JsonData data = LitJson.JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
        _iAlertTime = (int)data["Warning"];
        // "Drop" is turned back into JSON text and parsed again so that it comes out as a typed
        // List<int>.
        _downPositionIDList = LitJson.JsonMapper.ToObject<List<int>>(data["Drop"].ToJson());
    }

    public override void Launch()
    {
        // State becomes Launched at once, but base.Launch only runs when the warning timer fires.
        State = SkillState.Launched;
        //取得落地点位坐标
        List<Vector3> _downPositionList = new List<Vector3>();
        for (int i = 0; i < _downPositionIDList.Count; ++i)
        {
            Vector3 position;
            // Each ID should match an entry in the level's born-position list, because the result
            // of Find is used directly.
            string po = TollgateAI.Instance.mBornPositionList.Find(delegate(BornPosition data)
            {
                return data.id == _downPositionIDList[i];
            }).po;
            // The position text must be "x,y,z" and is parsed with the invariant culture, so the
            // decimal separator is always a dot. For example, "1.5,0,-3" gives (1.5, 0, -3). Any
            // other number of parts logs an error and uses the origin.
            string[] p = po.Split(new char[] { ',' });
            if (p.Length != 3)
            {
                Debuger.LogError("怪物生成点位置解析出错！");
                position = Vector3.zero;
            }
            else
            {
                position = new Vector3(float.Parse(p[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture));
            }
            _downPositionList.Add(position);
        }

        // The ±99999 start values only work while coordinates stay inside that range. After the
        // loop they hold the XZ bounding box of all drop points.
        float min_x = 99999f, min_z = 99999f, max_x = -99999f, max_z = -99999f;

        for (int i = 0; i < _downPositionList.Count; ++i)
        {
            if (_downPositionList[i].x < min_x)
            {
                min_x = _downPositionList[i].x;
            }
            if (_downPositionList[i].z < min_z)
            {
                min_z = _downPositionList[i].z;
            }
            if (_downPositionList[i].x > max_x)
            {
                max_x = _downPositionList[i].x;
            }
            if (_downPositionList[i].z > max_z)
            {
                max_z = _downPositionList[i].z;
            }
        }

        Vector3 deformPos = new Vector3(0f, 10f, 0f);
        do
        {
            // The bounds are cut down to integers before they are passed to Range, so x in [-3.7,
            // 5.2] is drawn from Range(-3, 5). The loop keeps drawing until InRect accepts the
            // point. It reads entries 0 to 3, so at least four drop points are needed, and it
            // passes them in the order 0, 1, 3, 2.
            deformPos.x = GameWorld.Instance.Range((int)min_x, (int)max_x);
            deformPos.z = GameWorld.Instance.Range((int)min_z, (int)max_z);
        } while (!Utils.InRect(deformPos, _downPositionList[0], _downPositionList[1], _downPositionList[3], _downPositionList[2]));

        m_Role.footMan.transform.position = deformPos;
        // The alert uses the size of the first effect range and is centred on the chosen point.
        Scene3DUI.Instance.ShowAlertUI(GetEffectAoeRange(1), deformPos);
        // The timer handle is null, so nothing in this class can cancel the delayed launch.
        vp_Timer.In((float)_iAlertTime, delegate()
            {
                base.Launch();
                Scene3DUI.Instance.HideAlertUI();
            }, null);
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        CameraShakeManager.Instance.DoShake();
    }

    protected override void SkillOver(string justForOverride)
    {
        //恢复属性
        m_Role.SetCannotBeSelected(false);
        m_Role.SetBlockInfo(true);
        m_Role.MyZoneObject.BoxCollider.enabled = true;
        m_Role.m_bIsInBattleArea = true;
        // SkillOver does not call base.SkillOver. The event name is also sent as the first
        // payload, along with the role and an array holding the skill ID.
        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillOverToAI, Events.SkillEvents.SkillOverToAI, m_Role, new object[] { mSkillRunData.id_od });
    }
}
