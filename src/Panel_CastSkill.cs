/*
 * Runs the skill-casting overlay during battle. When a skill is selected, the overlay opens, slows
 * time outside PVP, moves valid targets onto a highlight layer and hides other health bars. It
 * undoes all of this when the selection is cancelled or the skill is used. Show and Hide respond
 * to the SkillSelected, SkillSelectedCancel and UseSkill events registered in Awake, and
 * OnItemClick and the RFC CancelCastSkill cancel by hand. A second path, yusheAutoShiFangSkill
 * then autoShiFangSkill, showcases a skill cast by a role other than the virtual role: hideShifang
 * freezes the rest of the battle through openRoleAnimSys and the PauseController, and Update later
 * calls shifangOver and Hide once the skill leaves its launch states. All paths share the flags
 * hideFromCanel, cancelSkillFlag, netCastSkill and shifazhanting, and every cancel path sets
 * hideFromCanel to true before calling Hide so Hide runs its full teardown.
 */
using UnityEngine;
using ZendaVo.Util;
using System.Collections.Generic;


/// <summary>
/// 设置技能被选中的界面
/// </summary>
public class Panel_CastSkill : BaseItem
{
    /// <summary>
    /// Single live instance. Awake sets it and OnDestroy clears it, so getInst returns null before
    /// Awake and after destruction.
    /// </summary>
    private static Panel_CastSkill inst = null;

	/// <summary>
	/// Cancel button handled in OnItemClick. It is shown for manual selection and switched off
	/// during an automatic showcase.
	/// </summary>
	public GameObject Btn_CancelCast;
    public UITexture Tex_SkillIcon;
    public UILabel Lab_SkillName;
    public UILabel Lab_CastContent;
    /// <summary>
    /// Holder for the icon, name and hint labels. It is visible for manual selection and hidden
    /// during a showcase.
    /// </summary>
    public GameObject SkillInfo;
    /// <summary>
    /// Caster recorded only by autoShiFangSkill when a showcase starts, and cleared at the end of
    /// Hide. While it is set, Hide ignores skills from any other role.
    /// </summary>
    public RoleLogic useSkillRole;
    /// <summary>
    /// Skill the panel is working on. While it is non-null, Update runs its timeout and end-of-cast
    /// checks; Hide sets it back to null.
    /// </summary>
    public SkillBase _currentSkill;
    /// <summary>
    /// RealTime.time at which the current skill was shown or showcased, read by the 10 second
    /// timeout in Update.
    /// </summary>
    private float _fBeginShowTime;

    /// <summary>
    /// 用于表示是否是由网络消息触发技能,一般用于观战
    /// </summary>
    public bool netCastSkill = false;
    /// <summary>
    /// Selection effect that Show plays on the caster. Hide or hideShifang moves it to the Partner
    /// layer, closes it and drops the reference.
    /// </summary>
    Fx highLight = null;

    public static Panel_CastSkill getInst()
    {
        return inst;
    }

