using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;
//Logic side
public class SkillBase : MonoBehaviour
{
    [HideInInspector]
    public bsSkillRunData mSkillRunData;

    [HideInInspector]
    public float SkillCastRange;

    [HideInInspector]
    private int _iChargeNum = 0;
    public int ChargeNum
    {
        get
        {
            if (Type != SkillType.Active || mSkillRunData.tplData.chargeNum_od <= 1)
                return 1;

            return _iChargeNum;
        }
        set
        {
            if (Type != SkillType.Active || mSkillRunData.tplData.chargeNum_od <= 1)
                return;

            if (_iChargeNum != value)
                EventDispatcher.TriggerEvent(Events.SkillEvents.SkillChargeNumChanged, this, value);

            _iChargeNum = value;
        }
    }

    float _skillCDTime = 0f;
    public float SkillCDTime
    {
        get { return _skillCDTime; }
        set { _skillCDTime = value; }
    }

    float _fChargeDuration = 2.0f;
    public float ChargeDuration
    {
        get { return _fChargeDuration; }
        set { _fChargeDuration = value; }
    }

    float _fChargeTimeAge = 0.0f;
    public float ChargeTimeAge
    {
        get { return _fChargeTimeAge; }
        set { _fChargeTimeAge = value; }
    }

    float _fGuideDuration = 4.0f;
    public float GuideDuration
    {
        get { return _fGuideDuration; }
        set { _fGuideDuration = value; }
    }

    public float _fGuideTriggerTimeAge = 0.0f;
    private float _fGuideTimeAge = 0.0f;
    public float GuideTimeAge
    {
        get { return _fGuideTimeAge; }
        set { _fGuideTimeAge = value; }
    }

    SkillState _skillState = SkillState.Null;
    public SkillState State
    {
        get { return _skillState; }
        set { _skillState = value; }
    }

    SkillType _type = SkillType.Active;
    public SkillType Type
    {
        get { return _type; }
        set { _type = value; }
    }

    RoleLogic _skillTarget = null;
    public RoleLogic SkillTarget
    {
        get
        {
            if (_skillTarget == null)
                return m_Role.Target;
            else
                return _skillTarget;
            
        }
        private set
        {
            if (_skillTarget != value)
                _skillTarget = value;
        }
    }

    GameObject _skillTargetObj = null;
    public GameObject SkillTargetObj
    {
        get { return _skillTargetObj; }
        private set
        {
            if (_skillTargetObj != value)
                _skillTargetObj = value;
        }
    }

    public float m_mageAttack = 0f;

    [HideInInspector]
    public RoleLogic m_Role = null;

    Vector3 _skillTargetPoint = Vector3.zero;
    public Vector3 SkillTargetPoint
    {
        get { return _skillTargetPoint; }
        set { _skillTargetPoint = value; }
    }

    float _fCoolDownAge = 0.0f;
    public float mCoolDownAge
    {
        get { return _fCoolDownAge; }
        set { _fCoolDownAge = value; }    
    }

    [HideInInspector]
    public bool m_bCastingAnimExist = false;

    [HideInInspector]
    public bool mStopCoolDown = false;

    private AudioController _musicSkillGuide = null;

    [HideInInspector]
    public List<List<SkillAIParam>> mAIParamList = new List<List<SkillAIParam>>(0);

    #region 粒子、动画、音乐配置
    [HideInInspector]
    [SerializeField]
    private List<GameObject> _chargeFxList = new List<GameObject>(0);
    [HideInInspector]
    [SerializeField]
    private List<int> _chargeFxParamList = new List<int>(0);
    [HideInInspector]
    [SerializeField]
    private List<FxTarget> _chargeFxTargetList = new List<FxTarget>(0);
    [HideInInspector]
    [SerializeField]
    private List<Coordinate> _chargeCoordinateList = new List<Coordinate>(0);

    [HideInInspector]
    [SerializeField]
    private List<int> _castCloseModeList = new List<int>(0);
    [HideInInspector]
    [SerializeField]
    private List<GameObject> _guideFxList = new List<GameObject>(0);
    [HideInInspector]
    [SerializeField]
    private List<int> _guideFxParamList = new List<int>(0);
    [HideInInspector]
    [SerializeField]
    private List<FxTarget> _guideFxTargetList = new List<FxTarget>(0);
    [HideInInspector]
    [SerializeField]
    private List<Coordinate> _guideCoordinateList = new List<Coordinate>(0);

    [HideInInspector]
    [SerializeField]
    private List<GameObject> _castFxList = new List<GameObject>(0);
    [HideInInspector]
    [SerializeField]
    private List<int> _castFxParamList = new List<int>(0);
    [HideInInspector]
    [SerializeField]
    private List<FxTarget> _castFxTargetList = new List<FxTarget>(0);
    [HideInInspector]
    [SerializeField]
    private List<Coordinate> _castCoordinateList = new List<Coordinate>(0);

    [HideInInspector]
    [SerializeField]
    private List<GameObject> _triggerFxList = new List<GameObject>(0);
    [HideInInspector]
    [SerializeField]
    private List<int> _triggerFxParamList = new List<int>(0);
    [HideInInspector]
    [SerializeField]
    private List<FxTarget> _triggerFxTargetList = new List<FxTarget>(0);
    [HideInInspector]
    [SerializeField]
    private List<Coordinate> _triggerCoordinateList = new List<Coordinate>(0);

    [HideInInspector]
    [SerializeField]
    private List<GameObject> _hitFxList = new List<GameObject>(0);
    [HideInInspector]
    [SerializeField]
    private List<int> _hitFxParamList = new List<int>(0);
    [HideInInspector]
    [SerializeField]
    private List<FxTarget> _hitFxTargetList = new List<FxTarget>(0);
    [HideInInspector]
    [SerializeField]
    private List<Coordinate> _hitCoordinateList = new List<Coordinate>(0);

    [HideInInspector]
    [SerializeField]
    private SkillTargetType _targetType = SkillTargetType.EnemyTarget;
    public SkillTargetType TargetType
    {
        get { return _targetType; }
        set { _targetType = value; }
    }

    [HideInInspector]
    [SerializeField]
    private SkillCastMode _castMode = SkillCastMode.Prompt;
    public SkillCastMode CastMode
    {
        get { return _castMode; }
        set { _castMode = value; }
    }

    [HideInInspector]
    [SerializeField]
    float _fSkillTriggerTime = 0.2f;
    public float SkillTriggerTime
    {
        get { return _fSkillTriggerTime; }
        set { _fSkillTriggerTime = value; }
    }

    [HideInInspector]
    public string CastSkillAnimName = "";
    [HideInInspector]
    public string CastSkillAnimNameBack = "";
    [HideInInspector]
    public string ChargeAnimName = "";
    [HideInInspector]
    public string GuideAnimName = "";

    [HideInInspector]
    public string strMusicSkillGuide = "";
    [HideInInspector]
    public string strMusicSkillBegin = "";
    [HideInInspector]
    public string strMusicSkillHit = "";
    [HideInInspector]
    public bool bMusicSkillHitDamage = false;

    public List<GameObject> ChargeFxList
    {
        get { return _chargeFxList; }
        set { _chargeFxList = value; }
    }
    public List<int> ChargeFxParamList
    {
        get { return _chargeFxParamList; }
        set { _chargeFxParamList = value; }
    }
    public List<FxTarget> ChargeFxTargetList
    {
        get { return _chargeFxTargetList; }
        set { _chargeFxTargetList = value; }
    }
    public List<Coordinate> ChargeCoordinateList
    {
        get { return _chargeCoordinateList; }
        set { _chargeCoordinateList = value; }
    }

    public List<int> CastCloseModeList
    {
        get { return _castCloseModeList; }
        set { _castCloseModeList = value; }
    }
    public List<GameObject> GuideFxList
    {
        get { return _guideFxList; }
        set { _guideFxList = value; }
    }
    public List<int> GuideFxParamList
    {
        get { return _guideFxParamList; }
        set { _guideFxParamList = value; }
    }
    public List<FxTarget> GuideFxTargetList
    {
        get { return _guideFxTargetList; }
        set { _guideFxTargetList = value; }
    }
    public List<Coordinate> GuideCoordinateList
    {
        get { return _guideCoordinateList; }
        set { _guideCoordinateList = value; }
    }

    public List<GameObject> CastFxList
    {
        get { return _castFxList; }
        set { _castFxList = value; }
    }
    public List<int> CastFxParamList
    {
        get { return _castFxParamList; }
        set { _castFxParamList = value; }
    }
    public List<FxTarget> CastFxTargetList
    {
        get { return _castFxTargetList; }
        set { _castFxTargetList = value; }
    }
    public List<Coordinate> CastCoordinateList
    {
        get { return _castCoordinateList; }
        set { _castCoordinateList = value; }
    }

    public List<GameObject> TriggerFxList
    {
        get { return _triggerFxList; }
        set { _triggerFxList = value; }
    }
    public List<int> TriggerFxParamList
    {
        get { return _triggerFxParamList; }
        set { _triggerFxParamList = value; }
    }
    public List<FxTarget> TriggerFxTargetList
    {
        get { return _triggerFxTargetList; }
        set { _triggerFxTargetList = value; }
    }
    public List<Coordinate> TriggerCoordinateList
    {
        get { return _triggerCoordinateList; }
        set { _triggerCoordinateList = value; }
    }

