/*
 * Runs a scripted tutorial battle as a numbered sequence of GuideStep values, each handled by a
 * private StepN method that places roles, toggles input, pause, damage and UI, and then hands
 * control to hot-patched script through AppInst.CallHotPatch. Steps change only through GotoStep,
 * which stores the new step before running its method. Within this class, Update polls for wave
 * deaths to reach Step9 and Step12, and Step13 and Step16 chain into the next step from their own
 * timers; other steps end by calling "NewbieGuide_NextStep" with an object to point at. The role
 * fields, the eat counter and the once-only flags are shared by the step methods, the per-frame
 * checks and the damage and movement event handlers registered in Awake. Most timed transitions go
 * through vp_Timer.In, so their closures run later and read the fields as they are at that moment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BehaviorTree;

public class GuideManager : MonoBehaviour
{
    /// <summary>
    /// Lazily created singleton: the first access to Instance builds a GameObject named
    /// "GuideManager" and attaches this component, which runs Awake and registers the event
    /// listeners.
    /// </summary>
    private static GuideManager _instance;
    public static GuideManager Instance
    {
        get
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so
            // after OnDestroy the next access creates a fresh manager with a new GameObject.
            if (_instance == null)
            {
                GameObject go = new GameObject("GuideManager");
                _instance = go.AddComponent<GuideManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Static flag that other code can read without an instance: Awake sets it to 1 and OnDestroy
    /// sets it back to 0.
    /// </summary>
    public static int inGuideScene = 0;

    /// <summary>
    /// Current tutorial step. While it is None, Update returns at once, so no polling and no
    /// all-heroes-dead check happen.
    /// </summary>
    private GuideStep _iCurrentStep;
    private RoleLogic _warrior;
    private RoleLogic _mage;
    private RoleLogic _archer;
    private RoleLogic _monster_anyinglingzhu;
    private RoleLogic _monster1_anyingxiaogui1;
    private RoleLogic _monster1_anyingxiaogui2;
    private RoleLogic _monster1_anyingxiaogui3;
    private RoleLogic _monster2_haiguweishi;
    private RoleLogic _monster2_haigushushi;
    private RoleLogic _monster3_anyinglingzhu;
    private RoleLogic _monster3_anyingxiaogui1;
    private RoleLogic _monster3_anyingxiaogui2;
    private RoleLogic _monster3_anyingxiaogui3;
    private RoleLogic _monster3_anyingxiaogui4;
    private RoleLogic _monster4_boss;
    /// <summary>
    /// Cutscene objects: the first pair is loaded in Step13 and destroyed in Step14; the second
    /// pair is loaded in Step16.
    /// </summary>
    private GameObject _cg1_perfab;
    private GameObject _cg1_camera;
    private GameObject _cg2_perfab;
    private GameObject _cg2_camera;
    private RoleLogic _monster;
    private Panel_Skill _skillPanel;
    /// <summary>
    /// Once-only guard for Step12: set after the hot-patch call that follows the fourth wave's
    /// death, so later frames do not repeat it. clearAll resets it.
    /// </summary>
    private bool bStep12_initFalse;
    /// <summary>
    /// Once-only guard so the fade and trailer for a wiped party start on one frame only, even
    /// though both heroes stay dead on later frames.
    /// </summary>
    private bool bAllHeroDead;
    /// <summary>
    /// Marker effect shown on the current health pickup; eatOff closes it before a new marker
    /// replaces it.
    /// </summary>
    private Fx eatFx_item;
    /// <summary>
    /// Count of health pickups eaten since Step1 reset it to 0; it picks the branch in eatOff and
    /// the heal ratio in OnBeforeRoleHitted.
    /// </summary>
    private int eatNumber;
    /// <summary>
    /// Gate for the damage-rounding branches in both hit handlers; Step1 sets it to 0.
    /// </summary>
    private int hurtProt;
    /// <summary>
    /// Gates Step3's walk-to-idle handling: false from the start of Step3 until its 2-second timer
    /// repositions the party, so idles from the exit walk do not advance the guide.
    /// </summary>
    private bool bStep3_initFalse;
    /// <summary>
    /// Main camera rotation captured in Step13 before the first cutscene drives the camera,
    /// restored in Step14.
    /// </summary>
    private Quaternion recordCameraQua;
    /// <summary>
    /// Ground point the mage is sent to after a successful drag; y is pinned to 10, the height used
    /// by every position in the guide.
    /// </summary>
    private Vector3 _mage_zuizhongdian = Vector3.zero;

    /// <summary>
    /// Resets the step to None and drops a subset of role references and flags; the other monsters,
    /// archer, boss and cutscene fields keep their values.
    /// </summary>
    public void clearAll()
    {
        _iCurrentStep = GuideStep.None;
        _warrior = null;
        _mage = null;
        _monster_anyinglingzhu = null;
        _monster1_anyingxiaogui1 = null;
        _monster1_anyingxiaogui2 = null;
        _monster = null;
        _skillPanel = null;
        bAllHeroDead = false;
        bStep12_initFalse = false;
        bStep3_initFalse = false;
    }

    /// <summary>
    /// Registers every handler this class uses; OnDestroy removes the same delegates, so the two
    /// lists must stay in step when a handler is added.
    /// </summary>
    void Awake()
    {
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.WalkOverToIdle, OnWalkOverToIdle);
        ZendaVo.Util.EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillOver, OnSkillOver);
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.MoveComplete, OnMoveComplete);
        ZendaVo.Util.EventDispatcher.AddEventListener<SkillBase>(Events.RoleEvents.MoveEffectOver, OnMoveEffectOver);
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic>(Events.UIEvents.ScreenMouseDragUp, OnScreenMouseDragUp);
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.RoleHitted, OnBeforeRoleHitted);
        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.RoleBuffHitted, OnBeforeBuffRoleHitted);
        inGuideScene = 1;
    }

    void Start()
    {
        bAllHeroDead = false;
    }

    /// <summary>
    /// Per-frame polling. Each step check is independent, so only the block for the current step
    /// acts, and the hero-death check runs in every non-None step.
    /// </summary>
    void Update()
    {
        if (_iCurrentStep == GuideStep.None)
        {
            return;
        }

        if (_iCurrentStep == GuideStep.Step1)
        {
            // In the opening walk steps the warrior can finish its forced move while still in
            // WALK; forcing IDLE ends the walk so the next stage of the guide can follow.
            if (_warrior.IsMoveCompleted() &&
                _warrior.m_fsm.GetCurrentState().StateID == (int)FSMRole.StateEnum.WALK)
            {
                _warrior.ChangeState(FSMRole.StateEnum.IDLE);
            }
        }
        if (_iCurrentStep == GuideStep.Step3)
        {
            if (_warrior.IsMoveCompleted() &&
                _warrior.m_fsm.GetCurrentState().StateID == (int)FSMRole.StateEnum.WALK)
            {
                _warrior.ChangeState(FSMRole.StateEnum.IDLE);
            }
        }
        // Step8 ends only when the leader and all three minions are dead; GotoStep then changes
        // the step, so this block stops firing on the next frame.
        if (_iCurrentStep == GuideStep.Step8)
        {
            if (_monster_anyinglingzhu.IsRoleDead() &&
                _monster1_anyingxiaogui1.IsRoleDead() &&
                _monster1_anyingxiaogui2.IsRoleDead() &&
                _monster1_anyingxiaogui3.IsRoleDead())
            {
                GotoStep(GuideStep.Step9);
            }
        }
        if (_iCurrentStep == GuideStep.Step11)
        {
            if (_monster2_haiguweishi.IsRoleDead() &&
                _monster2_haigushushi.IsRoleDead())
            {
                GotoStep(GuideStep.Step12);
            }
        }
        // Step12 has no next step here; it calls the hot patch once, and bStep12_initFalse stops
        // the call repeating while all five monsters stay dead.
        if (_iCurrentStep == GuideStep.Step12)
        {
            if (!bStep12_initFalse &&
                _monster3_anyinglingzhu.IsRoleDead() &&
                _monster3_anyingxiaogui1.IsRoleDead() &&
                _monster3_anyingxiaogui2.IsRoleDead() &&
                _monster3_anyingxiaogui3.IsRoleDead() && 
                _monster3_anyingxiaogui4.IsRoleDead())
            {
                AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _warrior.mRootGameObject });
                bStep12_initFalse = true;
            }
        }

        // Both null checks matter because this runs in any step, including any step reached before
        // Step1 creates the heroes.
        if (_warrior != null && _mage != null && _warrior.IsRoleDead() && _mage.IsRoleDead() && !bAllHeroDead)
        {
            bAllHeroDead = true;
            Panel_Mask.Instance.FadeIn(null);
            // The 2-second delay lets the mask fade in before it fades out and the trailer script
            // starts.
            vp_Timer.In(2.0f, delegate()
            {
                Panel_Mask.Instance.FadeOut(null);
                AppInst.Instance.CallHotPatch("NewbieGuide_OpenningTrailer", new object[0]);
            });
        }
    }

    /// <summary>
    /// Mirrors Awake: clears the static flag, removes the same delegates, then destroys the owning
    /// GameObject.
    /// </summary>
    void OnDestroy()
    {
        inGuideScene = 0;
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.WalkOverToIdle, OnWalkOverToIdle);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillOver, OnSkillOver);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.MoveComplete, OnMoveComplete);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<SkillBase>(Events.RoleEvents.MoveEffectOver, OnMoveEffectOver);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleLogic>(Events.UIEvents.ScreenMouseDragUp, OnScreenMouseDragUp);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.RoleHitted, OnBeforeRoleHitted);
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleLogic, RoleLogic, DamageInfo, SkillBase>(Events.RoleEvents.RoleBuffHitted, OnBeforeBuffRoleHitted);
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// Sets the step to Step10 by direct assignment, so GotoStep's checks and the Step10 method do
    /// not run; the game is paused, touch is closed and the monster's health bar is hidden before
    /// the hot-patch call.
    /// </summary>
    public void EnterFightScene_1_1(RoleLogic monster)
    {
        _iCurrentStep = GuideStep.Step10;
        _monster = monster;

        TouchControl.Instance.CloseTouch();
        TouchControl.Instance.CancelTouch();
        ZendaVo.Util.Utils.GamePause(true);
        //回归初始视角
        bsCameraRunPosition.inst.openState(100);
        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverStopCD, null);
        _monster.mOverHeadUI.SetHealthActive(false);

        AppInst.Instance.CallHotPatch("NewbieGuide_NextStep_1_1", new object[] { _monster.mRootGameObject });
    }

    /// <summary>
    /// Sets the tollgate type to 10 and then loads the "GuideBeforeScene" level; the type is set
    /// first so it is already in place when the level loads.
    /// </summary>
    public void EnterScene()
    {
        TollgateAI.sm_iType = 10;
        Application.LoadLevel("GuideBeforeScene");
    }

    /// <summary>
    /// Only entry point that runs a step method. A request equal to the current step is logged and
    /// ignored; backward or skipping requests are logged but still run.
    /// </summary>
    public void GotoStep(GuideStep step, params object[] param)
    {
        if (step == _iCurrentStep)
        {
            Debuger.LogError(string.Format("重复同样的步骤！：{0}, 当前步骤：{1}", step, _iCurrentStep));
            return;
        }

        // A backward request also fails the next check, so it logs twice. Example: current Step3,
        // request Step2 logs "backwards" and "skipping", then runs Step2.
        if (step < _iCurrentStep)
        {
            Debuger.LogError(string.Format("倒着进行步骤！：{0}, 当前步骤：{1}", step, _iCurrentStep));
        }

        if(step != _iCurrentStep + 1)
        {
            Debuger.LogError(string.Format("跳跃进行步骤！：{0}, 当前步骤：{1}", step, _iCurrentStep));
        }

        // The step is stored before its method runs, so Update and the handlers already see the
        // new step while the method and its timers execute.
        _iCurrentStep = step;

        switch (step)
        {
            case GuideStep.Step1:
                Step1(param);
                break;
            case GuideStep.Step2:
                Step2(param);
                break;
            case GuideStep.Step3:
                Step3(param);
                break;
            case GuideStep.Step4:
                Step4(param);
                break;
            case GuideStep.Step5:
                Step5(param);
                break;
            case GuideStep.Step6:
                Step6(param);
                break;
            case GuideStep.Step7:
                Step7(param);
                break;
            case GuideStep.Step8:
                Step8(param);
                break;
            case GuideStep.Step9:
                Step9(param);
                break;
            case GuideStep.Step10:
                Step10(param);
                break;
            case GuideStep.Step11:
                Step11(param);
                break;
            case GuideStep.Step12:
                Step12(param);
                break;
            case GuideStep.Step13:
                Step13(param);
                break;
            case GuideStep.Step14:
                Step14(param);
                break;
            case GuideStep.Step15:
                Step15(param);
                break;
            case GuideStep.Step16:
                Step16(param);
                break;
            case GuideStep.Step17:
                Step17(param);
                break;
        }
    }
    #region event

    /// <summary>
    /// In Step1, any role going from walk to idle starts the 1-second delay to the next hot-patch
    /// step; in Step3 only the warrior counts, and only once bStep3_initFalse is set.
    /// </summary>
    private void OnWalkOverToIdle(RoleLogic role)
    {
        if (_iCurrentStep == GuideStep.Step1)
        {
            vp_Timer.In(1.0f, delegate()
            {
                UIManager.Instance.setPlayMoving(false);
                AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _warrior.mRootGameObject });
            });
        }
        else if (_iCurrentStep == GuideStep.Step3)
        {
            // Before the Step3 timer sets the flag, idles come from the exit walk triggered at the
            // start of Step3 and are ignored.
            if (bStep3_initFalse && role == _warrior)
            {
                vp_Timer.In(1.0f, delegate()
                {
                    UIManager.Instance.setPlayMoving(false);
                    AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _warrior.mRootGameObject });
                });
            }
        }
    }

    /// <summary>
    /// During Step2, releasing a drag on the warrior hides the hand hint that Step2 showed.
    /// </summary>
    private void OnScreenMouseDragUp(RoleLogic role)
    {
        if (role == _warrior && _iCurrentStep == GuideStep.Step2)
        {
            AppInst.Instance.CallHotPatch("NewbieGuide_showhand", new object[] { false });
        }
    }

    /// <summary>
    /// Reacts only to the warrior's first active skill; when its movement effect ends, the
    /// warrior's AI is pushed into ATTACK.
    /// </summary>
    private void OnMoveEffectOver(SkillBase skill)
    {
        if (_warrior == null || skill != _warrior.mActiveSkillList[0])
        {
            return;
        }
        _warrior.AIProc(FSMRole.StateEnum.ATTACK);
    }

    /// <summary>
    /// Pickup callback passed to createShootItemDirectOnBoard in Step2 and again below. Each call
    /// increments eatNumber, so the first pickup spawns the second and the second ends free
    /// movement. It returns true in every case.
    /// </summary>
    public bool eatOff(Ammo hitAmmo, RoleLogic hitWho, RoleLogic whoHitMe)
    {
        eatNumber++;

        // Closes the marker of the pickup just eaten. After the second pickup the field still
        // references that closed marker, so a later call closes it again.
        if (eatFx_item != null)
        {
            eatFx_item.BeginClose();
        }

        // First pickup: spawns the next health item at (57, 10, 47) with this same callback and a
        // new marker, then after 0.5 seconds advances the hot-patch step, hides the hand, stops
        // the warrior and cancels the current touch.
        if (eatNumber == 1)
        {
            bsBattleItemBuilder.inst.createShootItemDirectOnBoard(_mage, new Vector3(57, 10, 47), bsbi_type.bsbiHealth, eatOff);
            eatFx_item = Fx.CreateFxAndPlay("UI_battle_dingwei_A", null, new Vector3(57, 10, 47), Vector3.one, Quaternion.identity, true);
            vp_Timer.In(0.5f, delegate()
            {
                AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _warrior.mRootGameObject });
                AppInst.Instance.CallHotPatch("NewbieGuide_showhand", new object[] { false });
                _warrior.footMan.SetLayer(LayerMask.NameToLayer("Partner"));
                _warrior.SetStopWalk(true, true);
                TouchControl.Instance.CancelTouch();
            });
        }
        // Second pickup: touch is closed at once so the player cannot move during the 0.3-second
        // delay before the warrior is stopped and the next hot-patch step runs.
        if (eatNumber == 2)
        {
            TouchControl.Instance.CloseTouch();
            TouchControl.Instance.CancelTouch();
            vp_Timer.In(0.3f, delegate()
            {
                _warrior.SetStopWalk(true, true);
                AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _warrior.mRootGameObject });
            });
        }

        return true;
    }

    /// <summary>
    /// Buff-damage variant of OnBeforeRoleHitted: it has the same warrior and leader rounding, but
    /// no mage override and no heal scaling.
    /// </summary>
    protected void OnBeforeBuffRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (victim == _warrior)
        {
            if (hurtProt > 0)
            {
                // Values from 0.5 up to below 1 become 1; other values are floored. Examples: 0.7
                // gives 1, 3.9 gives 3, 0.3 gives 0.
                int hurtHp = (damageInfo.mValue >= 0.5 && damageInfo.mValue < 1) ? 1 : Mathf.FloorToInt((float)damageInfo.mValue);
                damageInfo.mValue = hurtHp;
                int hp = Mathf.FloorToInt(_warrior.mPropIO.GetAgeProp(RolePropID.rpHealth));
                _warrior.mPropIO.SetAgeProp(RolePropID.rpHealth, hp + damageInfo.mValue);
            }
        }
        if (victim == _monster_anyinglingzhu)
        {
            if (hurtProt > 0)
            {
                int hurtHp = (damageInfo.mValue >= 0.5  && damageInfo.mValue < 1) ? 1 : Mathf.FloorToInt((float)damageInfo.mValue);
                damageInfo.mValue = hurtHp;
                int hp = Mathf.FloorToInt(_monster_anyinglingzhu.mPropIO.GetAgeProp(RolePropID.rpHealth));
                _monster_anyinglingzhu.mPropIO.SetAgeProp(RolePropID.rpHealth, hp + damageInfo.mValue);
            }
        }
    }

    /// <summary>
    /// Adjusts damage before a hit applies. The mage override returns early; otherwise the rounding
    /// checks and the heal scaling can both change mValue on the same hit.
    /// </summary>
    protected void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        // Any hit from the mage's active skill on a victim other than the boss is set to ten times
        // the victim's final health. Example: final health 800 gives 8000.
        if (_mage != null && skill == _mage.mActiveSkill && victim!=_monster4_boss)
        {
            damageInfo.mValue = victim.mPropIO.GetFinalProp(RolePropID.rpHealth) * 10f;
            return;
        }

        if (victim == _warrior)
        {
            if (hurtProt > 0)
            {
                // Rounds the incoming damage as in the buff handler, then adds the rounded amount
                // to the warrior's current health.
                int hurtHp = (damageInfo.mValue >= 0.5 && damageInfo.mValue < 1) ? 1 : Mathf.FloorToInt((float)damageInfo.mValue);
                damageInfo.mValue = hurtHp;
                int hp = Mathf.FloorToInt(_warrior.mPropIO.GetAgeProp(RolePropID.rpHealth));
                _warrior.mPropIO.SetAgeProp(RolePropID.rpHealth, hp + damageInfo.mValue);
            }
        }
        if (victim == _monster_anyinglingzhu)
        {
            if (hurtProt > 0)
            {
                int hurtHp = (damageInfo.mValue >= 0.5  && damageInfo.mValue < 1) ? 1 : Mathf.FloorToInt((float)damageInfo.mValue);
                damageInfo.mValue = hurtHp;
                int hp = Mathf.FloorToInt(_monster_anyinglingzhu.mPropIO.GetAgeProp(RolePropID.rpHealth));
                _monster_anyinglingzhu.mPropIO.SetAgeProp(RolePropID.rpHealth, hp + damageInfo.mValue);
            }
        }
        // Heals with a skill on the warrior are replaced by a share of its final health that
        // depends on the pickups eaten. Example: final health 1000 gives 450 after the first
        // pickup and 500 after the second; other counts leave the heal unchanged.
        if (victim == _warrior && damageInfo.mDmgType == DamageType.Heal && skill != null)
        {
            if (eatNumber == 1)
            {
                float hpMax = _warrior.mPropIO.GetFinalProp(RolePropID.rpHealth);
                damageInfo.mValue = hpMax * 0.45f;
            }
            else if (eatNumber == 2)
            {
                float hpMax = _warrior.mPropIO.GetFinalProp(RolePropID.rpHealth);
                damageInfo.mValue = hpMax * 0.50f;
            }
        }
    }

    private void OnSkillOver(SkillBase skill)
    {
    }

    private void OnMoveComplete(RoleLogic role)
    {

    }

    #endregion
    #region step
    /// <summary>
    /// Opening step: preloads role prefabs, builds the warrior, mage and leader monster off-field
    /// at the same point, hides the progress UI, and resets the eat and minion state used by later
    /// steps.
    /// </summary>
    private void Step1(object[] param)
    {
        preLoadInGuide();

        bsBattleItemBuilder sInst = bsBattleItemBuilder.inst;
        Panel_CastSkill.getInst().shifazhanting_public = false;
        Panel_Progress.getInst().gameObject.SetActive(false);
        UIManager.Instance.setPlayMoving(true);
        TouchControl.Instance.CloseTouch();

        bsRoleRunData warriorData = bsRoleRunData.createRoleRunData(3071, 1, 1, string.Empty, null);
        _warrior = RoleCreator.Instance.CreateRole(warriorData, TollgateAI.Instance.mPartnerCamp, true);
        // Raises base health to 1.5 times final health, then sets current health to 5% of the
        // final health read after that change.
        _warrior.mPropIO.SetBaseProp(RolePropID.rpHealth, _warrior.mPropIO.GetFinalProp(RolePropID.rpHealth) * 1.5f);

        _warrior.mPropIO.SetAgeProp(RolePropID.rpHealth, _warrior.mPropIO.GetFinalProp(RolePropID.rpHealth) * 0.05f);
        _warrior.SetRolePosition(new Vector3(29, 10, 50));
        _warrior.SetRoleFaceDirectly(Vector3.right);
        _warrior.m_bIsInBattleArea = false;
        _warrior.m_AI = new BT_Guide();
        _warrior.SetForceClose(true);
        ZendaVo.Util.EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, _warrior);

        bsRoleRunData mageData = bsRoleRunData.createRoleRunData(3072, 1, 1, string.Empty, null);
        _mage = RoleCreator.Instance.CreateRole(mageData, TollgateAI.Instance.mPartnerCamp, true);
        // The mage's and leader's current health are copied from the warrior's final health, not
        // their own.
        _mage.mPropIO.SetAgeProp(RolePropID.rpHealth, _warrior.mPropIO.GetFinalProp(RolePropID.rpHealth));
        _mage.SetRolePosition(new Vector3(29, 10, 50));
        _mage.SetRoleFaceDirectly(Vector3.right);
        _mage.m_bIsInBattleArea = false;
        _mage.m_AI = new BT_Guide();
        _mage.SetForceClose(true);
        ZendaVo.Util.EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, _mage);

        bsRoleRunData monsterData = bsRoleRunData.createRoleRunData(3077, 1, 1, string.Empty, null);
        _monster_anyinglingzhu = RoleCreator.Instance.CreateRole(monsterData, TollgateAI.Instance.mEnemyCamp, true);
        _monster_anyinglingzhu.mPropIO.SetAgeProp(RolePropID.rpHealth, _warrior.mPropIO.GetFinalProp(RolePropID.rpHealth));
        _monster_anyinglingzhu.SetRolePosition(new Vector3(29, 10, 50));
        _monster_anyinglingzhu.SetRoleFaceDirectly(Vector3.right);
        _monster_anyinglingzhu.m_bIsInBattleArea = false;
        _monster_anyinglingzhu.m_AI = new BT_Guide();
        _monster_anyinglingzhu.SetForceClose(true);
        ZendaVo.Util.EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, _monster_anyinglingzhu);

        _warrior.DivideIntoCamp();
        _mage.DivideIntoCamp();
        _monster_anyinglingzhu.DivideIntoCamp();

        GameWorld.Instance.AddRole(_warrior);
        GameWorld.Instance.AddRole(_mage);
        GameWorld.Instance.AddRole(_monster_anyinglingzhu);

        _warrior.GetComponent<Role_RimControl>().enabled = false;
        _mage.GetComponent<Role_RimControl>().enabled = false;
        _monster_anyinglingzhu.GetComponent<Role_RimControl>().enabled = false;

        // After one second the warrior force-walks from x 29 to x 41; Update and OnWalkOverToIdle
        // finish this walk.
        vp_Timer.In(1.0f, delegate()
        {
            _warrior.ChangeState(FSMRole.StateEnum.WALK, new object[] { "ForceMove", new Vector3(41, 10, 50) });
        });

        // All skill cooldowns start at zero for the three roles, so their skills are ready when
        // the guide enables them.
        for (int i = 0; i < _warrior.mActiveSkillList.Count; i++)
        {
            _warrior.mActiveSkillList[i].mCoolDownAge = 0.0f;
        }
        for (int i = 0; i < _mage.mActiveSkillList.Count; i++)
        {
            _mage.mActiveSkillList[i].mCoolDownAge = 0.0f;
        }

        for (int i = 0; i < _monster_anyinglingzhu.mActiveSkillList.Count; i++)
        {
            _monster_anyinglingzhu.mActiveSkillList[i].mCoolDownAge = 0.0f;
        }

        // Announces the mage's and warrior's first skills as loaded before the skill panel is
        // searched for their buttons.
        ZendaVo.Util.EventDispatcher.TriggerEvent(Events.SkillEvents.SkillLoaded, _mage.mActiveSkillList[0]);
        ZendaVo.Util.EventDispatcher.TriggerEvent(Events.SkillEvents.SkillLoaded, _warrior.mActiveSkillList[0]);

        // GetComponentInChildren skips inactive objects by default, so the panel is activated just
        // long enough to fetch Panel_Skill, then hidden, and its skill buttons, background and
        // auto button are turned off.
        GameObject skillpanel = UIManager.Instance.transform.GetChild("Panel_Skill").gameObject;
        skillpanel.SetActive(true);
        _skillPanel = skillpanel.GetComponentInChildren<Panel_Skill>();
        skillpanel.SetActive(false);
        _skillPanel.SetSkillButtonActive(_warrior.mActiveSkillList[0], false);
        _skillPanel.SetSkillButtonActive(_mage.mActiveSkillList[0], false);
        skillpanel.GetChild("Bg").gameObject.SetActive(false);
        skillpanel.GetChild("btn_Auto").gameObject.SetActive(false);

        // Resets pickup, damage-gate and first-wave state, so a replay starting at Step1 sees a
        // clean count.
        eatNumber = 0;
        hurtProt = 0;
        eatFx_item = null;
        _monster1_anyingxiaogui1 = null;
        _monster1_anyingxiaogui2 = null;
    }

    /// <summary>
    /// Hands the warrior to the player: fight state, hand hint, first health pickup at (49, 10,
    /// 53), unpaused game, damage on, touch open, manual AI and walk speed 5.
    /// </summary>
    private void Step2(object[] param)
    {
        TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.FIGHT);

        AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _warrior.mRootGameObject });
        AppInst.Instance.CallHotPatch("NewbieGuide_showhand", new object[] { true });
        // Registers eatOff as the pickup callback; eating this item starts the chain that spawns
        // the second one.
        bsBattleItemBuilder.inst.createShootItemDirectOnBoard(_mage, new Vector3(49, 10, 53), bsbi_type.bsbiHealth, eatOff);
        eatFx_item = Fx.CreateFxAndPlay("UI_battle_dingwei_A", null, new Vector3(49, 10, 53), Vector3.one, Quaternion.identity, true);

        ZendaVo.Util.Utils.GamePause(false);
        SystemSwitch.IsDamageOpen = true;
        _skillPanel.gameObject.SetActive(false);

        UIManager.Instance.setPlayMoving(false);
        TouchControl.Instance.OpenTouch();

        _warrior.SetAsMainRole();
        _warrior.SetAsControlledRole();

        _warrior.mPropIO.SetBaseProp(RolePropID.rpWalkSpeed, 5);

        _warrior.footMan.SetLayer(LayerMask.NameToLayer("Partner"));

        _warrior.m_AI = new BT_Manual();
        _warrior.SetForceClose(false);
        _warrior.OpenAI();
        _warrior.CloseFSM(false);
    }

    /// <summary>
    /// Clears the Step3 gate, exits the map while the warrior walks 25 units along x, and resets
    /// the scene during a 2-second fade.
    /// </summary>
    private void Step3(object[] param)
    {
        bStep3_initFalse = false;
        TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.EXIT, "Map_0_0");

        Vector3 v = _warrior.footMan.transform.position;
        v.x += 25f;

        _warrior.ChangeState(FSMRole.StateEnum.IDLE);
        ZendaVo.Util.EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.SceneEvents.ExitSceneMove, Events.SceneEvents.ExitSceneMove, _warrior, new object[] { v });

        Panel_Mask.Instance.FadeIn(null);
        // After the fade: the gate is set first, then the leader and mage are placed facing each
        // other and chasing each other, and the warrior restarts from x 29 toward (44, 10, 50)
        // with AI closed and FSM open.
        vp_Timer.In(2.0f, delegate()
        {
            bStep3_initFalse = true;
            Panel_Mask.Instance.FadeOut(null);
            TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.FIGHT, "Map_0_0");
            UIManager.Instance.setPlayMoving(true);
            Panel_CastSkill.getInst().shifazhanting_public = false;
            Panel_Progress.getInst().gameObject.SetActive(false);
            Scene3DUI.Instance.ShowAll();
            SystemSwitch.IsDamageOpen = false;
            TouchControl.Instance.CloseTouch();

            // The leader gets the "Enemy" layer and BT_Auto2 and resets its blackboard events, so
            // it fights on its own.
            _monster_anyinglingzhu.m_bIsInBattleArea = true;
            _monster_anyinglingzhu.SetRolePosition(new Vector3(52, 10, 50));
            _monster_anyinglingzhu.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));
            _monster_anyinglingzhu.m_AI = new BT_Auto2();
            _monster_anyinglingzhu.SetForceClose(false);
            _monster_anyinglingzhu.OpenAI();
            _monster_anyinglingzhu.CloseFSM(false);
            _monster_anyinglingzhu.mBlackBoard.ResetEvent();

            _mage.m_bIsInBattleArea = true;
            _mage.SetRolePosition(new Vector3(48, 10, 52));
            _mage.footMan.SetLayer(LayerMask.NameToLayer("Partner"));
            _mage.m_AI = new BT_Manual();
            _mage.SetForceClose(false);
            _mage.OpenAI();
            _mage.CloseFSM(false);
            _mage.mBlackBoard.ResetEvent();
            // The mage is stopped with manual AI, so it does not move on its own during this
            // stage.
            _mage.SetStopWalk(true, true);

            _mage.mPropIO.SetBaseProp(RolePropID.rpWalkSpeed, 5);
            _mage.ChaseTarget(_monster_anyinglingzhu);
            _mage.SetRoleFaceDirectly((_monster_anyinglingzhu.footMan.transform.position - _mage.footMan.transform.position).normalized);
            _monster_anyinglingzhu.ChaseTarget(_mage);
            _monster_anyinglingzhu.SetRoleFaceDirectly((_mage.footMan.transform.position - _monster_anyinglingzhu.footMan.transform.position).normalized);

            _warrior.SetRolePosition(new Vector3(29, 10, 50));
            _warrior.SetRoleFaceDirectly(Vector3.right);
            _warrior.mBlackBoard.ResetEvent();
            _warrior.SetStopWalk(true, true);
            _warrior.CloseAI(false);
            _warrior.OpenFSM();
            _warrior.m_bIsInBattleArea = false;
            _warrior.ChangeState(FSMRole.StateEnum.WALK, new object[] { "ForceMove", new Vector3(44, 10, 50) });
        });
    }

    /// <summary>
    /// Pauses game and animation with overhead bars hidden, shows the warrior's skill button
    /// disabled, and points the hot-patch step at that button.
    /// </summary>
    private void Step4(object[] param)
    {
        UIManager.Instance.setPlayMoving(false);
        _mage.mOverHeadUI.mOverHead.SetActive(false);
        _warrior.mOverHeadUI.mOverHead.SetActive(false);
        _monster_anyinglingzhu.mOverHeadUI.mOverHead.SetActive(false);

        _warrior.OpenAI();
        _warrior.CloseAI(false);
        _warrior.SetAsMainRole();
        _warrior.SetAsControlledRole();

        _skillPanel.SetSkillButtonActive(_warrior.mActiveSkillList[0], true);
        var btn = _skillPanel.GetSkillButton(_warrior.mActiveSkillList[0]);
        btn.SetEnable(false, 0);
        Transform t = btn.SkillIcon.GetChild("Spr_SkillIcon");

        AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { btn.gameObject });
        ZendaVo.Util.Utils.GamePause(true);
        ZendaVo.Util.Utils.PauseAnimation(true);
    }

    /// <summary>
    /// Resumes play with all three roles in battle, sets the progress counts, and presses the
    /// warrior's skill button in code after enabling it.
    /// </summary>
    private void Step5(object[] param)
    {
        ZendaVo.Util.Utils.GamePause(false);
        ZendaVo.Util.Utils.PauseAnimation(false);
        TouchControl.Instance.OpenTouch();
        Panel_Progress.getInst().BattleProgress.gameObject.SetActive(true);
        Panel_Progress.getInst().Show();
        // Sets the created and total monster counts shown by the progress UI; Step9 raises the
        // created count to 6 and Step12 to 11.
        MonsterWaveCreator.Instance.m_iCreatedMonsterNum = 4;
        TollgateAI.Instance.mCurrentSceneAI.m_iTotalMonsterNum = 11;

        _warrior.OpenAI();
        _warrior.OpenFSM();
        _warrior.mOverHeadUI.mOverHead.SetActive(true);
        _warrior.m_bIsInBattleArea = true;
        _mage.OpenAI();
        _mage.OpenFSM();
        _mage.mOverHeadUI.mOverHead.SetActive(true);
        _mage.m_bIsInBattleArea = true;
        _monster_anyinglingzhu.OpenAI();
        _monster_anyinglingzhu.OpenFSM();
        _monster_anyinglingzhu.mOverHeadUI.mOverHead.SetActive(true);
        _monster_anyinglingzhu.m_bIsInBattleArea = true;

        SystemSwitch.IsDamageOpen = true;

        var btn = _skillPanel.GetSkillButton(_warrior.mActiveSkillList[0]);
        btn.SetEnable(true, 0);
        // Passing the button's object to OnItemClick acts as a tap, so the skill fires without
        // player input.
        _skillPanel.OnItemClick(btn.gameObject, string.Empty);

        vp_Timer.In(2.0f, delegate()
        {
            AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _monster_anyinglingzhu.mRootGameObject });
        });
    }

    /// <summary>
    /// Spawns three minions around the leader, then after 2 seconds points the hot-patch step at
    /// the leader.
    /// </summary>
    private void Step6(object[] param)
    {
        // TransformPoint uses the leader's local axes, so the offsets are 3 units to its right,
        // left and behind, whatever way it faces.
        Vector3 v = _monster_anyinglingzhu.footMan.transform.TransformPoint(new Vector3(3, 0, 0));
        _monster1_anyingxiaogui1 = CreateMonsterByBornAni(3075, v, TollgateAI.Instance.mEnemyCamp);
        v = _monster_anyinglingzhu.footMan.transform.TransformPoint(new Vector3(-3, 0, 0));
        _monster1_anyingxiaogui2 = CreateMonsterByBornAni(3075, v, TollgateAI.Instance.mEnemyCamp);
        v = _monster_anyinglingzhu.footMan.transform.TransformPoint(new Vector3(0, 0, -3));
        _monster1_anyingxiaogui3 = CreateMonsterByBornAni(3075, v, TollgateAI.Instance.mEnemyCamp);

        vp_Timer.In(2.0f, delegate()
        {
            AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _monster_anyinglingzhu.mRootGameObject });
        });
    }

    /// <summary>
    /// Spawns an enemy with its "enter" animation. It stays unselectable with AI and FSM closed
    /// until the clip ends, and the timer then brings it into battle. The enemy camp is used
    /// whatever is passed as roleCamp.
    /// </summary>
    private RoleLogic CreateMonsterByBornAni(int roleId, Vector3 bornPosition, Camp roleCamp)
    {
        // The same reset happens before every role creation in createBoss and preLoadInGuide.
        xdRoleExplorer.g_Explorer = 0;
        bsRoleRunData runData = bsRoleRunData.createRoleRunData(roleId, 1, 1, string.Empty, null);
        RoleLogic pMonster = RoleCreator.Instance.CreateRole(runData, TollgateAI.Instance.mEnemyCamp, true);
        pMonster.SetRolePosition(bornPosition);
        pMonster.SetRoleFaceDirectly(Vector3.left);
        pMonster.m_AI = new BT_Auto2();

        pMonster.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));

        pMonster.DivideIntoCamp();
        GameWorld.Instance.AddRole(pMonster);

        pMonster.PlayRoleAnimation("enter", false);
        pMonster.SetCannotBeSelected(true); 
        if (!String.IsNullOrEmpty(pMonster.m_strBornFxName))
        {
            pMonster.PlayFx(pMonster, pMonster.m_strBornFxName, 0, Coordinate.World, false);
        }

        // The timer delay is the length of the "enter" clip on the role's Animation component; the
        // role is passed as the callback argument, and the role's own delay handle is passed to
        // the timer.
        vp_Timer.In(pMonster.footMan.GetComponent<Animation>()["enter"].length, delegate(object obj)
        {
            RoleLogic pRole = (RoleLogic)obj;
            pRole.PlayRoleAnimation("root", true);
            ZendaVo.Util.EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, pRole);
            pRole.ForceAdjustPosition();
            pRole.m_bIsInBattleArea = true;
            pRole.OpenAI();
            pRole.OpenFSM();
            pRole.SetCannotBeSelected(false);
        }, pMonster, pMonster._mRole_delayHandle);

        return pMonster;
    }

    /************************************************ 下面的函数是进行策划演示用的 **********************************************************/
    public void DrawDrag3DUI_Down(object[] param)
    {
        // Pressing the drag hides the hand hint; the release is handled in DrawDrag3DUI_Up.
        AppInst.Instance.CallHotPatch("NewbieGuide_showhand", new object[] { false });
    }

    /// <summary>
    /// Handles the end of the guided drag for the mage. A positive result from the drag test shows
    /// the hand again so the player can retry; otherwise the mage is sent to the drop point and the
    /// leader starts its skill.
    /// </summary>
    public void DrawDrag3DUI_Up(object[] param)
    {
        _mage_zuizhongdian = TouchControl.Instance.getDragUpPoint();
        // The drop point's height is replaced with 10 so the move target sits on the guide's
        // ground plane.
        _mage_zuizhongdian.y = 10;
        if (TouchControl.Instance.OnTestNormalDragEnd(5.0f) > 0)
        {
            AppInst.Instance.CallHotPatch("NewbieGuide_showhand", new object[] { true });
        }
        else
        {
            ZendaVo.Util.Utils.GamePause(false);
            UIManager.Instance.setPlayMoving(true);
            _skillPanel.SetSkillButtonActive(_warrior.mActiveSkillList[0], false);
            _mage.mOverHeadUI.mOverHead.SetActive(true);
            _warrior.mOverHeadUI.mOverHead.SetActive(true);
            _monster_anyinglingzhu.mOverHeadUI.mOverHead.SetActive(true);

            _mage.ChooseTarget(null);
            _mage.SetFollowedTarget(null);
            // Target and follow target are cleared first so the PlayerMove event moves the mage to
            // the point instead of back toward the leader.
            ZendaVo.Util.EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.RoleAIEvents.PlayerMove, Events.RoleAIEvents.PlayerMove, _mage, new object[] { _mage_zuizhongdian });

            SystemSwitch.IsDamageOpen = true;
            ((SkillQuanLiYiJi)_monster_anyinglingzhu.mActiveSkill).stopLaunch = 0;
            // Resets the skill's stopLaunch to 0, plays its cast animation looped and launches it,
            // with damage already switched on.
            _monster_anyinglingzhu.PlayRoleAnimation(_monster_anyinglingzhu.mActiveSkill.CastSkillAnimName, true);
            _monster_anyinglingzhu.mActiveSkill.Launch();

            AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _mage.footMan });
        }

        Debuger.LogError("DrawDrag3DUI_UpDrawDrag3DUI_UpDrawDrag3DUI_UpDrawDrag3DUI_Up");
    }

    /// <summary>
    /// Forwards drag positions to the drag test for the mage with the same 5.0 value used by
    /// DrawDrag3DUI_Up.
    /// </summary>
    public void DrawDrag3DUI(object[] param)
    {
        // param[0] must be a boxed Vector3; it is unboxed and then converted to Vector2, which
        // drops z.
        Vector2 v = (Vector3)param[0];
        TouchControl.Instance.OnTestNormalDrag(v, _mage, 5.0f);
    }

    /// <summary>
    /// Pauses game and animation, closes touch, and shows the mage's skill button disabled as the
    /// hot-patch target.
    /// </summary>
    private void Step7(object[] param)
    {
        ZendaVo.Util.Utils.GamePause(true);
        ZendaVo.Util.Utils.PauseAnimation(true);
        TouchControl.Instance.CloseTouch();

        _skillPanel.SetSkillButtonActive(_mage.mActiveSkillList[0], true);
        var btn = _skillPanel.GetSkillButton(_mage.mActiveSkillList[0]);
        btn.SetEnable(false, 0);

        AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { btn.gameObject });
    }

    /// <summary>
    /// Resumes play and presses the mage's skill button in code; Update then waits for the first
    /// wave's death.
    /// </summary>
    private void Step8(object[] param)
    {
        ZendaVo.Util.Utils.GamePause(false);
        ZendaVo.Util.Utils.PauseAnimation(false);
        TouchControl.Instance.OpenTouch();
        var btn = _skillPanel.GetSkillButton(_mage.mActiveSkillList[0]);
        btn.SetEnable(true, 0);
        _skillPanel.OnItemClick(btn.gameObject, string.Empty);
    }

    /// <summary>
    /// Spawns the first second-wave monster at (54, 10, 50) and after 3 seconds points the
    /// hot-patch step at its GameObject.
    /// </summary>
    private void Step9(object[] param)
    {
        Vector3 v = new Vector3(54, 10, 50);
        _monster2_haiguweishi = CreateMonsterByBornAni(3076, v, TollgateAI.Instance.mEnemyCamp);
        MonsterWaveCreator.Instance.m_iCreatedMonsterNum = 6;

        vp_Timer.In(3.0f, delegate()
        {
            AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _monster2_haiguweishi.gameObject });
        });
    }

    /// <summary>
    /// Spawns the second second-wave monster. After 4 seconds any skill cast in progress is
    /// cancelled and the game pauses before the hot patch points at this monster.
    /// </summary>
    private void Step10(object[] param)
    {
        Vector3 v = new Vector3(57.4f, 10, 46);
        _monster2_haigushushi = CreateMonsterByBornAni(3077, v, TollgateAI.Instance.mEnemyCamp);
        vp_Timer.In(4.0f, delegate()
        {
            LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");

            ZendaVo.Util.Utils.GamePause(true);
            ZendaVo.Util.Utils.PauseAnimation(true);
            TouchControl.Instance.CloseTouch();
            AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _monster2_haigushushi.mRootGameObject });
        });
    }

    /// <summary>
    /// Resumes play and marks this monster with a fire circle sized to its zone radius.
    /// </summary>
    private void Step11(object[] param)
    {
        TouchControl.Instance.OpenTouch();
        ZendaVo.Util.Utils.GamePause(false);
        ZendaVo.Util.Utils.PauseAnimation(false);
        _monster2_haigushushi.mRootGameObject.SetLayer(LayerMask.NameToLayer("Enemy"));
        Scene3DUI.Instance.ShowAllFireCircle(_monster2_haigushushi, true, _monster2_haigushushi.MyZoneObject.m_fRadius, _monster2_haigushushi.footMan.transform.position, 2);
        // Every partner in the world, not only the ones created here, gets an attack hint and
        // chases this monster; Update then waits for both second-wave deaths.
        foreach (var v in GameWorld.Instance.Partners)
        {
            RoleLogic pRole = v.Value;
            TouchControl.Instance.ShowAttackHint(pRole, _monster2_haigushushi);
            pRole.ChaseTarget(_monster2_haigushushi);
        }
    }

    /// <summary>
    /// Third wave: the leader at the centre (50, 10, 50) and four minions near the corners around
    /// it; the created count becomes 11.
    /// </summary>
    private void Step12(object[] param)
    {
        _monster3_anyinglingzhu = CreateMonsterByBornAni(3078, new Vector3(50, 10, 50), TollgateAI.Instance.mEnemyCamp);
        _monster3_anyingxiaogui1 = CreateMonsterByBornAni(3075, new Vector3(45.6f, 10, 54), TollgateAI.Instance.mEnemyCamp);
        _monster3_anyingxiaogui2 = CreateMonsterByBornAni(3075, new Vector3(46.3f, 10, 46), TollgateAI.Instance.mEnemyCamp);
        _monster3_anyingxiaogui3 = CreateMonsterByBornAni(3075, new Vector3(54.4f, 10, 54), TollgateAI.Instance.mEnemyCamp);
        _monster3_anyingxiaogui4 = CreateMonsterByBornAni(3075, new Vector3(53.7f, 10, 46), TollgateAI.Instance.mEnemyCamp);
        MonsterWaveCreator.Instance.m_iCreatedMonsterNum = 11;
    }

    /// <summary>
    /// Exits the map, walks living heroes 25 units along x, fades out, and after 2 seconds starts
    /// the first boss cutscene, places the party, creates the archer and moves to Step14.
    /// </summary>
    private void Step13(object[] param)
    {
        TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.EXIT, "Map_0_0");

        Vector3 v = _warrior.footMan.transform.position;
        v.x += 25f;

        // Dead heroes are skipped here but are still repositioned and set to IDLE in the timer
        // below.
        if (!_warrior.IsRoleDead())
        {
            _warrior.ChangeState(FSMRole.StateEnum.IDLE);
            ZendaVo.Util.EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.SceneEvents.ExitSceneMove, Events.SceneEvents.ExitSceneMove, _warrior, new object[] { v });
        }

        if (!_mage.IsRoleDead())
        {
            _mage.ChangeState(FSMRole.StateEnum.IDLE);
            ZendaVo.Util.EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.SceneEvents.ExitSceneMove, Events.SceneEvents.ExitSceneMove, _mage, new object[] { v });
        }

        Panel_Mask.Instance.FadeIn(null);
        // The rotation is stored before the cutscene's CameraPathAnimator takes over the main
        // camera, so Step14 can restore it.
        recordCameraQua = new Quaternion(Camera.main.transform.localRotation.x,
                                                     Camera.main.transform.localRotation.y,
                                                     Camera.main.transform.localRotation.z,
                                                     Camera.main.transform.localRotation.w);
        vp_Timer.In(2.0f, delegate()
        {
            Panel_Mask.Instance.FadeOut(null);

            TouchControl.Instance.CloseTouch();
            AudioMgr.Instance.d2EffectPlay("boss_music_09", false);
            // Both prefabs load synchronously; the camera path then animates the main camera's
            // transform.
            _cg1_perfab = AssetCacheMgr.AssetMgr.SynLoadInstance("boss0example.prefab") as GameObject;
            _cg1_camera = AssetCacheMgr.AssetMgr.SynLoadInstance("cameraPath0.prefab") as GameObject;
            CameraPathAnimator cameraPath = _cg1_camera.GetComponent<CameraPathAnimator>();
            cameraPath.animationObject = Camera.main.transform;

            _warrior.ChangeState(FSMRole.StateEnum.IDLE);
            _warrior.SetRolePosition(new Vector3(33, 10, 50));
            _warrior.SetRoleFaceDirectly(Vector3.right);
            _warrior.mBlackBoard.ResetEvent();

            _mage.ChangeState(FSMRole.StateEnum.IDLE);
            _mage.SetRolePosition(new Vector3(30, 10, 53));
            _mage.SetRoleFaceDirectly(Vector3.right);
            _mage.mBlackBoard.ResetEvent();

            // The archer joins here with the warrior's final health as its current health, manual
            // AI, the "Partner" layer and zero cooldowns.
            bsRoleRunData archerData = bsRoleRunData.createRoleRunData(3073, 1, 1, string.Empty, null);
            _archer = RoleCreator.Instance.CreateRole(archerData, TollgateAI.Instance.mPartnerCamp, true);
            _archer.mPropIO.SetAgeProp(RolePropID.rpHealth, _warrior.mPropIO.GetFinalProp(RolePropID.rpHealth));
            _archer.SetRolePosition(new Vector3(30, 10, 47));
            _archer.SetRoleFaceDirectly(Vector3.right);
            _archer.m_bIsInBattleArea = true;
            _archer.m_AI = new BT_Manual();
            _archer.footMan.SetLayer(LayerMask.NameToLayer("Partner"));
            _archer.DivideIntoCamp();

            GameWorld.Instance.AddRole(_archer);
            ZendaVo.Util.EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, _archer);
            ZendaVo.Util.EventDispatcher.TriggerEvent(Events.SkillEvents.SkillLoaded, _archer.mActiveSkillList[0]);

            for (int i = 0; i < _archer.mActiveSkillList.Count; i++)
            {
                _archer.mActiveSkillList[i].mCoolDownAge = 0.0f;
            }

            // Runs inside the timer, so Step14 starts 2 seconds after Step13.
            GotoStep(GuideStep.Step14);
        });
    }

    /// <summary>
    /// Times the end of the first cutscene: fade in at 8.5 seconds, then at 10.5 seconds living
    /// heroes walk back into place, the camera is restored and the boss is created.
    /// </summary>
    private void Step14(object[] param)
    {
        vp_Timer.In(8.5f, delegate()
        {
            Panel_Mask.Instance.FadeIn(null);
        });
        vp_Timer.In(10.5f, delegate()
        {
            Panel_Mask.Instance.FadeOut(null);

            UIManager.Instance.setPlayMoving(true);
            TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.FIGHT, "Map_0_0");
            // Each living hero gets AI closed and FSM open, then a forced walk to its slot; dead
            // heroes are left as they are.
            if (!_warrior.IsRoleDead())
            {
                _warrior.CloseAI(false);
                _warrior.OpenFSM();
                _warrior.m_bIsInBattleArea = false;
                _warrior.ChangeState(FSMRole.StateEnum.WALK, new object[] { "ForceMove", new Vector3(48, 10, 50) });
            }
            if (!_mage.IsRoleDead())
            {
                _mage.CloseAI(false);
                _mage.OpenFSM();
                _mage.m_bIsInBattleArea = false;
                _mage.ChangeState(FSMRole.StateEnum.WALK, new object[] { "ForceMove", new Vector3(45, 10, 53) });
            }
            if (!_archer.IsRoleDead())
            {
                _archer.CloseAI(false);
                _archer.OpenFSM();
                _archer.m_bIsInBattleArea = false;
                _archer.ChangeState(FSMRole.StateEnum.WALK, new object[] { "ForceMove", new Vector3(45, 10, 47) });
            }

            // The cutscene objects are destroyed before the camera is reset, so the path no longer
            // drives it.
            GameObject.DestroyImmediate(_cg1_perfab);
            GameObject.DestroyImmediate(_cg1_camera);

            // Fixed battle camera position and field of view 25, with the rotation captured in
            // Step13.
            Camera.main.transform.localPosition = new Vector3(50.0f, 34.0f, 26.0f);
            Camera.main.transform.localRotation = recordCameraQua;
            Camera.main.fieldOfView = 25;

            // The boss is created with damage off; BossAppear and the progress panel follow before
            // the next hot-patch step.
            createBoss();
            SystemSwitch.IsDamageOpen = false;
            ZendaVo.Util.EventDispatcher.TriggerEvent(Events.RoleEvents.BossAppear, _monster4_boss);
            Panel_Progress.getInst().Show();
            AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _warrior.mRootGameObject });
        });
    }

    /// <summary>
    /// Creates the boss at (55, 10, 50) facing left on the "Enemy" layer, in battle with its FSM
    /// open but AI closed until Step15.
    /// </summary>
    private void createBoss()
    {
        xdRoleExplorer.g_Explorer = 0;
        bsRoleRunData runData = bsRoleRunData.createRoleRunData(3079, 1, 1, string.Empty, null);
        _monster4_boss = RoleCreator.Instance.CreateRole(runData, TollgateAI.Instance.mEnemyCamp, true);
        _monster4_boss.SetRolePosition(new Vector3(55, 10, 50));
        _monster4_boss.SetRoleFaceDirectly(Vector3.left);
        _monster4_boss.m_AI = new BT_Auto2();

        _monster4_boss.footMan.SetLayer(LayerMask.NameToLayer("Enemy"));

        _monster4_boss.DivideIntoCamp();
        GameWorld.Instance.AddRole(_monster4_boss);

        _monster4_boss.PlayRoleAnimation("root", true);
        ZendaVo.Util.EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, _monster4_boss);
        _monster4_boss.ForceAdjustPosition();
        _monster4_boss.m_bIsInBattleArea = true;
        // AI stays closed so the boss stays passive through the scripted pause; Step15 opens it.
        _monster4_boss.CloseAI(false);
        _monster4_boss.OpenFSM();
        _monster4_boss.SetCannotBeSelected(false);
        // Switches the item builder to mode 1 and sets the tollgate's item values to 0.1 and 1.0.
        TollgateAI.Instance.battleItemMode1_prcHealth = 0.1f;
        TollgateAI.Instance.battleItemPrc = 1.0f;
        bsBattleItemBuilder.inst.battleItemMode = 1;
    }

    /// <summary>
    /// Opens the boss fight: damage, touch, 3D UI and boss AI on, and AI and FSM opened for each
    /// living hero.
    /// </summary>
    private void Step15(object[] param)
    {
        SystemSwitch.IsDamageOpen = true;
        TouchControl.Instance.OpenTouch();
        UIManager.Instance.setPlayMoving(false);
        Scene3DUI.Instance.ShowAll();

        _monster4_boss.OpenAI();

        if (!_warrior.IsRoleDead())
        {
            _warrior.OpenAI();
            _warrior.OpenFSM();
            _warrior.mOverHeadUI.mOverHead.SetActive(true);
            _warrior.m_bIsInBattleArea = true;
        }
        if (!_mage.IsRoleDead())
        {
            _mage.OpenAI();
            _mage.OpenFSM();
            _mage.mOverHeadUI.mOverHead.SetActive(true);
            _mage.m_bIsInBattleArea = true;
        }
        if (!_archer.IsRoleDead())
        {
            _archer.OpenAI();
            _archer.OpenFSM();
            _archer.mOverHeadUI.mOverHead.SetActive(true);
            _archer.m_bIsInBattleArea = true;
        }

        // The fight is timed: after 25 seconds input and damage stop and the skill panel hides,
        // whatever the boss's health.
        vp_Timer.In(25f, delegate()
        {
            TouchControl.Instance.CloseTouch();
            SystemSwitch.IsDamageOpen = false;
            _skillPanel.gameObject.SetActive(false);

            AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { _warrior.mRootGameObject });
        });
    }

    /// <summary>
    /// Fades in with damage on, then after 2 seconds hides pickups, exits the map, loads the second
    /// cutscene and its extra prefabs, deactivates living roles and moves to Step17.
    /// </summary>
    private void Step16(object[] param)
    {
        Panel_Mask.Instance.FadeIn(null);
        SystemSwitch.IsDamageOpen = true;
        vp_Timer.In(2.0f, delegate()
        {
            // Every saved battle item's object is deactivated so none show during the cutscene.
            for (int i = 0; i < bsBattleItemBuilder.inst.itemSaveList.Count; i++)
            {
                bsBattleItemBuilder.inst.itemSaveList[i].mAmmoObject.SetActive(false);
            }

            TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.EXIT, "Map_0_0");

            Panel_Mask.Instance.FadeOut(null);
            TouchControl.Instance.CloseTouch();
            _cg2_perfab = AssetCacheMgr.AssetMgr.SynLoadInstance("boss00example.prefab") as GameObject;
            _cg2_camera = AssetCacheMgr.AssetMgr.SynLoadInstance("CameraPath00.prefab") as GameObject;
            CameraPathAnimator cameraPath = _cg2_camera.GetComponent<CameraPathAnimator>();
            cameraPath.animationObject = Camera.main.transform;
            AssetCacheMgr.AssetMgr.SynLoadInstance("boss00_guanggong.prefab");
            AssetCacheMgr.AssetMgr.SynLoadInstance("boss00_huofa.prefab");
            AssetCacheMgr.AssetMgr.SynLoadInstance("boss00_zhanshi.prefab");

            // Each living role, including the boss, is reset to IDLE, given a position and facing
            // right, has its AI closed, then its root object is deactivated.
            if (!_warrior.IsRoleDead())
            {
                _warrior.ChangeState(FSMRole.StateEnum.IDLE);
                _warrior.SetRolePosition(new Vector3(33, 10, 50));
                _warrior.SetRoleFaceDirectly(Vector3.right);
                _warrior.mBlackBoard.ResetEvent();
                _warrior.CloseAI(false);
                _warrior.mRootGameObject.SetActive(false);
            }
            if (!_mage.IsRoleDead())
            {
                _mage.ChangeState(FSMRole.StateEnum.IDLE);
                _mage.SetRolePosition(new Vector3(30, 10, 53));
                _mage.SetRoleFaceDirectly(Vector3.right);
                _mage.mBlackBoard.ResetEvent();
                _mage.CloseAI(false);
                _mage.mRootGameObject.SetActive(false);
            }
            if (!_archer.IsRoleDead())
            {
                _archer.ChangeState(FSMRole.StateEnum.IDLE);
                _archer.SetRolePosition(new Vector3(30, 10, 53));
                _archer.SetRoleFaceDirectly(Vector3.right);
                _archer.mBlackBoard.ResetEvent();
                _archer.CloseAI(false);
                _archer.mRootGameObject.SetActive(false);
            }
            if (!_monster4_boss.IsRoleDead())
            {
                _monster4_boss.ChangeState(FSMRole.StateEnum.IDLE);
                _monster4_boss.SetRolePosition(new Vector3(30, 10, 53));
                _monster4_boss.SetRoleFaceDirectly(Vector3.right);
                _monster4_boss.mBlackBoard.ResetEvent();
                _monster4_boss.CloseAI(false);
                _monster4_boss.mRootGameObject.SetActive(false);
            }

            AudioMgr.Instance.d2EffectPlay("boss_music_10", false);

            GotoStep(GuideStep.Step17);
        });
    }

    /// <summary>
    /// Times the end of the second cutscene: fade in at 16 seconds, then at 18 seconds fade out,
    /// start the trailer script and switch the background music.
    /// </summary>
    private void Step17(object[] param)
    {
        vp_Timer.In(16f, delegate()
        {
            Panel_Mask.Instance.FadeIn(null);
        });
        vp_Timer.In(18f, delegate()
        {
            Panel_Mask.Instance.FadeOut(null);
            AppInst.Instance.CallHotPatch("NewbieGuide_OpenningTrailer", new object[0]);
            AudioMgr.Instance.d2BGMPlay("BGM-tp");
        });
    }

    /// <summary>
    /// Parks every role, disables effects and the main camera, destroys the "DontDestroyOnLoad"
    /// root and the world, cancels all timers, and then hands this object to the hot-patch step.
    /// </summary>
    private void ChangeScene()
    {
        // 将游戏里所有的角色设置为离开状态
        foreach (var v in GameWorld.Instance.Entities)
        {
            if (v.Value is RoleLogic)
            {
                RoleLogic pRole = v.Value as RoleLogic;
                pRole.SetForceClose(true);
                pRole.ChangeState(FSMRole.StateEnum.IDLE);
                pRole.CloseFSM(true);
                pRole.mRootGameObject.SetActive(false);
            }
        }

        FxManager.Instance.gameObject.SetActive(false);

        Camera.main.enabled = false;

        // 删除Tollgateui 根节点，删除界面             
        GameObject.Destroy(GameObject.Find("DontDestroyOnLoad"));
        GameWorld.Instance.Destroy();
        TouchControl.Instance.CloseTouch();
        // Cancelling all timers stops step callbacks still pending from destroyed roles and UI.
        vp_Timer.CancelAll();
        GameDriver.Instance.DestroyBuilder();

        // 提供给策划使用
        AppInst.Instance.CallHotPatch("NewbieGuide_NextStep", new object[] { gameObject });
    }

    /// <summary>
    /// Loads one instance of each guide role's prefab, then recycles them all back into the asset
    /// cache, so the roles the steps create later use prefabs already loaded.
    /// </summary>
    private void preLoadInGuide()
    {
        // ［步骤01］将所有预先有的id都加进去
        List<int> rid_V = new List<int>();

        // Role id 3075 appears seven times, matching the seven minion spawns in Step6 and Step12,
        // so seven instances of its prefab load and are recycled.
        rid_V.Add(3071);
        rid_V.Add(3072);
        rid_V.Add(3073);
        rid_V.Add(3075);
        rid_V.Add(3075);
        rid_V.Add(3075);
        rid_V.Add(3075);
        rid_V.Add(3075);
        rid_V.Add(3075);
        rid_V.Add(3075);
        rid_V.Add(3076);
        rid_V.Add(3077);
        rid_V.Add(3078);
        rid_V.Add(3079);

        // ［步骤02］开始寻找并且预加载的角色
        List<string> fbxName_V = new List<string>();
        for (int ri = 0; ri < rid_V.Count; ri++)
        {
            bsRoleRunData runData = bsRoleRunData.createRoleRunData(rid_V[ri], 1, 1, string.Empty, null);
            // Ids whose run data cannot be created are skipped rather than failing the preload.
            if (runData != null)
            {
                fbxName_V.Add(runData.fbxName_od);
            }
        }

        // ［步骤03］找到之后进行加载，同时也进行保存
        Dictionary<GameObject, string> gm_dict = new Dictionary<GameObject, string>();
        for (int fi = 0; fi < fbxName_V.Count; fi++)
        {
            // ［1］加载预制件
            string fbxName = fbxName_V[fi] + ".prefab";
            xdRoleExplorer.g_Explorer = 0;
            GameObject rol_obj = AssetCacheMgr.AssetMgr.SynLoadInstance(fbxName) as GameObject;
            // Instances are placed at y -20, below the guide's ground height of 10, until they are
            // recycled.
            rol_obj.transform.localPosition = new Vector3(40.0f, -20.0f, 50.0f);
            gm_dict.Add(rol_obj, fbxName);
        }

        // ［步骤04］将预先加载的删除，改为引用计数
        foreach (var v in gm_dict)
        {
            // 直接回收该物体吧
            AssetCacheMgr.AssetMgr.RecycleInstance(v.Value, v.Key);
        }

        // Empties the world's entity table before Step1 creates and adds the guide's roles.
        GameWorld.Instance.Entities.Clear();
    }
    #endregion
}
