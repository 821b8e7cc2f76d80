/*
 * Battle HUD button for one skill. Initialize binds a SkillBase, loads its icons, picks the leader
 * or regular ready-effect group in PVP, and resets the cooldown display. Update then copies the
 * skill's cooldown and charge count each frame onto a progress bar, a light sweep and charge
 * digits. SetEnable applies dead, silenced and charge lock states, and m_iForbidLevel decides
 * which later calls may override them. besureAutoPlay lays auto-play on top: it turns input off
 * while keeping the requested state in m_bEnableBack, so that state can come back when auto-play
 * ends.
 */
using UnityEngine;

//------------------------------------------//
//角色技能按钮类

public class SkillButton : BaseItem
{
    public const int ENABLE_NONE = 0, ENABLE_ROLEDEAD = 1, ENABLE_SILENCED = 2, ENABLE_CHARGE = 3; // SetEnable forbid types: none, dead display, forbid masks, icons and CD only
    public SkillBase mSkill;

    public bsRoleRunData mRoleRunData;

    #region 按钮属性
    public GameObject SkillIcon;    //技能图标
    public GameObject RoleIcon;     //角色图标
    public GameObject ChargeIcon;

    public GameObject Spr_ChargeNum_1;
    public GameObject Spr_ChargeNum_2;
    public GameObject Spr_ChargeNum_3;

    public UISprite Spr_ChargeArrow;
    public UISprite Spr_Light;

    public TweenAlpha Spr_Light_Alp;
    public TweenPosition Spr_Light_pos;
    public TweenRotation Spr_Light_rot;

    public UIProgressBar InProgress;
    //技能是否可用
    public GameObject Par_CanUse;
    public GameObject Par_CanUse_Leader;
    public GameObject UI_battle_icon_C_back;

    public GameObject Dead;     //角色死亡
    public GameObject CD;
    public GameObject forbidSkill;
    public GameObject forbidHead;

    public GameObject Auto;
    public GameObject Spr_SkillIconBGFrame_a;
    public GameObject Spr_SkillIconBGFrame_a2;
    public GameObject Spr_SkillIconBGFrame_b;
    public GameObject Spr_SkillIconBGFrame_b2;

    #endregion

    #region 公共接口
    private bool m_bEnable = true;
    //置true恢复CD状态，置false封锁技能
    public bool bEnable
    {
        get
        {
            return m_bEnable;
        }
        // When the Dead marker is inactive, auto-play is on and mRoleRunData is set, the value is
        // only stored in m_bEnableBack and the collider stays off. In that case m_bEnable does not
        // change until besureAutoPlay restores it.
        set
        {
            if (!Dead.activeInHierarchy && SystemSwitch.AutoPlay && mRoleRunData != null)
            {
                m_bEnableBack = value;
                GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                m_bEnable = m_bEnableBack = value;
                GetComponent<BoxCollider>().enabled = value;
            }
        }
    }

    /// <summary>
    /// Holds the forbid type from the last disabling SetEnable call; 0 means no lock. A nonzero
    /// level rejects later calls with a larger forbidType. For example, at level 1 (dead) a type 2
    /// silence is ignored, but type 0 or 1 passes.
    /// </summary>
    public int m_iForbidLevel = 0;
    /// <summary>
    /// The last enable state requested through bEnable. besureAutoPlay copies it back into
    /// m_bEnable and the collider when auto-play is off.
    /// </summary>
    private bool m_bEnableBack = true;
    public GameObject SelectEffect;
    /// <summary>
    /// Maximum charge count, set by SetChargeStyle. A value of 0 or less makes SetChargeNum log and
    /// refuse.
    /// </summary>
    private int _iChargeStyle = 0;
    private Fx _selectFx;
	#endregion

	#region 初始化
	public UISprite Spr_Manual;
    /// <summary>
    /// Returns before base.Awake when SkillIcon is already assigned. Only instances without
    /// SkillIcon set run base.Awake and hide Spr_Manual.
    /// </summary>
    protected override void Awake()
    {
        //预制体会复用技能按钮 这里控住下技能按钮的Awake执行 三次标准化方案执行完后就开放
        if (SkillIcon != null)
        {
            return;
        }

        base.Awake();

		if( Spr_Manual != null)
			Spr_Manual.gameObject.SetActive( false);
    }

