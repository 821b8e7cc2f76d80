/*
 * Runs a charge skill. On cast it picks the farthest enemy, faces it, and shows an alert animation
 * with a direction arrow. After the alert time DoUpdate starts the run animation and effect and
 * moves the role along the fixed direction each frame until the next step would leave the battle
 * area. There the skill ends, extra effect 1 fires, four delayed area strikes are scheduled at
 * random points, the camera shakes and a sound plays. Along the way each role in range receives
 * the effects only once per cast.
 */
using System.Collections.Generic;
using LitJson;
using ZendaVo.Util;
using UnityEngine;

public class SkillChongZhuang : SkillBase
{
    public float m_fAlertTime;                      // 预警时间
    public float m_fMoveSpeed;                      // 冲撞速度
    public GameObject runFx;
    public GameObject bengTaFx;

    /// <summary>
    /// The alert length DoUpdate actually waits for, compared against accumulated deltaTime; it is
    /// read from the JSON key Warning.
    /// </summary>
    private int                     _iAlertTime;                // 预警时间
    /// <summary>
    /// Base delay, from BengTaWarning, before the strike effect and damage timers in
    /// GenerateBengTa.
    /// </summary>
    private int                     _iBengTaAlertTime;
    private float                   _fAlertTimeAge;             // 预警经过的时间
    private bool                    _bBegin;                    // 是否开始冲撞
    /// <summary>
    /// Marks the one-time switch from the alert stage to running.
    /// </summary>
    private bool                    _bBeginRun;
    private bool                    _bOver;                     // 是否结束冲撞
    private Fx                      _chongZhuangFx;
    private Vector3                 _moveDirection = Vector3.zero;      // 冲撞方向
    /// <summary>
    /// Cleared at each cast, so every role is hit at most once per charge.
    /// </summary>
    private List<RoleLogic>         _hittedRoleList = new List<RoleLogic>();            // 已经被击中的英雄列表
    private List<Fx>                _bengTaFxList = new List<Fx>();
    private int                     _iMinBengTaNum;
    private int                     _iMaxBengTaNum;
    private List<int>               _iBengTaPositionList =new List<int>();

    private GameObject              _alertUI;

    private List<GameObject>        biaoshiObject = new List<GameObject>(0);

    
    public override void onCopyData(SkillBase cpSkb)
    {
        SkillChongZhuang curSKB = (SkillChongZhuang)cpSkb;
        m_fAlertTime = curSKB.m_fAlertTime;
        m_fMoveSpeed = curSKB.m_fMoveSpeed;
        runFx = curSKB.runFx;
        bengTaFx = curSKB.bengTaFx;
    }

    protected override void Init(string justForOverride)
    {
        var jsonData = JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
        _iMaxBengTaNum = (int) jsonData["MaxNumber"];
        _iMinBengTaNum = (int) jsonData["LastNumber"];
        _iAlertTime = (int) jsonData["Warning"];
        _iBengTaAlertTime = (int) jsonData["BengTaWarning"];
        // Drop holds born-position ids that GenerateBengTa resolves to the corners of the strike
        // area.
        _iBengTaPositionList = JsonMapper.ToObject<List<int>>(jsonData["Drop"].ToJson());
    }
    protected override void SkillBeginCast(string justForOverride)
    {
        base.SkillBeginCast(justForOverride);

        _moveDirection = Vector3.zero;
        _fAlertTimeAge = 0;
        _bBegin = true;
        _bBeginRun = false;
        // _bOver stays true until a target is found, so a cast with no enemy leaves DoUpdate doing
        // nothing.
        _bOver = true;
        _hittedRoleList.Clear();

        // 在敌人中选择距离最远的一个作为目标
        List<RoleLogic> attackPerple = m_Role.GetEnemyRoles(true, true);
        float _maxDistance = 0;              // 最远距离
        // Only a strictly greater distance replaces the pick, so ties keep the earlier enemy and
        // an enemy at distance 0 is never chosen. Example: distances 3, 7, 7 give index 1.
        int _maxDistanceIndex = -1;          // 下标
        if (attackPerple.Count < 0)
            return;
        for (int i = 0; i < attackPerple.Count; ++i)
        {
            float distance = Vector3.Distance(attackPerple[i].mRootGameObject.transform.position, m_Role.mRootGameObject.transform.position);
            if (distance > _maxDistance)
            {
                _maxDistance = distance;
                _maxDistanceIndex = i;
            }
        }
        if (_maxDistanceIndex != -1)
        {
            SetSkillTarget(attackPerple[_maxDistanceIndex]);
        }
        else
        {
            return;
        }


        _bOver = false;
        // The direction is fixed at cast time from foot to foot and is not updated if the target
        // moves.
        _moveDirection = (SkillTarget.footMan.transform.position - m_Role.footMan.transform.position).normalized;

        Quaternion desireRotation = Quaternion.LookRotation(_moveDirection);
        m_Role.footMan.transform.rotation = desireRotation;

        m_Role.PlayRoleAnimation("alert", true);

        // 显示方向箭头
        _alertUI = Scene3DUI.Instance.ShowOrientArrowRectUI(m_Role, true, 20f, 4f, 2);
    }
    /// <summary>
    /// Closes the run effect and hides the arrow if it is still shown.
    /// </summary>
    protected override void SkillOver(string justForOverride)
    {
        if (_chongZhuangFx != null)
            _chongZhuangFx.BeginClose();

        if (_alertUI != null)
        {
            Scene3DUI.Instance.HideAlertUI2(_alertUI);
            _alertUI = null;
        }
    }

