/*
 * Builds and drives the battle skill-button bar. It creates one SkillButton per loaded skill, or
 * per PVP role data entry, and places it in a horizontal or vertical grid by scene type. Skill,
 * role and scene events come through EventDispatcher, registered in Awake and removed in
 * OnDestroy, and each handler finds the matching button by its mSkill and enables, disables, hides
 * or resets it. OnItemClick runs target selection, held jointly in _bWaitChooseSkillTarget,
 * _waitSkill and _skillButton, which UseSkill, Reset and the cancel paths clear again. Start wires
 * the auto-battle and next-stage buttons through InitAutoBtn, and Awake publishes the instance for
 * getInst.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;

using AssetCacheMgr;

public class Panel_Skill : BaseItem
{
	/// <summary>
	/// Hidden in Awake; nothing else in this class shows it again.
	/// </summary>
	public GameObject Btn_Return;
	/// <summary>
	/// The prop skill button is kept apart from _skillButtonList, so OnItemClick, OnSkillEvent,
	/// OnFightOver and OnFightBegin each handle it in their own branch.
	/// </summary>
	public GameObject Btn_PropSkill;
    /// <summary>
    /// Normal scenes and every type other than BigBoss put buttons in the horizontal grid; BigBoss
    /// uses the vertical grid, and SwitchToVertical moves all listed buttons there.
    /// </summary>
    public UIGrid Ani_HGrid;
    public UIGrid Ani_VGrid;

	/// <summary>
	/// Set as the last step of Awake and cleared in OnDestroy, so getInst returns null before the
	/// panel wakes and after it is destroyed.
	/// </summary>
	private static Panel_Skill inst = null;

	/// <summary>
	/// These three fields are set together when a skill starts waiting for a target, and cleared
	/// together on cancel, in UseSkill and in Reset; only one skill waits at a time.
	/// </summary>
	private bool _bWaitChooseSkillTarget;
	private SkillBase _waitSkill;
	private SkillButton _skillButton;
    /// <summary>
    /// Non-null while the show animation started by Show is pending; Show returns early in that
    /// case, and Update clears the field and calls onTweenFinish once the animation stops playing.
    /// </summary>
    private Animation goinAnim;
	/// <summary>
	/// Buttons in creation order; every lookup by skill is a linear scan comparing mSkill by
	/// reference.
	/// </summary>
	private List<SkillButton> _skillButtonList = new List<SkillButton>();
	private List<int> _partnerIDList = new List<int>(0);

    /// <summary>
    /// 是否自动打开
    /// </summary>
    public static bool g_pveAuto = false;
    /// <summary>
    /// The auto button's children "1" and "2" are cached in btn_Auto_obj1 and btn_Auto_obj2 by
    /// InitAutoBtn; g_pveAuto is static, so the PVE auto choice outlives this panel and is
    /// reapplied when the next instance starts.
    /// </summary>
    public GameObject btn_Auto;
    public GameObject btn_Next_stage;
    public GameObject Bg;  //改变背景大小
    /// <summary>
    /// Null until InitAutoBtn runs; obj1 is shown when auto play is on and obj2 when it is off.
    /// </summary>
    private GameObject btn_Auto_obj1 = null;
    private GameObject btn_Auto_obj2 = null;

     public static Panel_Skill getInst()
     {
         return inst;
     }

	/// <summary>
	/// CastBegin, CastBreaked and SkillTriggered each get two handlers: OnSkillEvent and a specific
	/// one. Every listener added here has a matching removal in OnDestroy with the same delegate,
	/// and the two lists must be changed together.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

        Btn_Return.SetActive(false);
        goinAnim = null;

		EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillLoaded, OnInitSkill);
		EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.PropSkillLoaded, OnPropSkillLoaded);
		EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.UseSkill, UseSkill);
		EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillLaunchBegin, OnSkillLaunchBegin);
		EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleDead, OnRoleDead);
		EventDispatcher.AddEventListener<RoleLogic, bool>(Events.RoleEvents.RoleSilenced, OnRoleSilenced);
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.Reborn, OnRoleReborn); 
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleLoseControl, OnRoleLoseControl); 
		EventDispatcher.AddEventListener(Events.SceneEvents.FightBegin, OnFightBegin);
		EventDispatcher.AddEventListener(Events.SceneEvents.FightOver, OnFightOver);
        EventDispatcher.AddEventListener<RoleLogic, bool>(Events.SkillEvents.SkillPvpBossOpen, OnSkillPvpBossOpen);
        
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillTriggered, OnSkillEvent);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillCastBegin, OnSkillEvent);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillCastBreaked, OnSkillEvent);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillChargeBreaked, OnSkillEvent);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillGuideBegin, OnSkillEvent);

        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillCastBegin, OnSkillCastBegin);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillCastBreaked, OnSkillCastBreaked);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillTriggered, OnSkillTriggered);
        
		EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RolePutted, OnRolePutted);

        inst = this;
	}

	protected override void Start()
	{
		base.Start();

        InitAutoBtn();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillLoaded, OnInitSkill);
		EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.PropSkillLoaded, OnPropSkillLoaded);
		EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.UseSkill, UseSkill);
		EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillLaunchBegin, OnSkillLaunchBegin);
		EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleDead, OnRoleDead);
		EventDispatcher.RemoveEventListener<RoleLogic, bool>(Events.RoleEvents.RoleSilenced, OnRoleSilenced);
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.Reborn, OnRoleReborn); 
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleLoseControl, OnRoleLoseControl); 
		EventDispatcher.RemoveEventListener(Events.SceneEvents.FightBegin, OnFightBegin);
        EventDispatcher.RemoveEventListener(Events.SceneEvents.FightOver, OnFightOver);
        EventDispatcher.RemoveEventListener<RoleLogic, bool>(Events.SkillEvents.SkillPvpBossOpen, OnSkillPvpBossOpen);

        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillTriggered, OnSkillEvent);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillCastBegin, OnSkillEvent);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillCastBreaked, OnSkillEvent);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillChargeBreaked, OnSkillEvent);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillGuideBegin, OnSkillEvent);

        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillCastBegin, OnSkillCastBegin);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillCastBreaked, OnSkillCastBreaked);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillTriggered, OnSkillTriggered);
        
		EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RolePutted, OnRolePutted);

        inst = null;
	}

    /// <summary>
    /// Called from Update when the show animation stops; marking the NGUI panel dirty makes it
    /// rebuild its widgets after the tween has moved them.
    /// </summary>
    public void onTweenFinish()
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.SetDirty();
        }
    }

    /// <summary>
    /// Creates one hidden button per entry in PVPManager's role data list through LoadSkill; there
    /// is no duplicate check, so a second call adds a second set.
    /// </summary>
    [RFC]
    public void Init()
    {
        for (int i = 0; i < PVPManager.Instance.mMyRoleDataList.Count; i++)
        {
            LoadSkill(PVPManager.Instance.mMyRoleDataList[i]);
        }
    }

	/// <summary>
	/// Clears only the selection fields; it does not unpause, remove select effects or leave touch
	/// target mode.
	/// </summary>
	[RFC(RFCGroup.UIReset)]
	public void Reset()
	{
		_bWaitChooseSkillTarget = false;
		_waitSkill = null;
		_skillButton = null;
	}

	/// <summary>
	/// Above a time scale of 0.5 the hide animation plays; at slow or zero time scale the panel is
	/// switched off at once. Clearing goinAnim lets a later Show run again.
	/// </summary>
	[RFC(RFCGroup.UIHide)]
	public void Hide()
	{
        UIManager.Instance.uiHideState= UIHideState.Skill;
        if (Time.timeScale > 0.5f)
        {
            UIManager.playAnimShow(gameObject, false);
        }
        else {
            this.gameObject.SetActive(false);
        }
        btn_Next_stage.SetActive(false);
        goinAnim = null;
	}

	/// <summary>
	/// uiHideState is set to NONE before the early return, so a Show during a running show
	/// animation still re-enables clicks in OnItemClick.
	/// </summary>
	[RFC(RFCGroup.UIShow)]
	public void Show()
	{
        UIManager.Instance.uiHideState= UIHideState.NONE;
        if (goinAnim != null)
        {
            return;
        }
        this.gameObject.SetActive(true);
        goinAnim=UIManager.playAnimShow(gameObject, true);

        GameWorld world = GameWorld.Instance;
        if (world != null)
        {
            world.showAllRoleHealth(true, null);
        }

        // Buttons still without a skill, such as those made by LoadSkill, are skipped.
        for (int i = 0; i < _skillButtonList.Count; i++)
        {
            if (_skillButtonList[i].mSkill != null)
            {
                _skillButtonList[i].putParCanUse(true);
            }
        }
        if (Btn_PropSkill != null)
        {
            SkillButton prop = Btn_PropSkill.GetComponent<SkillButton>();
            // The prop button becomes usable again only while getCurUsePropNum returns more than
            // zero.
            if (prop != null&&TollgateAI.Instance.getCurUsePropNum()>0)
            {
                prop.putParCanUse(true);
            }
        }
    }

	/// <summary>
	/// Moves only the role skill buttons; the prop button stays where it is, and there is no move
	/// back.
	/// </summary>
	[RFC]
	public void SwitchToVertical()
	{
		for (int i = 0; i < _skillButtonList.Count; ++i)
		{
			Ani_VGrid.AddChild(_skillButtonList[i].transform);
        }
	}

  /// <summary>
  /// Shared with OnFightOver; the ENABLE_CHARGE disable is lifted again by OnSkillEvent when the
  /// prop skill raises one of its events.
  /// </summary>
  [RFC]
	public void setItemSkillLaunchBegin()
	{
        SkillButton button = Btn_PropSkill.GetComponent<SkillButton>();
        button.SetEnable(false, SkillButton.ENABLE_CHARGE);
        button.putParCanUse(false);
	}
    /// <summary>
    /// Toggling the BoxCollider stops NGUI from hitting the button with touches while it stays
    /// visible.
    /// </summary>
    [RFC]
    public  void enableItemSkill(bool enable)
    {
        if (Btn_PropSkill != null)
        {
            BoxCollider bc = Btn_PropSkill.GetComponent<BoxCollider>();
            bc.enabled = enable;
        }
    }

    /// <param name="skill"></param>
    public void OnInitSkill(SkillBase skill)
    {
        //加载总技能条

        if (skill == null)
            return;
        // A skill that already has a button is ignored, so repeated SkillLoaded events for one
        // skill create no extra buttons.
        for (int i = 0; i < _skillButtonList.Count; i++)
        {
            if (_skillButtonList[i].mSkill == skill)
                return;
        }
        GameObject skillBtn = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance("Btn_Skill.prefab");
        SkillButton skillButton = skillBtn.GetComponent<SkillButton>();

        // Names depend on how many buttons exist before this one is added. Normal gives
        // Btn_Skill0, 1, 2; BigBoss with 3 role entries gives Btn_Skill3, 2, 1; any other type
        // gives Btn_Skill9, 8, 7.
        if (TollgateAI.Instance.mCurrentSceneAI.mSceneType == SceneType.Normal)
        {
            skillBtn.name = "Btn_Skill" + _skillButtonList.Count;
            Ani_HGrid.AddChild(skillBtn.transform);
        }
        else if (TollgateAI.Instance.mCurrentSceneAI.mSceneType == SceneType.BigBoss)
        {
            skillBtn.name = "Btn_Skill" + (TollgateAI.Instance.mRoleRunDataList.Count - _skillButtonList.Count);
            Ani_VGrid.AddChild(skillBtn.transform);
        }
        else
        {
            skillBtn.name = "Btn_Skill" + (9 - _skillButtonList.Count);
            Ani_HGrid.AddChild(skillBtn.transform);
        }
        _skillButtonList.Add(skillButton);
        // Forces unit scale after the button is parented into the grid.
        skillBtn.transform.localScale = new Vector3(1, 1, 1);
        AddEventListener(skillBtn);
        skillButton.Initialize(skill);
        // Checked on every skill load; with no props the prop button stays hidden until
        // OnPropSkillLoaded turns it on.
        if (TollgateAI.Instance.m_iTotalPropNum < 1)
        {
            Btn_PropSkill.SetActive(false);
        }

        // Runs after the button is in the list, so the new count chooses the background width.
        RepositeBgTexture();
    }

    //根据技能排布背景大小
    private void RepositeBgTexture()
    {
        // Both anchors always get the same offset. BigBoss uses a fixed -560 whatever the count.
        UIWidget bgUiWidget = Bg.GetComponent<UIWidget>();

        if (TollgateAI.Instance.mCurrentSceneAI.mSceneType == SceneType.BigBoss)
        {
            bgUiWidget.leftAnchor.absolute = -560;
            bgUiWidget.rightAnchor.absolute = -560;
            return;
        }
        // Offsets step by 140 per button: 1 gives -420, 3 gives -140, 4 gives 0. A count of 0 or
        // above 4 leaves the anchors unchanged.
        switch (_skillButtonList.Count)
        {
            case 1:
                bgUiWidget.leftAnchor.absolute = -420;
                bgUiWidget.rightAnchor.absolute = -420;
                break;
            case 2:
                bgUiWidget.leftAnchor.absolute = -280;
                bgUiWidget.rightAnchor.absolute = -280;
                break;
            case 3:
                bgUiWidget.leftAnchor.absolute = -140;
                bgUiWidget.rightAnchor.absolute = -140;
                break;
            case 4:
                bgUiWidget.leftAnchor.absolute = 0;
                bgUiWidget.rightAnchor.absolute = 0;
                break;
            default:
                break;
        }
    }

	/// <summary>
	/// Unlike the other lookups this does not stop at the first match, so every button holding the
	/// skill is toggled.
	/// </summary>
	public void SetSkillButtonActive(SkillBase skill, bool isActive)
	{
		for(int counter = 0; counter < _skillButtonList.Count; ++counter)
		{
			if(skill == _skillButtonList[counter].mSkill)
			{
				_skillButtonList[counter].gameObject.SetActive(isActive);
			}
		}
	}

	/// <summary>
	/// Returns the first button holding the skill, or null when none does.
	/// </summary>
	public SkillButton GetSkillButton(SkillBase skill)
	{
		for(int counter = 0; counter < _skillButtonList.Count; ++counter)
		{
			if(skill == _skillButtonList[counter].mSkill)
			{
				return _skillButtonList[counter];
			}
		}
		return null;
	}

	public void OnPropSkillLoaded(SkillBase skill)
	{
		Btn_PropSkill.SetActive(true);
		SkillButton button = Btn_PropSkill.GetComponent<SkillButton>();
		button.Initialize(skill);
		button.ChargeIcon.SetActive(false);/////临时方案
	}

	/// <summary>
	/// Ends target selection: it clears the waiting skill's select effect, the button effect and
	/// the flag, unpauses and leaves touch target mode. It expects _skillButton to have been set by
	/// OnItemClick beforehand.
	/// </summary>
	public void UseSkill(SkillBase skill)
	{
		if(null != _waitSkill)
		{
			_waitSkill.m_Role.PlaySelectSkillFx(false);
			_waitSkill = null;
		}
		_skillButton.SetSelectEffect(false);
		_skillButton = null;
		_bWaitChooseSkillTarget = false;
		Utils.GamePause(false);

		// This handler launches only the prop skill, and only outside PVP and PVPHunting
		// tollgates.
		if(TollgateAI.Instance.mTollgateType != TollgateType.PVP && TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting && skill == TollgateAI.Instance.mPropSkill)
		{
			skill.Launch();
		}

		TouchControl.Instance.ExitSelectSkillTarget();
	}

	/// <summary>
	/// Disables only the first button of the dead role, while OnRoleReborn re-enables every button
	/// of the role.
	/// </summary>
	public void OnRoleDead(RoleLogic role)
	{
		for(int i = 0; i < _skillButtonList.Count; ++i)
		{
			if(_skillButtonList[i].mSkill != null && _skillButtonList[i].mSkill.m_Role == role)
			{
				_skillButtonList[i].SetEnable(false, SkillButton.ENABLE_ROLEDEAD);
				break;
			}
		}
	}
    private void OnRoleReborn(RoleLogic role)
    {
        for (int i = 0; i < _skillButtonList.Count; ++i)
        {
            if (_skillButtonList[i].mSkill != null && _skillButtonList[i].mSkill.m_Role == role)
            {
                _skillButtonList[i].SetEnable(true, SkillButton.ENABLE_ROLEDEAD);
            }
        }
    }


	/// <summary>
	/// Dead roles are skipped, so the end of a silence cannot re-enable a dead role's button. The
	/// end of a silence passes ENABLE_NONE, not ENABLE_SILENCED.
	/// </summary>
	protected void OnRoleSilenced(RoleLogic role, bool trueOrFalse)
	{
        if (role.IsRoleDead())
            return;
		for(int i = 0; i < _skillButtonList.Count; ++i)
		{

            if (_skillButtonList[i].mSkill != null && _skillButtonList[i].mSkill.m_Role == role)
            {
                if (trueOrFalse){
                    _skillButtonList[i].SetEnable(false, SkillButton.ENABLE_SILENCED);
                }else{
                    _skillButtonList[i].SetEnable(true, SkillButton.ENABLE_NONE);
                }
            }

		}
	}

	/// <summary>
	/// Sets bEnable directly on the role skill buttons only; the prop button is left as it is.
	/// </summary>
	[RFC]
	public void SetAllSkillButtonActive(bool isActive)
	{
		for(int counter = 0; counter < _skillButtonList.Count; ++counter)
		{
            _skillButtonList[counter].bEnable = isActive;
            _skillButtonList[counter].besureAutoPlay();
		}
	}

	/// <summary>
	/// Cancels by clicking again: in the fight state a second click on the waiting skill's button
	/// takes the cancel path of OnItemClick.
	/// </summary>
	[RFC]
	public void SetAllSkillButtonUnselected()
	{
		for (int j = 0; j < _skillButtonList.Count; ++j)
		{
			if(_skillButtonList[j].mSkill == null)
				continue;
			if(_skillButtonList[j].mSkill.State == SkillState.Selected || _skillButtonList[j].mSkill.State == SkillState.SelectingTarget)
			{
				OnItemClick(_skillButtonList[j].gameObject);
			}
		}

		if(TollgateAI.Instance.mPropSkill != null)
		{
			if(TollgateAI.Instance.mPropSkill.State == SkillState.Selected || TollgateAI.Instance.mPropSkill.State == SkillState.SelectingTarget)
			{
				OnItemClick(Btn_PropSkill);
			}
		}
	}

	[RFC]
	public override void OnItemClick(GameObject go, string pathInHierarchy)
	{
        // Selection works only in the fight scene state. In any other state, clicking a skill
        // button only cancels a pending choice and unpauses the game.
        if (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            for (int counter = 0; counter < _skillButtonList.Count; ++counter)
            {
                if (go == _skillButtonList[counter].gameObject)
                {
                    // Runs for the clicked button's role even when another skill is the one
                    // waiting, and assumes the button has a skill.
                    _skillButtonList[counter].mSkill.m_Role.RemoveRolesInSkillRange();
                    if (_waitSkill != null)
                    {
                        _waitSkill.SkillSelectedCancel();
                        _waitSkill.m_Role.PlaySelectSkillFx(false);
                        _waitSkill = null;
                    }
                    _bWaitChooseSkillTarget = false;
                    _skillButtonList[counter].SetSelectEffect(false);
                    TouchControl.Instance.ExitSelectSkillTarget();
                    Utils.GamePause(false);
                }
            }
            return;
        }

       
		if(go == Btn_PropSkill)/////道具按钮
		{
			// The virtual role must accept the selection before anything else happens, and a
			// disabled prop button ignores the click.
			if (!TollgateAI.Instance.mVirtualRole.SelectSkill(RoleActions.SELECTED_ROLE_SKILL_TYPE_NORMAL))
				return;
			SkillButton propButton = Btn_PropSkill.GetComponent<SkillButton>();
			if (!propButton.bEnable) return; // 如果按钮不可用则不做点击处理，在此截住
			// These four target types need a chosen target; any other type takes the branch below,
			// which only cancels a pending choice.
			if(
				TollgateAI.Instance.mPropSkill.TargetType == SkillTargetType.FriendTarget || 
				TollgateAI.Instance.mPropSkill.TargetType == SkillTargetType.EnemyTarget
				|| TollgateAI.Instance.mPropSkill.TargetType == SkillTargetType.DIYSingleTarget
                 || TollgateAI.Instance.mPropSkill.TargetType == SkillTargetType.GroundArea
			)////需要选中目标
			{
				// A second click on the prop button while it waits cancels the choice.
				if(_bWaitChooseSkillTarget && _waitSkill == TollgateAI.Instance.mPropSkill)
				{
					_waitSkill.m_Role.PlaySelectSkillFx(false);
					_waitSkill.SkillSelectedCancel();
					_waitSkill = null;
					_bWaitChooseSkillTarget = false;
					_skillButton.SetSelectEffect(false);
					TouchControl.Instance.ExitSelectSkillTarget();
					Utils.GamePause(false);
				}
				else////开始选目标
                {
                    // While the UI is hidden (Hide sets uiHideState to Skill) a click starts no
                    // selection.
                    if (UIManager.Instance.uiHideState == UIHideState.NONE)
                    {
                        // A different skill still waiting is cancelled first, so only one skill
                        // waits for a target.
                        if (_bWaitChooseSkillTarget && _waitSkill != null)
                        {
                            _waitSkill.SkillSelectedCancel();
                            _skillButton.SetSelectEffect(false);
                        }
                        _bWaitChooseSkillTarget = true;
                        _waitSkill = TollgateAI.Instance.mPropSkill;
                        _skillButton = Btn_PropSkill.GetComponent<SkillButton>();
                        _waitSkill.SkillSelected();
                        _skillButton.SetSelectEffect(true);
                        // The prop path enters target mode with true, the role skill path with
                        // false.
                        TouchControl.Instance.EnterSelectSkillTarget(true);

                        // The game pauses during target choice only when UseSkillPause is set.
                        // Every cancel path, and UseSkill, unpauses.
                        if (SystemSwitch.UseSkillPause)
                        {
                            Utils.GamePause(true);
                        }
                    }			
				}

			}
			else////不需要选中目标
			{
				if(_bWaitChooseSkillTarget && _waitSkill != null)
				{
					_waitSkill.SkillSelectedCancel();
					_waitSkill = null;
					_skillButton.SetSelectEffect(false);
					_skillButton = null;
					_bWaitChooseSkillTarget = false;
					Utils.GamePause(false);
					TouchControl.Instance.ExitSelectSkillTarget();
				}
			}
		}
		else
		{
			// The break at the end of the match stops the scan at the first button that was
			// clicked.
			for(int counter = 0; counter < _skillButtonList.Count; ++counter)
			{
				if(go == _skillButtonList[counter].gameObject)
				{
                    // Any target type except None and Self needs a target.
                    if (_skillButtonList[counter].mSkill.TargetType != SkillTargetType.None
                               && _skillButtonList[counter].mSkill.TargetType != SkillTargetType.Self)////需要选目标
                    {
                        ///再按一次取消选择
                        if (_bWaitChooseSkillTarget && _waitSkill == _skillButtonList[counter].mSkill)
                        {
                            _skillButtonList[counter].mSkill.m_Role.RemoveRolesInSkillRange();
                            _waitSkill.SkillSelectedCancel();
                            _waitSkill.m_Role.PlaySelectSkillFx(false);
                            _waitSkill = null;
                            _bWaitChooseSkillTarget = false;
                            _skillButtonList[counter].SetSelectEffect(false);
                            TouchControl.Instance.ExitSelectSkillTarget();
                            Utils.GamePause(false);
                            break;
                        }

                        // Selection only starts when the role accepts it; when it refuses, the
                        // click changes nothing.
                        if (_skillButtonList[counter].mSkill.m_Role.SelectSkill(RoleActions.SELECTED_ROLE_SKILL_TYPE_NORMAL))
                        {
                            if (UIManager.Instance.uiHideState == UIHideState.NONE) ////普通技能
                            {
                                if (_bWaitChooseSkillTarget && _waitSkill != null)
                                {
                                    _waitSkill.SkillSelectedCancel();///取消上个选择好久的技能
                                    _waitSkill.m_Role.PlaySelectSkillFx(false);
                                    _skillButton.SetSelectEffect(false);
                                }
                                _bWaitChooseSkillTarget = true;
                                _skillButtonList[counter].mSkill.SkillSelected();
                                _waitSkill = _skillButtonList[counter].mSkill;
                                _waitSkill.m_Role.PlaySelectSkillFx(true);
                                _skillButton = _skillButtonList[counter];
                                TouchControl.Instance.EnterSelectSkillTarget(false);

                                if (SystemSwitch.UseSkillPause)
                                {
                                    Utils.GamePause(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For None or Self targets the click raises PlayerUseSkill carrying the
                        // role and cancels any other skill still waiting for a target; the skill
                        // itself is not launched here.
                        if (_skillButtonList[counter].mSkill.m_Role.SelectSkill(RoleActions.SELECTED_ROLE_SKILL_TYPE_NORMAL)) //不是群体技 且 有目标角色
                        {
                            //角色轮换
                            EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.RoleAIEvents.PlayerUseSkill,
                                Events.RoleAIEvents.PlayerUseSkill, _skillButtonList[counter].mSkill.m_Role);
                            if (_bWaitChooseSkillTarget && _waitSkill != null)////目前在选择技能目标
                            {
                                _waitSkill.SkillSelectedCancel();///取消上个选择好久的技能
                                _waitSkill.m_Role.PlaySelectSkillFx(false);
                                _waitSkill = null;
                                _skillButton.SetSelectEffect(false);
                                _skillButton = null;
                                _bWaitChooseSkillTarget = false;
                                Utils.GamePause(false);
                                TouchControl.Instance.ExitSelectSkillTarget();
                            }

                        }
                    }
                   break;
				}
			}
		}
	}

	/// <summary>
	/// Polls the show animation each frame because nothing else reports its end to this panel.
	/// </summary>
	protected override void Update()
	{
		base.Update();
		KeyBoardUpdate();
        if (goinAnim != null) {
            if (!goinAnim.isPlaying) {
                onTweenFinish();
                goinAnim = null;
            }
        }
	}

    /// <summary>
    /// Gives the button role run data but no skill and leaves it inactive. Names are 1-based
    /// (Btn_Skill1, 2, 3) because the button is added before naming, and the background is not
    /// resized here.
    /// </summary>
    private void LoadSkill(bsRoleRunData roleData)
    {
        GameObject skillBtn = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance("Btn_Skill.prefab");
        SkillButton skillButton = skillBtn.GetComponent<SkillButton>();
        skillButton.mRoleRunData = roleData;
        _skillButtonList.Add(skillButton);
        skillBtn.name = "Btn_Skill" + _skillButtonList.Count;
        if (TollgateAI.Instance.mCurrentSceneAI.mSceneType == SceneType.Normal)
        {
            Ani_HGrid.AddChild(skillBtn.transform);
        }
        else if (TollgateAI.Instance.mCurrentSceneAI.mSceneType == SceneType.BigBoss)
        {
            Ani_VGrid.AddChild(skillBtn.transform);
        }
        else
        {
            Ani_HGrid.AddChild(skillBtn.transform);
        }
        skillBtn.transform.localScale = new Vector3(1, 1, 1);
        AddEventListener(skillBtn);
        skillBtn.SetActive(false);
    }

	private void KeyBoardUpdate()
	{
	}

    /// <summary>
    /// Cancels the pending target choice of the role that lost control by clicking its button
    /// again; only the first match is handled.
    /// </summary>
    private void OnRoleLoseControl(RoleLogic role)
    {
        for (int j = 0; j < _skillButtonList.Count; ++j)
        {
            if (_skillButtonList[j].mSkill != null && (_skillButtonList[j].mSkill.State == SkillState.Selected || _skillButtonList[j].mSkill.State == SkillState.SelectingTarget))
            {
                if (_skillButtonList[j].mSkill.m_Role == role)
                {
                    OnItemClick(_skillButtonList[j].gameObject);
                    break;
                }
            }
        }

    }

	/// <summary>
	/// At fight end the prop button and every listed button are disabled with ENABLE_CHARGE and
	/// marked unusable; null entries are skipped.
	/// </summary>
	private void OnFightOver()
	{
		setItemSkillLaunchBegin();
        SkillButton button = null;
        for (int counter = 0; counter < _skillButtonList.Count; ++counter)
		{
            if (_skillButtonList[counter] == null)
                continue;
            button = _skillButtonList[counter].GetComponent<SkillButton>();
            button.SetEnable(false, SkillButton.ENABLE_CHARGE);
            button.putParCanUse(false);
		}
	}

	/// <summary>
	/// Under auto play role skill buttons start disabled, otherwise enabled; the prop button is
	/// always enabled.
	/// </summary>
	private void OnFightBegin()
	{
		for(int j = 0; j < _skillButtonList.Count; ++j)
		{
            if (SystemSwitch.AutoPlay)
            {
                _skillButtonList[j].bEnable = false;
            }
            else {
                _skillButtonList[j].bEnable = true;
            }
		}
        Btn_PropSkill.GetComponent<SkillButton>().bEnable = true;
	}




	private void OnSkillPvpBossOpen(RoleLogic role, bool open)
	{
		//PVP中隐藏自己的boss技能按钮
		for (int i = 0; i < _skillButtonList.Count; ++i)
		{
			// Only the first button of the role is affected; an open boss skill hides it and a
			// closed one shows it.
			if (_skillButtonList[i].mSkill != null && _skillButtonList[i].mSkill.m_Role == role)
			{
				_skillButtonList[i].gameObject.SetActive(!open);
				break;
			}
		}
	}

    /// <summary>
    /// Paired with OnSkillCastBreaked: casting marks the button unusable, a break marks it usable
    /// again. Both run alongside OnSkillEvent for the same events.
    /// </summary>
    private void OnSkillCastBegin(SkillBase skill)
    {
        for (int i = 0; i < _skillButtonList.Count; ++i)
        {
            if (_skillButtonList[i].mSkill == skill)
            {
                _skillButtonList[i].putParCanUse(false);
                return;
            }
        }
    }
    public void OnSkillCastBreaked(SkillBase skill)
    {
        for (int i = 0; i < _skillButtonList.Count; ++i)
        {
            if (_skillButtonList[i].mSkill == skill)
            {
                _skillButtonList[i].putParCanUse(true);
                return;
            }
        }
    }

    /// <summary>
    /// Finds the button for the skill and returns; no button state changes here.
    /// </summary>
    public void OnSkillTriggered(SkillBase skill)
    {
        for (int i = 0; i < _skillButtonList.Count; ++i)
        {
            if (_skillButtonList[i].mSkill == skill)
            {
                return;
            }
        }
    }

	/// <summary>
	/// Handles five events: it lifts the ENABLE_CHARGE disable and resets the cooldown display. The
	/// prop button is checked only when no role button holds the skill.
	/// </summary>
	private void OnSkillEvent(SkillBase skill)
	{
		for(int i = 0; i < _skillButtonList.Count; ++i)
		{
			if(_skillButtonList[i].mSkill == skill)
			{
				_skillButtonList[i].SetEnable(true, SkillButton.ENABLE_CHARGE);
				//重释放附近经常遇到提示技能已冷却的问题,将按钮状态的改变操作放到技能状态改变之后；
				_skillButtonList[i].resetCD();
				return;
			}
		}

		if(skill == TollgateAI.Instance.mPropSkill)
		{
			SkillButton button = Btn_PropSkill.GetComponent<SkillButton>();
			button.SetEnable(true, SkillButton.ENABLE_CHARGE);
            button.resetCD();
		}
	}

    /// <summary>
    /// Clears manual cast on the role and the button and disables with ENABLE_CHARGE; OnSkillEvent
    /// lifts that disable when the skill next triggers, starts casting, guides or breaks.
    /// </summary>
    private void OnSkillLaunchBegin(SkillBase skill)
    {
        for (int i = 0; i < _skillButtonList.Count; ++i)
        {
            if (_skillButtonList[i].mSkill == skill) //是这个技能
            {
                _skillButtonList[i].mSkill.m_Role.SetManualCast(false);
                _skillButtonList[i].SetManualCast(false);
                _skillButtonList[i].SetEnable(false, SkillButton.ENABLE_CHARGE);
                return;
            }
        }
    }

	private void OnRolePutted(RoleLogic role)
    {
        if (role.mRoleCamp.m_iCampID != TollgateAI.Instance.mPartnerCamp.m_iCampID)
        {
            return;
        }
	}

    #region  自动战斗相关
    /// <summary>
    /// The lock marker is always hidden. Outside PVP and PVPHunting the saved g_pveAuto is
    /// reapplied through SetPVEAuto, which also starts or stops auto play in GameWorld.
    /// </summary>
    public void InitAutoBtn()
    {
        
        UIEventListener eventListener = btn_Auto.GetComponent<UIEventListener>();
        eventListener.onClick = onAutoBtnClick;
        GameObject btn_lock=btn_Auto.transform.Find("Ani_Auto/Ani_BtnScale/locked").gameObject;
        btn_lock.SetActive(false);
        btn_Auto_obj1 = btn_Auto.transform.Find("Ani_Auto/Ani_BtnScale/1").gameObject;
        btn_Auto_obj2 = btn_Auto.transform.Find("Ani_Auto/Ani_BtnScale/2").gameObject;
        if (TollgateAI.Instance.mTollgateType != TollgateType.PVP && TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
        {
            SetPVEAuto(g_pveAuto);
        }

        btn_Next_stage.SetActive(false);
        eventListener = btn_Next_stage.GetComponent<UIEventListener>();
        eventListener.onClick = onGoGoGoNextStage;

    }

    
    /// <summary>
    /// The button hides itself before the scene changes to EXIT.
    /// </summary>
    public void onGoGoGoNextStage(GameObject go) {

        // Leaves the stage only when the scene is not in Over. In Over the click does
        // nothing.
        if (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.Over)
        {
            btn_Next_stage.SetActive(false);
            TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.EXIT);
        }
    }



    /// <summary>
    /// Below the level from the version config the click only shows a tip. In PVP the toggle goes
    /// to PVPManager as a request and the button graphics are not changed here; in PVE SetPVEAuto
    /// applies it at once.
    /// </summary>
    public void onAutoBtnClick(GameObject go)
    {
        versionCfg v = (versionCfg)bsConfigDB.Ins.getConfig((int)bsConfigTableId.ci_version);
        if (gameServerLinker.Ins.curPlayerInfo.level < v._GameAutoLv)
        {
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameShowTips, new object[] {string.Format("{0}级解锁",v._GameAutoLv)
            });
            return;
        }

        if (TollgateAI.Instance.mTollgateType == TollgateType.PVP || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
        {
            PVPManager.Instance.autoSkillOpen_msg(!SystemSwitch.AutoPlay);
        }
        else {
            SetPVEAuto(!SystemSwitch.AutoPlay);
        }
    }

    /// <summary>
    /// Writes both SystemSwitch.AutoPlay and g_pveAuto so the choice returns with the next panel;
    /// GameWorld.Instance must exist when this runs.
    /// </summary>
    public void SetPVEAuto(bool bAuto)
    {
        SystemSwitch.AutoPlay = bAuto;
        g_pveAuto = bAuto;
        switchUIAutoPlay();
        if (SystemSwitch.AutoPlay)
        {
            GameWorld.Instance.AutoPlay();
        }
        else
        {
            GameWorld.Instance.StopAutoPlay();
        }
    }

    [RFC]
    private void switchUIAutoPlay()
    {
        // InitAutoBtn assigns both objects before its own call to SetPVEAuto reaches this method,
        // so the call does not repeat.
        if (btn_Auto_obj1 == null || btn_Auto_obj2 == null) InitAutoBtn();

        if (SystemSwitch.AutoPlay)
        {//选中
            btn_Auto_obj1.SetActive(true);
            btn_Auto_obj2.SetActive(false);
        }
        else
        {
            btn_Auto_obj1.SetActive(false);
            btn_Auto_obj2.SetActive(true);
        }
    }

    #endregion 自动战斗相关
}