    public List<GameObject> HitFxList
    {
        get { return _hitFxList; }
        set { _hitFxList = value; }
    }
    public List<int> HitFxParamList
    {
        get { return _hitFxParamList; }
        set { _hitFxParamList = value; }
    }
    public List<FxTarget> HitFxTargetList
    {
        get { return _hitFxTargetList; }
        set { _hitFxTargetList = value; }
    }
    public List<Coordinate> HitCoordinateList
    {
        get { return _hitCoordinateList; }
        set { _hitCoordinateList = value; }
    }

    //技能过程
    [HideInInspector]
    public List<SkillEffect> mAllSkillEffectList = new List<SkillEffect>(0);
    [HideInInspector]
    public List<SkillEffect> mEffectList = new List<SkillEffect>(0);
    [HideInInspector]
    public List<SkillEffect> mExtraEffectList = new List<SkillEffect>(0);

    [HideInInspector]
    public List<RoleLogic> lgList = new List<RoleLogic>(0);
    public List<Fx> mFxCastList = new List<Fx>();
    public List<Fx> mFxChargeList = new List<Fx>();
    public List<Fx> mFxGuideList = new List<Fx>();

    [HideInInspector]
    public bool m_bIsCanBreakedByTargetDead = true;

    public string skill_strCurrentAnimationName = string.Empty;
    public float skill_fCurrentAnimationRemainTime = 0.0f;
    public float skill_fCurrentAnimationLength = 0.0f;
    public float skill_fCurrentAnimationSpeed = 1.0f;
    public float skill_ChargeDuration = 0.0f;
    public bool skillTriggeredEffectSecc = false;
    #endregion


    #region 逻辑系统相关函数
    public void LoadDBData(bsSkillRunData _skTpl)
    {
        mSkillRunData = _skTpl;
        this.Type = mSkillRunData.skillType_od;
        SkillCastRange = mSkillRunData.skillSpellDist_od;
        SkillCDTime = mSkillRunData.coldTime_od;

        this.GuideDuration = mSkillRunData.tplData.guideOrChargeTime;
        this.ChargeDuration = mSkillRunData.tplData.guideOrChargeTime;

        m_mageAttack = 0f;
        ChargeNum = 0;

        for (int ithPrb = 0; ithPrb < mSkillRunData.ai_param_od.Count; ithPrb++)
        {
            List<SkillAIParam> lsp = new List<SkillAIParam>();
                
            this.mAIParamList.Add(lsp);

            // 当前概率
            List<string> lNode = mSkillRunData.ai_param_od[ithPrb];

            for (int ithNode = 0; ithNode < lNode.Count; ithNode++)
            {
                SkillAIParam sap = new SkillAIParam(this);
                lsp.Add(sap);

                try // 如果出错，有可能是策划配置有误，所以需要容错
                {
                    int[] arrP = bsStrAnsy.strTrans_Dot_Int(lNode[ithNode]);

                    sap.mCondition = (UseSkillCondition_)arrP[0];

                    if (arrP[0] >= 22)
                    {
                        sap.m_bOpen = false;
                    }
                    else
                    {
                        sap.m_bOpen = true;
                    }

                    if (arrP.Length > 1)
                    {
                        for (int i = 1; i < arrP.Length; i++)
                            sap.mParamList.Add(arrP[i]);
                    }
                }
                catch (Exception)
                {
                    Debuger.LogError("技能AI配置错误：" + mSkillRunData.id_od);
                }                    
            }                
        }

        switch( mSkillRunData.skillSpellType_od )
        {
            case spellType.st_Prompt: this.CastMode = SkillCastMode.Prompt; break;
            case spellType.st_Charge: this.CastMode = SkillCastMode.Charge; break;
            case spellType.st_Guide: this.CastMode = SkillCastMode.Guide; break;
        }
        this.TargetType = (SkillTargetType)mSkillRunData.skillLeagueType_od;
    }


    public virtual void onCopyData(SkillBase cpSkb)
    {
	
    }
    #endregion

    public void Init()
    {
        InitSkillEffect();

        Init("技能初始化重载入口");
    }
    protected virtual void Init(string justForOverride) { }

    private void InitSkillEffect()
    {
        // 添加技能的爆炸效果
        for (int i = 0; i < mSkillRunData.skillEffectTolId_od.Count; i++)
        {
            SkillEffectRunData effectData = mSkillRunData.skillEffectTolId_od[i];
            SkillEffect newEffect = new SkillEffect();
            newEffect.Init(effectData, this);
            mAllSkillEffectList.Add(newEffect);
        }

        // 添加技能的起始效果
        for (int i = 0; i < mSkillRunData.skillEffectBeginId_od.Count; i++)
        {
            SkillEffectRunData effectData = mSkillRunData.skillEffectBeginId_od[i];
            for (int j = 0; j < mAllSkillEffectList.Count; j++)
            {
                SkillEffect findEffect = mAllSkillEffectList[j];
                if (effectData == findEffect.mSkillEffectRunData)
                {
                    mEffectList.Add(findEffect);
                    break;
                }
            }
        }

        // 添加技能的附加效果
        for (int i = 0; i < mSkillRunData.skillEffectEndId_od.Count; i++)
        {
            SkillEffectRunData effectData = mSkillRunData.skillEffectEndId_od[i];
            for (int j = 0; j < mAllSkillEffectList.Count; j++)
            {
                SkillEffect findEffect = mAllSkillEffectList[j];
                if (effectData == findEffect.mSkillEffectRunData)
                {
                    mExtraEffectList.Add(findEffect);
                    break;
                }
            }
        }
    }

    // 是否可以发动
    public bool IsCanLaunch()
    {
        if (IsCanCharge())
        {
            if (ChargeNum < 1 || m_Role.IsRoleDead())
                return false;
		}
		else
		{
            if (Type == SkillType.Auto)
                return true;

            if (mCoolDownAge > 0 || m_Role.IsRoleDead())
                return false;
		}
		
		return true;
	}

    // 是否可以充能
    public bool IsCanCharge()
    {
        if (Type == SkillType.Active && mSkillRunData.tplData.chargeNum_od > 1)
            return true;
        else
            return false;
    }

    public void destroySelfInner()
    {
        mSkillRunData = null;
        m_Role = null;
        SkillTarget = null;
        SkillTargetObj = null;

        for (int i = 0; i < mAllSkillEffectList.Count; i++)
        {
            if (mAllSkillEffectList[i] != null)
                mAllSkillEffectList[i].OnDestroy();
        }
        for (int i = 0; i < mEffectList.Count; i++)
        {
            if (mEffectList[i] != null)
                mEffectList[i].OnDestroy();
        }
        for (int i = 0; i < mExtraEffectList.Count; i++)
        {
            if (mExtraEffectList[i] != null)
                mExtraEffectList[i].OnDestroy();
        }
        mAllSkillEffectList.Clear();
        mEffectList.Clear();
        mExtraEffectList.Clear();

        destorySelf();
    }

    //----------------------------------------------------
    public void LoadArtData( SkillBase cpSkb )
    {
        this.CastSkillAnimName = cpSkb.CastSkillAnimName;
        this.CastSkillAnimNameBack = cpSkb.CastSkillAnimNameBack;
        this.ChargeAnimName = cpSkb.ChargeAnimName;
        this.GuideAnimName = cpSkb.GuideAnimName;

        this.SkillTriggerTime = cpSkb.SkillTriggerTime;

        this.ChargeFxList = cpSkb.ChargeFxList;
        this.ChargeFxParamList = cpSkb.ChargeFxParamList;
        this.ChargeFxTargetList = cpSkb.ChargeFxTargetList;
        this.ChargeCoordinateList = cpSkb.ChargeCoordinateList;

        this.CastFxList = cpSkb.CastFxList;   
        this.CastFxParamList = cpSkb.CastFxParamList;   
	    this.CastFxTargetList = cpSkb.CastFxTargetList;   
        this.CastCoordinateList = cpSkb.CastCoordinateList;
        this.CastCloseModeList = cpSkb.CastCloseModeList;

        this.TriggerFxList = cpSkb.TriggerFxList;   
        this.TriggerFxParamList = cpSkb.TriggerFxParamList;   
	    this.TriggerFxTargetList = cpSkb.TriggerFxTargetList;   
        this.TriggerCoordinateList = cpSkb.TriggerCoordinateList;

        this.GuideFxList = cpSkb.GuideFxList;   
        this.GuideFxParamList = cpSkb.GuideFxParamList;   
		this.GuideFxTargetList = cpSkb.GuideFxTargetList;   
        this.GuideCoordinateList = cpSkb.GuideCoordinateList;

        this.HitFxList = cpSkb.HitFxList;   
        this.HitFxParamList = cpSkb.HitFxParamList;   
		this.HitFxTargetList = cpSkb.HitFxTargetList;   
        this.HitCoordinateList = cpSkb.HitCoordinateList;

        this.strMusicSkillGuide = cpSkb.strMusicSkillGuide;
        this.strMusicSkillBegin = cpSkb.strMusicSkillBegin;
        this.strMusicSkillHit = cpSkb.strMusicSkillHit;
        this.bMusicSkillHitDamage = cpSkb.bMusicSkillHitDamage;

        onCopyData( cpSkb );
    }
	