    protected override void SkillBreaked(string justForOverride)
    {
        // Resetting the flags makes DoUpdate return early from now on.
        base.SkillBreaked(justForOverride);
        _bBegin = false;
        _bOver = true;
        _bBeginRun = false;
        if (_chongZhuangFx != null)
            _chongZhuangFx.BeginClose();

        if (_alertUI != null)
        {
            Scene3DUI.Instance.HideAlertUI2(_alertUI);
            _alertUI = null;
        }
    }

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;
        if (!_bBegin || _bOver)
            return;

        // The facing is reapplied every frame, which keeps it locked to the charge direction.
        Quaternion desireRotation = Quaternion.LookRotation(_moveDirection);
        m_Role.footMan.transform.rotation = desireRotation;

        _fAlertTimeAge += GameDriver.Instance.deltaTime;

        // Alert stage: the role only faces the target until the elapsed time reaches _iAlertTime.
        if (_fAlertTimeAge < _iAlertTime)
        {
            return;
        }

        // Runs once per cast: hides the arrow, starts the cast animation and attaches the run
        // effect, which needs runFx to be assigned.
        if (!_bBeginRun)
        {
            if (_alertUI != null)
            {
                Scene3DUI.Instance.HideAlertUI2(_alertUI);
                _alertUI = null;
            }

            m_Role.PlayRoleAnimation(CastSkillAnimName, true);
            _chongZhuangFx = m_Role.PlayFx(m_Role, runFx.name, 0, Coordinate.Local, false);
            _bBeginRun = true;
        }
        // Looks one step ahead before moving. Example: speed 10 and deltaTime 0.02 give a 0.2-unit
        // step, and that point's grid cell is the one tested.
        Vector3 desiredPos = m_Role.footMan.transform.position + _moveDirection * m_fMoveSpeed * GameDriver.Instance.deltaTime;
        Vector2 girdIndex = AIGridPathFind.Instance.TransWorldPositionToGridIndex(desiredPos);
        int gridX = (int)girdIndex.x;
        int gridZ = (int)girdIndex.y;
        // When the next step would leave the battle area the charge stops there: the role keeps
        // its last in-area position, the state is set to Over, and the impact sequence runs.
        if (!AIGridPathFind.Instance.IsGridInBattleArea(AIGridPathFind.Instance.grids[gridX, gridZ], m_Role.MyZoneObject))
        {
            _bBegin = false;
            _bOver = true;
            _bBeginRun = false;
            State = SkillState.Over;
            _chongZhuangFx.BeginClose();
            m_Role.SetFollowedTarget(m_Role.Target);
            ActivateExtraEffects(1, m_Role);
            GenerateBengTa();
            CameraShakeManager.Instance.DoShake();
            AudioMgr.Instance.d2EffectPlay("bs-cz3", false);
        }
        else
        {
            m_Role.footMan.transform.position += _moveDirection*m_fMoveSpeed*GameDriver.Instance.deltaTime;
            // Marks the cell the role has just moved into as blocked by this zone object.
            AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(m_Role.MyZoneObject, gridX, gridZ, true);
        }

