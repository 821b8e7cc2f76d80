/*
 * Strikes lightning on its own timer from Unity's Update rather than from the skill state flow.
 * Init reads the strike setup from a JSON custom param and loads the stage spawn positions from
 * config 3 if none are loaded yet. During the FIGHT state with damage on, Update adds frame time
 * until the cooldown is reached. It then calls BeginCast, which rerolls the cooldown and runs
 * GenerateDrop. GenerateDrop picks a random number of points inside the drop rectangle. Each point
 * gets its effect applied at once and its lightning visual and sound after a delay.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using ZendaVo.Util;

/// <summary> 暗影学者等技能 
/// 2场景：【闪电炸弹】
/// windup：  
/// guide  20秒cd  
/// shifang -> cast 闪电炸弹劈下
/// </summary>
public class SkillLeiDian : SkillBase
{
    private bool beginCast;
    public GameObject shandianFx;
    private int _iMinBengTaNum;
    private int _iMaxBengTaNum;
    private float m_coldTime = 20f;
    /// <summary>
    /// Both timers start at 20, so the first strike fires on the first eligible frame.
    /// </summary>
    private float _fTimeAge=20f;//20秒cd 
    private float _fTimeShifangAge = 1f;//炸弹生成延时
    private List<int> _iShanDianPositionList = new List<int>();
    public string audioClipName = "bs-luole";
   
    


    public override void onCopyData(SkillBase cpSkb)
    {
        SkillLeiDian skill = (SkillLeiDian)cpSkb;          
        shandianFx = skill.shandianFx;    
    }

    protected override void Init(string justForOverride)
    {
        JsonData paramjson = JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
        _iMaxBengTaNum = (int)paramjson["MaxNumber"];
        _iMinBengTaNum = (int)paramjson["LastNumber"];
        _iShanDianPositionList = JsonMapper.ToObject<List<int>>(paramjson["Drop"].ToJson());
        //加载出生点数
        if (TollgateAI.Instance.mBornPositionList.Count == 0)
        {
            string str = bsConfigDB.Ins.getConfig(3).config;
            JsonData jsondata = JsonMapper.ToObject(str);
            TollgateAI.Instance.mBornPositionList = JsonMapper.ToObject<List<BornPosition>>(jsondata["points"].ToJson());
        }
    }

    private void BeginCast()
    {
        beginCast = true;        
        System.Random rd = new System.Random();
        // Next(1, 3) excludes 3, so the next cooldown is 1 or 2 seconds.
        m_coldTime = rd.Next(1, 3);
        GenerateDrop();
    }

    /// <summary>
    /// Update is a Unity per-frame message, separate from DoUpdate.
    /// </summary>
    private void Update()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT || !SystemSwitch.IsDamageOpen)
            return;

        _fTimeAge += GameDriver.Instance.deltaTime;
        if (_fTimeAge < m_coldTime)
            return;

        BeginCast();
        _fTimeAge = 0;
    }

    private void GenerateDrop()
    {
        int generateNums = 4;
        List<Vector3> list = new List<Vector3>();
        for (int i = 0; i < _iShanDianPositionList.Count; i++)
        {
            Vector3 PointPosition = Vector3.zero;
            string pos = TollgateAI.Instance.mBornPositionList.Find(data => data.id == _iShanDianPositionList[i]).po;
            string[] positions = pos.Split(',');
            if (positions.Length != 3)
            {
                Debuger.LogError("怪物生成点位置解析出错！");
                PointPosition = Vector3.zero;
            }
            else
            {
                PointPosition = new Vector3(float.Parse(positions[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(positions[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(positions[2], System.Globalization.CultureInfo.InvariantCulture));
            }
            list.Add(PointPosition);
        }

        float minx = 99999;
        float minz = 99999;
        float maxx = -99999;
        float maxz = -99999;

        for (int j = 0; j < list.Count; j++)
        {
            if (list[j].x < minx)
                minx = list[j].x;
            if (list[j].z < minz)
                minz = list[j].z;
            if (list[j].x > maxx)
                maxx = list[j].x;
            if (list[j].z > maxz)
                maxz = list[j].z;
        }
        System.Random rd = new System.Random();
        // With four drop points, this gives 1 to 3 strikes.
        generateNums = rd.Next(1, list.Count);//生成1到list.Count-1个炸弹
        // The step between visuals is 0, 1 or 2 seconds; strike j shows at step * j, so a step of
        // 0 shows them all at once.
        _fTimeShifangAge = rd.Next(0, 3);
        for (int j = 0; j < generateNums; j++)
        {
            Vector3 position = new Vector3(0, 10, 0);
            do
            {
                position.x = GameWorld.Instance.Range((int)minx, (int)maxx);
                position.z = GameWorld.Instance.Range((int)minz, (int)maxz);
            } while (!Utils.InRect(position, list[0], list[1], list[3], list[2]));

            vp_Timer.In(_fTimeShifangAge * j, delegate() {
                Fx _fFx = Fx.CreateFxAndPlay(shandianFx.name, null, position, Vector3.one, Quaternion.identity, false);
                AudioMgr.Instance.d2EffectPlay(audioClipName);
            });
       
              // The effect is applied inside the loop rather than in the timer, so damage lands
              // before the delayed visual for every strike after the first.
              ActivateBengTa(position);
        }
    }

    /// <summary>
    /// 触发本塔
    /// </summary>
    private void ActivateBengTa(Vector3 position)
    {
        // As in the bomb skill, extra effect 0's target type picks friends or enemies within range
        // param 0; any other type affects nobody.
        SkillEffect effect = this.mExtraEffectList[0];
        spellRange type = (spellRange)this.mSkillRunData.skillEffectRangeType_od[0];
        List<float> param = this.mSkillRunData.skillEffectRangeParam_od[0][this.ChargeNum - 1];
        List<int> EffectRoleInstanceIDs = Utils.GetEntitiesInRange(position, param[0]);
        List<RoleLogic> EffectRolesAll = new List<RoleLogic>();
        if (effect.mSkillEffectRunData.mEffectTarget == EffectTarget.Partner)
        {
            for (int i = 0; i < EffectRoleInstanceIDs.Count; i++)
            {
                EntityBase entity = GameWorld.Instance.Entities[EffectRoleInstanceIDs[i]];
                if (entity is RoleLogic)
                {
                    RoleLogic role = (RoleLogic)entity;
                    if (m_Role.IsFriend(role))
                    {
                        EffectRolesAll.Add(role);
                    }
                }
            }
        }
        else if (effect.mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy)
        {
            for (int i = 0; i < EffectRoleInstanceIDs.Count; i++)
            {
                EntityBase entity = GameWorld.Instance.Entities[EffectRoleInstanceIDs[i]];
                if (entity is RoleLogic)
                {
                    RoleLogic role = (RoleLogic)entity;
                    if (!m_Role.IsFriend(role))
                    {
                        EffectRolesAll.Add(role);
                    }
                }
            }
        }
        for (int i = 0; i < EffectRolesAll.Count; i++)
        {
            ActivateExtraEffects(1, EffectRolesAll[i]);
        }

    }
}