	//--------------------- protected common method -------------

    public void destorySelf()
    {
        if (_musicSkillGuide != null)
        {
            this._musicSkillGuide.Stop();
            this._musicSkillGuide = null;
        }

        onDestorySelf();
        UnityEngine.Object.Destroy(this);
    }

    public virtual void onDestorySelf()
    {

    }

    public void SkillSelected()
    {
        State = SkillState.Selected;

        Panel_CastSkill.getInst().useSkillRole = m_Role;

        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillSelected, this);
    }
    public void SkillSelectedCancel()
    {
        State = SkillState.Null;

        m_Role.RemoveRolesInSkillRange();

        Panel_CastSkill.getInst().useSkillRole = m_Role;

        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillSelectedCancel, this);
    }
    
    //----------------------------------
	
    public int startAutoSkillInner( RoleLogic target )
    {
        if (State == SkillState.Triggered)
        {
            SkillOver();
        }

		return 1;
	}

    public virtual void Launch()
    {
        if (m_Role.IsSkillCasting())
        {
            Debuger.LogError("技能释放失败！");
            return;
        }

        if (m_Role.AnimSkillObject)
        {
            m_Role.AnimSkillObject = null;
            m_Role.AnimSkill = null;
        }

        pvpBossModeLaunch();

        State = SkillState.Launched;

        if(mSkillRunData.skillColdType == skillColdType.Launch)
        {
            if (IsCanCharge())
            {
                ChargeNum = 0;
                if (mCoolDownAge == 0)
                    mCoolDownAge = GetCDTime();
            }
            else
            {
                mCoolDownAge = GetCDTime();
            }
        }

        if (CastMode == SkillCastMode.Charge)
            SkillBeginCharge();
        else if (CastMode == SkillCastMode.Guide)
            SkillBeginCast();
        else
            SkillBeginCast();
    }

    public void pvpBossModeLaunch()
    {
        if (Type == SkillType.Active && m_Role.isOnPvpBossMode())
        {
            EventDispatcher.TriggerEvent(Events.SkillEvents.SkillPvpBossModeLaunch, this);
        }
    }

    public void pvpBossModeSkillOver()
    {
        if (Type != SkillType.Active)
            return;

        if (m_Role.isOnPvpBossMode())
            EventDispatcher.TriggerEvent(Events.SkillEvents.SkillPvpBossModeSkillOver, this);
    }

    public EffectTarget GetEffectTarget()
    {
        return mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget;
    }

    private void SkillBeginCharge()
    {
        State = SkillState.Charging;

        skill_ChargeDuration = ChargeDuration;
        if (m_Role.IsRoleAnimationExist(ChargeAnimName))
        {
            m_Role.PlayRoleAnimation(ChargeAnimName, true);
            m_Role.AnimSkillObject = m_Role.getFootManAnimation(ChargeAnimName);
            m_Role.AnimSkill = this;
        }
        else
        {
                m_Role.setFootManActStop();
                m_Role.PlayRoleAnimation(RoleAnimationEnum.Root);
            m_Role.AnimSkillObject = m_Role.getFootManAnimation("root");
            m_Role.AnimSkill = this;
        }

        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillChargeBegin, this);

        SkillBeginCharge("技能开始读条重载入口");
    }

    protected virtual void SkillBeginCharge(string justForOverride)
    {
        this.mFxChargeList.Clear();
        for (int i = 0; i < ChargeFxList.Count; i++)
        {
            if (ChargeFxTargetList[i] == FxTarget.Self)
            {
                var fx = m_Role.PlayFx(m_Role, ChargeFxList[i].name, ChargeFxParamList[i], ChargeCoordinateList[i], false);
                this.mFxChargeList.Add(fx);
            }
            else if (ChargeFxTargetList[i] == FxTarget.Target)
            {
                var fx = m_Role.PlayFx(m_Role.Target, ChargeFxList[i].name, ChargeFxParamList[i], ChargeCoordinateList[i], false);
                this.mFxChargeList.Add(fx);
            }
            else if (ChargeFxTargetList[i] == FxTarget.TargetPoint)
            {
                var fx = m_Role.PlayFx(ChargeFxList[i].name, SkillTargetPoint);
                this.mFxChargeList.Add(fx);
            }
        }
    }

    private void SkillBeginGuide()
    {
        State = SkillState.Guiding;
        if(m_Role.IsRoleAnimationExist(GuideAnimName))
        {
            m_Role.PlayRoleAnimation(GuideAnimName, true);
            m_Role.AnimSkillObject = m_Role.getFootManAnimation(GuideAnimName);
            m_Role.AnimSkill = this;
        }
        else if (GuideAnimName != "NoPlayGuideAnim_")
        {
            m_Role.setFootManActStop();
            m_Role.PlayRoleAnimation(RoleAnimationEnum.Root);
            m_Role.AnimSkillObject = m_Role.getFootManAnimation("root");
            m_Role.AnimSkill = this;
        }

        if (IsCanCharge())
        {
            ChargeNum = 0;
            if(mCoolDownAge == 0)
                mCoolDownAge = GetCDTime();
        }
        else
        {
            mCoolDownAge = GetCDTime();
        }

        State = SkillState.Guiding;
        _fGuideTriggerTimeAge = 0;
        GuideTimeAge = 0;

        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillGuideBegin, this);
        

        SkillBeginGuide("技能开始引导重载入口");
    }
    protected virtual void SkillBeginGuide(string justForOverride)
    {
        this.mFxGuideList.Clear();
        for (int i = 0; i < GuideFxList.Count; i++)
        {
            if (GuideFxTargetList[i] == FxTarget.Self)
            {
                var fx = m_Role.PlayFx(m_Role, GuideFxList[i].name, GuideFxParamList[i], GuideCoordinateList[i], true);
                this.mFxGuideList.Add(fx);
            }
            else if (GuideFxTargetList[i] == FxTarget.Target)
            {
                var fx = m_Role.PlayFx(SkillTarget, GuideFxList[i].name, GuideFxParamList[i], GuideCoordinateList[i], true);
                this.mFxGuideList.Add(fx);
            }
            else if (GuideFxTargetList[i] == FxTarget.TargetPoint)
            {
                var fx = Fx.CreateFxAndPlay(GuideFxList[i].name, null, SkillTargetPoint, Vector3.one, Quaternion.identity, true);
                this.mFxGuideList.Add(fx);
            }
        }
    }

    private void SkillBeginCast()
    {
        m_bCastingAnimExist = m_Role.IsRoleAnimationExist(CastSkillAnimName);
        if (m_bCastingAnimExist)
        {
            State = SkillState.Casting;
            m_Role.setFootManActStop();
            m_Role.PlayRoleAnimation(CastSkillAnimName, true);
            m_Role.AnimSkillObject = m_Role.getFootManAnimation(CastSkillAnimName);
            m_Role.AnimSkill = this;

            skill_strCurrentAnimationName = m_Role.m_strCurrentAnimationName;
            skill_fCurrentAnimationRemainTime = m_Role.m_fCurrentAnimationRemainTime;
            skill_fCurrentAnimationLength = m_Role.m_fCurrentAnimationLength;
            skill_fCurrentAnimationSpeed = m_Role.m_fCurrentAnimationSpeed;
        }
        else
        {
            m_bCastingAnimExist = m_Role.IsRoleAnimationExist(CastSkillAnimNameBack);
            if (m_bCastingAnimExist)
            {
                State = SkillState.Casting;
                m_Role.PlayRoleAnimation(CastSkillAnimNameBack, true);
                m_Role.AnimSkillObject = m_Role.getFootManAnimation(CastSkillAnimNameBack);
                m_Role.AnimSkill = this;

                skill_strCurrentAnimationName = m_Role.m_strCurrentAnimationName;
                skill_fCurrentAnimationRemainTime = m_Role.m_fCurrentAnimationRemainTime;
                skill_fCurrentAnimationLength = m_Role.m_fCurrentAnimationLength;
                skill_fCurrentAnimationSpeed = m_Role.m_fCurrentAnimationSpeed;
            }
            else
            {
                if (CastMode == SkillCastMode.Guide)
                {
                    SkillBeginGuide();
                }
                else
                {
                    State = SkillState.Casting;
                    skill_strCurrentAnimationName = m_Role.m_strCurrentAnimationName = string.Empty;
                    skill_fCurrentAnimationRemainTime = m_Role.m_fCurrentAnimationRemainTime = 0.0f;
                    skill_fCurrentAnimationLength = m_Role.m_fCurrentAnimationLength = 0.0f;
                    skill_fCurrentAnimationSpeed = m_Role.m_fCurrentAnimationSpeed = 1.0f;
                }
            }
        }

        //音乐
        if (CastMode == SkillCastMode.Guide)
        {
            this._musicSkillGuide = AudioMgr.Instance.d2EffectPlay(strMusicSkillGuide, true);
        }
        else
        {
            AudioMgr.Instance.d2EffectPlay(strMusicSkillBegin);
        }
        

        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillCastBegin, this);
        
        SkillBeginCast("技能开始施放重载入口");
    }
    //-----------------------------------------
    protected virtual void SkillBeginCast(string justForOverride)
    {
        mFxCastList.Clear();
        for (int i = 0; i < CastFxList.Count; i++)
        {
            if (CastFxTargetList[i] == FxTarget.Self)
            {
                var fx = m_Role.PlayFx(
                        m_Role,
                        CastFxList[i].name,
                        CastFxParamList[i],
                        CastCoordinateList[i],
                        false);
                mFxCastList.Add(fx);
            }
            else if (CastFxTargetList[i] == FxTarget.Target)
            {
                var fx = m_Role.PlayFx(
                        m_Role.Target,
                        CastFxList[i].name,
                        CastFxParamList[i],
                        CastCoordinateList[i],
                        false);
                mFxCastList.Add(fx);
            }
            else if (CastFxTargetList[i] == FxTarget.TargetPoint)
            {
                var fx = m_Role.PlayFx(
                        CastFxList[i].name,
                        SkillTargetPoint);
                mFxCastList.Add(fx);
            }
        }
    }    

    public virtual float GetCDTime()
    {
        return (SkillCDTime * (1f - m_Role.mPropIO.GetFinalProp(RolePropID.rpSkillCDReducePre) * 0.01f));
    }

    public bool isCoolDown()
    {
        return (mCoolDownAge > 0);
    }

    public void SetSkillTarget(Vector3 position)
    {
        SkillTargetPoint = position;
    }

    public void SetSkillTargetNCBS(RoleLogic skillTargetLg)
    {
        if (skillTargetLg == null)
            return;

        SkillTargetPoint = Vector3.zero;
        SkillTarget = skillTargetLg;
        this.SkillTargetObj = this.SkillTarget.footMan;
        this.SetSkillTarget(this.SkillTargetObj.transform.position);
    }

    public void SetSkillTarget(RoleLogic skillTargetLg)
    {
        if (skillTargetLg == null)
            return;

        if (skillTargetLg.m_iFlagCannotBeSelected > 0)
            return;

        SkillTargetPoint = Vector3.zero;
        SkillTarget = skillTargetLg;
        this.SkillTargetObj = this.SkillTarget.footMan;
        this.SetSkillTarget(this.SkillTargetObj.transform.position);
    }

    protected virtual void Awake()
    {
        m_Role = GetComponent<RoleLogic>();
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleCreated, OnRoleCreated);
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleDead, OnRoleDead);
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleDeadAfter, OnRoleDeadAfter);
        EventDispatcher.AddEventListener<RoleLogic, Vector3>(Events.RoleEvents.MoveTo, OnRoleMoveTo);
        EventDispatcher.AddEventListener<SkillEffect>(Events.SkillEvents.SkillEffectActivated, OnSkillEffectActivated);
        EventDispatcher.AddEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.RoleHitted, OnRoleHitted);
        EventDispatcher.AddEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.BeforeRoleHitted, OnBeforeRoleHitted);
        EventDispatcher.AddEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.BeforeRoleBuffHitted, OnBeforeRoleBuffHitted);
    }

    protected virtual void OnDestroy()
    {
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleCreated, OnRoleCreated);
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleDead, OnRoleDead);
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleDeadAfter, OnRoleDeadAfter);
        EventDispatcher.RemoveEventListener<RoleLogic, Vector3>(Events.RoleEvents.MoveTo, OnRoleMoveTo);
        EventDispatcher.RemoveEventListener<SkillEffect>(Events.SkillEvents.SkillEffectActivated, OnSkillEffectActivated);
        EventDispatcher.RemoveEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.RoleHitted, OnRoleHitted);
        EventDispatcher.RemoveEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.BeforeRoleHitted, OnBeforeRoleHitted);
        EventDispatcher.RemoveEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.BeforeRoleBuffHitted, OnBeforeRoleBuffHitted);

        if (_musicSkillGuide != null)
        {
            this._musicSkillGuide.Stop();
            this._musicSkillGuide = null;
        }
    }

    public void SetRole(RoleLogic role)
    {
        m_Role = role;
    }
    //重载技能死亡中的处理
    public virtual void DoDeathUpdate()
    {
    }

    //重载具体技能汇中时的逻辑
    public virtual void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4)
            return;

        //死亡的处理
        if (m_Role.IsRoleDead() && TollgateAI.Instance.mTollgateType != TollgateType.PVP && TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
        {
            return;
        }

        // 当前动画时长
        if (skill_fCurrentAnimationRemainTime > 0)
            skill_fCurrentAnimationRemainTime -= skill_fCurrentAnimationSpeed * GameDriver.Instance.deltaTime;
        else
            skill_fCurrentAnimationRemainTime = 0;

        if (GetCDTime() == 0)
        {
            if (IsCanCharge())
                ChargeNum = mSkillRunData.tplData.chargeNum_od;

            mCoolDownAge = 0;
        }
        else if(mCoolDownAge > 0 && mStopCoolDown == false)
        {
            if (!TollgateAI.Instance.isInReadyGoTime())
                mCoolDownAge -= GameDriver.Instance.deltaTime;

            if (mCoolDownAge < 0)
            {
                mCoolDownAge = 0;
                ChargeNum += 1;
                if(ChargeNum < mSkillRunData.tplData.chargeNum_od)
                    mCoolDownAge = GetCDTime();
            }
        }

        if (State > SkillState.Null)
        {   //施法流程 施放开始-->读条-->引导-->施放动画-->具体的作用点-->施放完成-->施放结束
            switch (State)
            {
                case SkillState.Selected:
                    {
                        m_Role.GetRolesInSkillRange(m_Role.mRootGameObject.transform.position);

                        break;
                    }
                case SkillState.Charging: //读条
                    {
                        ChargeTimeAge += GameDriver.Instance.deltaTime;
                        if (ChargeTimeAge >= skill_ChargeDuration)
                        {
                            ChargeTimeAge = 0;
                            EventDispatcher.TriggerEvent(Events.SkillEvents.SkillChargeOver, this);

                            SkillBeginCast();
                        }

                        break;
                    }
                case SkillState.Guiding: //引导
                    {
                        GuideTimeAge += GameDriver.Instance.deltaTime;
                        _fGuideTriggerTimeAge += GameDriver.Instance.deltaTime;
                        if (_fGuideTriggerTimeAge >= 1)
                        {
#if true // 全部输出来只为调试自动追踪的faq_702
                            Debuger.LogError("引导技能的触发点__"
                                + m_Role.footMan.name + "__" + mSkillRunData.skillLogicClassName_od + "__:"
                                + GameDriver.Instance.i_GameFrameRun + "__:" + GameDriver.Instance.LockStepTurnID
                                + "坐标x:" + m_Role.footMan.transform.position.x
                                + "z:" + m_Role.footMan.transform.position.z
                                + ":__:" + skill_fCurrentAnimationRemainTime + "/" + skill_fCurrentAnimationLength + "/" + skill_fCurrentAnimationSpeed
                                + ":__:" + skill_strCurrentAnimationName
                                );
#endif
                            _fGuideTriggerTimeAge -= 1.0f;
                            ActivateEffects();
                        }
                        if (GuideTimeAge >= GuideDuration)
                        {
                            GuideTimeAge = 0;
                            EventDispatcher.TriggerEvent(Events.SkillEvents.SkillGuideOver, this);

                            for (int i = 0; i < mFxGuideList.Count; i++)
                                mFxGuideList[i].BeginClose();
                            mFxGuideList.Clear();

                            SkillOver();
                        }

                        break;
                    }
                case SkillState.Casting: //施放
                    {
                        if (m_bCastingAnimExist)
                        {
                            if (CastMode == SkillCastMode.Guide)
                            {
                                // 奔赴技能
                                float animationPercent = 1.0f - (m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength);

                                if (m_Role.IsCurrentAnimationOver() || animationPercent >= SkillTriggerTime)
                                {
                                    SkillBeginGuide();
                                }
                            }
                            else
                            {
                                float animationPercent = 1.0f - (m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength);
                                if (animationPercent >= SkillTriggerTime)
                                {
                                    SkillTriggered();
                                }
                            }
                        }
                        else
                        {
                            SkillTriggered();
                        }
                        break;
                    }
                case SkillState.Triggered:
                    {
                        if (IsSkillOver())
                        {
                            SkillOver();
                        }
                        break;
                    }
                default: break;
            }
        }
    }

    protected virtual bool IsSkillOver()
    {
        if (skill_fCurrentAnimationRemainTime <= 0)
            return true;

        return false;
    }

    // 技能结束会造成的属性变化
    public void SkillOver()
    {
        State = SkillState.Over;
        if (this.Type == SkillType.Auto)
        {
                m_Role.m_bIsAttackNotJudged = false;
                m_Role.m_bIsAttacking = false;
                m_Role.PlayRoleAnimation(RoleAnimationEnum.Root);
        }

        SkillOver("技能结束重载入口");

        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillOver, this);

        for (int i = 0; i < mFxChargeList.Count; i++)
        {
            mFxChargeList[i].Close();
        }
        for (int i = 0; i < mFxCastList.Count; i++)
        {
            if (i >= this._castCloseModeList.Count || this._castCloseModeList[i] < 1)
            {
                mFxCastList[i].BeginClose();
            }
            else
            {
                mFxCastList[i].Close();
            }
        }
        for (int i = 0; i < mFxGuideList.Count; i++)
        {
            mFxGuideList[i].BeginClose();
        }

        mFxGuideList.Clear();

        if (_musicSkillGuide != null)
        {
            this._musicSkillGuide.Stop();
            this._musicSkillGuide = null;
        }

        pvpBossModeSkillOver();
    }

    protected virtual void SkillOver(string justForOverride)
    {

    }

    // 技能可能的中断
    public void SkillBreaked()
    {
        if (State == SkillState.Null || State == SkillState.Over)
            return;

        SkillBreaked("技能打断重载入口");

        if (State == SkillState.Charging || State == SkillState.Launched)
        {
            ChargeTimeAge = 0;
            EventDispatcher.TriggerEvent(Events.SkillEvents.SkillChargeBreaked, this);
            for (int i = 0; i < mFxChargeList.Count; i++)
            {
                mFxChargeList[i].Close();
            }
        }
        else if (State == SkillState.Casting)
        {
            EventDispatcher.TriggerEvent(Events.SkillEvents.SkillCastBreaked, this);

            for (int i = 0; i < mFxChargeList.Count; i++)
                mFxChargeList[i].Close();

            for (int i = 0; i < mFxCastList.Count; i++)
            {
                if (i >= this._castCloseModeList.Count || this._castCloseModeList[i] < 1)
                {
                    mFxCastList[i].BeginClose();
                }
                else
                {
                    mFxCastList[i].Close();
                }
            }
        }
        else if (State == SkillState.Guiding)
        {
            GuideTimeAge = 0;
            EventDispatcher.TriggerEvent(Events.SkillEvents.SkillGuideBreaked, this);

            for (int i = 0; i < mFxGuideList.Count; i++)
                mFxGuideList[i].BeginClose();

            mFxGuideList.Clear();
        }

        State = SkillState.Null;

        if (_musicSkillGuide != null)
        {
            this._musicSkillGuide.Stop();
            this._musicSkillGuide = null;
        }
    }

    protected virtual void SkillBreaked(string justForOverride)
    {
    }

    public void SkillTriggered()
    {
        if (!IsCanLaunch() && mSkillRunData.skillColdType == skillColdType.Triggered)
        {
            return;
        }

        State = SkillState.Triggered;

        if (Type == SkillType.Auto)
        {
            m_Role.m_bIsAttackNotJudged = false;
            m_Role.m_fLastAttackTime = Mathf.Max(
                GameDriver.Instance.time - skill_fCurrentAnimationLength * (1.0f / skill_fCurrentAnimationSpeed), 0);
        }

        if (mSkillRunData.skillColdType == skillColdType.Triggered)
        {
            if (IsCanCharge())
            {
                ChargeNum = 0;
                if (mCoolDownAge == 0)
                    mCoolDownAge = GetCDTime() ;
            }
            else
            {
                mCoolDownAge = GetCDTime();
            }
        }

        SkillTriggered("技能爆发点重载入口");

        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillTriggered, this);

        for (int i = 0; i < mFxChargeList.Count; i++)
        {
            mFxChargeList[i].Close();
        }
    }

    protected virtual void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
        mCoolDownAge = GetCDTime();

		if(TargetType == SkillTargetType.EnemyTarget )
		{
            if (attacker == m_Role)
			{
                SetSkillTarget(victim);
			}
            else if (victim == m_Role)
			{
                SetSkillTarget(attacker);
			}
		}
        else if (TargetType == SkillTargetType.Self)
        {
            SetSkillTarget(m_Role);
        }

        ActivateEffects();

		for (int i = 0; i < TriggerFxList.Count; i++)
		{
			if (TriggerFxTargetList[i] == FxTarget.Self)
			{
				m_Role.PlayFx(
						m_Role,
						TriggerFxList[i].name,
						TriggerFxParamList[i],
						TriggerCoordinateList[i],
						false);
			}
			else if (TriggerFxTargetList[i] == FxTarget.Target)
			{
				m_Role.PlayFx(
						SkillTarget,
						TriggerFxList[i].name,
						TriggerFxParamList[i],
						TriggerCoordinateList[i],
						false);
			}
			else if (TriggerFxTargetList[i] == FxTarget.TargetPoint)
			{
				m_Role.PlayFx(
						TriggerFxList[i].name,
						SkillTargetPoint);
			}
		}
	
        AudioMgr.Instance.d2EffectPlay(strMusicSkillBegin);
    }

    protected virtual void SkillTriggered(string justForOverride)
    {
        skillTriggeredEffectSecc = ActivateEffects();

        if (!bMusicSkillHitDamage)
            AudioMgr.Instance.d2EffectPlay(strMusicSkillHit);

        for (int i = 0; i < TriggerFxList.Count; i++)
        {
            if (TriggerFxTargetList[i] == FxTarget.Self)
            {
                m_Role.PlayFx(
                        m_Role,
                        TriggerFxList[i].name,
                        TriggerFxParamList[i],
                        TriggerCoordinateList[i],
                        false);
            }
            else if (TriggerFxTargetList[i] == FxTarget.Target)
            {
                m_Role.PlayFx(
                        SkillTarget,
                        TriggerFxList[i].name,
                        TriggerFxParamList[i],
                        TriggerCoordinateList[i],
                        false);
            }
            else if (TriggerFxTargetList[i] == FxTarget.TargetPoint)
            {
                m_Role.PlayFx(
                        TriggerFxList[i].name,
                        SkillTargetPoint);
            }
        }
        if (Type == SkillType.Auto)
        {
            if (SkillTarget != null)
            {
                SkillEffect effect = SkillTarget.GetReflectEffectByBuff(); //反射buff
                if (effect != null)
                {
                    effect.Activate(m_Role);
                }
            }

            //附加物理伤害
            DamageInfo di = DamageInfo.Template();
            di.mValue = m_Role.mPropIO.GetFinalProp(RolePropID.rpPhysicalExtraDamage);
            di.mDmgJudgeType = DamageJudgeType.Normal;
            di.mDmgType = DamageType.Physical;
            if (di.mValue > 0 && !Calculator.JudgeImmune(m_Role, SkillTarget, ref di))
            {
                Calculator.AddBySkillTypeModify(this, ref di);
                Calculator.AddByModify(m_Role, ref di);
                Calculator.DefenceByShield(SkillTarget, ref di);
                Calculator.Defence(m_Role, SkillTarget, ref di);
                Calculator.DefenceByModify(SkillTarget, ref di);
                SkillTarget.notifyHitMe(di, m_Role, this);
            }

            //附加真伤
            di = DamageInfo.Template();
            di.mValue = m_Role.mPropIO.GetFinalProp(RolePropID.rpRealExtraDamage);
            di.mDmgJudgeType = DamageJudgeType.Normal;
            di.mDmgType = DamageType.Real;
            if (di.mValue > 0 && !Calculator.JudgeImmune(m_Role, SkillTarget, ref di))
            {
                Calculator.AddBySkillTypeModify(this, ref di);
                Calculator.AddByModify(m_Role, ref di);
                Calculator.DefenceByShield(SkillTarget, ref di);
                Calculator.Defence(m_Role, SkillTarget, ref di);
                Calculator.DefenceByModify(SkillTarget, ref di);
                SkillTarget.notifyHitMe(di, m_Role, this);
            }

            //附加火属性伤害
            di = DamageInfo.Template();
            di.mValue = m_Role.mPropIO.GetFinalProp(RolePropID.rpFireExtraDamage);
            di.mDmgJudgeType = DamageJudgeType.Normal;
            di.mDmgType = DamageType.Fire;
            if (di.mValue > 0 && !Calculator.JudgeImmune(m_Role, SkillTarget, ref di))
            {
                Calculator.AddBySkillTypeModify(this, ref di);
                Calculator.AddByModify(m_Role, ref di);
                Calculator.DefenceByShield(SkillTarget, ref di);
                Calculator.Defence(m_Role, SkillTarget, ref di);
                Calculator.DefenceByModify(SkillTarget, ref di);
                SkillTarget.notifyHitMe(di, m_Role, this);
            }

            //附加冰属性伤害
            di = DamageInfo.Template();
            di.mValue = m_Role.mPropIO.GetFinalProp(RolePropID.rpIceExtraDamage);
            di.mDmgJudgeType = DamageJudgeType.Normal;
            di.mDmgType = DamageType.Ice;
            if (di.mValue > 0 && !Calculator.JudgeImmune(m_Role, SkillTarget, ref di))
            {
                Calculator.AddBySkillTypeModify(this, ref di);
                Calculator.AddByModify(m_Role, ref di);
                Calculator.DefenceByShield(SkillTarget, ref di);
                Calculator.Defence(m_Role, SkillTarget, ref di);
                Calculator.DefenceByModify(SkillTarget, ref di);
                SkillTarget.notifyHitMe(di, m_Role, this);
            }

            //附加毒属性伤害
            di = DamageInfo.Template();
            di.mValue = m_Role.mPropIO.GetFinalProp(RolePropID.rpPoisonExtraDamage);
            di.mDmgJudgeType = DamageJudgeType.Normal;
            di.mDmgType = DamageType.Poison;
            if (di.mValue > 0 && !Calculator.JudgeImmune(m_Role, SkillTarget, ref di))
            {
                Calculator.AddBySkillTypeModify(this, ref di);
                Calculator.AddByModify(m_Role, ref di);
                Calculator.DefenceByShield(SkillTarget, ref di);
                Calculator.Defence(m_Role, SkillTarget, ref di);
                Calculator.DefenceByModify(SkillTarget, ref di);
                SkillTarget.notifyHitMe(di, m_Role, this);
            }

            //附加电属性伤害
            di = DamageInfo.Template();
            di.mValue = m_Role.mPropIO.GetFinalProp(RolePropID.rpElectronicExtraDamage);
            di.mDmgJudgeType = DamageJudgeType.Normal;
            di.mDmgType = DamageType.Electricity;
            if (di.mValue > 0 && !Calculator.JudgeImmune(m_Role, SkillTarget, ref di))
            {
                Calculator.AddBySkillTypeModify(this, ref di);
                Calculator.AddByModify(m_Role, ref di);
                Calculator.DefenceByShield(SkillTarget, ref di);
                Calculator.Defence(m_Role, SkillTarget, ref di);
                Calculator.DefenceByModify(SkillTarget, ref di);
                SkillTarget.notifyHitMe(di, m_Role, this);
            }

            //附加圣属性伤害
            di = DamageInfo.Template();
            di.mValue = m_Role.mPropIO.GetFinalProp(RolePropID.rpSacredExtraDamage);
            di.mDmgJudgeType = DamageJudgeType.Normal;
            di.mDmgType = DamageType.Sacred;
            if (di.mValue > 0 && !Calculator.JudgeImmune(m_Role, SkillTarget, ref di))
            {
                Calculator.AddBySkillTypeModify(this, ref di);
                Calculator.AddByModify(m_Role, ref di);
                Calculator.DefenceByShield(SkillTarget, ref di);
                Calculator.Defence(m_Role, SkillTarget, ref di);
                Calculator.DefenceByModify(SkillTarget, ref di);
                SkillTarget.notifyHitMe(di, m_Role, this);
            }

            //附加暗属性伤害
            di = DamageInfo.Template();
            di.mValue = m_Role.mPropIO.GetFinalProp(RolePropID.rpShadowExtraDamage);
            di.mDmgJudgeType = DamageJudgeType.Normal;
            di.mDmgType = DamageType.Shadow;
            if (di.mValue > 0 && !Calculator.JudgeImmune(m_Role, SkillTarget, ref di))
            {
                Calculator.AddBySkillTypeModify(this, ref di);
                Calculator.AddByModify(m_Role, ref di);
                Calculator.DefenceByShield(SkillTarget, ref di);
                Calculator.Defence(m_Role, SkillTarget, ref di);
                Calculator.DefenceByModify(SkillTarget, ref di);
                SkillTarget.notifyHitMe(di, m_Role, this);
            }
        }
    }

    public void ActivateEffects(RoleLogic role)
    {
        if (mEffectList.Count > 0)
        {
            List<RoleLogic> lsValidEffRole = CalculateRolesInEffectRange(1, false);
            // 确实透视可以命中
            if (lsValidEffRole.Contains(role) && !JudgeActivation(m_Role, role))
            {
                return;
            }

            for (int i = 0; i < mEffectList.Count; i++)
            {
                List<RoleLogic> lgList = CalculateRolesInEffectRange(i + 1);

                if (lgList.Contains(role))
                {
                    bool ret = mEffectList[i].Activate(role);
                    if (ret)
                    {
                        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectActivated, mEffectList[i]);
                    }
                }
            }
        }
    }

    public bool ActivateEffects()
    {
        bool bOneEffectSucc = false;

        if (mEffectList.Count > 0)
        {
            List<RoleLogic> lsValidEffRole = CalculateRolesInEffectRange(1, false);

            for (int i = 0; i < lsValidEffRole.Count; )
            {
                // 没透视 要移除
                if (!JudgeActivation(m_Role, lsValidEffRole[i]))
                {
                    lsValidEffRole.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            for (int i = 0; i < mEffectList.Count; i++)
            {
                List<RoleLogic> lgList = CalculateRolesInEffectRange(i + 1);

                for (int j = 0; j < lgList.Count; j++ )
                {
                    if(!lsValidEffRole.Contains(lgList[j]))
                    {
                        continue;
                    }

                    bool ret = mEffectList[i].Activate(lgList[j]);
                    if (ret)
                    {
                        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectActivated, mEffectList[i]);
                        bOneEffectSucc = true;
                    }
                }
            }
        }

        return bOneEffectSucc;
    }

    public bool ActivateEffects(int effectIndex, RoleLogic role = null)
    {
        if (effectIndex > mEffectList.Count)
        {
            Debuger.LogError("ActivateEffects effectIndex overflow!");
            return false;
        }

        List<RoleLogic> lgList = CalculateRolesInEffectRange(effectIndex);

        if (role != null)
        {
            if (lgList.Contains(role))
            {
                if ( !JudgeActivation(m_Role, role))
                {
                    return false;
                }

                bool ret = mEffectList[effectIndex - 1].Activate(role);
                if (ret)
                {
                    EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectActivated, mEffectList[effectIndex - 1]);
                }
            }
            return true;
        }

        for (int i = 0; i < lgList.Count; i++)
        {
            if ( !JudgeActivation(m_Role, lgList[i]) )
            {
                continue;
            }

            bool ret = mEffectList[effectIndex - 1].Activate(lgList[i]);
            if (ret)
            {
                EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectActivated, mEffectList[effectIndex - 1]);
            }
        }
        return true;
    }

    public bool ActivateExtraEffects(int effectIndex, RoleLogic role = null)
    {
        if (effectIndex > mExtraEffectList.Count)
        {
            Debuger.LogError("ActivateExtraEffects effectIndex overflow!");
            return false;
        }

        if (role != null)
        {
            if ( !JudgeActivation(m_Role, role) )
            {
                return false;
            }
            bool ret = mExtraEffectList[effectIndex - 1].Activate(role);
            if (ret)
            {
                EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectActivated, mExtraEffectList[effectIndex - 1]);
            }
            return true;
        }

        List<RoleLogic> lgList = CalculateRolesInEffectRange(mEffectList.Count + effectIndex);
        bool bOneEffectOk = true;
        for (int i = 0; i < lgList.Count; i++)
        {
            if ( !JudgeActivation(m_Role, lgList[i]) )
            {
                continue;
            }

            bOneEffectOk = mExtraEffectList[effectIndex - 1].Activate(lgList[i]);
            if (bOneEffectOk)
            {
                EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectActivated, mExtraEffectList[effectIndex - 1]);
            }
        }
        return true;
    }

    #region 判断目标是否在技能范围内
    public static bool isInCycle(RoleLogic roleLg, Vector3 pos, float range)
    {
        Vector3 tmp = pos - roleLg.footMan.transform.position;
        tmp.y = 0;
        float diffRadius = roleLg.MyZoneObject.BoxCollider.size.x * roleLg.MyZoneObject.mRole.footMan.transform.localScale.x;
        diffRadius = (diffRadius < 1.0f) ? 1.0f : diffRadius;
        float distanceSqr = range + diffRadius;
        distanceSqr *= distanceSqr;
        if (tmp.sqrMagnitude > distanceSqr)
        {
            return false;
        }
        return true;
    }

    public static bool isInCycle(GameObject roleObj, Vector3 pos, float range)
    {
        Vector3 tmp = pos - roleObj.transform.position;
        tmp.y = 0;
        float diffRadius = 0;
        float distanceSqr = range + diffRadius;
        distanceSqr *= distanceSqr;
        if (tmp.sqrMagnitude > distanceSqr)
        {
            return false;
        }
        return true;
    }

    #endregion


    //统一获取摇杆技能的特效长度
    public float GetEffectAoeRange(int effectIndex)
    {
        if (effectIndex < 1)
        {
            return 0;
        }

        int index = effectIndex - 1;
        return mSkillRunData.skillEffectRangeParam_od[index][Mathf.Max(ChargeNum - 1, 0)][0];
    }

    public bool IsSkillCanActivateByAI()
    {
        if (!IsCanLaunch())
        {
            return false;
        }

        for (int i = 0; i < mAIParamList.Count; i++)
        {
            for (int j = 0; j < mAIParamList[i].Count; j++)
            {
                if (mAIParamList[i][j].IsMatched(m_Role))
                {
                    if (j == mAIParamList[i].Count - 1)
                        return true;
                }
                else
                    break;
            }
        }

        return false;
    }

	//------------protected common fun-------------
    protected virtual void OnRoleCreated(RoleLogic role)
	{
		if(Type == SkillType.Strengthen)
		{
            if (role == m_Role)
			{
                for (int i = 0; i < mEffectList.Count; i++)
				{
                    mEffectList[i].Activate();
				}
			}
			
			return;
		}
	}
	
    protected virtual void OnRoleDeadAfter(RoleLogic role)
	{
	}
	
    protected virtual void OnRoleDead(RoleLogic role)
	{
        CheckTriggeredByAI(null, role, null, null, TriggerPoint.RoleDead);
	}

    protected virtual void OnRoleMoveTo(RoleLogic role, Vector3 movePos)
	{
	}

    protected virtual void OnSkillEffectActivated(SkillEffect skillEffect)
    {
        if (m_Role == null)
        {
            return;
        }

        if (skillEffect.mSkillEffectRunData.mEffectFunctionType == EffectFunctionType.OpenClose)
        {
            for (int i = 0; i < mAllSkillEffectList.Count; i++)
            {
                if (mAllSkillEffectList[i].mSkillEffectRunData.id_od == skillEffect.mSkillEffectRunData.effectDoBuffID_od)
                {
                    mAllSkillEffectList[i].IsAvailable = true;
                }
                if (skillEffect.mSkillEffectRunData.buffClearList_od.Contains(mAllSkillEffectList[i].mSkillEffectRunData.id_od))
                {
                    mAllSkillEffectList[i].IsAvailable = false;
                }
            }
        }
        else if (skillEffect.mSkillEffectRunData.mEffectFunctionType == EffectFunctionType.Replace)
        {
            if (mSkillRunData.id_od == skillEffect.mSkillEffectRunData.tplData.effectDoBuffID_od)
            {
                for (int i = 0; i < skillEffect.mSkillEffectRunData.effectHurtProp_od.Count; i++)
                {
                    SkillPropID skillPropId = (SkillPropID)skillEffect.mSkillEffectRunData.effectHurtProp_od[i];
                    if (skillPropId == SkillPropID.CastRange)
                    {
                        SkillCastRange = skillEffect.mSkillEffectRunData.buffClearList_od[i];
                    }
                }
            }
        }
    }

    protected virtual void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        CheckTriggeredByAI(attacker, victim, damageInfo, skill, TriggerPoint.RoleBeforeHitted);
    }

    protected virtual void OnBeforeRoleBuffHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        CheckTriggeredByAI(attacker, victim, damageInfo, skill, TriggerPoint.RoleBeforeHitted);
    }

    protected virtual void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        CheckTriggeredByAI(attacker, victim, damageInfo, skill, TriggerPoint.RoleHitted);
    }


    public void CheckTriggeredByAI(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill, TriggerPoint triggerPoint)
    {
        if (Type != SkillType.Trigger)
            return;

        if (skill == null && triggerPoint == TriggerPoint.RoleHitted)
            return;

        if(skill != null)
        {
            if (skill.Type == SkillType.Trigger || skill.Type == SkillType.Aura)
                return;
        }

        if (triggerPoint == TriggerPoint.RoleDead)
        {
            if(this.mCoolDownAge > 0)
                return;
        }
        else if (!IsCanLaunch())
        {
            return;
        }

        for (int i = 0; i < mAIParamList.Count; i++)
        {
            for (int j = 0; j < mAIParamList[i].Count; j++)
            {
                if (mAIParamList[i][j].IsTriggered(attacker, victim, damageInfo, skill, triggerPoint)
                    || mAIParamList[i][j].IsMatched(m_Role))
                {
                    if (j == mAIParamList[i].Count - 1)
                    {
                        SkillTriggered(attacker, victim, damageInfo, triggerPoint);
                        return;
                    }
                }
                else
                    break;
            }
        }
    }

    public int SortEffectsRoleByInstId(RoleLogic a, RoleLogic b)
    {
        return a.mInstId.CompareTo(b.mInstId);
    }

    public List<RoleLogic> CalculateRolesInEffectRange(int effectIndex, bool selectMode = false)
    {
        List<RoleLogic> roleList = new List<RoleLogic>();
        List<int> lgIdList = new List<int>();
        roleList.Clear();
        lgIdList.Clear();

        int index = effectIndex - 1;
        SkillEffect effect = mAllSkillEffectList[index];

        if (TargetType == SkillTargetType.AllFriend)
        {
            List<RoleLogic> fRoleCoList = m_Role.GetPartnerRoles(false, false, false, false);
            for (int i = 0; i < fRoleCoList.Count; i++)
                lgIdList.Add(fRoleCoList[i].m_iInstanceID);
        }
        else if (TargetType == SkillTargetType.AllEnemy)
        {
            List<RoleLogic> eRoleCoList = m_Role.GetEnemyRoles(false, false, false, false);
            for (int i = 0; i < eRoleCoList.Count; i++)
                lgIdList.Add(eRoleCoList[i].m_iInstanceID);
        }
        else if (TargetType == SkillTargetType.All)
        {
            List<RoleLogic> allRoleCoList = new List<RoleLogic>(GameWorld.Instance.Roles.Values);
            for (int i = 0; i < allRoleCoList.Count; i++)
                lgIdList.Add(allRoleCoList[i].m_iInstanceID);
        }
        else if (TargetType == SkillTargetType.DIYAll)
        {
            List<RoleLogic> allRoleCoList = new List<RoleLogic>(GameWorld.Instance.Roles.Values);
            for (int i = 0; i < allRoleCoList.Count; i++)
            {
                if (bDIYAllTarget(allRoleCoList[i]))
                    lgIdList.Add(allRoleCoList[i].m_iInstanceID);
            }
        }
        else if (TargetType == SkillTargetType.AllKinds)
        {
            List<RoleLogic> allRoleCoList = new List<RoleLogic>(GameWorld.Instance.Roles.Values);
            for (int i = 0; i < allRoleCoList.Count; i++)
            {
                if (bTargetKind(allRoleCoList[i]))
                    lgIdList.Add(allRoleCoList[i].m_iInstanceID);
            }
        }
        else
        {
            spellRange rangeType = (spellRange)mSkillRunData.skillEffectRangeType_od[index];
            int iPa = this.ChargeNum - 1;
            if (iPa < 0)
                iPa = 0;
            List<float> rangeParam = mSkillRunData.skillEffectRangeParam_od[index][iPa];
            if (rangeType == spellRange.sr_single)
            {
                if (TargetType == SkillTargetType.Self)
                {
                    lgIdList.Add(m_Role.m_iInstanceID);
                }
                else if (TargetType == SkillTargetType.FriendTarget || TargetType == SkillTargetType.EnemyTarget || TargetType == SkillTargetType.DIYSingleTarget)
                {
                    lgIdList.Add(SkillTarget.m_iInstanceID);
                }
            }
            else if (rangeType == spellRange.sr_fan)
            {
                if (TargetType == SkillTargetType.FacingArea)
                {
                    if (selectMode)
                    {
                        m_Role.mAoeTransform.LookAt(SkillTargetPoint);
                    }
                    else
                    {
                        m_Role.mAoeTransform.localRotation = Quaternion.identity;
                    }

                    lgIdList = ZendaVo.Util.Utils.GetEntitiesInSector(
                            m_Role.mAoeTransform,
                            rangeParam[0],
                            rangeParam[1],
                            0, 0, 0);
                    if (lgIdList.Contains(m_Role.m_iInstanceID))
                        lgIdList.Remove(m_Role.m_iInstanceID);
                }
                else if (TargetType == SkillTargetType.FriendTarget || TargetType == SkillTargetType.EnemyTarget || TargetType == SkillTargetType.DIYSingleTarget)
                {
                    Vector3 dir = this.SkillTarget.footMan.transform.position - m_Role.footMan.transform.position;
                    this.SkillTarget.mAoeTransform.forward = dir.normalized;

                    lgIdList = ZendaVo.Util.Utils.GetEntitiesInSector(
                            this.SkillTarget.mAoeTransform,
                            rangeParam[0],
                            rangeParam[1],
                            0, 0, 0);
                    if (lgIdList.Contains(this.SkillTarget.m_iInstanceID))
                        lgIdList.Remove(this.SkillTarget.m_iInstanceID);
                }

            }
            else if (rangeType == spellRange.sr_rect)
            {
                if (TargetType == SkillTargetType.FacingArea)
                {
                    if (selectMode)
                    {
                        m_Role.mAoeTransform.LookAt(SkillTargetPoint);
                    }
                    else
                    {
                        m_Role.mAoeTransform.localRotation = Quaternion.identity;
                    }

                    lgIdList = ZendaVo.Util.Utils.GetEntitiesInFrontRect(
                            m_Role.mAoeTransform,
                            rangeParam[0],
                            rangeParam[1],
                            0);
                    if (lgIdList.Contains(m_Role.m_iInstanceID))
                        lgIdList.Remove(m_Role.m_iInstanceID);
                }
                else if (TargetType == SkillTargetType.FriendTarget || TargetType == SkillTargetType.EnemyTarget || TargetType == SkillTargetType.DIYSingleTarget)
                {
                    Vector3 dir = this.SkillTarget.footMan.transform.position - m_Role.footMan.transform.position;
                    this.SkillTarget.mAoeTransform.forward = dir.normalized;

                    lgIdList = ZendaVo.Util.Utils.GetEntitiesInFrontRect(
                            this.SkillTarget.mAoeTransform,
                            rangeParam[0],
                            rangeParam[1],
                            0);
                    if (lgIdList.Contains(this.SkillTarget.m_iInstanceID))
                        lgIdList.Remove(this.SkillTarget.m_iInstanceID);
                }

            }
            else if (rangeType == spellRange.sr_circle)
            {
                if (mSkillRunData.skillLeagueType_od == skillTargetType.stt_GroundArea)
                {
                    lgIdList = ZendaVo.Util.Utils.GetEntitiesInRange(
                                            SkillTargetPoint,
                                            rangeParam[0],
                                            0, 0, 0);
                }
                else if (mSkillRunData.skillLeagueType_od == skillTargetType.stt_AroundArea)
                {
                    lgIdList = ZendaVo.Util.Utils.GetEntitiesInRange(
                                            m_Role.footMan.transform.position,
                                            rangeParam[0],
                                            0, 0, 0);
                }
                else if (mSkillRunData.skillLeagueType_od == skillTargetType.stt_FriendTarget ||
                    mSkillRunData.skillLeagueType_od == skillTargetType.stt_EnemyTarget)
                {
                    lgIdList = ZendaVo.Util.Utils.GetEntitiesInRange(
                                            this.SkillTarget.footMan.transform.position,
                                            rangeParam[0],
                                            0, 0, 0);
                    lgIdList.Remove(this.SkillTarget.m_iInstanceID);
                }
                else if (mSkillRunData.skillLeagueType_od == skillTargetType.stt_Self)
                {
                    lgIdList = ZendaVo.Util.Utils.GetEntitiesInRange(
                                            m_Role.footMan.transform.position,
                                            rangeParam[0],
                                            0, 0, 0);
                    lgIdList.Remove(m_Role.m_iInstanceID);
                }
            }
            else if (rangeType == spellRange.sr_all)
            {
                //没范围 直接找出全部可作用目标
                foreach (KeyValuePair<int, RoleLogic> kvp in ZendaVo.Util.Utils.OrderByKey(GameWorld.Instance.Roles))
                {
                    lgIdList.Add(kvp.Value.m_iInstanceID);
                }
            }

        }

        //存活这个条件 技能需要来设定 策划可能需要复活效果的技能  所以加上效果类型的判定
        //没死的话 直接算这个效果
        if (effect.mSkillEffectRunData.mEffectTarget == EffectTarget.Partner)
        {
            for (int i = 0; i < lgIdList.Count; i++)
            {
                EntityBase entity = null;
                if (GameWorld.Instance.Entities.ContainsKey(lgIdList[i]))
                {
                    entity = GameWorld.Instance.Entities[lgIdList[i]];
                }
                else
                {
                    Debuger.LogError(string.Format("skill base CalculateRolesInEffectRange error = {0}", lgIdList[i]));
                }
                if (entity is RoleLogic)
                {
                    RoleLogic role = (RoleLogic)entity;

                    if (roleList.Contains(role))
                    {
                        continue;
                    }

                    //死了
                    if (!role.IsRoleDead() || (role.IsRoleDead() && effect.mSkillEffectRunData.mEffectFunctionType == EffectFunctionType.Reborn))
                    {
                        if (m_Role.IsFriend(role) && GameWorld.Instance.Roles.ContainsValue(role) && role.m_bIsInBattleArea )
                        {
                            roleList.Add(role);
                        }
                    }
                }
            }
        }
        else if (effect.mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy)
        {
            for (int i = 0; i < lgIdList.Count; i++)
            {
                EntityBase entity = null;
                if (GameWorld.Instance.Entities.ContainsKey(lgIdList[i]))
                {
                    entity = GameWorld.Instance.Entities[lgIdList[i]];
                }
                else
                {
                    Debuger.LogError(string.Format("skill base CalculateRolesInEffectRange error = {0}", lgIdList[i]));
                }
                if (entity is RoleLogic)
                {
                    RoleLogic role = (RoleLogic)entity;

                    if (roleList.Contains(role))
                    {
                        continue;
                    }

                    //死了
                    if (!role.IsRoleDead() || (role.IsRoleDead() && effect.mSkillEffectRunData.mEffectFunctionType == EffectFunctionType.Reborn))
                    {
                        if (!m_Role.IsFriend(role) && GameWorld.Instance.Roles.ContainsValue(role) && role.m_bIsInBattleArea)
                        {
                            roleList.Add(role);
                        }
                    }
                }
            }
        }
        else if (effect.mSkillEffectRunData.mEffectTarget == EffectTarget.All)
        {
            for (int i = 0; i < lgIdList.Count; i++)
            {
                EntityBase entity = null;
                if (GameWorld.Instance.Entities.ContainsKey(lgIdList[i]))
                {
                    entity = GameWorld.Instance.Entities[lgIdList[i]];
                }
                else
                {
                    Debuger.LogError(string.Format("skill base CalculateRolesInEffectRange error = {0}", lgIdList[i]));
                }
                if (entity is RoleLogic)
                {
                    RoleLogic role = (RoleLogic)entity;

                    if (roleList.Contains(role))
                    {
                        continue;
                    }

                    //死了
                    if (!role.IsRoleDead() || (role.IsRoleDead() && effect.mSkillEffectRunData.mEffectFunctionType == EffectFunctionType.Reborn))
                    {
                        if ( GameWorld.Instance.Roles.ContainsValue(role) && role.m_bIsInBattleArea )
                        {
                            roleList.Add(role);
                        }
                    }
                }
            }
        }
        roleList.Sort(this.SortEffectsRoleByInstId);
        return roleList;
    }

    private void TriggerSkillUpdating()
    {
        if (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4)
            return;
        if (IsSkillCanActivateByAI())
        {
            SkillTriggered();
        }
    }

    protected bool JudgeActivation(RoleLogic attacker, RoleLogic victim)
    {
        if (this.Type == SkillType.Auto)
        {
            if (Calculator.JudgeMiss(attacker))
            {
                if (victim.m_iFlagHideHurtNumber < 1)
                    BattleNumberMgr.inst.setNumberOnRoleHead(victim, 2, BattleNumberStyle.white, enuXdBattleNumberSignStyle.nullg, false, victim.footMan.transform.position, BattleNumberMgr.CHNOFFSET);
                return false;
            }
            if (Calculator.JudgeDodge(attacker, victim))
            {
                if (victim.m_iFlagHideHurtNumber < 1)
                    BattleNumberMgr.inst.setNumberOnRoleHead(victim, 1, BattleNumberStyle.white, enuXdBattleNumberSignStyle.nullg, false, victim.footMan.transform.position, BattleNumberMgr.CHNOFFSET);
                return false;
            }
        }
        return true;
    }

    public virtual void PlayHitFx(RoleLogic targetRole)
    {
        for (int i = 0; i < HitFxList.Count; i++)
        {
            m_Role.PlayFx(
                    targetRole,
                    HitFxList[i].name,
                    HitFxParamList[i],
                    HitCoordinateList[i],
                    false);
        }
    }

    public bool quickDecideCanEatSkill(RoleLogic role)
    {
        Role_PVPTower pvptwRole = role as Role_PVPTower;
        if (pvptwRole != null)
        {
            if (pvptwRole.qizichijineng == false)
                return false;
        }

		return
			!role.IsRoleDead()
			&& GameWorld.Instance.Roles.ContainsValue(role)
			&& role.m_bIsInBattleArea
			&& !this.m_Role.IsFriend(role)
            && role.m_iFlagSkillIgnor < 1;
	}

    public virtual bool bDIYSingleTarget(RoleLogic role)
    {
        Debuger.Log("没有重载DIY选中单体对象");
        return false;
    }

    public virtual bool bDIYAllTarget(RoleLogic role)
    {
        Debuger.Log("没有重载DIY多目标对象");
        return false;
    }

    public bool bTargetKind(RoleLogic role)
    {
        for (int i = 0; i < mSkillRunData.lSkillTargeKinds.Count; i++)
        {
            if ( mSkillRunData.lSkillTargeKinds[i].m_attackType != AttackType.None &&
                mSkillRunData.lSkillTargeKinds[i].m_attackType != role.mRoleRunData.shootAttack_od)
                    continue;

            if (mSkillRunData.lSkillTargeKinds[i].m_raceType != RaceType.None &&
                mSkillRunData.lSkillTargeKinds[i].m_raceType != role.mRoleRunData.race_od)
                continue;

            if (mSkillRunData.lSkillTargeKinds[i].m_talentType != TalentType.None &&
                mSkillRunData.lSkillTargeKinds[i].m_talentType != role.mRoleRunData.hero_type_od)
                continue;

            if (mSkillRunData.lSkillTargeKinds[i].m_careerType != CareerType.None &&
                mSkillRunData.lSkillTargeKinds[i].m_careerType != role.mRoleRunData.career_od)
                continue;

            return true;
        }


        return false;
    }

}