        // Effect i uses range index i + 1. Because the hit list is shared across effects, a role
        // caught by an earlier effect is skipped by later ones in the same cast.
        for (int i = 0; i < mEffectList.Count; ++i)
        {
            List<RoleLogic> hittedRolesInRange = CalculateRolesInEffectRange(i + 1);
            for (int j = 0; j < hittedRolesInRange.Count; ++j)
            {
                if (_hittedRoleList.Contains(hittedRolesInRange[j]))
                    continue;
                mEffectList[i].Activate(hittedRolesInRange[j]);
                _hittedRoleList.Add(hittedRolesInRange[j]);
            }
        }
    }

    /// <summary>
    /// Converts each Drop id into a Vector3 parsed from "x,y,z" with the invariant culture; a
    /// malformed entry is logged and becomes the zero vector. The bounding box of those points
    /// limits where random strike points are drawn. The box needs at least four positions, since
    /// indices 0 to 3 form the test quad.
    /// </summary>
    private void GenerateBengTa()
    {
        int strikeCount = 4;
        List<Vector3> BengTaPosition = new List<Vector3>();
        for (int i = 0; i < _iBengTaPositionList.Count; i++)
        {
            Vector3 placePosition = Vector3.zero;
            string po = TollgateAI.Instance.mBornPositionList.Find((BornPosition data) => data.id == _iBengTaPositionList[i]).po;
            string[] poList = po.Split(',');
            if (poList.Length != 3)
            {
                Debuger.LogError("怪物生成点位置解析出错！");
                placePosition = Vector3.zero;
            }
            else
            {
                placePosition = new Vector3(float.Parse(poList[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(poList[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(poList[2], System.Globalization.CultureInfo.InvariantCulture));
            }
            BengTaPosition.Add(placePosition);
        }
        // Sentinel values that the first position always replaces.
        float originX=99999f, originZ=99999f, maxX=-99999f, maxZ=-99999f;
        for (int i = 0; i < BengTaPosition.Count; i++)
        {
            if (BengTaPosition[i].x < originX)
                originX = BengTaPosition[i].x;
            if (BengTaPosition[i].z < originZ)
                originZ = BengTaPosition[i].z;
            if (BengTaPosition[i].x > maxX)
                maxX = BengTaPosition[i].x;
            if (BengTaPosition[i].z > maxZ)
                maxZ = BengTaPosition[i].z;
        }
        biaoshiObject.Clear();
        for (int i = 0; i < strikeCount; i++)
        {
            //每波生成4个范围攻击圆圈
            Vector3 bengtaPosition = new Vector3(0,10f,0);
            //判断是否在寻路范围内
            do
            {
                // The bounds are truncated to int before the random draw.
                bengtaPosition.x = GameWorld.Instance.Range((int)originX, (int)maxX);
                bengtaPosition.z = GameWorld.Instance.Range((int)originZ, (int)maxZ);
            } while (!Utils.InRect(bengtaPosition, BengTaPosition[0], BengTaPosition[1], BengTaPosition[3], BengTaPosition[2]));
            //生成标识
            GameObject xuanzhong = Scene3DUI.Instance.ShowAlertUI(mSkillRunData.skillEffectRangeParam_od[2][ChargeNum - 1][0], bengtaPosition);       
            // bengtaPosition is declared inside the loop, so each timer captures its own point.
            // Example: BengTaWarning 2 gives strike 0 its effect at 2.0 s and damage at 2.5 s, and
            // strike 3 its effect at 2.9 s and damage at 3.4 s.
            vp_Timer.In(_iBengTaAlertTime + 0.3f * i, () =>                                         //攻击特效
            {        
                Fx bengta = Fx.CreateFxAndPlay(bengTaFx.name, null, bengtaPosition, Vector3.one, Quaternion.identity, false);
            });
            // The marker is passed in as the timer argument, so each callback hides its own
            // marker.
            vp_Timer.In(_iBengTaAlertTime + 0.5f + 0.3f * i, (obj) =>                    //计算伤害
            {
                ActivateBengTa(bengtaPosition);
                Scene3DUI.Instance.HideAlertUI((GameObject)obj);                
            }, xuanzhong);
        }
    }
    /// <summary>
    /// Finds entities within radius paramRange[0] of the point and keeps allies or enemies of the
    /// caster according to extra effect 2's target setting; any other setting selects no one. Each
    /// selected role then receives extra effects 2 and 3.
    /// </summary>
    private void ActivateBengTa(Vector3 position)
    {
        SkillEffect effect = mExtraEffectList[2];      // 伤害
        spellRange typeRange = (spellRange)mSkillRunData.skillEffectRangeType_od[2];
        List<float> paramRange = mSkillRunData.skillEffectRangeParam_od[2][ChargeNum - 1];
        List<int> hittedRoleEntityIDs = Utils.GetEntitiesInRange(position, paramRange[0]);
        List<RoleLogic> hittedRoles = new List<RoleLogic>();
        if (effect.mSkillEffectRunData.mEffectTarget == EffectTarget.Partner)
        {
            foreach (int id in hittedRoleEntityIDs)
            {
                EntityBase en = GameWorld.Instance.Entities[id];
                if (en is RoleLogic)
                {
                    RoleLogic rl = (RoleLogic)en;
                    if (m_Role.IsFriend(rl))
                    {
                        hittedRoles.Add(rl);
                    }
                }
            }
        }
        else if (effect.mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy)
        {
            foreach (int id in hittedRoleEntityIDs)
            {
                EntityBase en = GameWorld.Instance.Entities[id];
                if (en is RoleLogic)
                {
                    RoleLogic rl = (RoleLogic)en;
                    if (!m_Role.IsFriend(rl))
                    {
                        hittedRoles.Add(rl);
                    }
                }
            }
        }
        for (int i = 0; i < hittedRoles.Count; ++i)
        {
            ActivateExtraEffects(2, hittedRoles[i]);
            ActivateExtraEffects(3, hittedRoles[i]);
        }
    }
}
