/*
 * Moves the skill's target to a random spawn point and then sends the owner after a random enemy.
 * Init reads the candidate position IDs from the "Drop" array in the first custom-parameter JSON.
 * Each trigger does the following in order: it plays a fixed effect at the right hand and draws
 * one ID. It turns that ID's born position string into a Vector3 and sets it as the skill target.
 * It picks an enemy to chase, and only then runs the base trigger.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class SkillKongJianZhuanHuan : SkillBase
{
    private List<int> _positionIDList = new List<int>();

    protected override void Init(string justForOverride)
    {
        JsonData data = JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
        // data["Drop"] must be a JSON array of integers; it is turned back into JSON text and
        // parsed as List<int>.
        _positionIDList = JsonMapper.ToObject<List<int>>(data["Drop"].ToJson());
    }

    protected override void SkillTriggered(string justForOverride)
    {
        Fx fx = Fx.CreateFxAndPlay("EF_Npc56_xiaoshi_A", null, m_Role.GetMountPoint((int)BonesID.RightHand).transform.position, Vector3.one, Quaternion.identity);
        fx.Play(true);
        // An empty _positionIDList leaves no valid index for the lookup below.
        int index = GameWorld.Instance.Range(0, _positionIDList.Count);
        int positionID = _positionIDList[index];
        Vector3 pos = Vector3.zero;
        string po = TollgateAI.Instance.mBornPositionList.Find(data => { return data.id == positionID; }).po;
        // po must hold exactly three comma-separated numbers, such as "3,0,-2.5", which gives (3,
        // 0, -2.5).
        string[] strs = po.Split(',');
        if (strs.Length != 3)
        {
            Debuger.LogError("空间转换位置解析出错！");
            // A malformed position puts the target at the world origin and the skill still
            // continues.
            pos = Vector3.zero;
        }
        else
        {
            // InvariantCulture makes "2.5" read as 2.5 whatever the device locale is.
            pos = new Vector3(float.Parse(strs[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(strs[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(strs[2], System.Globalization.CultureInfo.InvariantCulture));
        }
        SetSkillTarget(pos);

        List<RoleLogic> roleList = m_Role.GetEnemyRoles(true);
        // With no enemies the method returns before the base trigger, so none of the skill's
        // effects run.
        if (roleList.Count == 0)
        {
            return;
        }
        int targetIndex = GameWorld.Instance.Range(0, roleList.Count);
        m_Role.ChaseTarget(roleList[targetIndex]);
        base.SkillTriggered(justForOverride);
    }
}
