/*
 * Builds and runs the floating display above one role. It shows a layered health bar, a separate
 * PVP boss health bar, a shield overlay, a cast bar, a talent icon, a triggered skill icon and a
 * grid of buff icons. Awake takes the RoleLogic on the same GameObject, loads the shared bar
 * textures once into static fields, and subscribes to global role, skill and buff events;
 * OnDestroy removes the same handlers. The RoleCreated event for this role builds the prefab
 * through CreateOverheadInfo, and SetHealthValue, SetShieldBar and Update then drive the bars by
 * sampling animation clips at chosen times. The towerName suffix picked with the prefab is
 * appended to every clip name, so each prefab variant needs its clips under that suffix.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class OverHeadUI : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance. Awake loads all four only when mRedHpBarTexture is null, and
	/// DestroySelf nulls them so the next Awake reloads them.
	/// </summary>
	public static Texture mRedHpBarTexture_pvp;
	public static Texture mRedHpBarTexture = null;
	public static Texture mGreenHpBarTexture;
	public static Texture mGreenHpBarTexture_pvp;
    public UIPanel mParentNameText;//外面的面板
	public UILabel mNameText;//名字面板   
    /// <summary>
    /// Billboard component on the instantiated overhead prefab; CreateOverheadInfo gives it this
    /// role and adjusts its position.
    /// </summary>
    private CameraFacingBillboard mHealthLogic;

    public string nameText = string.Empty;

    public GameObject mOverHead;//头顶面板，抬血条上的公告
   
	
	public RoleLogic mRole; //头顶面板所属对象


    public GameObject mFirstHpBar_pvp;
    public GameObject mSecondHpBar_pvp;
    //新头顶的控制
    public GameObject mFirstHpBar;
    public GameObject mSecondHpBar;
    public GameObject mThirdHpBar;
    public Animator mThirdHpBarAnimator;
    public GameObject mFifthHpBar;
    public Animation mFifthHpBarAnimation;

    public GameObject mShieldBar;
    public GameObject mShieldFx;
    /// <summary>
    /// Original local z of the shield bar and shield effect, captured at creation so SetHealthValue
    /// can put them back when the PVP boss bar is hidden.
    /// </summary>
    private float shieldBarZPos;
    private float shieldBarZHeadPos;
    public GameObject mCastSkillBar;
    public GameObject mTalentIcon;
    public GameObject mHpBar;
    public GameObject mBuffListBar;
    /// <summary>
    /// Skill whose charge or guide progress is shown. It is set in Begin and cleared in End, and
    /// Update drives the cast bar only while it is non-null.
    /// </summary>
    private SkillBase _currentSkill;
    /// <summary>
    /// BuffList node that buff icons are parented to; during a fight Update shows or hides it from
    /// SystemSwitch.IsShowBuffIcon.
    /// </summary>
    private Transform _buffParent;

    public GameObject skillfadongObject;
    public Material skillfadongIconMaterial;
    public ParticleSystem skillfadongIconParticle;

    /// <summary>
    /// Cast bar visibility remembered by showSubHealth(false) so that showSubHealth(true) can
    /// restore it.
    /// </summary>
    private bool health_CastSkillBar;

    private CampState _campState = CampState.Against;

    /// <summary>
    /// Pool of buff icon slots. Slots with m_bIsUsed false are reused before new ones are added,
    /// and list order after sorting sets each icon's grid position.
    /// </summary>
    private List<BuffIcon> _buffIconList = new List<BuffIcon>();
    /// <summary>
    /// Health fractions, normally 0 to 1. The trailing BloodFade floors aim at clip time 1 minus
    /// these values.
    /// </summary>
    private float _fCurrentPercent = 1.0f;
    private float _fCurrentPercent_pvp = 1.0f;

    private string towerName = string.Empty;


    /// <summary>
    /// Returns the clip and prefab suffix picked in CreateOverheadInfo: "_tower", "_NB", "_SB" or
    /// empty.
    /// </summary>
    public string getTowerName()
    {
        return towerName;
    }

	/// <summary>
	/// The null check on the red texture alone decides whether all four bar textures are loaded.
	/// </summary>
	void Awake()
	{
		mRole = transform.GetComponent<RoleLogic>();
		if (mRedHpBarTexture == null)
		{
			mRedHpBarTexture = AssetCacheMgr.AssetMgr.SynLoadAsset("UI_Ingame_BloodBar1.png") as Texture2D;
			mGreenHpBarTexture = AssetCacheMgr.AssetMgr.SynLoadAsset("UI_Ingame_BloodBar2.png") as Texture2D;

			mRedHpBarTexture_pvp = AssetCacheMgr.AssetMgr.SynLoadAsset("UI_Ingame_BloodBar_aa.png") as Texture2D;
			mGreenHpBarTexture_pvp = AssetCacheMgr.AssetMgr.SynLoadAsset("UI_Ingame_BloodBar_bb.png") as Texture2D;
		}

        towerName = string.Empty;
        // The dispatcher is global, so every handler below first checks that the event concerns
        // mRole.
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleCreated, Init);
        ZendaVo.Util.EventDispatcher.AddEventListener(Events.RoleEvents.MainRoleSetted, OnMainRoleSetted);
        ZendaVo.Util.EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillChargeBegin, Begin);
        ZendaVo.Util.EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillChargeBreaked, End);
        ZendaVo.Util.EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillChargeOver, End);
        ZendaVo.Util.EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillGuideBegin, Begin);
        ZendaVo.Util.EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillGuideBreaked, End);
        ZendaVo.Util.EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillGuideOver, End);
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleBuff>(Events.BuffEvents.BuffAppear, OnBuffAppear);
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleBuff>(Events.BuffEvents.BuffDisappear, OnBuffDisappear);
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.RoleHitted, OnRoleHitted);
    }
    /// <summary>
    /// Each registration made in Awake has a matching removal here with the same event and handler.
    /// </summary>
    void OnDestroy()
    {
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleCreated, Init);
        ZendaVo.Util.EventDispatcher.RemoveEventListener(Events.RoleEvents.MainRoleSetted, OnMainRoleSetted);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillChargeBegin, Begin);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillChargeBreaked, End);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillChargeOver, End);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillGuideBegin, Begin);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillGuideBreaked, End);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillGuideOver, End);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleBuff>(Events.BuffEvents.BuffAppear, OnBuffAppear);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleBuff>(Events.BuffEvents.BuffDisappear, OnBuffDisappear);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.RoleHitted, OnRoleHitted);
    }
	/// <summary>
	/// Runs on RoleCreated and also from OnBuffAppear when no overhead exists yet. If the overhead
	/// already exists, only its world and UI cameras are rebound and the rest of setup is skipped.
	/// </summary>
	void Init(RoleLogic role)
	{
		if (role != mRole)
			return;

		if (mRole == null)
		{
			Debuger.LogError("初始化人物头顶的信息失败！没有找到角色信息");
			return;
		}
		if (mOverHead)//进入关卡，头顶已经创建，只替换头顶的摄像机
		{
			GameObject tManager = GameObject.Find("SignMarkCamera");

			CameraFacingBillboard tCameraScript = mOverHead.GetComponent<CameraFacingBillboard>();
			tCameraScript.mWorldCamera = tManager.GetComponent<Camera>();
            tCameraScript.mUICamera = GameObject.Find("healthUICamera").GetComponent<Camera>();
            return;
		}
		else
		{
			CreateOverheadInfo(role);
			// Starting fill is current over final health, e.g. 300 / 1200 gives 0.25.
			SetHealthValue((float)(mRole.mPropIO.GetAgeHealthProp() / mRole.mPropIO.GetFinalHealthProp()));
		}

        mCastSkillBar.SetActive(false);
        mTalentIcon.SetActive(true);

        // Icon name is built from the talent enum's integer value, e.g. a value of 2 loads
        // "Icon_XX_02.png".
        string iconName = "Icon_XX_0" + (int)mRole.mTalentType;
        Texture icon = AssetCacheMgr.AssetMgr.SynLoadAsset(iconName + ".png") as Texture;
        Extensions.GetChild(mTalentIcon, "Icon").GetComponent<Renderer>().material.SetTexture("_MainTex", icon);

        // With a main role, the colour comes from this role's relation to it. Otherwise it uses
        // this role's relation to the level's partner camp, staying Neutral when no entry matches,
        // and SetHpBarColor then assigns null textures.
        if (RoleLogic.sm_MainRole != null)
        {
            CampState state = mRole.CheckTargetRelation(RoleLogic.sm_MainRole);
            SetHpBarColor(state);
        }
        else
        {

            CampRelation temprelation;
            CampState state = CampState.Neutral;
            for (int i = 0; i < role.mRoleCamp.mRelationList.Count; i++)
            {
                temprelation = role.mRoleCamp.mRelationList[i];
                if (temprelation.campId == TollgateAI.Instance.mPartnerCamp.m_iCampID)
                {
                    state = temprelation.state;
                    break;
                }
            }
            SetHpBarColor(state);
        }

        // The skill icon is the inner "Skillicon" under an outer node of the same name; its glow
        // particle and material are cached and it starts hidden.
        Transform SkillIconTransform = Extensions.GetChild(mOverHead.gameObject, "Skillicon");
        if (SkillIconTransform != null)
        {
            skillfadongObject = SkillIconTransform.gameObject;
            skillfadongObject = Extensions.GetChild(skillfadongObject.gameObject, "Skillicon").gameObject;
            skillfadongIconParticle = Extensions.GetChild(skillfadongObject.gameObject, "Skillicon_guang").GetComponent<ParticleSystem>();
            if (skillfadongObject != null)
            {
                skillfadongIconMaterial = skillfadongObject.GetComponent<Renderer>().material;
                skillfadongObject.SetActive(false);
            }
        }


        // Boss overheads start hidden.
        if (role.mRoleType == RoleType.Boss)
        {
            SetHealthActive(false);
        }

        // Outside the FIGHT scene state, the overhead starts hidden.
        if (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            mOverHead.SetActive(false);
        }
	}
    /// <summary>
    /// Shows the overhead again unless TollgateAI.mCloseUpdate is set, and always hides the skill
    /// icon.
    /// </summary>
    public void rebornUI()
    {
        mOverHead.SetActive(!TollgateAI.Instance.mCloseUpdate);
        skillfadongObject.SetActive(false);
    }

    /// <summary>
    /// Hides or restores the parts of the overhead while leaving the overhead itself active. Hiding
    /// records the cast bar's state first so that a later show restores it instead of forcing it
    /// on.
    /// </summary>
    public void showSubHealth(bool show)
    {
        if (mCastSkillBar != null)
        {
            if (show)
            {
                mCastSkillBar.SetActive(health_CastSkillBar);
            }
            else
            {
                health_CastSkillBar = mCastSkillBar.activeInHierarchy;
                mCastSkillBar.SetActive(false);
            }
        }
        if (mTalentIcon != null)
        {
            mTalentIcon.SetActive(show);
        }
        if (mBuffListBar != null)
        {
            mBuffListBar.SetActive(show);
        }
        if (mBuffListBar != null)
        {
            mHpBar.SetActive(show);
        }
        // On show, only slots in use are reactivated; unused pooled slots stay hidden either way.
        for (int i = 0; i < _buffIconList.Count; i++)
        {
            if (_buffIconList[i].mGameObject == null)
            {
                continue;
            }
            if (_buffIconList[i].m_bIsUsed && show)
            {
                _buffIconList[i].mGameObject.SetActive(show);
            }
            else
            {
                _buffIconList[i].mGameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Outside PVP and PVPHunting levels, the icon appears only for skills of roles friendly to
    /// TollgateAI's virtual role. The icon texture comes from the first comma-separated entry of
    /// icon_od.
    /// </summary>
    public void showSkillFadong(SkillBase skill)
    {
        if (TollgateAI.Instance.mTollgateType != TollgateType.PVP && TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
        {
            if (!TollgateAI.Instance.mVirtualRole.IsFriend(skill.m_Role))
            {
                return;
            }
        }
        if (skillfadongObject != null)
        {
            skillfadongObject.SetActive(true);
            string[] arr = skill.mSkillRunData.icon_od.Split(',');
            string icon_name = arr[0];
            UnityEngine.Object skillTexture = AssetCacheMgr.AssetMgr.LoadLocalAsset(icon_name + ".png");
            // If the local asset fails to load, the material keeps its previous texture and the
            // animation still plays.
            if (skillTexture != null)
            {
                Texture texture = skillTexture as Texture;
                skillfadongIconMaterial.SetTexture("_MainTex", texture);
            }
            skillfadongObject.GetComponent<Animation>().Play("Skillicon");
            skillfadongIconParticle.Play();
        }
    }
    /// <summary>
    /// Recolours the bar whenever the main role changes, since colour depends on the relation to
    /// it.
    /// </summary>
    void OnMainRoleSetted()
    {
        CampState state = mRole.CheckTargetRelation(RoleLogic.sm_MainRole);
        SetHpBarColor(state);
    }
    /// <summary>
    /// Starts the cast bar for this role's skill. Non-active skills are shown only for mage roles.
    /// </summary>
    void Begin(SkillBase skill)
    {
        if (skill.m_Role != mRole)
        {
            return;
        }
        if (skill.Type != SkillType.Active && !mRole.isMageRole())
        {
            return;
        }

        _currentSkill = skill;

        Texture skillIcon = AssetCacheMgr.AssetMgr.SynLoadAsset(skill.mSkillRunData.icon_od + ".png") as Texture;
        mCastSkillBar.SetActive(true);

        health_CastSkillBar = true;

        if (_currentSkill.CastMode == SkillCastMode.Charge)
        {
            // Scales clip speed so one pass spans the charge, e.g. a 1 s clip and a 4 s charge
            // give speed 0.25; Update then sets the time directly each frame.
            mCastSkillBar.GetComponent<Animation>()["Charge"].speed = mCastSkillBar.GetComponent<Animation>()["Charge"].length / _currentSkill.skill_ChargeDuration;
            mCastSkillBar.GetComponent<Animation>().Play("Charge");
            Texture tex = AssetCacheMgr.AssetMgr.SynLoadAsset("UI_Ingame_BloodBar4.png") as Texture;
            Extensions.GetChild(mCastSkillBar, "FirstFloor").GetComponent<Renderer>().material.SetTexture("_MainTex", tex);
        }
        if (_currentSkill.CastMode == SkillCastMode.Guide)
        {
            mCastSkillBar.GetComponent<Animation>()["Guide"].speed = mCastSkillBar.GetComponent<Animation>()["Guide"].length / _currentSkill.GuideDuration;
            mCastSkillBar.GetComponent<Animation>().Play("Guide");
            Texture tex1 = AssetCacheMgr.AssetMgr.SynLoadAsset("UI_Ingame_Bar4.png") as Texture;
            Extensions.GetChild(mCastSkillBar, "FirstFloor").GetComponent<Renderer>().material.SetTexture("_MainTex", tex1);
        }
    }

    /// <summary>
    /// Uses the same filter as Begin so every bar Begin opened can be closed here.
    /// </summary>
    void End(SkillBase skill)
    {
        if (skill.m_Role != mRole)
        {
            return;
        }
        if (skill.Type != SkillType.Active && !mRole.isMageRole())
        {
            return;
        }
        _currentSkill = null;
        mCastSkillBar.SetActive(false);
        health_CastSkillBar = false;
    }

    /// <summary>
    /// Plays the hit flash for this role on any damage that is not a heal, unless
    /// m_iNotifyHitMeClose is above zero.
    /// </summary>
    void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (victim != mRole)
        {
            return;
        }
        if (damageInfo.mDmgType == DamageType.Heal)
        {
            return;
        }
        if (victim.m_iNotifyHitMeClose > 0)
        {
            return;
        }
        mFifthHpBar.SetActive(true);
        mFifthHpBarAnimation.Play("Bloodhit" + towerName);
    }
    
	/// <summary>
	/// Clears the shared textures, so the next Awake reloads them, and destroys the overhead object
	/// but not this component.
	/// </summary>
	public void DestroySelf()
	{
		if (mRedHpBarTexture)
		{
			mRedHpBarTexture = null;
			mGreenHpBarTexture = null;

			mRedHpBarTexture_pvp = null;
			mGreenHpBarTexture_pvp = null;
		}

		if (mParentNameText)
		{
			mParentNameText = null;
		}

		GameObject.Destroy(mOverHead);
	}

    public void cycleSelfDirect()
    {
    }

    public void UpdateSelf()
    {
    }

    /// <summary>
    /// The trailing floor only follows health during a fight while the role is alive and in the
    /// battle area.
    /// </summary>
    void Update()
    {
        if (TollgateAI.Instance != null && TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() == (int)FSMScene.StateEnum.FIGHT && !mRole.IsRoleDead() && mRole.m_bIsInBattleArea)
        {
            if (_buffParent != null)
            {
                _buffParent.gameObject.SetActive(SystemSwitch.IsShowBuffIcon);
            }

            // BloodFade time stands for the drained fraction, aimed at 1 minus health. If the clip
            // is behind, it plays at 0.5 speed to catch up; otherwise it snaps to the target,
            // samples and freezes. E.g. health falls from 0.8 to 0.5: time 0.2 runs up past 0.5,
            // then the next frame snaps it back to 0.5. A heal lowers the target and snaps at
            // once.
            string AnimationName = "BloodFade" + towerName;

            if (mSecondHpBar.GetComponent<Animation>()[AnimationName].time <= 1 - _fCurrentPercent)
            {
                mSecondHpBar.GetComponent<Animation>()[AnimationName].speed = 0.5f;
            }
            else
            {
                mSecondHpBar.GetComponent<Animation>()[AnimationName].time = 1 - _fCurrentPercent;
                // Health above 1 would give a negative time, e.g. 1.1 gives -0.1, so it is clamped
                // to 0.
                if (mSecondHpBar.GetComponent<Animation>()[AnimationName].time < 0)
                {
                    mSecondHpBar.GetComponent<Animation>()[AnimationName].time = 0;
                }
                mSecondHpBar.GetComponent<Animation>().Sample();
                mSecondHpBar.GetComponent<Animation>()[AnimationName].speed = 0;
            }

            if (mSecondHpBar_pvp.GetComponent<Animation>()[AnimationName].time <= 1 - _fCurrentPercent_pvp)
            {
                mSecondHpBar_pvp.GetComponent<Animation>()[AnimationName].speed = 0.5f;
            }
            else
            {
                mSecondHpBar_pvp.GetComponent<Animation>()[AnimationName].time = 1 - _fCurrentPercent_pvp;
                mSecondHpBar_pvp.GetComponent<Animation>().Sample();
                mSecondHpBar_pvp.GetComponent<Animation>()[AnimationName].speed = 0;
            }
        }

        // Progress is elapsed over total time, e.g. 1.5 / 3 = 0.5, sampled at half the clip
        // length. The clip is enabled only around Sample so it never advances by itself.
        if (_currentSkill != null)
        {
            if (_currentSkill.CastMode == SkillCastMode.Charge)
            {
                float time = _currentSkill.ChargeTimeAge / _currentSkill.skill_ChargeDuration;

                mCastSkillBar.GetComponent<Animation>()["Charge"].enabled = true;
                float progress2 = mCastSkillBar.GetComponent<Animation>()["Charge"].length * time;
                mCastSkillBar.GetComponent<Animation>()["Charge"].time = progress2;
                mCastSkillBar.GetComponent<Animation>()["Charge"].normalizedTime = time;
                mCastSkillBar.GetComponent<Animation>().Sample();
                mCastSkillBar.GetComponent<Animation>()["Charge"].enabled = false;
            }
            if (_currentSkill.CastMode == SkillCastMode.Guide)
            {
                float time = _currentSkill.GuideTimeAge / _currentSkill.GuideDuration;

                mCastSkillBar.GetComponent<Animation>()["Guide"].enabled = true;
                float progress2 = mCastSkillBar.GetComponent<Animation>()["Guide"].length * time;
                mCastSkillBar.GetComponent<Animation>()["Guide"].time = progress2;
                mCastSkillBar.GetComponent<Animation>().Sample();
                mCastSkillBar.GetComponent<Animation>()["Guide"].enabled = false;
            }
        }


    }
    /// <summary>
    /// Stops the main bar, low-health and hit animations and hides the hit flash. When showing, it
    /// realigns both trailing floors: a floor that is behind jumps to its target and resumes at 0.5
    /// speed, and one that is ahead snaps there and freezes. When hiding, the skill icon is also
    /// hidden.
    /// </summary>
    public void SetHealthActive(bool active)
    {
        if (mOverHead != null)
        {
            string AnimationName = "BloodFade" + towerName;

            mFirstHpBar.GetComponent<Animation>().Stop();
            mThirdHpBarAnimator.SetBool("IsPlay", false);
            mFifthHpBarAnimation.Stop();
            mFifthHpBar.SetActive(false);
            if (active)
            {
                if (mSecondHpBar.GetComponent<Animation>()[AnimationName].time <= 1 - _fCurrentPercent)
                {
                    mSecondHpBar.GetComponent<Animation>()[AnimationName].time = 1 - _fCurrentPercent;
                    mSecondHpBar.GetComponent<Animation>()[AnimationName].speed = 0.5f;
                }
                else
                {
                    mSecondHpBar.GetComponent<Animation>()[AnimationName].time = 1 - _fCurrentPercent;
                    mSecondHpBar.GetComponent<Animation>().Sample();
                    mSecondHpBar.GetComponent<Animation>()[AnimationName].speed = 0;
                }

                if (mSecondHpBar_pvp.GetComponent<Animation>()[AnimationName].time <= 1 - _fCurrentPercent_pvp)
                {
                    mSecondHpBar_pvp.GetComponent<Animation>()[AnimationName].time = 1 - _fCurrentPercent_pvp;
                    mSecondHpBar_pvp.GetComponent<Animation>()[AnimationName].speed = 0.5f;
                }
                else
                {
                    mSecondHpBar_pvp.GetComponent<Animation>()[AnimationName].time = 1 - _fCurrentPercent_pvp;
                    mSecondHpBar_pvp.GetComponent<Animation>().Sample();
                    mSecondHpBar_pvp.GetComponent<Animation>()[AnimationName].speed = 0;
                }
            }
            else
            {
                if (skillfadongObject != null)
                {
                    skillfadongObject.SetActive(false);
                }
            }
            mOverHead.SetActive(active);
        }
    }

    /// <summary>
    /// tV is the health fraction. The uiHpTurnRed clip is sampled at length times (1 - tV), e.g. tV
    /// 0.75 on a 2 s clip gives 0.5 s.
    /// </summary>
    public void SetHealthValue(float tV)
    {
        _fCurrentPercent = tV;

        mFirstHpBar.GetComponent<Animation>()["uiHpTurnRed" + towerName].enabled = true;
        float progress = mFirstHpBar.GetComponent<Animation>()["uiHpTurnRed" + towerName].length * (1 - tV);
        mFirstHpBar.GetComponent<Animation>()["uiHpTurnRed" + towerName].time = progress;
        mFirstHpBar.GetComponent<Animation>().Sample();
        mFirstHpBar.GetComponent<Animation>()["uiHpTurnRed" + towerName].enabled = false;

        // Below 30 % health, the third floor's low-health animation is switched on.
        if (tV < 0.3)
        {
            mThirdHpBarAnimator.SetBool("IsPlay", true);
        }
        else
        {
            mThirdHpBarAnimator.SetBool("IsPlay", false);
        }

        // The PVP boss bar is shown only while PVP boss health is at least 1. Otherwise both its
        // floors are hidden and the shield pieces go back to their saved local z.
        double pvpbosshealth = mRole.mPropIO.GetAgePvpBossHealthProp();
        if (pvpbosshealth < 1)
        {
            mFirstHpBar_pvp.SetActive(false);
            mSecondHpBar_pvp.SetActive(false);
            Vector3 position = mShieldBar.transform.localPosition;
            position.z = shieldBarZPos;
            mShieldBar.transform.localPosition = position;

            position = mShieldFx.transform.localPosition;
            position.z = shieldBarZHeadPos;
            mShieldFx.transform.localPosition = position;
        }
        else
        {

            if (!mFirstHpBar_pvp.activeInHierarchy)
            {
                mFirstHpBar_pvp.SetActive(true);
                mSecondHpBar_pvp.SetActive(true);
            }
            // Shield bar and effect keep their own x and y but take the PVP bar's z, nudged by
            // +0.0001 and then a further -0.0002.
            Vector3 tempPos = mFirstHpBar_pvp.transform.position;
            tempPos.x = mShieldBar.transform.position.x;
            tempPos.y = mShieldBar.transform.position.y;
            tempPos.z += 0.0001f;
            mShieldBar.transform.position = tempPos;
            tempPos.x = mShieldFx.transform.position.x;
            tempPos.y = mShieldFx.transform.position.y;
            tempPos.z -= 0.0002f;
            mShieldFx.transform.position = tempPos;
            _fCurrentPercent_pvp = (float)(pvpbosshealth / mRole.mPropIO.GetFinalPvpBossHealthProp());
            mFirstHpBar_pvp.GetComponent<Animation>()["uiHpTurnRed" + towerName].enabled = true;
            progress = mFirstHpBar_pvp.GetComponent<Animation>()["uiHpTurnRed" + towerName].length * (1 - _fCurrentPercent_pvp);
            mFirstHpBar_pvp.GetComponent<Animation>()["uiHpTurnRed" + towerName].time = progress;
            mFirstHpBar_pvp.GetComponent<Animation>().Sample();
            mFirstHpBar_pvp.GetComponent<Animation>()["uiHpTurnRed" + towerName].enabled = false;
        }

        // Recomputed after health because SetShieldBar reads _fCurrentPercent_pvp set above.
        SetShieldBar();
    }

    /// <summary>
    /// Alliance uses green and Against uses red; any other state, such as Neutral, assigns null to
    /// both materials. The state is stored in _campState.
    /// </summary>
    public void SetHpBarColor(CampState sort)
    {
        Texture texture = null;
        Texture texture2 = null;
        switch (sort)
        {
            case CampState.Alliance:	//  友军血条为绿色
                texture = mGreenHpBarTexture;
                texture2 = mGreenHpBarTexture_pvp;
                break;
            case CampState.Against:		//  敌军血条为红色
                texture = mRedHpBarTexture;
                texture2 = mRedHpBarTexture_pvp;
                break;
            default:
                {

                }
                break;
        }

        mFirstHpBar.GetComponent<Renderer>().material.SetTexture("_MainTex", texture);
        mFirstHpBar_pvp.GetComponent<Renderer>().material.SetTexture("_MainTex", texture2);

        _campState = sort;
    }

    /// <summary>
    /// Picks the prefab variant and its clip suffix. Because &amp;&amp; binds tighter than ||, a
    /// PVP boss flag alone selects the tower variant; otherwise that variant needs no talent and a
    /// type other than Monster or Scout. Elite and Boss take "_NB" only if not already matched,
    /// Scout takes "_SB", and the rest use the plain prefab.
    /// </summary>
    void CreateOverheadInfo(RoleLogic role)
    {
        if (role.mTalentType == TalentType.None && role.mRoleType != RoleType.Monster && role.mRoleType != RoleType.Scout
            || role.m_iFlagPvpBoss > 0)
        {
            towerName = "_tower";
            mOverHead = AssetCacheMgr.AssetMgr.SynLoadInstance("UI_Overhead_tower.prefab") as GameObject;
        }
        else if (role.mRoleType == RoleType.Elite || role.mRoleType == RoleType.Boss)
        {
            towerName = "_NB";
            mOverHead = AssetCacheMgr.AssetMgr.SynLoadInstance("UI_Overhead_NB.prefab") as GameObject;
        }
        else if (role.mRoleType == RoleType.Scout)
        {
            towerName = "_SB";
            mOverHead = AssetCacheMgr.AssetMgr.SynLoadInstance("UI_Overhead_SB.prefab") as GameObject;
        }
        else
        {
            towerName = string.Empty;
            mOverHead = AssetCacheMgr.AssetMgr.SynLoadInstance("UI_Overhead.prefab") as GameObject;

        }

        // All bar parts are found by child name, so each prefab variant needs the same hierarchy.
        mHpBar = Extensions.GetChild(mOverHead, "HpBar").gameObject;
        mBuffListBar = Extensions.GetChild(mOverHead, "BuffList").gameObject;

        mFirstHpBar = Extensions.GetChild(Extensions.GetChild(mOverHead, "HpBar"), "FirstFloor").gameObject;
        mSecondHpBar = Extensions.GetChild(Extensions.GetChild(mOverHead, "HpBar"), "SecondFloor").gameObject;
        mThirdHpBar = Extensions.GetChild(Extensions.GetChild(mOverHead, "HpBar"), "ThirdFloor").gameObject;
        mFirstHpBar_pvp = Extensions.GetChild(Extensions.GetChild(mOverHead, "HpBar"), "pvpHealthFstFloor").gameObject;
        mSecondHpBar_pvp = Extensions.GetChild(Extensions.GetChild(mOverHead, "HpBar"), "pvpHealthSecFloor").gameObject;
        mThirdHpBarAnimator = mThirdHpBar.GetComponent<Animator>();
        mFifthHpBar = Extensions.GetChild(Extensions.GetChild(mOverHead, "HpBar"), "FifthFloor").gameObject;
        mFifthHpBarAnimation = mFifthHpBar.GetComponent<Animation>();

        mShieldBar = Extensions.GetChild(Extensions.GetChild(mOverHead, "HpBar"), "Shield").gameObject;
        mShieldBar.GetComponent<Animation>()["EF_shield_xs" + towerName].weight = 1;
        mShieldFx = Extensions.GetChild(Extensions.GetChild(mOverHead, "HpBar"), "ShieldFx").gameObject;
        // Starting z values saved for SetHealthValue to restore when the PVP bar is hidden.
        shieldBarZPos = mShieldBar.transform.localPosition.z;
        shieldBarZHeadPos = mShieldFx.transform.localPosition.z;

        // BloodFade is started and frozen at speed 0 so Update and SetHealthActive control its
        // time directly.
        mSecondHpBar.GetComponent<Animation>().Play("BloodFade" + towerName);
        mSecondHpBar.GetComponent<Animation>()["BloodFade" + towerName].speed = 0;
        mSecondHpBar_pvp.GetComponent<Animation>().Play("BloodFade" + towerName);
        mSecondHpBar_pvp.GetComponent<Animation>()["BloodFade" + towerName].speed = 0;

        mCastSkillBar = Extensions.GetChild(mOverHead, "CastBar").gameObject;
        mTalentIcon = Extensions.GetChild(mOverHead, "TalentIcon").gameObject;

        mFirstHpBar.GetComponent<Animation>()["uiHpTurnRed" + towerName].weight = 1;
        mFirstHpBar_pvp.GetComponent<Animation>()["uiHpTurnRed" + towerName].weight = 1;

        mOverHead.transform.rotation = Quaternion.identity;
        // Put on the healthUI layer, which only the health UI camera is meant to render.
        Extensions.SetLayer(mOverHead, LayerMask.NameToLayer("healthUI"));

        this.mHealthLogic = mOverHead.GetComponent<CameraFacingBillboard>();
        this.mHealthLogic.mRole = role;
        this.mHealthLogic.AdjustPosition();

        // When a GUI object exists, it is reset to the origin with no rotation before adopting the
        // overhead, so the overhead's world placement is not shifted; only then is it activated
        // here.
        GameObject parent = GameObject.Find("GUI");
        if (parent)
        {
            Transform p = parent.transform;
            p.position = Vector3.zero;
            p.rotation = Quaternion.identity;
            mOverHead.transform.parent = p;

            SetHealthActive(true);
        }

        _buffParent = Extensions.GetChild(mOverHead, "BuffList");
    }

    /// <summary>
    /// Builds the overhead on demand if a buff arrives first, and always refreshes the shield.
    /// Buffs with display ID 0 or less get no icon.
    /// </summary>
    void OnBuffAppear(RoleBuff buff)
    {
        if (buff.mOwnerRole != mRole)
        {
            return;
        }
        if (mOverHead == null)//头顶UI不存在
        {
            Init(buff.mOwnerRole);
        }
        SetShieldBar();

        if (buff.m_iDisplayID <= 0)
        {
            return;
        }
        // A buff already shown by display ID gets no new icon. Stacking buffs add one stack,
        // capped at the maximum, e.g. 3 of max 3 stays 3.
        for (int i = 0; i < _buffIconList.Count; i++)
        {
            if (_buffIconList[i].m_bIsUsed && _buffIconList[i].m_iDisplayID == buff.m_iDisplayID)
            {
                if (buff.mControlType == ControlType.st_stack)
                {
                    if (_buffIconList[i].m_iStacks < buff.m_iBuffMaxStackCount)
                    {
                        _buffIconList[i].SetBuffStack(_buffIconList[i].m_iStacks + 1);
                    }
                    else
                    {
                        _buffIconList[i].SetBuffStack(buff.m_iBuffMaxStackCount);
                    }
                }
                return;
            }
        }
        bool have = false;
        BuffIcon toUseBuffIcon = null;
        // The loop does not break, so the last free slot in the list is reused; a new slot is
        // added only when none is free.
        for (int i = 0; i < _buffIconList.Count; i++)
        {
            if (!_buffIconList[i].m_bIsUsed)
            {
                have = true;
                toUseBuffIcon = _buffIconList[i];
            }
        }
        if (!have)
        {
            toUseBuffIcon = new BuffIcon();
            _buffIconList.Add(toUseBuffIcon);
        }

        toUseBuffIcon.Init(buff.m_iID, buff.m_iDisplayID, buff.mGoodBadType);
        toUseBuffIcon.mGameObject.SetActive(true);
        toUseBuffIcon.m_bIsUsed = true;
        toUseBuffIcon.mGameObject.transform.parent = _buffParent;
        toUseBuffIcon.mGameObject.transform.localPosition = Vector3.zero;
        toUseBuffIcon.mGameObject.transform.localScale = Vector3.one * 1.5f;

        // Sorting also reassigns grid positions, so every icon may move when one is added.
        SortBuffIconList();
    }

    /// <summary>
    /// Always refreshes the shield, then hides the first in-use icon with the same display ID and
    /// re-sorts the grid.
    /// </summary>
    void OnBuffDisappear(RoleBuff buff)
    {
        if (buff.mOwnerRole != mRole)
        {
            return;
        }

        SetShieldBar();

        if (buff.m_iDisplayID <= 0)
        {
            return;
        }
        for (int i = 0; i < _buffIconList.Count; i++)
        {
            if (_buffIconList[i].m_bIsUsed && _buffIconList[i].m_iDisplayID == buff.m_iDisplayID)
            {
                _buffIconList[i].Hide();
                SortBuffIconList();
                return;
            }
        }
    }

    /// <summary>
    /// Shield fraction is the sum of AllShield values over final health. Health comes from the
    /// normal bar, or from the PVP boss fraction when that bar is active.
    /// </summary>
    void SetShieldBar()
    {
        float sumshieldvalue = 0;
        for (int i = 0; i < mRole.mAllBufferList.Count; i++)
        {
            if (mRole.mAllBufferList[i].mShieldType == ShieldType.AllShield)
            {
                sumshieldvalue += mRole.mAllBufferList[i].m_fShieldValueAge;
            }
        }
        double pvpbosshealth = mRole.mPropIO.GetAgePvpBossHealthProp();
        float shieldpercent = (float)(sumshieldvalue / mRole.mPropIO.GetFinalHealthProp());
        float healthpercent = 0;
        if (pvpbosshealth < 1)
        {
            healthpercent = (float)(mRole.mPropIO.GetAgeHealthProp() / mRole.mPropIO.GetFinalHealthProp());
        }
        else
        {
            healthpercent = _fCurrentPercent_pvp;
        }

        string animationName = "EF_shield_xs" + towerName;

        // Health plus shield above 1 fills the shield clip and shows the overflow effect;
        // otherwise the clip is sampled at their sum, e.g. 0.7 + 200/1000 = 0.9 of its length.
        // Without shield it is sampled at 0.
        if (sumshieldvalue > 0)
        {
            if (shieldpercent + healthpercent > 1)
            {
                mShieldFx.SetActive(true);
                mShieldBar.GetComponent<Animation>()[animationName].enabled = true;
                mShieldBar.GetComponent<Animation>()[animationName].time = mShieldBar.GetComponent<Animation>()[animationName].length;
                mShieldBar.GetComponent<Animation>().Sample();
                mShieldBar.GetComponent<Animation>()[animationName].enabled = false;
            }
            else
            {
                mShieldFx.SetActive(false);
                mShieldBar.GetComponent<Animation>()[animationName].enabled = true;
                float progress = mShieldBar.GetComponent<Animation>()[animationName].length * (healthpercent + shieldpercent);
                mShieldBar.GetComponent<Animation>()[animationName].time = progress;
                mShieldBar.GetComponent<Animation>().Sample();
                mShieldBar.GetComponent<Animation>()[animationName].enabled = false;
            }
        }
        else
        {
            mShieldFx.SetActive(false);
            mShieldBar.GetComponent<Animation>()[animationName].enabled = true;
            mShieldBar.GetComponent<Animation>()[animationName].time = 0;
            mShieldBar.GetComponent<Animation>().Sample();
            mShieldBar.GetComponent<Animation>()[animationName].enabled = false;
        }
    }
    
    /// <summary>
    /// Orders icons with BuffIconComparer and lays them out three per row, 0.13 apart, e.g. index 4
    /// goes to (0.13, 0.13).
    /// </summary>
    void SortBuffIconList()
    {
        _buffIconList.Sort(new BuffIconComparer());
        for (int i = 0; i < _buffIconList.Count; i++)
        {
            _buffIconList[i].mGameObject.transform.localPosition = new Vector3((int)(i % 3) * 0.13f, (int)(i / 3) * 0.13f, 0);
        }
    }
}
