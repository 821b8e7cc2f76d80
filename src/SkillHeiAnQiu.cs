/*
 * Drops bombs inside an area made of configured spawn points. Init reads the bomb setup from a
 * JSON custom param. While the skill is in the Casting state, every fighting-state DoUpdate calls
 * GenerateDrop. GenerateDrop places three ball effects with alert markers at random spots in the
 * area and schedules each to explode after a stagger plus the warning time. An explosion hides its
 * alert, plays the blast and camera shake, and hands the position to ActivateBoom. If the caster
 * is dead, the ball effects still tracked start closing.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using ZendaVo.Util;

/// <summary> 暗影学者等技能 
/// 3场景：【海安裘】
/// windup：
/// guide -> shifang 每点预警
/// shifang -> cast 炸彈出现
/// </summary>
public class SkillHeiAnQiu : SkillBase
{
    public float m_fAlertTime;
    public GameObject heianqiuFx;
    public GameObject boomFx;
    private int _iHeiAnQiuAlertTime;
    private float _fAlertTimeAge;
    private int _iMinBengTaNum;
    private int _iMaxBengTaNum;
    private List<Fx> _ballFxList = new List<Fx>();
    private List<int> _iBengTaPositionList = new List<int>();
    List<GameObject> biaoshiObject = new List<GameObject>(0);
    /// <summary>
    /// The inspector values are copied from the template skill without calling the base copy.
    /// </summary>
    public override void onCopyData(SkillBase cpSkb)
    {
        SkillHeiAnQiu skill = (SkillHeiAnQiu)cpSkb;
        m_fAlertTime = skill.m_fAlertTime;
        heianqiuFx = skill.heianqiuFx;
        boomFx = skill.boomFx;
    }

    protected override void Init(string justForOverride)
    {
        // Custom param 0 is a JSON object with MaxNumber, LastNumber, Warning (alert delay in
        // seconds) and Drop (a list of spawn-point ids).
        JsonData paramjson = JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
        _iMaxBengTaNum = (int)paramjson["MaxNumber"];
        _iMinBengTaNum = (int)paramjson["LastNumber"];
        _iHeiAnQiuAlertTime = (int)paramjson["Warning"];
        _iBengTaPositionList = JsonMapper.ToObject<List<int>>(paramjson["Drop"].ToJson());
    }

    protected override void SkillBeginCast(string justForOverride)
    {
        base.SkillBeginCast(justForOverride);
        _fAlertTimeAge = 0;
    }

    protected override void SkillOver(string justForOverride)
    {
        base.SkillOver(justForOverride);
    }

    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);
    }

    public override void DoUpdate()
    {
        // Besides the FIGHT state, this also requires damage to be switched on.
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT || !SystemSwitch.IsDamageOpen)
            return;
        if (m_Role.IsRoleDead())
        {
            // Entries are nulled in place, so the list keeps its length.
            for (int i = 0; i < _ballFxList.Count; i++)
            {
                if (_ballFxList[i] != null)
                {
                    _ballFxList[i].BeginClose();
                    _ballFxList[i] = null;
                }
            }
        }

        if (this.State == SkillState.Casting)
            GenerateDrop();

        base.DoUpdate();
    }


    private void GenerateDrop()
    {
        int generateNums = 3;
        List<Vector3> list = new List<Vector3>();
        for (int i = 0; i < _iBengTaPositionList.Count; i++)
        {
            Vector3 PointPosition = Vector3.zero;
            // Each Drop id is looked up among the stage spawn positions, whose po field is an
            // "x,y,z" string; a malformed string becomes the zero vector.
            string pos = TollgateAI.Instance.mBornPositionList.Find(data => data.id == _iBengTaPositionList[i]).po;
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

        // These bounds form the x/z bounding box of the drop points and limit the random search
        // below.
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

        biaoshiObject.Clear();
        for (int j = 0; j < generateNums; j++)//生成3个炸弹
        {
            // Bombs are placed at a fixed height of 10.
            Vector3 position = new Vector3(0, 10, 0);
            do
            {
                position.x = GameWorld.Instance.Range((int)minx, (int)maxx);
                position.z = GameWorld.Instance.Range((int)minz, (int)maxz);
            } while(!Utils.InRect(position,list[0],list[1],list[3],list[2]));
            
            Fx _fFx = null;
            // The alert size comes from range param 0 for the current charge level.
            GameObject alertUI = Scene3DUI.Instance.ShowAlertUI(this.mSkillRunData.skillEffectRangeParam_od[0][ChargeNum - 1][0], position);
            _fFx = Fx.CreateFxAndPlay(heianqiuFx.name, null, position, Vector3.one, Quaternion.identity, true);
            _ballFxList.Add(_fFx);
            // Bomb j explodes 0.3 * j seconds plus the warning time after it is placed. With a
            // warning of 2, the three bombs go off at 2, 2.3 and 2.6 s. The alert object and ball
            // effect ride along as the timer arguments.
            vp_Timer.In(0.3f * j, obj =>
            {
                vp_Timer.In(this._iHeiAnQiuAlertTime, fxO =>
                {
                    Scene3DUI.Instance.HideAlertUI((GameObject)obj);
                    Fx.CreateFxAndPlay(boomFx.name, null, position, Vector3.one, Quaternion.identity, false);
                    CameraShakeManager.Instance.DoShake();
                    AudioMgr.Instance.d2EffectPlay("bs-cz3");
                    ActivateBoom(position);
                    Fx ballFx = (Fx)fxO;               
                    ballFx.Close();
                    ballFx = null;
                    _ballFxList.RemoveAt(_ballFxList.Count - 1);
                }, _fFx);
            }, alertUI);
        }
    }

    /// <summary>
    /// 触发炸弹
    /// </summary>
    private void ActivateBoom(Vector3 position)
    {
        // Whether friends or enemies are hit is decided by the target type of extra effect 0; any
        // other target type hits nobody.
        SkillEffect effect = this.mExtraEffectList[0];
        spellRange type = (spellRange)this.mSkillRunData.skillEffectRangeType_od[0];
        List<float> param = this.mSkillRunData.skillEffectRangeParam_od[0][this.ChargeNum - 1];
        // The blast radius is range param 0 for the current charge level, measured from the bomb
        // position.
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