    protected override void Awake()
    {
        base.Awake();
        // The panel deactivates itself at once. The listeners added next stay registered while the
        // object is inactive, so Show can still reactivate it.
        gameObject.SetActive(false);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillSelected, Show);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillSelectedCancel, Hide);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.UseSkill, Hide);
        inst = this;
        
        highLight = null;
        useSkillRole = null;
        hideFromCanel = true;
        cancelSkillFlag = false;
        netCastSkill = false;

        // In PVP and PVPHunting, showcases start switched off. shifazhanting_public can still
        // change this later.
        if (TollgateAI.Instance != null)
        {
            if (TollgateAI.Instance.mTollgateType == TollgateType.PVP ||
                TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
            {
                shifazhanting = false;
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Removes the same three handlers so the dispatcher no longer calls a destroyed panel.
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillSelected, Show);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillSelectedCancel, Hide);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.UseSkill, Hide);
        inst = null;
    }

    public override void OnItemClick(GameObject go, string pathInHierarchy)
    {
        // Only the cancel button is handled. hideFromCanel is set first so Hide skips its showcase
        // early return and tears everything down. shifangOver then resumes anything a showcase
        // froze, and the skill buttons are deselected.
        if(go ==  Btn_CancelCast)
        {
            hideFromCanel = true;
            shifangOver();
            Hide(_currentSkill);
			this.RFC("Panel_Skill", "SetAllSkillButtonUnselected");
        }
    }

    /// <summary>
    /// Remote-callable cancel using the same sequence as the cancel button, and a no-op when no
    /// skill is current. autoShiFangSkill uses it to clear an open manual selection before starting
    /// a showcase.
    /// </summary>
    [RFC]
    public void CancelCastSkill()
    {
        if (_currentSkill != null)
        {
            hideFromCanel = true;
            shifangOver();
            Hide(_currentSkill);
            this.RFC("Panel_Skill", "SetAllSkillButtonUnselected");
        }
    }

    /// <summary>
    /// 技能在等待施放中
    /// </summary>
    /// <returns></returns>
    public bool isInCastQianyao()
    {
        // hideFromCanel is false only after Show or autoShiFangSkill took a skill from a role
        // other than the virtual role. This therefore reports whether such a cast is still
        // pending.
        return !hideFromCanel;
    }

    /// <summary>
    /// 安静系统开关
    /// </summary>
    /// <param name="skill"></param>
    /// <param name="open"></param>
    private void openRoleAnimSys(SkillBase skill, bool open)
    {
        //打开动作系统
        List<RoleLogic> list = skill.m_Role.GetEnemyRoles(true, true, true, false);
        // With open false, every enemy, ally and BornRoleList role stops animating and updating,
        // its sub-health display hides, and any active delay handle on its skill state or on the
        // role itself is paused. With open true, each of these is reversed. Inactive handles are
        // left alone.
        for (int i = 0; i < list.Count; i++)
        {
            list[i].m_bIsAnimationPaused = !open;
            list[i].m_closeUpdate = !open;
            list[i].mOverHeadUI.showSubHealth(open);

            StateRoleSkill skillState = list[i].m_fsm.GetState((int)FSMRole.StateEnum.SKILL) as StateRoleSkill;
            if (skillState != null)
            {
                if (skillState._delayHandle.Active)
                {
                    skillState._delayHandle.Paused = !open;
                }
            }

            if (list[i]._mRole_delayHandle.Active)
            {
                list[i]._mRole_delayHandle.Paused = !open;
            }
        }

        //打开动作系统
        List<RoleLogic> list2 = skill.m_Role.GetCampRoles(true, true, true, false);
        for (int i = 0; i < list2.Count; i++)
        {
            list2[i].m_bIsAnimationPaused = !open;
            list2[i].m_closeUpdate = !open;
            list2[i].mOverHeadUI.showSubHealth(open);

            StateRoleSkill skillState = list2[i].m_fsm.GetState((int)FSMRole.StateEnum.SKILL) as StateRoleSkill;
            if (skillState != null)
            {
                if (skillState._delayHandle.Active)
                {
                    skillState._delayHandle.Paused = !open;
                }
            }

            if (list2[i]._mRole_delayHandle.Active)
            {
                list2[i]._mRole_delayHandle.Paused = !open;
            }
        }

        //打开动作系统
        List<RoleLogic> list3 = GameWorld.Instance.BornRoleList;
        for (int i = 0; i < list3.Count; i++)
        {
            list3[i].m_bIsAnimationPaused = !open;
            list3[i].m_closeUpdate = !open;
            list3[i].mOverHeadUI.showSubHealth(open);

            StateRoleSkill skillState = list3[i].m_fsm.GetState((int)FSMRole.StateEnum.SKILL) as StateRoleSkill;
            if (skillState != null)
            {
                if (skillState._delayHandle.Active)
                {
                    skillState._delayHandle.Paused = !open;
                }
            }

            if (list3[i]._mRole_delayHandle.Active)
            {
                list3[i]._mRole_delayHandle.Paused = !open;
            }
        }

        // The virtual roles get the same animation and update toggle. Outside PVP this applies to
        // the TollgateAI role when present; in PVP it applies to both PVPManager roles, which are
        // assumed to exist.
        if (TollgateAI.Instance.mTollgateType != TollgateType.PVP &&
            TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
        {
            if (TollgateAI.Instance.mVirtualRole != null)
            {
                TollgateAI.Instance.mVirtualRole.m_bIsAnimationPaused = !open;
                TollgateAI.Instance.mVirtualRole.m_closeUpdate = !open;
            }
        }
        else
        {
            PVPManager.Instance.mMyVirtualRole.m_bIsAnimationPaused = !open;
            PVPManager.Instance.mMyVirtualRole.m_closeUpdate = !open;
            PVPManager.Instance.mOpponentVirtualRole.m_bIsAnimationPaused = !open;
            PVPManager.Instance.mOpponentVirtualRole.m_closeUpdate = !open;
        }
    }

    private void openRoleHighLight(SkillBase skill, bool open)
    {
        // With open false, all enemies and allies of the caster go back to Enemy or Partner. The
        // choice depends on whether the caster is friendly to the virtual role: for an enemy
        // caster, its own camp returns to Enemy.
        if (!open)
        {
            string friendLayer = string.Empty;
            string enemyLayer = string.Empty;
            if(skill.m_Role.IsFriend(TollgateAI.Instance.mVirtualRole))
            {
                friendLayer = "Partner";
                enemyLayer = "Enemy";
            }
            else
            {
                friendLayer = "Enemy";
                enemyLayer = "Partner";
            }

            List<RoleLogic> list = skill.m_Role.GetEnemyRoles(true, true, true, false);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].mRootGameObject.SetLayer(LayerMask.NameToLayer(enemyLayer));
            }

            List<RoleLogic> list2 = skill.m_Role.GetCampRoles(true, true, true, false);
            for (int i = 0; i < list2.Count; i++)
            {
                list2[i].mRootGameObject.SetLayer(LayerMask.NameToLayer(friendLayer));
            }
            return;
        }

        // Enemy-targeted skills, and area skills whose first effect targets enemies, highlight
        // every enemy and hide the caster camp's health bars. The next branch mirrors this for
        // partners. Area skills need at least one entry in mAllSkillEffectList, which is read only
        // for area target types because of short-circuiting.
        if (skill.TargetType == SkillTargetType.EnemyTarget ||
                (skill.TargetType == SkillTargetType.AroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy) ||
                (skill.TargetType == SkillTargetType.FacingArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy) ||
                (skill.TargetType == SkillTargetType.GroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy))
        {
            ///所有的敌人
            List<RoleLogic> list = skill.m_Role.GetEnemyRoles(true, true, true, false);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].mRootGameObject.SetLayer(LayerMask.NameToLayer("HighLight"));
            }

            List<RoleLogic> list2 = skill.m_Role.GetCampRoles(false, false, false, false);
            for (int i = 0; i < list2.Count; i++)
            {
                list2[i].mOverHeadUI.SetHealthActive(false);
            }
        }
        else if (skill.TargetType == SkillTargetType.FriendTarget ||
           (skill.TargetType == SkillTargetType.AroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.FacingArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.GroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner))
        {
            ///队伍
            List<RoleLogic> list = skill.m_Role.GetCampRoles(true, true, true, false);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].mRootGameObject.SetLayer(LayerMask.NameToLayer("HighLight"));
            }

            ///所有的敌人
            List<RoleLogic> list3 = skill.m_Role.GetEnemyRoles(false, false, false, false);
            for (int i = 0; i < list3.Count; i++)
            {
                list3[i].mOverHeadUI.SetHealthActive(false);
            }
        }
        else if (skill.TargetType == SkillTargetType.DIYSingleTarget ||
           (skill.TargetType == SkillTargetType.AroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.FacingArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.GroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner))
        {
            ///队伍
            List<RoleLogic> list = skill.m_Role.GetCampRoles(true, true, true, false);
            // Custom single-target skills test every ally and enemy with bDIYSingleTarget. Matches
            // are highlighted and all others lose their health bar.
            list.AddRange(skill.m_Role.GetEnemyRoles(true, true, true, false));

            for (int i = 0; i < list.Count; i++)
            {
                if (skill.bDIYSingleTarget(list[i]))
                {
                    list[i].mRootGameObject.SetLayer(LayerMask.NameToLayer("HighLight"));
                }
                else
                {
                    list[i].mOverHeadUI.SetHealthActive(false);
                }
            }
        }
    }

    public void refreshRoleHigh()
    {
        // Re-applies target highlighting. It stops if the panel is hidden, or if hideFromCanel is
        // true while the skill belongs to a role other than the virtual role.
        if(!gameObject.activeInHierarchy ||
            (hideFromCanel && _currentSkill.m_Role != TollgateAI.Instance.mVirtualRole))
        {
            return;
        }

        SkillBase skill = _currentSkill;
        if(null == skill)
        {
            return;
        }

        openRoleHighLight(skill, true);

        // The selection arrow appears only for skills whose caster is friendly to the virtual
        // role.
        if(_currentSkill.m_Role.IsFriend(TollgateAI.Instance.mVirtualRole))
        {
            Scene3DUI.Instance.ShowSelectArrow(skill);
        }
    }

    protected override void Update()
    {
        base.Update();
        if (_currentSkill != null && !netCastSkill)
        {
            // The timeout uses real time, so the 0.1 time scale set by Show does not stretch it.
            // For a skill shown at 100.0, every frame from just past 110.0 asks Panel_Skill to
            // deselect all buttons until Hide clears the skill. Guide stages are exempt.
            if (RealTime.time - _fBeginShowTime > 10 && TollgateAI.Instance.mTollgateType != TollgateType.Guide)
            {
                this.RFC("Panel_Skill", "SetAllSkillButtonUnselected");
            }

            // Camera return timer for a pending cast. hideShifang sets xiangjiHuishouAge to 0 and
            // it grows by deltaTime each frame. Once past xiangjiHuishouTime the camera is
            // released, unless jingtoubudong is set, and the age drops to -9999999 so it cannot
            // fire again in practice.
            if (shifazhanting && !hideFromCanel)
            {
                if (xiangjiHuishouAge > xiangjiHuishouTime)
                {
                    if (!jingtoubudong)
                    {
                        bsCameraRunPosition.inst.focusCamOnRole(null);
                    }
                    xiangjiHuishouAge = -9999999f;
                }
                else
                {
                    xiangjiHuishouAge += GameDriver.Instance.deltaTime;
                }
            }

            // Ends a showcase. Once a non-virtual-role skill is no longer Launched, Casting,
            // Selected or SelectingTarget, everything frozen is resumed and the panel hides.
            // hideFromCanel is set first so Hide does the full teardown.
            if (shifazhanting && !isVirtualRoleSkill() && !isSkillLaunch())
            {
                hideFromCanel = true;
                shifangOver();
                Hide(_currentSkill);
            }
        }
    }

    public void yusheAutoShiFangSkill(SkillBase sk)
    {
        // Pre-step for an automatic cast. In PVP it copies the PVP delay and shows the skill
        // trigger above the caster, but never calls autoShiFangSkill itself.
        if(TollgateAI.Instance.mTollgateType == TollgateType.PVP ||
            TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
        {
            shifangYanchi = shifangYanchiPVP;
            if(sk != null)
            {
                sk.m_Role.mOverHeadUI.showSkillFadong(sk);
            }
        }

        // Continues only when showcases are on and the caster is friendly to the virtual role.
        if (!shifazhanting || sk == null || !TollgateAI.Instance.mVirtualRole.IsFriend(sk.m_Role))
        {
            return;
        }
        _currentSkill = sk;
        // Raises the health UI camera so it draws after cameras with a lower depth. Hide puts it
        // back to 0.5.
        GameObject.Find("healthUICamera").GetComponent<Camera>().depth = 3f;

        Fx hightlight = sk.m_Role.PlayFx(sk.m_Role, "UI_battle_duang_A", 0, Coordinate.World, false);
        // The marker effect goes on HighLightNoTimeScale, the same layer hideShifang gives the
        // caster.
        hightlight.setLayer(LayerMask.NameToLayer("HighLightNoTimeScale"));

        if (TollgateAI.Instance.mTollgateType != TollgateType.PVP && 
            TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
        {
            autoShiFangSkill(sk);
        }
    }

    /// <summary>
    /// 自动释放技能
    /// </summary>
    public void autoShiFangSkill(SkillBase sk)
    {
        // Without shifazhanting nothing happens, including the flag resets at the end of this
        // method.
        if (!shifazhanting)
        {
            return;
        }

        // Applies when no skill is given or a cast is already pending. Outside PVP this returns;
        // in PVP it returns only for a local cast whose caster is friendly to the virtual role.
        if (sk == null || !hideFromCanel)
        {
            if (TollgateAI.Instance.mTollgateType == TollgateType.PVP ||
               TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
            {
                if (!netCastSkill && TollgateAI.Instance.mVirtualRole.IsFriend(sk.m_Role))
                {
                    return;
                }
            }
            else
            { 
                return;
            }
        }

        // An active panel means a manual selection is open, so it is cancelled first.
        // cancelSkillFlag stops that Hide from bringing the main UI back, and below it also stops
        // the UI being hidden a second time.
        if(gameObject.activeInHierarchy && !netCastSkill)
        {
            cancelSkillFlag = true;
            CancelCastSkill();
        }

        // Decides whether to showcase; false for hideFromCanel means showcase. PVP showcases every
        // role except the two virtual roles. Elsewhere, only roles other than the virtual role
        // that are friendly to it are showcased.
        if (TollgateAI.Instance.mTollgateType == TollgateType.PVP ||
            TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
        {
            shifangYanchi = shifangYanchiPVP;
            if(sk.m_Role == PVPManager.Instance.mMyVirtualRole ||
                sk.m_Role == PVPManager.Instance.mOpponentVirtualRole)
            {
                hideFromCanel = true;
            }
            else
            {
                hideFromCanel = false;
            }
        }
        else
        {
            if (sk.m_Role != TollgateAI.Instance.mVirtualRole)
            {
                if (TollgateAI.Instance.mVirtualRole.IsFriend(sk.m_Role))
                {
                    hideFromCanel = false;
                }
                else
                {
                    hideFromCanel = true;
                }

            }
            else
            {
                hideFromCanel = true;
            }
        }

        // Showcase setup. The panel opens without the cancel button or skill info, the camera
        // timer is parked at a large negative value, and hideShifang freezes the rest of the
        // battle.
        if(!hideFromCanel)
        {
            useSkillRole = sk.m_Role;
            _currentSkill = sk;
            _fBeginShowTime = RealTime.time;
            xiangjiHuishouAge = -9999999f;
            gameObject.SetActive(true);
            Btn_CancelCast.SetActive(false);
            SkillInfo.SetActive(false);

            if (!cancelSkillFlag && !netCastSkill)
            {
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, false, false);
                this.RFC(RFCGroup.UIHide);
            }

            // netCastSkill is cleared before hideShifang, so on this path the freeze and the pause
            // protocol always run.
            netCastSkill = false;
            hideShifang();
        }

        // Both one-shot flags are reset so they affect only this call.
        netCastSkill = false;
        cancelSkillFlag = false;
    }

    private bool isVirtualRoleSkill()
    {
        // Virtual roles are the two PVPManager roles in PVP and the TollgateAI role elsewhere.
        // With no current skill, the answer is false.
        if(_currentSkill == null)
        {
            return false;
        }

        if (TollgateAI.Instance.mTollgateType == TollgateType.PVP ||
            TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
        {
            if (_currentSkill.m_Role == PVPManager.Instance.mMyVirtualRole ||
                _currentSkill.m_Role == PVPManager.Instance.mOpponentVirtualRole)
            {
                return true;
            }
        }
        else
        {
            if (_currentSkill.m_Role == TollgateAI.Instance.mVirtualRole)
            {
                return true;
            }
        }

        return false;
    }

    private bool isSkillLaunch()
    {
        // True only for a non-virtual-role skill still in one of the four pending or running
        // states. Update treats any other state as the end of the cast.
        if(isVirtualRoleSkill())
        {
            return false;
        }

        if (_currentSkill != null)
        {
            if (_currentSkill.State == SkillState.Launched ||
                _currentSkill.State == SkillState.Casting ||
                _currentSkill.State == SkillState.Selected ||
                _currentSkill.State == SkillState.SelectingTarget)
            {
                return true;
            }
        }

        return false;
    }

    private void shifangOver()
    {
        // Undoes hideShifang. For virtual-role skills it returns at once, leaving the roles,
        // managers, pause and touch unchanged.
        if (isVirtualRoleSkill())
        {
            return;
        }

        if (_currentSkill != null)
        {
            // Removes the skill's scene UI, restores all health bars and unfreezes all roles
            // before the caster is moved off the showcase layer.
            Scene3DUI.Instance.HideUI(_currentSkill);

            GameWorld.Instance.showAllRoleHealth(true, null);
            openRoleAnimSys(_currentSkill, true);
            if (!jingtoubudong &&  TollgateAI.Instance.mTollgateType != TollgateType.PVP &&
                       TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
            {
                bsCameraRunPosition.inst.focusCamOnRole(null);
            }


            // A living caster goes from HighLightNoTimeScale back to Partner or Enemy, chosen by
            // its relation to the virtual role. Its overhead UI returns to healthUI with
            // sub-health shown.
            if (!_currentSkill.m_Role.IsRoleDead())
            {
                if (_currentSkill.m_Role.IsFriend(TollgateAI.Instance.mVirtualRole))
                {
                    _currentSkill.m_Role.mRootGameObject.SetLayer(LayerMask.NameToLayer("Partner"));
                    _currentSkill.m_Role.mOverHeadUI.mOverHead.SetLayer(LayerMask.NameToLayer("healthUI"));
                    _currentSkill.m_Role.mOverHeadUI.showSubHealth(true);
                }
                else
                {
                    _currentSkill.m_Role.mRootGameObject.SetLayer(LayerMask.NameToLayer("Enemy"));
                    _currentSkill.m_Role.mOverHeadUI.mOverHead.SetLayer(LayerMask.NameToLayer("healthUI"));
                    _currentSkill.m_Role.mOverHeadUI.showSubHealth(true);
                }
            }
        }

        ////time.scale正常
        GameObject go = GameObject.Find("PauseController");
        // Without a PauseController the method ends here. The managers below then stay as they are
        // and touch input is not reopened.
        if (null == go)
        {
            return;
        }
        WelnoVan.PauseController p = go.GetComponent<WelnoVan.PauseController>();
        // The pause protocol is turned off only when the controller component is active and
        // enabled.
        if (p.isActiveAndEnabled)
        {
            p.DeactivatePauseProtocol();
        }

        // Resumes effects, monster waves, buffs, terrain buffers, ammo and stage logic, then
        // reopens touch. These mirror the pauses in hideShifang.
        FxManager.Instance.resetFxInCastList();
        MonsterWaveCreator.Instance.Launch();
        RoleBuffManager.Instance.mCloseUpdate = false;

        TerrainBufferMgr.Instance.mCloseUpdate = false;
        AmmoManager.Instance.mCloseUpdate = false;
        TollgateAI.Instance.mCloseUpdate = false;

        TouchControl.Instance.OpenTouch();
    }

    private void hideShifang()
    {
        // Freezes every role, then unfreezes only the caster. openRoleAnimSys(false) also freezes
        // the caster through its camp list, so the lines after it must undo that for the caster.
        // Skipped for network casts.
        if (_currentSkill != null && !netCastSkill)
        {
            GameWorld.Instance.showAllRoleHealth(true, null);

            openRoleAnimSys(_currentSkill, false);
            xiangjiHuishouAge = 0f;
            // Camera focus on the caster is skipped while jingtoubudong is set or AutoPlay is on.
            if (!jingtoubudong && !SystemSwitch.AutoPlay)
            {
                if (_currentSkill.m_Role.IsFriend(TollgateAI.Instance.mVirtualRole) &&
                    TollgateAI.Instance.mTollgateType != TollgateType.PVP &&
                    TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
                {
                    bsCameraRunPosition.inst.focusCamOnRole(_currentSkill.m_Role);
                }
            }
            // The caster and its overhead UI move to HighLightNoTimeScale. Its health bar stays
            // active while the sub-health display hides.
            _currentSkill.m_Role.mRootGameObject.SetLayer(LayerMask.NameToLayer("HighLightNoTimeScale"));
            _currentSkill.m_Role.mOverHeadUI.mOverHead.SetLayer(LayerMask.NameToLayer("HighLightNoTimeScale"));
            _currentSkill.m_Role.mOverHeadUI.SetHealthActive(true);
            _currentSkill.m_Role.mOverHeadUI.showSubHealth(false);
            _currentSkill.m_Role.m_bIsAnimationPaused = false;
            _currentSkill.m_Role.m_closeUpdate = false;

            // The caster's skill-state and role delay handles are resumed if active, undoing the
            // pause openRoleAnimSys just applied.
            StateRoleSkill skillState = _currentSkill.m_Role.m_fsm.GetState((int)FSMRole.StateEnum.SKILL) as StateRoleSkill;
            if (skillState != null)
            {
                if (skillState._delayHandle.Active)
                {
                    skillState._delayHandle.Paused = false;
                }
            }

            if (_currentSkill.m_Role._mRole_delayHandle.Active)
            {
                _currentSkill.m_Role._mRole_delayHandle.Paused = false;
            }
        }
        // Game speed is restored through SystemSwitch: two-speed when GameSpeed is 2, otherwise
        // StopAccelerate.
        if (SystemSwitch.GameSpeed == 2)
        {
            SystemSwitch.AccelerateTwoSpeed();
        }
        else
        {
            SystemSwitch.StopAccelerate(true);
        }

        Btn_CancelCast.SetActive(false);
        SkillInfo.SetActive(false);
        // The selection effect is moved to the Partner layer before it closes.
        if (highLight != null)
        {
            highLight.setLayer(LayerMask.NameToLayer("Partner"));
            highLight.BeginClose();
            highLight = null;
        }



        // For local casts, the PauseController pause protocol starts and the managers that
        // shifangOver resumes are stopped. Touch input is cancelled and closed. Without a
        // PauseController none of this runs.
        if (!netCastSkill)
        {
            GameObject go = GameObject.Find("PauseController");
            if (null == go)
            {
                return;
            }
            WelnoVan.PauseController p = go.GetComponent<WelnoVan.PauseController>();
            p.ActivatePauseProtocol();
            MonsterWaveCreator.Instance.Pause();
            RoleBuffManager.Instance.mCloseUpdate = true;

            TerrainBufferMgr.Instance.mCloseUpdate = true;
            AmmoManager.Instance.mCloseUpdate = true;
            TollgateAI.Instance.mCloseUpdate = true;

            TouchControl.Instance.CancelTouch();
            TouchControl.Instance.CloseTouch();
        }
    }

    public void Show(SkillBase skill)
    {
        // A selection arriving while the UI is in any hidden state (uiHideState above 0) is
        // ignored.
        if (UIManager.Instance.uiHideState > 0)
        {
            return;
        }

        Btn_CancelCast.SetActive(true);
        SkillInfo.SetActive(true);
        _currentSkill = skill;
        _fBeginShowTime = RealTime.time;
        // hideFromCanel stays true for the virtual role's own skills. Other roles' skills mark a
        // pending cast, which Update and Hide then treat like a showcase.
        hideFromCanel = skill.m_Role == TollgateAI.Instance.mVirtualRole;
        xiangjiHuishouAge = -9999999f;
        // Outside PVP, shifangYanchi is reassigned through its own property, so it keeps its
        // current value.
        shifangYanchi = (TollgateAI.Instance.mTollgateType == TollgateType.PVP ||
            TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting) ? shifangYanchiPVP : shifangYanchi_public;

        Lab_SkillName.text = skill.mSkillRunData.tplData.name_od;
        // icon_od may hold several comma-separated names and only the first is loaded, so "a,b"
        // loads "a.png". If the asset is missing, the previous texture stays.
        string[] icons = skill.mSkillRunData.icon_od.Split(',');
        string iconName = icons[0];
        UnityEngine.Object iconAsset = AssetCacheMgr.AssetMgr.LoadLocalAsset(iconName + ".png");
        if (iconAsset != null)
        {
            Texture iconTexture = iconAsset as Texture;
            Tex_SkillIcon.mainTexture = iconTexture;
        }

        // Hint text per target type. Any other type keeps the previous text.
        if (skill.TargetType == SkillTargetType.FriendTarget ||
            skill.TargetType == SkillTargetType.EnemyTarget ||
            skill.TargetType == SkillTargetType.DIYSingleTarget)
        {
            Lab_CastContent.text = "请选择一个目标";
        }
        else if (skill.TargetType == SkillTargetType.FacingArea)
        {
            Lab_CastContent.text = "请选择一个方向";
        }
        else if (skill.TargetType == SkillTargetType.GroundArea)
        {
            Lab_CastContent.text = "请选择一个区域";
        }
        else if (skill.TargetType == SkillTargetType.AroundArea)
        {
            Lab_CastContent.text = "点击任意区域施放";
        }

        GameObject.Find("healthUICamera").GetComponent<Camera>().depth = 3f;
        if (TollgateAI.Instance.mTollgateType != TollgateType.PVP &&
            TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
        {
            // Outside PVP, time slows to a tenth while the player picks a target.
            Time.timeScale = 0.1f;
        }

        // The main game cover is turned off and the rest of the UI hidden, as in autoShiFangSkill.
        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, false, false);
        if (UIManager.Instance.uiHideState < 1)
        {
            this.RFC(RFCGroup.UIHide);
        }

        gameObject.SetActive(true);

        // Only a caster with an overhead UI gets the highlight layer and the selection effect.
        if (skill.m_Role.mOverHeadUI != null)
        {
            skill.m_Role.mRootGameObject.SetLayer(LayerMask.NameToLayer("HighLight"));
            highLight = skill.m_Role.PlayFx(skill.m_Role, "UI_battle_juesexuanzhong_C", 0, Coordinate.Local, false);
            highLight.setLayer(LayerMask.NameToLayer("HighLight"));
            highLight.Play(true);
        }

        // Same target sets as openRoleHighLight, with one difference: a role whose overhead UI is
        // on HighLightNoTimeScale, such as a showcased caster, only loses its sub-health instead
        // of its whole health bar.
        if (skill.TargetType == SkillTargetType.EnemyTarget ||
                (skill.TargetType == SkillTargetType.AroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy) ||
                (skill.TargetType == SkillTargetType.FacingArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy) ||
                (skill.TargetType == SkillTargetType.GroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy))
        {
            ///所有的敌人
            List<RoleLogic> list = skill.m_Role.GetEnemyRoles(true, true, true, false);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].mRootGameObject.SetLayer(LayerMask.NameToLayer("HighLight"));
            }

            List<RoleLogic> list2 = skill.m_Role.GetCampRoles(false, false, false, false);
            for (int i = 0; i < list2.Count; i++)
            {
                if (list2[i].mOverHeadUI.gameObject.layer == LayerMask.NameToLayer("HighLightNoTimeScale"))
                {
                    list2[i].mOverHeadUI.showSubHealth(false);
                }
                else
                {
                    list2[i].mOverHeadUI.SetHealthActive(false);
                }
            }
        }
        else if (skill.TargetType == SkillTargetType.FriendTarget ||
           (skill.TargetType == SkillTargetType.AroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.FacingArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.GroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner))
        {
            ///队伍
            List<RoleLogic> list = skill.m_Role.GetCampRoles(true, true, true, false);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].mRootGameObject.SetLayer(LayerMask.NameToLayer("HighLight"));
            }

            ///所有的敌人
            List<RoleLogic> list3 = skill.m_Role.GetEnemyRoles(false, false, false, false);
            for (int i = 0; i < list3.Count; i++)
            {
                if (list3[i].mOverHeadUI.gameObject.layer == LayerMask.NameToLayer("HighLightNoTimeScale"))
                {
                    list3[i].mOverHeadUI.showSubHealth(false);
                }
                else
                {
                    list3[i].mOverHeadUI.SetHealthActive(false);
                }
            }
        }
        else if (skill.TargetType == SkillTargetType.DIYSingleTarget ||
           (skill.TargetType == SkillTargetType.AroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.FacingArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.GroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner))
        {
            ///队伍
            List<RoleLogic> list = skill.m_Role.GetCampRoles(true, true, true, false);
            // Custom single targets: every ally and enemy is tested with bDIYSingleTarget, and
            // matches are highlighted.
            list.AddRange(skill.m_Role.GetEnemyRoles(true, true, true, false));

            for (int i = 0; i < list.Count; i++)
            {
                if (skill.bDIYSingleTarget(list[i]))
                {
                    list[i].mRootGameObject.SetLayer(LayerMask.NameToLayer("HighLight"));
                }
                else if (list[i].mOverHeadUI.gameObject.layer == LayerMask.NameToLayer("HighLightNoTimeScale"))
                {
                    list[i].mOverHeadUI.showSubHealth(false);
                }
                else
                {
                    list[i].mOverHeadUI.SetHealthActive(false);
                }
            }
        }
    }

    public void Hide(SkillBase skill)
    {
        // Ignores a null skill. While a showcase caster is recorded, it also ignores any skill
        // from another role, so a UseSkill event from an enemy during an ally's showcase changes
        // nothing.
        if (skill == null || (useSkillRole != null && useSkillRole != skill.m_Role))
        {
            Debuger.Log("Panel_CastSkill Hide error 1!!!");
            return;
        }

        // Already hidden, so there is nothing to restore.
        if (!gameObject.activeInHierarchy)
        {
            Debuger.Log("Panel_CastSkill Hide error 2!!!");
            return;
        }

        // While a pending cast is still launching, this only applies the freeze and keeps the
        // panel open. Update finishes the teardown later.
        if (shifazhanting && isSkillLaunch() && !hideFromCanel)
        {
            hideShifang();
            return;
        }

        hideFromCanel = true;
        // Game speed mode is restored the same way as in hideShifang.
        if (SystemSwitch.GameSpeed == 2)
        {
            SystemSwitch.AccelerateTwoSpeed();
        }
        else
        {
            SystemSwitch.StopAccelerate(true);
        }

        // The main UI and cover come back unless the hide state is 2 or more, or autoShiFangSkill
        // is replacing this selection.
        if (UIManager.Instance.uiHideState < 2 && !cancelSkillFlag)
        {
            this.RFC(RFCGroup.UIShow);
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, true, true);
        }

        gameObject.SetActive(false);
        // The health UI camera drops back to depth 0.5 from the 3 used while open.
        GameObject.Find("healthUICamera").GetComponent<Camera>().depth = 0.5f;

        string friendLayer = string.Empty;
        string enemyLayer = string.Empty;
        // Layer names depend on the caster's side. With no TollgateAI virtual role, the caster
        // counts as friendly.
        if (TollgateAI.Instance.mVirtualRole == null || skill.m_Role.IsFriend(TollgateAI.Instance.mVirtualRole))
        {
            skill.m_Role.mRootGameObject.SetLayer(LayerMask.NameToLayer("Partner"));
            friendLayer = "Partner";
            enemyLayer = "Enemy";
        }
        else
        {
            skill.m_Role.mRootGameObject.SetLayer(LayerMask.NameToLayer("Enemy"));
            friendLayer = "Enemy";
            enemyLayer = "Partner";
        }

        if (highLight != null)
        {
            highLight.setLayer(LayerMask.NameToLayer("Partner"));
            highLight.BeginClose();
            highLight = null;
        }

        // Restores the roles each Show branch changed: layers go back to Enemy or Partner and
        // health bars come back on, except for bosses and dead roles.
        if (skill.TargetType == SkillTargetType.EnemyTarget ||
                (skill.TargetType == SkillTargetType.AroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy) ||
                (skill.TargetType == SkillTargetType.FacingArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy) ||
                (skill.TargetType == SkillTargetType.GroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Enemy))
        {
            List<RoleLogic> list = skill.m_Role.GetEnemyRoles(false, false, true, false);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].mRootGameObject.SetLayer(LayerMask.NameToLayer(enemyLayer));
                if (list[i].mRoleType == RoleType.Boss || list[i].IsRoleDead())
                {
                    continue;
                }
                list[i].mOverHeadUI.SetHealthActive(true);
            }

            List<RoleLogic> list2 = skill.m_Role.GetCampRoles(false, false, true, false);
            for (int i = 0; i < list2.Count; i++)
            {
                if (list2[i].mRoleType == RoleType.Boss || list2[i].IsRoleDead())
                {
                    continue;
                }
                list2[i].mOverHeadUI.SetHealthActive(true);
            }
        }
        else if (skill.TargetType == SkillTargetType.FriendTarget ||
           (skill.TargetType == SkillTargetType.AroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.FacingArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.GroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner))
        {
            List<RoleLogic> list = skill.m_Role.GetCampRoles(false, false, true, false);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].mRootGameObject.SetLayer(LayerMask.NameToLayer(friendLayer));
                if (list[i].mRoleType == RoleType.Boss || list[i].IsRoleDead())
                {
                    continue;
                }
                list[i].mOverHeadUI.SetHealthActive(true);
            }

            List<RoleLogic> list2 = skill.m_Role.GetEnemyRoles(false, false, true, false);
            for (int i = 0; i < list2.Count; i++)
            {
                if (list2[i].mRoleType == RoleType.Boss || list2[i].IsRoleDead())
                {
                    continue;
                }
                list2[i].mOverHeadUI.SetHealthActive(true);
            }
        }
        else if (skill.TargetType == SkillTargetType.DIYSingleTarget ||
           (skill.TargetType == SkillTargetType.AroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.FacingArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner) ||
           (skill.TargetType == SkillTargetType.GroundArea && skill.mAllSkillEffectList[0].mSkillEffectRunData.mEffectTarget == EffectTarget.Partner))
        {
            List<RoleLogic> list = skill.m_Role.GetCampRoles(false, false, true, false);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].mRootGameObject.SetLayer(LayerMask.NameToLayer(friendLayer));
                if (list[i].mRoleType == RoleType.Boss || list[i].IsRoleDead())
                {
                    continue;
                }
                list[i].mOverHeadUI.SetHealthActive(true);
            }

            List<RoleLogic> list2 = skill.m_Role.GetEnemyRoles(false, false, true, false);
            for (int i = 0; i < list2.Count; i++)
            {
                list2[i].mRootGameObject.SetLayer(LayerMask.NameToLayer(enemyLayer));
                if (list2[i].mRoleType == RoleType.Boss || list2[i].IsRoleDead())
                {
                    continue;
                }
                list2[i].mOverHeadUI.SetHealthActive(true);
            }
        }

        // Clearing these stops Update's checks and lets Hide accept any role's skill again.
        _currentSkill = null;
        useSkillRole = null;
    }

    /// <summary>
    /// 用于被调战的技能,需要暂时将UI隐藏
    /// </summary>
    public bool shifazhanting_public
    {
        // Showcase switch. While false, yusheAutoShiFangSkill and autoShiFangSkill return early,
        // and the showcase branches in Update and Hide do not run.
        get
        {
            return shifazhanting;
        }
        set
        {
            shifazhanting = value;
        }
    }

    /// <summary>
    /// 被动秀放延迟,防止卡顿
    /// </summary>
    private float shifangYanchi = 0.0f;
    /// <summary>
    /// Starts at 0 and is not assigned in this class; in PVP it is copied into shifangYanchi.
    /// </summary>
    private float shifangYanchiPVP = 0.0f;

    /// <summary>
    /// Read-only view of the current delay. Show also reads it to keep the non-PVP value.
    /// </summary>
    public float shifangYanchi_public
    {
        get
        {
            return shifangYanchi;
        }
    }
    /// <summary>
    /// 从取消中施放
    /// </summary>
    private bool hideFromCanel = true;
    /// <summary>
    /// Set by autoShiFangSkill only around its own CancelCastSkill, so the cancelled selection does
    /// not restore the main UI. Cleared at the end of that call.
    /// </summary>
    private bool cancelSkillFlag = false;
    /// <summary>
    /// 自动战斗中标记
    /// </summary>
    private bool shifazhanting = false;

    /// <summary>
    /// Starts true and nothing in this class changes it. While true, every camera refocus here is
    /// skipped.
    /// </summary>
    private bool jingtoubudong = true;
    /// <summary>
    /// 镜头拉远移动的时间
    /// </summary>
    private float xiangjiHuishouAge = 0;
    /// <summary>
    /// Seconds of GameDriver deltaTime before the showcase camera is released, roughly 90 frames at
    /// 60 frames per second.
    /// </summary>
    private float xiangjiHuishouTime = 1.5f;
}