    /// <summary>
    /// item是复合的 需要执行awake初始化;最好先调client再调服务器
    /// </summary>
    public void prevAwake()
    { 
        // Calls Awake directly, so the same SkillIcon guard applies here.
        Awake();
    }
    public void Initialize(SkillBase skill)
    {
        mSkill = skill;

        // For the prop skill, only the first comma-separated entry of icon_od goes into the
        // RoleIcon texture, and SkillIcon is hidden.
        if (mSkill == TollgateAI.Instance.mPropSkill)//道具、宠物的头像上右下角不能是角色的头像
        {
            string[] icon_arr = mSkill.mSkillRunData.icon_od.Split(',');
            string icon = icon_arr[0];
            Object image = AssetCacheMgr.AssetMgr.LoadLocalAsset(icon + ".png");
            if (image != null)
            {
                Texture texture = image as Texture;
                RoleIcon.GetChild("Spr_RoleIcon").GetComponent<UITexture>().mainTexture = texture;
                RoleIcon.SetActive(true);
            }
            else
                Debuger.LogError("没有找到技能图标图片！" + icon);
            SkillIcon.SetActive(false);
        }
        else
        {
            // Here the skill's icon fills RoleIcon's texture and the role's portrait fills
            // SkillIcon's texture.
            string[] icon_arr = mSkill.mSkillRunData.icon_od.Split(',');
            string icon = icon_arr[0];

            Object image = AssetCacheMgr.AssetMgr.LoadLocalAsset(icon + ".png");
            if (image != null)
            {
                Texture texture = image as Texture;
                RoleIcon.GetChild("Spr_RoleIcon").GetComponent<UITexture>().mainTexture = texture;
                RoleIcon.SetActive(true);
            }
            else
                Debuger.LogError("没有找到技能图标图片！" + icon);

            image = AssetCacheMgr.AssetMgr.LoadLocalAsset(skill.m_Role.mRoleRunData.icon_od + ".png");
            if (image != null)
            {
                Texture texture = image as Texture;
                SkillIcon.GetChild("Spr_SkillIcon").GetComponent<UITexture>().mainTexture = texture;
                SkillIcon.SetActive(true);
            }
            else
                Debuger.LogError("没有找到头像图标图片！");
        }
        
        // PVP模式下，区分一下头像是队长还是队员
        string Front="";
        if( Par_CanUse_Leader != null)
        {
            // In the two PVP modes, the leader's button permanently replaces Par_CanUse with
            // Par_CanUse_Leader. It also sets Front to "big_", which picks the leader child paths
            // below. Every other button hides the leader group.
            if( TollgateAI.Instance.mTollgateType == TollgateType.PVP
                ||TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
            {
                if(skill.m_Role == PVPManager.Instance.mMyLeader)
                {
                    Par_CanUse.SetActive( false);
                    Par_CanUse = Par_CanUse_Leader;
                    Front = "big_";
                }
            }
        }
        if( Front.Length == 0 && Par_CanUse_Leader != null)
            Par_CanUse_Leader.SetActive( false);

        Transform child;
        // Paths depend on Front. The leader looks up "front/UI_battle_icon_C_big_front"; others
        // look up "front/UI_battle_icon_C_front". A child that is not found leaves the earlier
        // value of gm, gmAuto or UI_battle_icon_C_back unchanged.
        child = Par_CanUse.transform.Find("front/UI_battle_icon_C_"+Front+"front");
        if (child != null)
        {
            gm = child.gameObject;
        }
        child = Par_CanUse.transform.Find("front/UI_battle_icon_F");
        if (child != null)
        {
            gmAuto = child.gameObject;
        }
        child = Par_CanUse.transform.Find("back/UI_battle_icon_C_" + Front + "back");
        if (child != null)
        {
            UI_battle_icon_C_back = child.gameObject;
        }

        //CD动效
        m_bCloseProcessUpdate = false;
        InProgress.value = 0f;
        InProgress.gameObject.SetActive(true);
        Par_CanUse.SetActive(false);
        Dead.SetActive(false);
        if (mSkill.IsCanCharge())
            SetChargeStyle(mSkill.mSkillRunData.tplData.chargeNum_od);

        Spr_Light_Alp = Spr_Light.gameObject.GetComponent<TweenAlpha>();
        Spr_Light_pos = Spr_Light.gameObject.GetComponent<TweenPosition>();
        Spr_Light_rot = Spr_Light.gameObject.GetComponent<TweenRotation>();
        
        // The forbid masks are found by name under each icon. SetEnable toggles them without null
        // checks, so Initialize must run before it.
        forbidHead = SkillIcon.GetChild("Spr_ForbidMask").gameObject;
        forbidSkill = RoleIcon.GetChild("Spr_ForbidMask").gameObject;
        forbidHead.SetActive(false);
        forbidSkill.SetActive(false);

        if (TollgateAI.Instance.mTollgateType != TollgateType.PVP && TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
        {
            // m_bEnable starts false here, but besureAutoPlay below sets it back to m_bEnableBack
            // when Auto is assigned and auto-play is off. It stays false only when Auto is null or
            // auto-play is on.
            m_bEnable = false;

            if (Spr_SkillIconBGFrame_a != null)
            {
                Spr_SkillIconBGFrame_a.SetActive(true);
                Spr_SkillIconBGFrame_a2.SetActive(false);

                Spr_SkillIconBGFrame_b.SetActive(true);
                Spr_SkillIconBGFrame_b2.SetActive(false);
            }
        }
        else
        {
            if (Spr_SkillIconBGFrame_a != null)
            {
                if (skill.m_Role == PVPManager.Instance.mMyLeader)
                {
                    Spr_SkillIconBGFrame_a.SetActive(false);
                    Spr_SkillIconBGFrame_a2.SetActive(true);

                    Spr_SkillIconBGFrame_b.SetActive(false);
                    Spr_SkillIconBGFrame_b2.SetActive(true);
                }
                else
                {
                    Spr_SkillIconBGFrame_a.SetActive(true);
                    Spr_SkillIconBGFrame_a2.SetActive(false);

                    Spr_SkillIconBGFrame_b.SetActive(true);
                    Spr_SkillIconBGFrame_b2.SetActive(false);
                }
            }
        }

        // Runs last so the auto-play state overrides the enable flag and collider set above.
        besureAutoPlay();
    }

    public void SetSelectEffect(bool @bool)
    {
    }

    private bool m_bCloseProcessUpdate = false;
    public void setCDUpdateClose(bool close)
    {
        // Freezes or resumes Update's cooldown fill. Either way the bar is emptied, so on resume
        // it rebuilds from the skill's cooldown age on the next frame. Closing also hides the
        // ready effect.
        m_bCloseProcessUpdate = close;

        InProgress.value = 0f;

        if (m_bCloseProcessUpdate)
        {
            Par_CanUse.SetActive(false);
        }
    }

    public void besureAutoPlay()
    {
        // Does nothing unless Auto is assigned. With auto-play on and the Dead marker inactive,
        // input is turned off and the ready graphics are hidden. Otherwise m_bEnable and the
        // collider return to m_bEnableBack, and the Auto marker is shown to match.
        if (Auto != null)
        {
            bool isAuto = !Dead.activeInHierarchy && SystemSwitch.AutoPlay;
            if (isAuto)
            {
                m_bEnable = false;
                GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                m_bEnable = m_bEnableBack;
                GetComponent<BoxCollider>().enabled = m_bEnableBack;
            }
            Auto.SetActive(isAuto);
            switchParCanUseMode(isAuto);
        }
    }

    //enable 启用或者禁用按钮
    //forbidType 禁用类型
    public void SetEnable(bool enable, int forbidType = 0)
    {
        // Example sequence. SetEnable(false, 1) sets level 1. A following SetEnable(false, 2)
        // returns here because 2 > 1. SetEnable(true) with type 0 passes and clears the level.
        if (m_iForbidLevel > 0 && forbidType > m_iForbidLevel)
            return;
        // Goes through bEnable so that auto-play deferral applies.
        bEnable = enable;
        if (enable)
        {
            // Enabling with type 3 only clears the level. Other types hide both forbid masks and
            // reload the material synchronously. Type 1 also restores the icons and CD that death
            // hid.
            if (forbidType != 3)
            {
                if (forbidType == 1)
                {
                    RoleIcon.SetActive(true);
                    SkillIcon.SetActive(true);
                    CD.SetActive(true);
                    Dead.SetActive(false);
                }

                forbidHead.SetActive(false);
                forbidSkill.SetActive(false);

                Material ga = AssetCacheMgr.AssetMgr.SynLoadAsset("HeadPicSquareMaterial.mat") as Material;
                SkillIcon.GetChild("Spr_SkillIcon").GetComponent<UITexture>().material = ga;
            }

            m_iForbidLevel = 0;
        }
        else
        {
            // Type 1 zeroes the charge digits, hides the icons and CD, and shows Dead. Type 2
            // shows both forbid masks. Type 3 keeps the icons visible and only locks input. Any
            // other value changes only the input state.
            if (forbidType == 1)
            {
                if (mSkill.IsCanCharge())
                    SetChargeNum(0);

                SetSelectEffect(false);

                RoleIcon.SetActive(false);
                SkillIcon.SetActive(false);
                CD.SetActive(false);
                Dead.SetActive(true);
            }
            else if (forbidType == 2)
            {
                forbidHead.SetActive(true);
                forbidSkill.SetActive(true);
                SetSelectEffect(false);
            }
            else if (forbidType == 3)
            {
                RoleIcon.SetActive(true);
                SkillIcon.SetActive(true);
                CD.SetActive(true);
                Dead.SetActive(false);
            }

            // Disabling with type 0 stores 0, so it leaves no lock level.
            m_iForbidLevel = forbidType;
        }

        // Runs after the Dead marker has been updated, so a dead button counts as not auto-played
        // and falls back to m_bEnableBack.
        besureAutoPlay();
    }

    public void SetChargeNum(int num)
    {
        // Update calls this every frame for chargeable skills, so a persisting bad count logs
        // every frame.
        if (_iChargeStyle <= 0)
        {
            Debuger.LogError("这个技能不能充能");
            return;
        }
        if (num > _iChargeStyle)
        {
            Debuger.LogError("已经超过技能的充能上限");
            return;
        }

        // Only counts 0 to 3 change the display; other accepted values, such as negatives, change
        // nothing.
        if (num == 0)
        {
            ChargeIcon.SetActive(false);
        }
        else if (num == 1)
        {
            ChargeIcon.SetActive(true);
            Spr_ChargeNum_1.SetActive(true);
            Spr_ChargeNum_2.SetActive(false);
            Spr_ChargeNum_3.SetActive(false);
        }
        else if (num == 2)
        {
            ChargeIcon.SetActive(true);
            Spr_ChargeNum_2.SetActive(true);
            Spr_ChargeNum_1.SetActive(false);
            Spr_ChargeNum_3.SetActive(false);
        }
        else if (num == 3)
        {
            ChargeIcon.SetActive(true);
            Spr_ChargeNum_3.SetActive(true);
            Spr_ChargeNum_1.SetActive(false);
            Spr_ChargeNum_2.SetActive(false);
        }
    }
    
	public void SetManualCast( bool isActive)
	{
		Spr_Manual.gameObject.SetActive( isActive);
	}

    /// <summary>
    /// 置满cd序列 
    /// </summary>
    public void resetCD()
    {
        // Only a completely full bar is reset to 0; a partial bar is left alone. Update then
        // refills it from the skill's cooldown age.
        if (InProgress.value == 1f)
        {
            InProgress.value = 0f;
        }
    }
    /// <summary>
    /// Set by Initialize from under Par_CanUse. They stay null before that, which
    /// switchParCanUseMode tolerates.
    /// </summary>
    GameObject gm;
    GameObject gmAuto;
    //表现A级ppt和B级ppt的切换
    public void switchParCanUseMode(bool Auto)
    {
        if (Auto)
        {
            if (gm != null)
            {
                gm.SetActive(false);
            }
            if (gmAuto != null)
            {
                gmAuto.SetActive(false);
            }
            if (UI_battle_icon_C_back != null)
            { 
                UI_battle_icon_C_back.SetActive(false);
            }
        }
        else
        {
            if (gm != null)
            {
                gm.SetActive(true);
            }
            if (gmAuto != null)
            {
                gmAuto.SetActive(true);
            }
            if (UI_battle_icon_C_back != null)
            {
                UI_battle_icon_C_back.SetActive(true);
            }
        }
    }
    public void putParCanUse(bool open)
    {
        if (Par_CanUse == null) return;

        // Any nonzero result from getProcessIsEnding keeps the ready effect hidden. Otherwise open
        // shows it only when the bar is full and the skill is not casting.
        if (TollgateAI.Instance.getProcessIsEnding() > 0)
        {
            Par_CanUse.SetActive(false);
            return;
        }
        if (open)
        {
            if (InProgress != null && InProgress.value == 1f && mSkill != null && mSkill.State != SkillState.Casting)
            {
                Par_CanUse.SetActive(open);
            }
            else
            {
                Par_CanUse.SetActive(false);
            }
        }
        else
        {
            Par_CanUse.SetActive(open);
        }
    }
	#endregion
	#region 按钮内更新
	protected void Update()
    {
        // With no skill, or a dead role, the display keeps whatever it showed last.
        if (mSkill == null)
        {
            return;
        }
        if (mSkill.m_Role.IsRoleDead())
        {
            return;
        }

        //charge display
        if (mSkill.IsCanCharge() && mSkill.ChargeNum > 0)
        {

            // The arrow is hidden once all charges are held. Its angle is the cooldown fraction
            // times 360: for example, a cooldown age of 2 of an 8 second cooldown gives 90
            // degrees.
            if (_iChargeStyle == mSkill.ChargeNum)
                Spr_ChargeArrow.gameObject.SetActive(false);
            else
                Spr_ChargeArrow.gameObject.SetActive(true);
            Spr_ChargeArrow.transform.localEulerAngles = new Vector3(0f, 0f, mSkill.mCoolDownAge / (mSkill.GetCDTime()) * 360f);
        }
        else
        {

            // A negative cooldown age only hides the arrow and leaves the bar untouched.
            if (mSkill.mCoolDownAge >= 0f)
            {
                //没有显示Spr_ChargeArrow直接显示满
                Spr_ChargeArrow.gameObject.SetActive(false);
                //如果在技能冷却中
                if (!m_bCloseProcessUpdate)
                {
                    // After the bar reaches 1 this block is skipped until resetCD or
                    // setCDUpdateClose sets it back to 0.
                    if (InProgress.value < 1f)
                    {
                        // Fill is 1 minus age over cooldown, clamped at 0. An age of 6 of 8 gives
                        // 0.25. Values at or above 0.999999 snap to exactly 1, because
                        // putParCanUse and resetCD test the bar with ==.
                        float tempLayFill = Mathf.Max(1f - mSkill.mCoolDownAge / mSkill.GetCDTime(), 0f);
                        if (tempLayFill >= 0.999999f)
                        {
                            InProgress.value = 1f;
                            if (mSkill.State != SkillState.Casting)
                            {
                                putParCanUse(true);
                            }
                            Spr_Light.gameObject.SetActive(false);
                        }
                        else
                        {
                            // The light tweens are driven by hand from the fill instead of
                            // playing. Position and each rotation axis are lerped from from to to.
                            Spr_Light_Alp.value = tempLayFill;
                            if (Spr_Light_pos != null)
                            {
                                Spr_Light_pos.value = Vector3.Lerp(Spr_Light_pos.from, Spr_Light_pos.to, tempLayFill);
                            }
                            if (Spr_Light_rot != null)
                            {
                                Spr_Light_rot.value = Quaternion.Euler(new Vector3(Mathf.Lerp(Spr_Light_rot.from.x, Spr_Light_rot.to.x, tempLayFill), Mathf.Lerp(Spr_Light_rot.from.y, Spr_Light_rot.to.y, tempLayFill), Mathf.Lerp(Spr_Light_rot.from.z, Spr_Light_rot.to.z, tempLayFill)));
                            }
                            Spr_Light.gameObject.SetActive(true);
                            Par_CanUse.SetActive(false);
                            InProgress.value = tempLayFill;
                        }
                    }
                }

            }
            else
                Spr_ChargeArrow.gameObject.SetActive(false);
            
        }

        if (mSkill.IsCanCharge())
            SetChargeNum(mSkill.ChargeNum);
    }
    #endregion
    private void SetChargeStyle(int style)
    {
        // A style above 1 shows the charge icon with digit 1. A style of 1 hides the icon but is
        // still stored, so SetChargeNum(1) later shows it.
        _iChargeStyle = style;

        if (style > 1)
        {
            ChargeIcon.SetActive(true);
            Spr_ChargeNum_1.SetActive(true);
        }
        else
            ChargeIcon.SetActive(false);
    }

}
