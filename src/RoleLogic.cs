/*
 * Drives one battle role. It plays and times the role's Animation clips, runs auto attacks and
 * player-selected skills, applies damage, healing, shields and death, keeps buff lists and counted
 * status flags, and answers camp queries such as friends, enemies and the nearest foe. Awake
 * builds the state machine, blackboard, mount and shoot point slots and renderer lists, and
 * subscribes the role, skill and AI event handlers that OnDestroy removes again. Each frame
 * DoUpdate runs the behaviour tree when it is open, or else the state machine, then updates
 * skills, curved moves and timed life regeneration. Hits pass through notifyHitMe into Hurted and
 * notifyDeath, which may end in RoleDead, and a PvP boss mode adds a shield, a break sequence and
 * a walk back to the boss's origin.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Diagnostics;
using ZendaVo.Util;
using BehaviorTree;

/// <summary>
/// 游戏中人的逻辑类.由他控制
/// </summary>
public partial class RoleLogic : MovableEntity
{
    #region PublicValues

    /////////////////动画////////////////
    /////////////////动画播放////////////////

    // 当前正在播放的动画名称
    public string m_strCurrentAnimationName;

    // 当前正在播放的动画剩余的时间
    public float m_fCurrentAnimationRemainTime;

    // 当前正在播放的动画总时间
    public float m_fCurrentAnimationLength;

    // 当前正在播放的动画的播放速度
    public float m_fCurrentAnimationSpeed;

    public bool m_bIsAnimationPaused;//防止暂停时再暂停一次

    // 只播一次的动画计数
    [HideInInspector]
    public int noShowAllAnimPlayCount;

    // 普攻间隔时间
    public float m_fAttackCDTime;

    /// <summary>
    /// Backing field for ActState. PlayRoleAnimation, setFootManActStop and ResetInfoForRecycle
    /// write it, and PlayRoleAnimation(RoleAnimationEnum) refuses to play anything once it holds
    /// Death.
    /// </summary>
    private RoleAnimationEnum _actState;
    private Ammo.notifyAmmoHitMeHandle funcNAHitMe;//炮弹到达后 攻击一下我

    /// <summary>
    /// 抛物推送时的速率计算
    /// </summary>
    public float ammoArcHeightSpeed;

    /// <summary>
    /// BeginAttack sets both this flag and m_bIsAttackNotJudged, and CancelAttack clears them.
    /// UpdateAttacking starts a new attack only while m_bIsAttackNotJudged is false.
    /// </summary>
    [HideInInspector]
    public bool m_bIsAttacking;// 是否已经发起了攻击
    public bool m_bIsAttackNotJudged;// 是否已经发起了攻击但还没有造成伤害
    public float m_fAttackJudgePoint;// 攻击的动作中，造成伤害的点
    private float _fAttackAnimationLength;//攻击动画的时间
    protected float _fAttackTimeAge;// 记录攻击时刻

    // 上次发起攻击的时间
    public float m_fLastAttackTime;

    //通知HitMe 关闭
    public int m_iNotifyHitMeClose;
    /// <summary>
    /// Cooldown in force for the next auto attack. initAttackCD and each attack started by
    /// UpdateAttacking copy m_fAttackCDTime into it, so the wait before an attack uses the value
    /// copied when the previous attack fired.
    /// </summary>
    private float nowThisTimeAttackCD; //本次攻击的时间间隔

    //是否已经发送了战斗消息
    private Boolean _bIsSendAttackReq;

    /// <summary>
    /// The MovableEntity component on this same GameObject, found in Awake. It also serves as the
    /// guard that makes a second Awake call return early, and DestroySelf forwards to it and then
    /// clears it.
    /// </summary>
    private MovableEntity parent;
    /// <summary>
    /// Role state machine, created in Awake and started in IDLE. ChangeState, AIProc and DoUpdate
    /// all go through it.
    /// </summary>
    public FSMBase<RoleLogic> m_fsm;
    /// <summary>
    /// Behaviour tree root. When it is set and the AI is open, DoUpdate runs it instead of
    /// m_fsm.Update for that frame.
    /// </summary>
    public BehaviorTreeRootNode m_AI;
    /// <summary>
    /// Created in Awake for this role. Its HandleAIEvent receives the AI and scene events
    /// subscribed there, and its m_iAIActivateSkillID is cleared when the target of the current
    /// skill dies or becomes unselectable.
    /// </summary>
    public BlackBoard mBlackBoard;
    /// <summary>
    /// Child named AOE under footMan, created in Awake when it is missing. PlayFx copies its
    /// rotation onto mount points for mount indices of 300 and above.
    /// </summary>
    public Transform mAoeTransform;
    /// <summary>
    /// Parent of this component's GameObject. It holds the Animation component, the Shadow child
    /// and the mount and shoot points, and its position is used for range queries and moves.
    /// </summary>
    public GameObject mRootGameObject;
    /// <summary>
    /// Ring effect created in DivideIntoCamp for roles friendly to the main role. It is replayed
    /// after a PvP boss shield breaks.
    /// </summary>
    public Fx roleSelectFx;
    [HideInInspector]
    public Camp mRoleCamp;
    public int mDeadBattleItem;
    /// <summary>
    /// Seconds gathered toward the next 5-second regeneration tick in DoUpdate. Time past 5 carries
    /// over to the next tick.
    /// </summary>
    private float _fLifeRecoverTimeAge;
    public int m_iWaveID;
    /// <summary>
    /// Summoned roles are left out of the PvP kill counts in RoleDead.
    /// </summary>
    public bool m_bIsSummonedRole;
    public bool m_closeUpdate;
    /// <summary>
    /// The damage that killed the role. notifyDeath stores it just before calling RoleDead.
    /// </summary>
    public DamageInfo m_deathAttack;
    public Texture2D _roleTexture;
    public Color _roleMainColor;
    public Renderer _roleRenderer;
    private bool _bIsControlledRole;
    private GameObject _targetGameObject;
    /// <summary>
    /// Current attack target and the role being walked toward. ChooseTarget and SetFollowedTarget
    /// set them, and death or unselectable events clear them.
    /// </summary>
    private RoleLogic _target;
    private RoleLogic _followedTarget;
    [HideInInspector]
    public RoleLogic mSelectQuanTarget;
    [HideInInspector]
    public OverHeadUI mOverHeadUI;
    [HideInInspector]
    public bool m_bForceMove;
    /// <summary>
    /// Damage taken since the last battle item drop. Hurted adds damage, subtracts heals and resets
    /// it once it passes the item threshold. It is also reset on death and on recycle.
    /// </summary>
    private double _addPutItemValue;
    /// <summary>
    /// Switches read by DoUpdate. The AI runs only while _bIsAIOpen is true and _bIsForceCloseAI is
    /// false. The FSM runs only while _bIsFSMOpen is true and _bIsForceCloseFSM is false.
    /// </summary>
    private bool _bIsForceCloseAI;
    private bool _bIsForceCloseFSM;
    private bool _bIsAIOpen;
    /// <summary>
    /// Child named Shadow. Its renderer is left out of footManRendererList, so outline and material
    /// changes skip it.
    /// </summary>
    private Transform _shadowObject;
    private Fx _selectSkillFx;
    public bool m_isImmuneBuffCtrlType;
    /// <summary>
    /// Grid the role last walked toward while following. FollowingTarget issues a new walk only
    /// when the followed role's blocked-grid corner differs from it or the role has stopped. The
    /// setters reset it to GetGrid(-1, -1).
    /// </summary>
    private Grid _lastSearchTargetGrid;
    public float m_fChaseTime;
    public float m_fFindPathTimeAge;
    public float m_fFollowTargetTimeAge;
    public bool m_bIsAlerting;
    public float m_fAlertBeginTime;
    public float m_fAlertDuration;
    public bool m_bNoRoleFace;
    public bsRoleRunData mRoleRunData;
    public int m_iRoleID;
    public RoleType mRoleType;
    public AttackType mAttackType;
    public AutoSelectType mAutoSelectType;
    /// <summary>
    /// Index into mAutoSkillList used by BeginAttack. In Sequence mode it holds the next index,
    /// which is wrapped with a modulo before use.
    /// </summary>
    public int m_iCurrentAutoSkillIndex;
    public TalentType mTalentType;
    public int m_iBodySize;
    /// <summary>
    /// Key of this role in GameWorld.Instance.Roles, Partners and Enemies. It is also the ID sent
    /// in network requests and replay records.
    /// </summary>
    public int m_iBattleID;
    /// <summary>
    /// Roles with this false are skipped by the range queries and nearest-target searches. The camp
    /// list queries skip them when asked to.
    /// </summary>
    public bool m_bIsInBattleArea;
    public int m_iEnterType;
    public int m_iBornPositionIndex;
    public bool m_bRecycleFlag;
    /// <summary>
    /// Each m_iFlag counter below counts the open sources of one state. The Set methods add 1 when
    /// a source opens and subtract 1 when it closes, and the state holds while the counter is above
    /// 0. Several setters clamp at 0 on release, and ResetAllFlag zeroes them all at once.
    /// </summary>
    public int m_iFlagAttackMiss;
    public int m_iFlagCannotMove;
    public int m_iFlagCannotRotate;
    public int m_iFlagCannotAttack;
    public int m_iFlagCannotUseSkill;
    public int m_iFlagCannotBeSelected;
    public int m_iFlagInvincible;
    public int m_iFlagImmunePhysicalDamage;
    public int m_iFlagImmuneMagicDamage;
    public int m_iFlagImmuneRealDamage;
    public int m_iFlagImmuneLoseControl;
    public int m_iFlagImmuneBadEffect;
    public int m_iFlagImmuneHitBack;
    public int m_iFlagLoseControl;
    public int m_iFlagHideHurtNumber;
    public int m_iFlagSkillIgnor;
    public int m_iFlagPvpBoss;
    /// <summary>
    /// Active skill chosen by SelectSkill. It changes only through SetCurrentSkill, which first
    /// returns the FSM to IDLE if the replaced skill was guiding.
    /// </summary>
    private SkillBase _currentSkill;
    public float m_fLastCheckTime;
    /// <summary>
    /// Auto attack skill in use. AddSkill points it at the first auto skill, and BeginAttack picks
    /// the one for each attack according to mAutoSelectType.
    /// </summary>
    [HideInInspector]
    public SkillBase mAutoSkill;
    [HideInInspector]
    public SkillBase mActiveSkill;
    /// <summary>
    /// Lockstep turn in which the last skill request was queued. SkillSelectMouseUp sets it
    /// together with m_bIsWaitSkillMessageBack.
    /// </summary>
    public int m_iSendLockStepID;
    public bool m_bIsWaitSkillMessageBack;
    /// <summary>
    /// 0 while the PvP boss shield holds and 1 after it has broken once. isOnPvpBossMode needs
    /// m_iFlagPvpBoss above 0 and this value below 1.
    /// </summary>
    public int pvpBossMode;
    public int pvpDeadCount;
    /// <summary>
    /// Stage effects closed when the shield breaks. pvpBossTai2 is closed at once when shield
    /// health is below 1; the other two are closed after the 1.2 second delay.
    /// </summary>
    public Fx pvpBossTai;
    public Fx pvpBossTai2;
    public Fx pvpBossTai3;
    public bool pvpSelf;
    public bool pvpPlayer;
    /// <summary>
    /// Walk-back stage. 0 means idle, 1 means waiting for any move effect to end, and 2 means
    /// walking to pvpBossOrgPos each frame in onPvpBossWalkingBack.
    /// </summary>
    private int pvpBossMoveMode;

    #endregion

    #region Properties
    public RoleAnimationEnum ActState { get { return _actState; } set { _actState = value; } }

    #endregion


    /// <summary>
    /// Fills attackAnimTimeList once with the clip lengths of attack, attack2, attack3 and so on up
    /// to attack9, stopping at the first missing clip. Index 0 is attack and index i-1 is attacki.
    /// A list that already has entries returns at once, so later calls never re-read the lengths.
    /// </summary>
    public void initAnimationInfo()
    {
        if (attackAnimTimeList.Count > 0)
        {
            return;
        }
        for (int i = 1; i < 10; i++)
        {
            string attackName = (i == 1 ? "attack" : "attack" + i);
            if (IsRoleAnimationExist(attackName))
            {
                AnimationState atAnimState = mRootGameObject.GetComponent<Animation>()[attackName];
                attackAnimTimeList.Add(atAnimState.length);
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Plays the clip mapped from an action state and records its name, length and remaining time
    /// for UpdateRoleAnimation, then stores actState in ActState. Only the Attack case returns an
    /// AnimationState; every other case returns null. When ActState already holds Death, or a
    /// needed Run, Attack, Death, Dizzy or Hit clip is missing, it returns before touching
    /// ActState, so a dead role keeps its death pose.
    /// </summary>
    public AnimationState PlayRoleAnimation(RoleAnimationEnum actState)
    {
        if (this.ActState == RoleAnimationEnum.Death)
        {
            return null;
        }
        AnimationState state = null;
        // Clips are looked up on the parent GameObject, which is the same object Awake stores in
        // mRootGameObject.
        GameObject aObj = transform.parent.gameObject;
        switch (actState) {
        case RoleAnimationEnum.Run:
            // The run clip's speed is set from walk speed and scale before the clip starts.
            setRoleWalkAnimSpeed();
            if (aObj.GetComponent<Animation>()["run"] != null)
                aObj.GetComponent<Animation>().CrossFade("run");
            else
                return null;

            m_strCurrentAnimationName = "run";
            m_fCurrentAnimationLength = aObj.GetComponent<Animation>()[m_strCurrentAnimationName].length;
            m_fCurrentAnimationRemainTime = m_fCurrentAnimationLength;
            break;
        case RoleAnimationEnum.Attack:
            Debuger.LogError("进了一个不该进的地方！！！");

            // With noShowAllAnimPlayCount at 1 or more, the current clip is neither stopped nor
            // cross-faded here. The name and timing below are still updated.
            if (noShowAllAnimPlayCount < 1) {
                aObj.GetComponent<Animation>().Stop();
            }
            // Prefers the clip attack1 and falls back to attack. This case returns null only when
            // neither clip exists.
            string name = "attack" + 1;
            AnimationState attackState = aObj.GetComponent<Animation>()[name];
            if (attackState == null)
            {
                if (!IsRoleAnimationExist("attack"))
                    return null;
                attackState = mRootGameObject.GetComponent<Animation>()["attack"];
                name = "attack";
            }
            state = attackState;
            // Refreshes m_fAttackCDTime and the attack clip speeds from the final attack speed
            // before the clip plays.
            setRoleAttackSpeed(this.mPropIO.GetFinalProp(RolePropID.rpAttackSpeed));
            if (noShowAllAnimPlayCount < 1)
            {
                if (m_fAttackCDTime > 2f)
                {
                    aObj.GetComponent<Animation>().CrossFade(name);
                }
                else
                {
                    aObj.GetComponent<Animation>().CrossFade(name);
                }
            }
            m_strCurrentAnimationName = name;
            m_fCurrentAnimationLength = aObj.GetComponent<Animation>()[m_strCurrentAnimationName].length;
            m_fCurrentAnimationRemainTime = m_fCurrentAnimationLength;
            // For clips named attack or attack2 to attack9, the length and remaining time are
            // taken from attackAnimTimeList instead of the clip.
            redataAttackAnimTime();
            break;
        case RoleAnimationEnum.Death:
            if (!IsRoleAnimationExist("death"))
                return null;

            aObj.GetComponent<Animation>().CrossFade("death");
            AnimationState ast = aObj.GetComponent<Animation>()["death"];
            m_strCurrentAnimationName = "death";
            // Death leaves m_fCurrentAnimationLength unchanged but copies the clip speed into
            // m_fCurrentAnimationSpeed. It also clears noShowAllAnimPlayCount, so later plays are
            // no longer held back.
            m_fCurrentAnimationSpeed = ast.speed;
            m_fCurrentAnimationRemainTime = ast.length;
            noShowAllAnimPlayCount = 0;
            break;
        case RoleAnimationEnum.Empty:
            // Empty only clears the name, which makes UpdateRoleAnimation stop counting down.
            m_strCurrentAnimationName = string.Empty;
            break;
        case RoleAnimationEnum.ExRoot:
            // Uses root3 when the clip exists. Otherwise it plays Root through a recursive call,
            // and ActState is still set to ExRoot below.
            if (IsRoleAnimationExist("root3")) {
                m_strCurrentAnimationName = "root3";

                aObj.GetComponent<Animation>().CrossFade("root3");
                AnimationState ast3 = aObj.GetComponent<Animation>()["root3"];
                m_fCurrentAnimationSpeed = ast3.speed;
                m_fCurrentAnimationRemainTime = ast3.length;
            }
            else {
                PlayRoleAnimation(RoleAnimationEnum.Root);
            }
            break;
        case RoleAnimationEnum.Dizzy:
            if (!IsRoleAnimationExist("dizzy"))
                return null;
            if (noShowAllAnimPlayCount < 1)
            {
                aObj.GetComponent<Animation>().CrossFade("dizzy");
            }
            m_strCurrentAnimationName = "dizzy";
            m_fCurrentAnimationLength = aObj.GetComponent<Animation>()[m_strCurrentAnimationName].length;
            m_fCurrentAnimationRemainTime = aObj.GetComponent<Animation>()[m_strCurrentAnimationName].length;
            break;
        case RoleAnimationEnum.Hit:
            if (!IsRoleAnimationExist("hit"))
            return null;
            m_strCurrentAnimationName = "hit";
            m_fCurrentAnimationLength = aObj.GetComponent<Animation>()[m_strCurrentAnimationName].length;
            m_fCurrentAnimationRemainTime = aObj.GetComponent<Animation>()[m_strCurrentAnimationName].length;
            aObj.GetComponent<Animation>().CrossFade("hit");
            break;
        default:
            // Root and any other state play m_strRootAnimationName when that clip exists. Without
            // the clip, only ActState changes.
            if (IsRoleAnimationExist(m_strRootAnimationName)) {
                aObj.GetComponent<Animation>().CrossFade(m_strRootAnimationName);
                m_strCurrentAnimationName = m_strRootAnimationName;
                m_fCurrentAnimationLength = aObj.GetComponent<Animation>()[m_strCurrentAnimationName].length;
                m_fCurrentAnimationRemainTime = m_fCurrentAnimationLength;
                redataAttackAnimTime();
            }
            break;
        }

        // ActState is stored after the switch, so the cases that return early above leave it as it
        // was.
        ActState = actState;

        return state;
    }

    /// <summary>
    /// Pauses every clip by setting its speed to 0 and sets m_bIsAnimationPaused, which stops
    /// UpdateRoleAnimation from counting down the remaining time.
    /// </summary>
    public void PauseRoleAnimation() {
        m_bIsAnimationPaused = true;
        foreach (AnimationState s in mRootGameObject.GetComponent<Animation>()) {
            Debuger.Log(s.name);
            mRootGameObject.GetComponent<Animation>()[s.name].speed = 0;
        }
    }

    /// <summary>
    /// Sets every clip's speed back to 1 and lets UpdateRoleAnimation count down again.
    /// </summary>
    public void ResumeRoleAnimation() {
        m_bIsAnimationPaused = false; 
        foreach (AnimationState s in mRootGameObject.GetComponent<Animation>()) {
            mRootGameObject.GetComponent<Animation>()[s.name].speed = 1;
        }
    }

    /// <summary>
    /// For the current clip attack, or attack2 to attack9, overwrites the length and remaining time
    /// with the entry cached by initAnimationInfo. attack uses index 0 and attacki uses index i-1,
    /// so attack3 reads index 2. Other names, attack1 included, keep the clip's own length. The
    /// list must already hold an entry for that index.
    /// </summary>
    public void redataAttackAnimTime() {
        if (m_strCurrentAnimationName.Contains("attack")) {
            if (m_strCurrentAnimationName == "attack") {
                m_fCurrentAnimationLength = attackAnimTimeList[0];
                m_fCurrentAnimationRemainTime = attackAnimTimeList[0];
            }
            else {
                for (int i = 2; i < 10; i++) {
                    string attackName = "attack" + i;
                    if (m_strCurrentAnimationName == attackName) {
                        m_fCurrentAnimationLength = attackAnimTimeList[i-1];
                        m_fCurrentAnimationRemainTime = attackAnimTimeList[i-1];
                    }
                }
            }
        }
    }

    //按名称播放模型动画
    public AnimationState PlayRoleAnimation(string animName, bool needCrossFade = true)
    {
        // Plays a clip by name, first refreshing the attack speeds, and records its speed, length
        // and remaining time. ActState is taken from the name, checked in the order attack, root,
        // skill, death, so a name containing both skill and attack counts as Attack; any other
        // name gives spcAct. A missing clip returns null and changes nothing.
        GameObject aObj = transform.parent.gameObject;
        AnimationState attackState = aObj.GetComponent<Animation>()[animName];
        if (!attackState)
            return null;

        setRoleAttackSpeed(this.mPropIO.GetFinalProp(RolePropID.rpAttackSpeed));

        if (needCrossFade)
        {
            aObj.GetComponent<Animation>().CrossFade(animName);//默认是要求CrossFade的    不是要求Play的
        }
        else
        {
            aObj.GetComponent<Animation>().Play(animName);
        }

        m_fCurrentAnimationSpeed = attackState.speed;
        m_fCurrentAnimationLength = attackState.length;
        m_fCurrentAnimationRemainTime = attackState.length;
        m_strCurrentAnimationName = animName;

        redataAttackAnimTime();

        #region 另加速处理
        // A zero speed is stored as 1 so that UpdateRoleAnimation still counts the remaining time
        // down.
        if (m_fCurrentAnimationSpeed == 0)
            m_fCurrentAnimationSpeed = 1;

        #endregion
        if (animName.IndexOf("attack") != -1)
        {
            ActState = RoleAnimationEnum.Attack;
        }
        else if (animName.IndexOf("root") != -1)
        {
            ActState = RoleAnimationEnum.Root;
        }
        else if (animName.IndexOf("skill") != -1)
        {
            ActState = RoleAnimationEnum.Skill;
        }
        else if (animName.IndexOf("death") != -1)
        {
            ActState = RoleAnimationEnum.Death;
        }
        else
        {
            ActState = RoleAnimationEnum.spcAct;
        }

        return aObj.GetComponent<Animation>()[animName];
    }


    //停止动态行为
    public void setFootManActStop()
    {
        // Clears the record of the current clip and sets ActState to Empty. The Animation
        // component is stopped only while noShowAllAnimPlayCount is below 1.
        GameObject aObj = transform.parent.gameObject;

        if (noShowAllAnimPlayCount < 1) {
            aObj.GetComponent<Animation>().Stop();
        }

        ActState = RoleAnimationEnum.Empty;
        m_strCurrentAnimationName = string.Empty;
        m_fCurrentAnimationRemainTime = 0f;
        m_fCurrentAnimationLength = 0f;
    }


    //获取当前特殊动作的名字
    public string getCurFootManSpcActStateName()
    {
        return m_strCurrentAnimationName;
    }


    /// <summary>
    /// True only when the parent object has an Animation component holding a clip with this name.
    /// </summary>
    public bool IsRoleAnimationExist(string animName)
    {
        GameObject aObj = transform.parent.gameObject;
        if (aObj.GetComponent<Animation>() && aObj.GetComponent<Animation>().GetClip(animName) != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The animation counts as over when mRootGameObject has no Animation component, or when the
    /// remaining time counted by UpdateRoleAnimation has reached 0.
    /// </summary>
    public bool IsCurrentAnimationOver()
    {
        if (!mRootGameObject.GetComponent<Animation>())
        {
            return true;
        }

        return m_fCurrentAnimationRemainTime <= 0f;
    }

    //获得当前角色动作剩余时间
    public float getCurSpcActStateTime()
    {
        return m_fCurrentAnimationRemainTime;
    }

    //获得当前角色动作演示速度
    public float getCurSpcActStateSpeed()
    {
        return m_fCurrentAnimationSpeed;
    }

    //获取当前角色动作名字
    public string getCurSpcActStateName()
    {
        return m_strCurrentAnimationName;
    }
    /// <summary>
    /// Run clip speed is walk speed / 4 plus a scale term, where s is the x lossy scale. The term
    /// is 1.5 - 1.26·s when s is at least 1, else 5.8 - 5.5·s, and the result is clamped to [0.57,
    /// 10]. With walk speed 4: s = 1 gives 1 + 0.24 = 1.24; s = 0.5 gives 1 + 3.05 = 4.05; s = 2
    /// gives 1 - 1.02 = -0.02, which is raised to 0.57.
    /// </summary>
    private void setRoleWalkAnimSpeed()
    {
        GameObject aObj = mRootGameObject;
        if (aObj)
        {
            float actSpeed = (this.m_fWalkSpeed/4f);
            actSpeed += (aObj.transform.lossyScale.x >= 1f ? 1.5f - 1.26f * aObj.transform.lossyScale.x : 5.8f - 5.5f * aObj.transform.lossyScale.x);
            if (actSpeed > 10f)
                actSpeed = 10f;
            if (actSpeed < 0.57f)
                actSpeed = 0.57f;
            if (aObj.GetComponent<Animation>()["run"] != null && aObj.GetComponent<Animation>()["run"].speed != actSpeed)
                aObj.GetComponent<Animation>()["run"].speed = actSpeed;
        }
    }


    /// <summary>
    /// Counts the remaining time down by speed times frame delta. For example, 0.8 s left at speed
    /// 1.25 with delta 0.02 leaves 0.775. It does nothing while paused or with no current clip.
    /// Once the value is at or below 0, the next call pins it to 0.
    /// </summary>
    public void UpdateRoleAnimation() {

        if (this.m_bIsAnimationPaused) {
            return;
        }

        if (String.IsNullOrEmpty(m_strCurrentAnimationName))
        {
            return;
        }

        if (m_fCurrentAnimationRemainTime > 0f)
        {
            m_fCurrentAnimationRemainTime -= m_fCurrentAnimationSpeed * GameDriver.Instance.deltaTime;
        }
        else {
            m_fCurrentAnimationRemainTime = 0;
        }
    }

    /// 设置角色的动画速度
    public void setRoleAttackSpeed(float attackSpeed)
    {
        // The attack delay is 200 / attackSpeed seconds, so attack speed 100 gives 2. The clips
        // attack, attack1, attack2 and attack3 are then checked. A clip no longer than the delay
        // plays at speed 1; a longer one gets normalizedSpeed = length / delay, so a 2.5 second
        // clip with delay 2 gets 1.25. With attack speed 0 the float division gives infinity, and
        // every clip plays at speed 1.
        m_fAttackCDTime = 200f / attackSpeed; //用攻速计算出的 攻击延迟

        for (int i = 0 ; i < 4; i++) {
            AnimationState att1State = null;
            if (i == 0) {
                att1State = mRootGameObject.GetComponent<Animation>()["attack"];
            }
            else {
                att1State = mRootGameObject.GetComponent<Animation>()["attack" + i];
            }
            if (att1State != null)
            {
                float  attackAnimLength = att1State.length;
                if (m_fAttackCDTime >= att1State.length)
                {
                    att1State.speed = 1f;
                }
                else
                {
                    att1State.normalizedSpeed = attackAnimLength / m_fAttackCDTime;
                }
            }
        }
    }



    /// <summary>
    /// Applies the same speed rule as setRoleAttackSpeed to one named clip. It uses the
    /// m_fAttackCDTime already computed and does not recompute the delay.
    /// </summary>
    public void setRoleAttackSpeedEx(string animName) {
        AnimationState att1State = null;
        att1State = mRootGameObject.GetComponent<Animation>()[animName];
        if (att1State != null)
        {
            float attackAnimLength = att1State.length;
            if (m_fAttackCDTime >= att1State.length)
            {
                att1State.speed = 1f;
            }
            else
            {
                att1State.normalizedSpeed = attackAnimLength / m_fAttackCDTime;
            }
        }
    }

    public AnimationState getFootManAnimation(string animName){
        return mRootGameObject.GetComponent<Animation>()[animName];
    }

    //方便简洁设置站立动作
    protected override void FromMoveToStop()
    {
        PlayRoleAnimation(RoleAnimationEnum.Root);
    }

    //方便简洁设置移动动作
    protected override void FromStopToMove()
    {
        PlayRoleAnimation(RoleAnimationEnum.Run);
    }





    //让角色朝向目标点
    public void turnBodyOn(Vector3 lookAt) {
        // Roles whose footMan name contains Npc61_ never turn to face a point.
        if (footMan.name.Contains("Npc61_")) {
            return;
        }

        footMan.transform.LookAt(lookAt);
    }
    /// <summary>
    /// 额外伤害列表
    /// </summary>
    public List<ExtraDamage> ExtraDamageList
    {
        get { return _extraDamageList; }
    }

    /// <summary>
    /// Queues an attack action. ExecuteAttackAction later takes them oldest first, one attack per
    /// call. For roles friendly to the controlled role, the queue length is logged at error level.
    /// </summary>
    public void ReceiveAttackActionInfo(ActionInfo actionInfo)
    {
        _attackActionInfoList.Add(actionInfo);
        if (this.IsFriend(RoleLogic.sm_CurrentControlledRole))
        {
            Debuger.LogError("_attackActionInfoList.Count: " + _attackActionInfoList.Count);
        }
    }
    
    /// <summary>
    /// Does nothing when the queue is empty. The removed entry is not read; each entry only
    /// triggers one attack.
    /// </summary>
    public void ExecuteAttackAction()
    {
        if (_attackActionInfoList.Count > 0)
        {
            _attackActionInfoList.RemoveAt(0);
            DoOneAttack();
        }
    }

    /// <summary>
    /// Ends an auto skill still in Triggered state, picks the auto skill for this attack, and marks
    /// the attack as started but not yet judged. It then aims the skill at Target and launches it.
    /// Sequence mode walks the list in order, so with three skills the indices go 0, 1, 2, 0.
    /// Random mode draws through GameWorld.Range, and any other mode always uses the first skill.
    /// </summary>
    public void BeginAttack()
    {
        if (mAutoSkill.State == SkillState.Triggered)
        {
            mAutoSkill.SkillOver();
        }

        if (mAutoSelectType == AutoSelectType.Random)
        {
            // The draw starts at 1, so it is shifted down by one to index from 0. The log records
            // the world's draw count and value with the frame number.
            m_iCurrentAutoSkillIndex = GameWorld.Instance.Range(1, mAutoSkillList.Count + 1) - 1;
            ZendaVo.Util.LoggerHelper.m_logWriter.WriteLog(string.Format("角色普攻技能随机：角色ID：{1}, 战斗ID：{0}, 随机值：{3}, 随机次数{2}, 帧数：{4}", m_iBattleID, m_iRoleID, GameWorld.sm_iRangeCount, GameWorld.sm_iRandomValue, GameDriver.sm_iValidGameFrameCount), ZendaVo.Util.LogLevel.INFO, true);
            mAutoSkill = mAutoSkillList[m_iCurrentAutoSkillIndex];
        }
        else if (mAutoSelectType == AutoSelectType.Sequence)
        {
            // The modulo wraps the stored index before use. The increment then leaves the next
            // index for the following attack.
            m_iCurrentAutoSkillIndex = m_iCurrentAutoSkillIndex % mAutoSkillList.Count;
            mAutoSkill = mAutoSkillList[m_iCurrentAutoSkillIndex];
            m_iCurrentAutoSkillIndex++;
        }
        else
        {
            mAutoSkill = mAutoSkillList[0];
        }
        
        this.m_bIsAttacking = true;
        this.m_bIsAttackNotJudged = true;
        // Clearing _bIsSendAttackReq together with the two attack flags gives UpdateAttacking a
        // known state to gate the next attack on.
        this._bIsSendAttackReq = false;

        
        mAutoSkill.SetSkillTarget(Target);
        mAutoSkill.Launch();

        ClearWaitBlockGone();

    }

    /// <summary>
    /// Starts an attack when an auto skill exists and records an Attack action with this role's
    /// battle ID for replay.
    /// </summary>
    public virtual void DoOneAttack()
    {
        if (mAutoSkill != null)
        {
            this.BeginAttack();
            ActionInfo actionInfo = new ActionInfo();
            actionInfo.m_iBattleID = this.m_iBattleID;
            actionInfo.mType = ActionType.Attack;
            GameReplayDataManager.Instance.Record(actionInfo);
        }
    }

    public void OnSkillTriggered(SkillBase skill) {
      OnPvpBossSkillTriggered(skill);
    }

    //切换 最近的 目标
    public void switchNearlyTarget() {
        // Chases the closest role that is alive, not friendly and inside the battle area. Distance
        // is measured on the ground plane with height set to zero. When no such role exists, the
        // fallback is this role itself, which is then passed to ChaseTarget.
        float minDis = 9999999f;
        RoleLogic theNearlyRole = this;

        List<RoleLogic> roleLogicList = GameWorld.Instance.RoleList;
        for (int i = 0; i < roleLogicList.Count; i++) {
            RoleLogic role = roleLogicList[i];
            if (role == this || role.IsRoleDead() || role.IsFriend(this) || (!role.m_bIsInBattleArea))
                continue;

            Vector3 dir = footMan.transform.position - role.footMan.transform.position;
            dir.y = 0f;
            if (dir.magnitude < minDis) {
                minDis = dir.magnitude;
                theNearlyRole = role;
            }
        }

        ChaseTarget(theNearlyRole);
    }

    /// <summary>
    /// Caches the attack clip lengths and starts the first wait at the current m_fAttackCDTime.
    /// </summary>
    public void initAttackCD() {
        initAnimationInfo();
        nowThisTimeAttackCD = m_fAttackCDTime;   
    }

    /// <summary>
    /// 攻击逻辑
    /// </summary>
    public virtual void UpdateAttacking()
    {
        // Starts the next auto attack once enough time has passed since m_fLastAttackTime. Attacks
        // must be allowed, the auto skill must be Over or Null, and no earlier attack may be
        // waiting to be judged or sent. A Charge skill starts early by its charge duration: with a
        // 2 second cooldown and a 0.5 second charge, it fires 1.5 seconds after the last attack.
        if (m_iFlagCannotAttack > 0)
        {
            return;
        }

        if (mAutoSkill == null || (mAutoSkill.State != SkillState.Over && mAutoSkill.State != SkillState.Null))
        {
            return;
        }
      
  
        if (mAutoSkill.CastMode == SkillCastMode.Charge && GameDriver.Instance.time - this.m_fLastAttackTime >= nowThisTimeAttackCD - mAutoSkill.skill_ChargeDuration && !m_bIsAttackNotJudged && !_bIsSendAttackReq)
        {
            LoggerHelper.m_logWriter.WriteMsgLog2(string.Format("角色普攻：角色ID：{0}, 当前位置：({1:#.000}, {2:#.000}, {3:#.000}), 当前游戏帧数{4}。", new object[] { m_iBattleID, this.mRootGameObject.transform.position.x, this.mRootGameObject.transform.position.y, this.mRootGameObject.transform.position.z, GameDriver.sm_iValidGameFrameCount }), ZendaVo.Util.LogLevel.INFO, true);
            DoOneAttack();
            nowThisTimeAttackCD = m_fAttackCDTime;
        }

        else if (GameDriver.Instance.time - this.m_fLastAttackTime >= nowThisTimeAttackCD && !m_bIsAttackNotJudged && !_bIsSendAttackReq)
        {
            DoOneAttack();
            nowThisTimeAttackCD = m_fAttackCDTime;
        }

    }

    /// <summary>
    /// 开启手动释放
    /// </summary>
    public void SetManualCast(bool isActive)
    {
        // Turning manual cast on stops automatic casting, so m_bAutoCastSkill is the inverse of
        // isActive.
        m_bAutoCastSkill = !isActive;
    }

    /// <summary>
    /// Runs on every subscribed role when any role dies. If the dead role is this one, its move
    /// effect and delayed call are stopped. A role whose target died drops it, moving from ATTACK
    /// to IDLE. A dead followed role is cleared. A skill aimed at the dead role is broken only in
    /// the SKILL state, when the skill allows it and targets a single role.
    /// </summary>
    private void OnRoleDead(RoleLogic role)
    {
        if (role == this) {
            stopMoveEffect();
            m_closeUpdate = false;
            m_bIsAnimationPaused = false;
            if (_mRole_delayHandle.Active) {
                _mRole_delayHandle.Cancel();
            }
        }

        // The pending delayed call is also cancelled when the target dies.
        if (role == Target)
        {
            if (m_fsm.GetCurrentState().StateID == (int)FSMRole.StateEnum.ATTACK)
            {
                ChangeState(FSMRole.StateEnum.IDLE);
            }
            if (_mRole_delayHandle.Active)
            {
                _mRole_delayHandle.Cancel();
            }
            
            ChooseTarget(null);
        }
        if (role == FollowedTarget)
        {
            SetFollowedTarget(null);
        }

        if (CurrentSkill != null && CurrentSkill.SkillTarget == role)
        {
            if (m_fsm.GetCurrentState().StateID == (int)FSMRole.StateEnum.SKILL && CurrentSkill.m_bIsCanBreakedByTargetDead) {
                if (CurrentSkill.TargetType == SkillTargetType.EnemyTarget || CurrentSkill.TargetType == SkillTargetType.FriendTarget || CurrentSkill.TargetType == SkillTargetType.DIYSingleTarget) {
                    CurrentSkill.SkillBreaked();
                    ChangeState(FSMRole.StateEnum.IDLE);                
                }
            }
            else {
                // Outside that case, a pending AI skill ID is cleared only when there is no move
                // effect or the effect is userFree.
                if (mBlackBoard.m_iAIActivateSkillID != 0 && (this.mMoveEffect == MoveEffect.sse_none || this.mMoveEffect == MoveEffect.userFree)) {
                    mBlackBoard.m_iAIActivateSkillID = 0;
                }
            }
        }

        // In the ENTER scene state, when this role died, its aura skills switch their effects off.
        // Any other role holding an aura with the same skill ID then re-activates its own effects,
        // so an aura shared by several holders stays on.
        if (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() == (int)FSMScene.StateEnum.ENTER && role == this)
        {
            List<int> auraIDList = new List<int>();
            for (int i = 0; i < mAllSkillList.Count; i++)
            {
                if (mAllSkillList[i].Type == SkillType.Aura)
                {
                    auraIDList.Add(mAllSkillList[i].mSkillRunData.id_od);
                    for (int j = 0; j < mAllSkillList[i].mEffectList.Count; j++)
                    {
                        EventDispatcher.TriggerEvent(Events.SkillEvents.SkillEffectDeActivated, mAllSkillList[i].mEffectList[j]);
                    }
                }
            }

            foreach (KeyValuePair<int, RoleLogic> r in GameWorld.Instance.Roles)
            {
                if (r.Value == role)
                {
                    continue;
                }
                for (int i = 0; i < r.Value.mAllSkillList.Count; i++)
                {
                    if (r.Value.mAllSkillList[i].Type == SkillType.Aura)
                    {
                        for (int k = auraIDList.Count - 1; k >= 0; k--) {
                            if (auraIDList[k] == r.Value.mAllSkillList[i].mSkillRunData.id_od)
                            {
                                r.Value.mAllSkillList[i].ActivateEffects();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// When the created role is this one, each aura skill plays its cast effects in a loop at the
    /// configured mounts, keeps them in mFxCastList and activates its effects. The three cast lists
    /// are read by the same index, so they must be the same length.
    /// </summary>
    protected virtual void OnRoleCreated(RoleLogic role)
    {
        if (role == this)
        {
            for (int i = 0; i < mAllSkillList.Count; i++)
            {
                if (mAllSkillList[i].Type == SkillType.Aura)
                {
                    for (int j = 0; j < mAllSkillList[i].CastFxList.Count; j++)
                    {
                        Fx fx = role.PlayFx(role, mAllSkillList[i].CastFxList[j].name, mAllSkillList[i].CastFxParamList[j], mAllSkillList[i].CastCoordinateList[j], true);
                        mAllSkillList[i].mFxCastList.Add(fx);
                    }

                    mAllSkillList[i].ActivateEffects();
                }
            }
        }
    }

    /// <summary>
    /// While the scene is in ENTER and this role is alive, each of its aura skills applies its
    /// effects to the entering role. The entering role then has its role effects and rim control
    /// reset, and every subscribed role repeats that reset.
    /// </summary>
    protected virtual void OnRoleEnterBattleField(RoleLogic role)
    {
        if (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() == (int)FSMScene.StateEnum.ENTER && 
            !IsRoleDead())
        {
            for (int i = 0; i < mAllSkillList.Count; i++)
            {
                if (mAllSkillList[i].Type == SkillType.Aura)
                {
                    mAllSkillList[i].ActivateEffects(role);
                }
            }
        }
        if (role != null)
        {
            role.resetRoleModuleState();
        }
    }

    /// <summary>
    /// Does the same target cleanup as OnRoleDead for a role that became unselectable. It also
    /// clears the followed role, and it only returns a single-target skill to IDLE without breaking
    /// it.
    /// </summary>
    private void OnRoleCannotBeSelected(RoleLogic role)
    {
        if (role == Target)
        {
            if (m_fsm.GetCurrentState().StateID == (int)FSMRole.StateEnum.ATTACK)
            {
                ChangeState(FSMRole.StateEnum.IDLE);
            }
            ChooseTarget(null);
            SetFollowedTarget(null);
        }

        if (CurrentSkill != null && CurrentSkill.SkillTarget == role)
        {
            if (m_fsm.GetCurrentState().StateID == (int)FSMRole.StateEnum.SKILL && CurrentSkill.m_bIsCanBreakedByTargetDead)
            {
                if (CurrentSkill.TargetType == SkillTargetType.EnemyTarget || CurrentSkill.TargetType == SkillTargetType.FriendTarget || CurrentSkill.TargetType == SkillTargetType.DIYSingleTarget)
                {
                    ChangeState(FSMRole.StateEnum.IDLE);
                }
            }
            else
            {
                if (mBlackBoard.m_iAIActivateSkillID != 0 && (this.mMoveEffect == MoveEffect.sse_none || this.mMoveEffect == MoveEffect.userFree))
                {
                    mBlackBoard.m_iAIActivateSkillID = 0;
                }
            }
        }
    }

    /// <summary>
    /// Entry point for damage and healing. It drops the hit when the role is dead or an input is
    /// missing. While m_iNotifyHitMeClose is above 0 it shows a fixed marker and ignores the hit.
    /// Values from 0.5 up to 1 round up to 1 and smaller ones become 0 and are ignored, so 0.7
    /// becomes 1 and 0.3 is dropped. It returns true only when Hurted ran.
    /// </summary>
    public virtual bool notifyHitMe(DamageInfo di, RoleLogic whoHitMe, SkillBase skill, bool isNetwork = false)
    {
        if (IsRoleDead() || footMan == null || di == null || whoHitMe == null)
        {
            return false;
        }
        // This lock keeps the role from taking hits. OnPvpBossSkillTriggered sets it for a
        // shield-mode boss that is moving.
        if (m_iNotifyHitMeClose > 0)
        {
            BattleNumberMgr.inst.setNumberOnRoleHead(this, 3, BattleNumberStyle.white, enuXdBattleNumberSignStyle.nullg, false, footMan.transform.position, BattleNumberMgr.CHNOFFSET);
            return false;
        }
        if (di.mValue >= 0.5 && di.mValue < 1)
        {
            di.mValue = 1;
        }
        if (di.mValue < 1)
        {
            di.mValue = 0;
            return false;
        }
        // Hit effects play before the damage switch below is checked, so they still show when
        // damage is turned off. In shield mode, the shield hit effect replaces the skill's own
        // effect and is turned toward the attacker on the ground plane.
        if (skill != null && di.mDmgType != DamageType.Heal && di.mValue > 0)
        {
            if (isOnPvpBossMode())
            {
                //护盾命中特效
                Fx fxz = this.PlayFx(this,"UI_battle_dun_hit_A",0, Coordinate.Local);
                if (!whoHitMe.IsRoleDead())
                {
                    Vector3 face = whoHitMe.footMan.transform.position-this.footMan.transform.position;
                    face.y = 0;
                    fxz.mRootParticle.gameObject.transform.forward = face.normalized;//特效朝向攻击者
                }
            }
            else
            {
                skill.PlayHitFx(this);
            }
        }
        if (!SystemSwitch.IsDamageOpen)//后台GM控制
        {
            return false;
        }
        if (skill != null)
        {
            if (this == whoHitMe && di.mDmgType == DamageType.Heal && skill.Type == SkillType.Auto)
            {
                // auto skill 攻击到自己时 无音效
            }
            else if (skill.bMusicSkillHitDamage) // 标记 skill hit时播放音乐
            {
                AudioMgr.Instance.d2EffectPlay(skill.strMusicSkillHit, false);
            }

        }

        ShowBattleNumber(di);

        Hurted(di);

        // The health bar shows current health over final health, so 300 of 1200 gives 0.25.
        mOverHeadUI.SetHealthValue((float)(mPropIO.GetAgeHealthProp() / mPropIO.GetFinalHealthProp()));

        return true;
    }

    /// <summary>
    /// 为角色给出BUFF,BUFF类型为除入死亡、杀死目标、进入战斗触发外的其他类型BUFF
    /// </summary>
    public virtual bool AddBuff(RoleBuff buff)
    {

        // Persistent buffs go into mBufferList and once-only or on-event buffs (types at or above
        // bt_Static) into mStaticBufferList. Both kinds also go into mAllBufferList and the
        // manager's global list; any other type is only announced and is stored nowhere.
        if (buff.mBuffType == BuffType.bt_Persistant)
        {
            mBufferList.Add(buff);
            mAllBufferList.Add(buff);
            RoleBuffManager.Instance.mBuffList.Add(buff);

        }
        else if (buff.mBuffType >= BuffType.bt_Static || buff.mBuffType == BuffType.bt_Once)
        {
            mStaticBufferList.Add(buff);
            mAllBufferList.Add(buff);
            RoleBuffManager.Instance.mBuffList.Add(buff);

        }

        EventDispatcher.TriggerEvent<RoleBuff>(Events.BuffEvents.BuffAppear, buff);
        // Boss roles also raise BossBuffAppear for every buff, whether or not it was stored.
        if (mRoleType == RoleType.Boss)
        {
            EventDispatcher.TriggerEvent<RoleBuff>(Events.BuffEvents.BossBuffAppear, buff);
        }

        return true;
    }

    /// <summary>
    /// Returns the reflect effect of the first buff in mAllBufferList with the reflect control
    /// type, or null when there is none.
    /// </summary>
    public SkillEffect GetReflectEffectByBuff()
    {
        for (int i = 0; i < mAllBufferList.Count; i++)
        {
            if (mAllBufferList[i].mControlType == ControlType.st_reflect_attack)
            {
                return mAllBufferList[i].mReflectEffect;
            }
        }
        return null;
    }


    public List<Renderer> FootManRendererList
    {
        get
        {
            return footManRendererList;
        }
    }
    public Texture2D RoleTexture
    {
        get
        {
            return _roleTexture;
        }
        protected set
        {
            _roleTexture = value;
        }
    }
    public Color RoleMainColor
    {
        get
        {
            return _roleMainColor;
        }
    }
    public Renderer RoleRenderer 
    {
        get
        {
            return _roleRenderer;
        }
    }

    public bool IsControlledRole
    {
        get { return _bIsControlledRole; }
        set { _bIsControlledRole = value; }
    }
    public GameObject TargetGameObject
    {
        get { return _targetGameObject; }
        set { _targetGameObject = value; }
    }
    /// <summary>
    /// 目标角色
    /// </summary>
    public RoleLogic Target
    {
        get { return _target; }
        set
        {
            _target = value;
        }
    }
    public RoleLogic FollowedTarget
    {
        get { return _followedTarget; }
        set { _followedTarget = value; }
    }

    public enuBaseRoleAction RoleState
    {
        get { return _roleState; }
        set {
            // Changes on the controlled role are logged together with the name of the method two
            // calls above the setter.
            if (this == sm_CurrentControlledRole) {
                StackTrace stackTrace = new StackTrace();
                StackFrame[] sfs = stackTrace.GetFrames();
                Debuger.Log(sfs[2].GetMethod().Name+" 把人物状态修改成: " + value);
            }
            _roleState = value;
        }
    }

    public void OpenAI()
    {
        _bIsAIOpen = true;
    }
    public void OpenFSM()
    {
        _bIsFSMOpen = true;
    }
    public void CloseAI(bool forceClose = false)
    {
        _bIsAIOpen = false;
    }

    /// <summary>
    /// A forced close blocks the AI in DoUpdate even after OpenAI. ResetInfoForRecycle clears it.
    /// </summary>
    public void SetForceClose(bool forceClose) {
        _bIsForceCloseAI = forceClose;
    }
    public bool isForceCloseAI() {
        return _bIsForceCloseAI;
    }

    /// <summary>
    /// Closes the FSM for DoUpdate, optionally as a forced close, and clears the state machine's
    /// parameters.
    /// </summary>
    public void CloseFSM(bool forceClose = false)
    {
        _bIsFSMOpen = false;
        _bIsForceCloseFSM = forceClose;
        m_fsm.ClearParams();
    }

    /// <summary>
    /// Rebuilds footManRendererList from all renderers under the root, leaving out the Shadow
    /// renderer and renderers with a ParticleSystem. Materials of renderers whose names contain
    /// role or wep are added to the default lists that setRoleMaterial restores from.
    /// </summary>
    public void readMaterial()
    {
        Renderer[] footRenderers = mRootGameObject.GetComponentsInChildren<Renderer>();
        _shadowObject = mRootGameObject.transform.Find("Shadow");
        Renderer tempsShadowRenderer = _shadowObject.GetComponent<Renderer>();
        
        footManRendererList.Clear();

        for (int j = 0; j < footRenderers.Length; j++)
        {
            if (footRenderers[j] != tempsShadowRenderer)
            {
                if (footRenderers[j].GetComponent<ParticleSystem>() == null)
                {
                    Renderer tempRenderer = footRenderers[j];
                    footManRendererList.Add(tempRenderer);
                    if (tempRenderer.gameObject.name.Contains("role"))
                    {
                        for (int i = 0; i < tempRenderer.materials.Length; i++)
                        {
                            defaultRoleMaterialList.Add(tempRenderer.materials[i]);
                        }
                    }
                    if (tempRenderer.gameObject.name.Contains("wep"))
                    {
                        for (int i = 0; i < tempRenderer.materials.Length; i++)
                        {
                            defaultWepMaterialList.Add(tempRenderer.materials[i]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets up the role once. It creates the FSM in IDLE and finds the root object. Outside
    /// explorer mode it also adds the overhead UI, records 20 mount and shoot point slots, reads
    /// the main renderer's texture and colour, collects renderers and default materials, sizes the
    /// outline tween lists, and makes sure an AOE child exists. Finally it creates the blackboard,
    /// hides a BornFx or DeathFx child, and subscribes the handlers that OnDestroy removes.
    /// </summary>
    public override void Awake()
    {
        if (parent != null)//防止多次调用Awake
        {
            return;
        }

        // The re-entry guard above depends on parent being set before base.Awake runs.
        parent = GetComponent<MovableEntity>();
        base.Awake();

        m_fsm = new FSMRole(this);
        m_fsm.ChangeState((int)FSMRole.StateEnum.IDLE);
        mRootGameObject = transform.parent.gameObject;
        // Explorer mode skips the UI, mount, renderer and AOE setup. The FSM, blackboard, effect
        // child names and listeners are set up in both modes.
        explorerMode = (xdRoleExplorer.g_Explorer == 1);

        if (!explorerMode)
        {
            mOverHeadUI = gameObject.AddComponent<OverHeadUI>();
            mPropIO.mRole = this;
            mPropIO.SetAgeProp(RolePropID.rpAttackSpeed, -0.1f);

            // Every index from 0 to 19 gets a slot, which is null when child mount i or shootpoint
            // i is missing. GetMountPoint(i) and GetShootPoint(i) therefore map straight to those
            // child names.
            Transform gameObj0 = null;
            for (int i = 0; i < 20; i++)
            {
                gameObj0 = Extensions.GetChild(mRootGameObject, "mount" + i);
                if (gameObj0 != null)
                {
                    _mountList.Add(gameObj0.gameObject);
                }
                else
                {
                    _mountList.Add(null);
                }

                gameObj0 = Extensions.GetChild(mRootGameObject, "shootpoint" + i);
                if (gameObj0 != null)
                {
                    _shootPointList.Add(gameObj0.gameObject);
                }
                else
                {
                    _shootPointList.Add(null);
                }
            }

            _shadowObject = mRootGameObject.transform.Find("Shadow");
            // The child named role must exist under footMan with a material that exposes _MainTex
            // and _Color. RoleMainColor later restores tinted roles to this colour.
            _roleRenderer = Extensions.GetChild(footMan.transform, "role").GetComponent<Renderer>();
            _roleTexture = (Texture2D)_roleRenderer.material.GetTexture("_MainTex");
            _roleMainColor = _roleRenderer.material.GetColor("_Color");
            Renderer[] footRenderers = mRootGameObject.GetComponentsInChildren<Renderer>();
            Renderer tempsShadowRenderer = _shadowObject.GetComponent<Renderer>();

            footManRendererList.Clear();

            for (int j = 0; j < footRenderers.Length; j++)
            {
                if (footRenderers[j] != tempsShadowRenderer)
                {
                    if (footRenderers[j].GetComponent<ParticleSystem>() == null)
                    {
                        Renderer tempRenderer = footRenderers[j];
                        footManRendererList.Add(tempRenderer);
                        if (tempRenderer.gameObject.name.Contains("role")) {
                            for (int i = 0; i < tempRenderer.materials.Length; i++)
                            {
                                defaultRoleMaterialList.Add(tempRenderer.materials[i]);
                            }
                        }
                        if (tempRenderer.gameObject.name.Contains("wep"))
                        {
                            for (int i = 0; i < tempRenderer.materials.Length; i++)
                            {
                                defaultWepMaterialList.Add(tempRenderer.materials[i]);
                            }
                        }
                    }
                }
            }

            // One tween flag, tweening flag and timer ID per collected renderer. SetRoleOutline
            // and TweenAction index these lists with the same index as footManRendererList.
            for (int j = 0; j < footManRendererList.Count; j++)
            {
                _bTweenFlagList.Add(false);
                _bIsTweeningList.Add(false);
                _timerIDList.Add(0);
            }

            // A missing AOE child is created at zero local offset and rotation with unit scale.
            mAoeTransform = Extensions.GetChild(footMan, "AOE");
            if (mAoeTransform == null)
            {
                GameObject aoeCircle = new GameObject();
                aoeCircle.name = "AOE";
                aoeCircle.transform.parent = footMan.transform;
                aoeCircle.transform.localScale = Vector3.one;
                aoeCircle.transform.localPosition = Vector3.zero;
                aoeCircle.transform.localRotation = Quaternion.identity;
                mAoeTransform = aoeCircle.transform;
            }
        }
        // The blackboard is created in both modes because the listeners below use its handler.
        mBlackBoard = new BlackBoard(this);

        // Only the first child whose name starts with BornFx or DeathFx is recorded and hidden.
        // The loop stops there, so a role with both keeps only the one that comes first.
        for (int j = 0; j < mRootGameObject.transform.childCount; j++)
        {
            Transform childTransform = mRootGameObject.transform.GetChild(j);
            if (childTransform.name.StartsWith("BornFx"))
            {
                m_strBornFxName = childTransform.name;
                childTransform.gameObject.SetActive(false);
                break;
            }
            else if (childTransform.name.StartsWith("DeathFx"))
            {
                m_strDeathFxName = childTransform.name;
                childTransform.gameObject.SetActive(false);
                break;
            }
        }

        _addPutItemValue = 0;

        particleOnRole();

        // 监听event相关
		EventDispatcher.AddEventListener<string, RoleLogic, object[]>(Events.RoleAIEvents.PlayerMove, mBlackBoard.HandleAIEvent);
		EventDispatcher.AddEventListener<string, RoleLogic, object[]>(Events.RoleAIEvents.SelfBeHurted, mBlackBoard.HandleAIEvent);
        EventDispatcher.AddEventListener<string, RoleLogic, object[]>(Events.RoleAIEvents.PlayerUseSkill, mBlackBoard.HandleAIEvent);
        EventDispatcher.AddEventListener<string, RoleLogic, object[]>(Events.RoleAIEvents.ChaseTarget, mBlackBoard.HandleAIEvent);
        EventDispatcher.AddEventListener<string, RoleLogic, object[]>(Events.SceneEvents.EnterSceneMove, mBlackBoard.HandleAIEvent);
        EventDispatcher.AddEventListener<string, RoleLogic, object[]>(Events.SceneEvents.ExitSceneMove, mBlackBoard.HandleAIEvent);
        EventDispatcher.AddEventListener<string, RoleLogic, object[]>(Events.SkillEvents.SkillOverToAI, mBlackBoard.HandleAIEvent);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillPvpBossModeLaunch, this.onPvpBossModeLaunch);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillPvpBossModeSkillOver, this.onPvpBossModeSkillOver);
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.PvpBossHealthBroken, this.onPvpBossHealthBroken);
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleCreated, this.OnRoleCreated);
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.EnterBattleField, this.OnRoleEnterBattleField);
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.RoleDead, this.OnRoleDead);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillTriggered, this.OnSkillTriggered);
        EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.CannotBeSelected, this.OnRoleCannotBeSelected);
    }

    /// <summary>
    /// Collects the FxModifiers under footMan whose names contain mount40. setParticleOnRole and
    /// resetRoleModuleState switch their GameObjects, and RoleDead hides them.
    /// </summary>
    public void particleOnRole() {
        FxModifier[] fxModifier = footMan.transform.GetComponentsInChildren<FxModifier>();
        for (int i = 0; i < fxModifier.Length; i++) {
            if(fxModifier[i].name.Contains("mount40"))
                roleFxList.Add(fxModifier[i]);
        }
    }

    public void setParticleOnRole(bool active) {
        for (int i = 0; i < roleFxList.Count; i++) {
            roleFxList[i].gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// Shows the collected role effects and resets the Role_RimControl, adding one first when it is
    /// absent.
    /// </summary>
    public void resetRoleModuleState() {
        for (int i = 0; i < roleFxList.Count; i++) {
            roleFxList[i].gameObject.SetActive(true);
        }

        Role_RimControl rimControl = GetComponent<Role_RimControl>();
        if (rimControl != null)
        {
            rimControl.reset();
        }
        else {
            rimControl = gameObject.AddComponent<Role_RimControl>();
            rimControl.reset();
        }
    }

    /// <summary>
    /// After base setup, every child of a mount or shoot point whose name contains Loop is hidden
    /// and replayed as a looping effect.
    /// </summary>
    public override void Start()
    {
        base.Start();
        for (int j = 0; j < _mountList.Count; j++)
        {
            if (_mountList[j] != null)
            {
                FindAndPlayLoopFx(_mountList[j]);
            }
        }

        for (int j = 0; j < _shootPointList.Count; j++)
        {
            if (_shootPointList[j] != null)
            {
                FindAndPlayLoopFx(_shootPointList[j]);
            }
        }
    }


    /// <summary>
    /// Removes every listener added in Awake. The event names and handler references must match the
    /// ones used there.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        // 移除event相关
		EventDispatcher.RemoveEventListener<string, RoleLogic, object[]>(Events.RoleAIEvents.PlayerMove, mBlackBoard.HandleAIEvent);
		EventDispatcher.RemoveEventListener<string, RoleLogic, object[]>(Events.RoleAIEvents.SelfBeHurted, mBlackBoard.HandleAIEvent);
        EventDispatcher.RemoveEventListener<string, RoleLogic, object[]>(Events.RoleAIEvents.PlayerUseSkill, mBlackBoard.HandleAIEvent);
        EventDispatcher.RemoveEventListener<string, RoleLogic, object[]>(Events.RoleAIEvents.ChaseTarget, mBlackBoard.HandleAIEvent);
        EventDispatcher.RemoveEventListener<string, RoleLogic, object[]>(Events.SceneEvents.EnterSceneMove, mBlackBoard.HandleAIEvent);
        EventDispatcher.RemoveEventListener<string, RoleLogic, object[]>(Events.SceneEvents.ExitSceneMove, mBlackBoard.HandleAIEvent);
        EventDispatcher.RemoveEventListener<string, RoleLogic, object[]>(Events.SkillEvents.SkillOverToAI, mBlackBoard.HandleAIEvent);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillPvpBossModeLaunch, this.onPvpBossModeLaunch);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillPvpBossModeSkillOver, this.onPvpBossModeSkillOver);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillTriggered, this.OnSkillTriggered);
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.PvpBossHealthBroken, this.onPvpBossHealthBroken);
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.EnterBattleField, this.OnRoleEnterBattleField);
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleCreated, this.OnRoleCreated);
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.RoleDead, this.OnRoleDead);
        EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.CannotBeSelected, this.OnRoleCannotBeSelected);
    }

    /// <summary>
    /// Tears the role down. It removes the overhead UI if that UI still has a role, destroys the
    /// skills, drops all targets and empties the skill lists. It then releases the property manager
    /// and hands destruction to the parent MovableEntity. Afterwards mPropIO, mBufferList and
    /// parent are null, so methods that read them must not be called on this role.
    /// </summary>
    public void DestroySelf()
    {
        if (mOverHeadUI.mRole)
        {
           mOverHeadUI.DestroySelf();
           mOverHeadUI = null;
        }
        destroySkill();
        TargetGameObject = null;
        Target = null;
        mSelectQuanTarget = null;
        FollowedTarget = null;
        _lastSearchTargetGrid = null;

        mAllSkillList.Clear();
        mActiveSkillList.Clear();
        mAutoSkillList.Clear();
        mAuraSkillList.Clear();
        SetCurrentSkill(null);
        mBufferList = null;
        mPropIO.OnDestroy();
        mPropIO = null;
        parent.DestroySelf();
        parent = null;
    }

    /// <summary>
    /// 得到范围内 敌军
    /// </summary>
    /// <param name="range"></param>
    /// <returns></returns>
    public List<RoleLogic> GetEnemyRolesInRange(int range)
    {
        // Keeps the entities found around the root position that are living roles, not friendly,
        // still registered in GameWorld.Instance.Roles, and inside the battle area. Neutral roles
        // count as enemies here because only Alliance counts as friendly.
        List<int> entityList = Utils.GetEntitiesInRange(mRootGameObject.transform.position, range);
        List<RoleLogic> roleList = new List<RoleLogic>();
        for (int i = 0; i < entityList.Count; i++)
        {
            EntityBase entity = GameWorld.Instance.Entities[entityList[i]];
            if (entity is RoleLogic)
            {
                RoleLogic target = (RoleLogic)entity;
                if (!target.IsRoleDead() && !this.IsFriend(target) && GameWorld.Instance.Roles.ContainsValue(target) && target.m_bIsInBattleArea)
                {
                    roleList.Add(target);
                }
            }
        }
        return roleList;
    }

    //范围内   同盟
    public List<RoleLogic> GetPartnerRolesInRange(int range) {
        // Uses the same filter but keeps friendly roles and leaves this role out.
        // GetCampRolesInRange below differs only in keeping this role.
        List<int> entityList = Utils.GetEntitiesInRange(mRootGameObject.transform.position, range);
        List<RoleLogic> roleList = new List<RoleLogic>();
        for (int i = 0; i < entityList.Count; i++) {
            EntityBase entity = GameWorld.Instance.Entities[entityList[i]];
            if (entity is RoleLogic) {
                RoleLogic target = (RoleLogic)entity;
                if (target == this) {
                    continue;
                }
                if (!target.IsRoleDead() && this.IsFriend(target) && GameWorld.Instance.Roles.ContainsValue(target) && target.m_bIsInBattleArea)
                {
                    roleList.Add(target);
                }
            }
        }
        return roleList;
    }

    //范围内   自己阵营
    public List<RoleLogic> GetCampRolesInRange(int range)
    {
        List<int> entityList = Utils.GetEntitiesInRange(mRootGameObject.transform.position, range);
        List<RoleLogic> roleList = new List<RoleLogic>();
        for (int i = 0; i < entityList.Count; i++)
        {
            EntityBase entity = GameWorld.Instance.Entities[entityList[i]];
            if (entity is RoleLogic)
            {
                RoleLogic target = (RoleLogic)entity;
                if (!target.IsRoleDead() && this.IsFriend(target) && GameWorld.Instance.Roles.ContainsValue(target) && target.m_bIsInBattleArea)
                {
                    roleList.Add(target);
                }
            }
        }
        return roleList;
    }

    /// <summary>
    /// 设置成为玩家控制角色
    /// </summary>
    public void SetAsMainRole()
    {
        // Static sm_MainRole decides who counts as friendly in DivideIntoCamp, SelectSkill and
        // RoleDead.
        sm_MainRole = this;

        EventDispatcher.TriggerEvent(Events.RoleEvents.MainRoleSetted);
    }

    /// <summary>
    /// Starts a knock-up. It is ignored on a dead role. Otherwise it cancels any attack, sets the
    /// HitFlyUp effect and adds a CurveMove lasting 0.8 seconds that starts and ends at the current
    /// position, with MoveEffectOver as its callback. The cached follow grid is reset.
    /// </summary>
    public void setRoleFlyUp(MovableEntity.notifyRoleSpcl func, ZoneObject setZo, int flySort)
    {
        if (this.IsRoleDead() || this.RoleState == enuBaseRoleAction.braDead)
        {
            return;
        }
        _moveCallBack = func;

        CancelAttack();
        mMoveEffect = MoveEffect.HitFlyUp;

        mCurveMove = mRootGameObject.AddComponent<CurveMove>();
        mCurveMove.SetMoveParameter(0.8f, mRootGameObject.transform.position, mRootGameObject.transform.position, - 50, MoveEffectOver);
        _lastSearchTargetGrid = AIGridPathFind.Instance.GetGrid(-1, -1);
    }

    public bool setRoleFlyForward(MovableEntity.notifyRoleSpcl func, ZoneObject setZo, Vector3 destPos, MoveEffect moveEffect, float speed = 2.1f)
    {
        mMoveEffect = moveEffect;
        _moveCallBack = func;

        float _distance = Vector3.Distance(mRootGameObject.transform.position, destPos);
        // Travel time is distance / 20, so 10 units take 0.5 seconds. Knock-backs and forward
        // jumps pass -50 to the curve; other effects pass 0. The method always returns true.
        float _time = _distance / 20;  

        mCurveMove = mRootGameObject.AddComponent<CurveMove>();
        if (moveEffect == MoveEffect.HitFlyBack || moveEffect == MoveEffect.HitFlyBackDown || moveEffect == MoveEffect.JumpForward)
        {
            mCurveMove.SetMoveParameter(_time, mRootGameObject.transform.position, destPos, -50, MoveEffectOver);
        }
        else
        {
            mCurveMove.SetMoveParameter(_time, mRootGameObject.transform.position, destPos, 0, MoveEffectOver);
        }
        _lastSearchTargetGrid = AIGridPathFind.Instance.GetGrid(-1, -1);

        return true;
    }


    /// <summary>
    /// Same as setRoleFlyForward but with a fixed duration. JumpForwardOnTime also joins the
    /// effects that pass -50.
    /// </summary>
    public bool setRoleFlyForwardOnTime(MovableEntity.notifyRoleSpcl func, ZoneObject setZo, Vector3 destPos, MoveEffect moveEffect, float time = 0.5f)
    {
        mMoveEffect = moveEffect;
        _moveCallBack = func;
  

        mCurveMove = mRootGameObject.AddComponent<CurveMove>();
        if (moveEffect == MoveEffect.HitFlyBack || moveEffect == MoveEffect.HitFlyBackDown || moveEffect == MoveEffect.JumpForward || moveEffect == MoveEffect.JumpForwardOnTime)
        {
            mCurveMove.SetMoveParameterOnTime(time, mRootGameObject.transform.position, destPos, -50, MoveEffectOver);
        }
        else
        {
            mCurveMove.SetMoveParameterOnTime(time, mRootGameObject.transform.position, destPos, 0, MoveEffectOver);
        }
        _lastSearchTargetGrid = AIGridPathFind.Instance.GetGrid(-1, -1);

        return true;
    }

    /// <summary>
    /// 是否是同盟
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public bool IsFriend(RoleLogic target)
    {
        // A role counts as friendly only when CheckTargetRelation gives Alliance. A null target or
        // a missing camp is therefore never friendly.
        CampState campState = CheckTargetRelation(target);
        return campState == CampState.Alliance;
    }


    /// <summary>
    /// 得到战场上该玩家控制角色的所有同盟
    /// </summary>
    /// <param name="ifOnlyAlive"></param>
    /// <param name="ifOnlyCanBeSelected"></param>
    /// <param name="ifOnlyInBattleField"></param>
    /// <param name="needDontTower">是否返回需要过滤tower， true表示过滤</param>
    /// <returns></returns>
    public List<RoleLogic> GetPartnerRoles(bool ifOnlyAlive = false, bool ifOnlyCanBeSelected = false,
                               bool ifOnlyInBattleField = false, bool needDontTower = false)
    {
        // Walks the roles in ascending battle ID order because the keys are sorted first, so the
        // result order does not depend on dictionary order. Each flag adds a filter: alive,
        // selectable, inside the battle area, and, with needDontTower, passing panduanNoTower.
        // This role is always left out.
        List<RoleLogic> partners = new List<RoleLogic>();
        List<int> keys = new List<int>(GameWorld.Instance.Roles.Keys);
        keys.Sort();
        for (int i = 0; i < keys.Count; i++)
        {
            RoleLogic role = GameWorld.Instance.Roles[keys[i]];
            if (role == this)
            {
                continue;
            }
            if (ifOnlyAlive && role.IsRoleDead())
            {
                continue;
            }
            if (ifOnlyCanBeSelected && role.m_iFlagCannotBeSelected > 0)
            {
                continue;
            }
            if (ifOnlyInBattleField && !role.m_bIsInBattleArea)
            {
                continue;
            }
            if (needDontTower && !panduanNoTower(role))
            {
                continue;
            }
            if (IsFriend(role))
            {
                partners.Add(role);
            }
        }

        return partners;
    }


    /// <summary>
    /// Returns the closest living role in the battle area whose relation toward this role is
    /// Against, measured on the ground plane. Unlike GetEnemyRoles, it skips neutral roles. When no
    /// role qualifies it returns this role.
    /// </summary>
    public RoleLogic getNearestEnemy() {
        float minDis = 999999f;
        RoleLogic theNearlyRole = this;

        List<RoleLogic> roleLogicList = GameWorld.Instance.RoleList;
        for (int i = 0; i < roleLogicList.Count; i++)
        {
            RoleLogic role = roleLogicList[i];
            if (role == this || role.IsRoleDead() || role.CheckTargetRelation(this) != CampState.Against || !role.m_bIsInBattleArea)
                continue;

            Vector3 dir = footMan.transform.position - role.footMan.transform.position;
            dir.y = 0f;
            if (dir.magnitude < minDis)
            { 
                minDis = dir.magnitude;
                theNearlyRole = role;
            }
        }
        return theNearlyRole;
    }

    /// <summary>
    /// Walks the roles the same way as GetPartnerRoles but keeps every role that is not friendly,
    /// neutral ones included. Null entries are skipped. This role is added only when it has no
    /// camp.
    /// </summary>
    public List<RoleLogic> GetEnemyRoles(bool ifOnlyAlive = false, bool ifOnlyCanBeSelected = false,
                               bool ifOnlyInBattleField = false, bool needDontTower = false) {
        List<RoleLogic> enemys = new List<RoleLogic>();
        List<int> keys = new List<int>(GameWorld.Instance.Roles.Keys);
        keys.Sort();
        for (int i = 0; i < keys.Count; i++) {
            RoleLogic role = GameWorld.Instance.Roles[keys[i]];
            if (role == null) {
                continue;
            }
            if (ifOnlyAlive && role.IsRoleDead()) {
                continue;
            }
            if (ifOnlyCanBeSelected && role.m_iFlagCannotBeSelected > 0) {
                continue;
            }
            if (ifOnlyInBattleField && !role.m_bIsInBattleArea) {
                continue;
            }
            if (needDontTower && !panduanNoTower(role)) {
                continue;
            }
            if (!IsFriend(role)) {
                enemys.Add(role);
            }
        }
        return enemys;
    }

    /// <summary>
    /// Returns false only for a Role_PVPTower whose qizichijineng is false; every other role
    /// passes.
    /// </summary>
    public bool panduanNoTower(RoleLogic target) {
        Role_PVPTower towerLogic = target as Role_PVPTower;
        if (towerLogic != null && towerLogic.qizichijineng==false)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Like panduanNoTower, but it also returns false for any Role_Tower.
    /// </summary>
    public bool panduanNoTowerAll(RoleLogic target){
        Role_Tower towerLogic = target as Role_Tower;
        Role_PVPTower towerLogic2 = target as Role_PVPTower;
        if (towerLogic != null || (towerLogic2 != null && towerLogic2.qizichijineng == false))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 得到战场上该阵营所有角色
    /// </summary>
    /// <param name="ifOnlyAlive"></param>
    /// <param name="ifOnlyCanBeSelected"></param>
    /// <param name="ifOnlyInBattleField"></param>
    /// <returns></returns>
    public List<RoleLogic> GetCampRoles(bool ifOnlyAlive = false, bool ifOnlyCanBeSelected = false,
                               bool ifOnlyInBattleField = false, bool needDontTower = false)
    {
        // Applies the same filters as GetPartnerRoles, but this role is included when it passes
        // them.
        List<RoleLogic> camps = new List<RoleLogic>();
        List<int> keys = new List<int>(GameWorld.Instance.Roles.Keys);
        keys.Sort();
        for (int i = 0; i < keys.Count; i++)
        {
            RoleLogic role = GameWorld.Instance.Roles[keys[i]];
            if (ifOnlyAlive && role.IsRoleDead())
            {
                continue;
            }
            if (ifOnlyCanBeSelected && role.m_iFlagCannotBeSelected > 0)
            {
                continue;
            }
            if (ifOnlyInBattleField && !role.m_bIsInBattleArea)
            {
                continue;
            }
            if (needDontTower && !panduanNoTower(role))
            {
                continue;
            }
            if (IsFriend(role))
            {
                camps.Add(role);
            }
        }

        return camps;
    }

    public void setRoleCamp(Camp camp)
    {
        mRoleCamp = camp;
    }

    /// <summary>
    /// 按照阵营分别加入HashTable
    /// </summary>
    public void DivideIntoCamp()
    {
        // Files the role under its battle ID in Partners or Enemies. Before a main role exists,
        // the camp ID is compared with the stage's partner and enemy camps, and a role in neither
        // camp is filed nowhere. After that, roles friendly to the main role become partners and
        // get a selection ring, and all others become enemies.
        if (sm_MainRole == null)
        {
            if (mRoleCamp.m_iCampID == TollgateAI.Instance.mPartnerCamp.m_iCampID)
            {
                GameWorld.Instance.Partners[m_iBattleID] = this;
            }
            else if (mRoleCamp.m_iCampID == TollgateAI.Instance.mEnemyCamp.m_iCampID)
            {
                GameWorld.Instance.Enemies[m_iBattleID] = this;
            }
            return;
        }

        if (IsFriend(sm_MainRole))
        {
            GameWorld.Instance.Partners[m_iBattleID] = this;

            // In PvP hunting, partner roles whose pvpSelf is false use the second ring effect.
            string fxName = "UI_Select_Normal";
            if (TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting &&
                !pvpSelf) {
                fxName = "UI_Select_Normal2";
                }
            roleSelectFx = Fx.CreateFxAndPlay(fxName, GetMountPoint(0), Vector3.zero, Vector3.one, Quaternion.identity, true);
            roleSelectFx.setLayer(LayerMask.NameToLayer("Partner"));           
            roleSelectFx.mInstance.transform.localPosition = new Vector3(0f, 0.1f, 0f);
            // The local scale is the zone radius divided by the mount's x lossy scale, so the
            // ring's world size follows the radius. A radius of 1.5 under a mount scaled 3 gives
            // local scale 0.5.
            roleSelectFx.mInstance.transform.localScale = Vector3.one * MyZoneObject.m_fRadius / GetMountPoint(0).transform.lossyScale.x;
            roleSelectFx.Play(true);
        }
        else
        {
            GameWorld.Instance.Enemies[m_iBattleID] = this;
        }
    }

    public void ChaseTarget(RoleLogic target)
    {
        // Passes the target's parent GameObject, which ChooseTarget resolves back through its lbi
        // child, and follows the same role. Null clears both.
        ChooseTarget(target == null ? null : target.transform.parent.gameObject);
        SetFollowedTarget(target);
    }

    public void SetActionAttack(GameObject obj)
    {
        // Switches to attacking obj. It is ignored when the role is dead, when obj is null or this
        // role's own body, or when the role is already attacking that object. A new object
        // replaces the old target. An active skill that is casting or triggered returns right
        // after the target switch. Otherwise the role faces the target unless rotation is blocked,
        // tells SetStopWalk whether the target is within attack view and no attack clip is
        // playing, and sets RoleState to braAttack.
        if (this.IsRoleDead() || this.RoleState == enuBaseRoleAction.braDead)
        {
            return; 
        }
        if (obj == null || obj == footMan ||
            (TargetGameObject == obj && RoleState == enuBaseRoleAction.braAttack))
        {
            return; 
        }
        if (TargetGameObject != obj)
        {
            if (TargetGameObject)
            {
                ChooseTarget(null);
            }
            ChooseTarget(obj);
        }
        if (Target == null)
        {
            return;
        }

        //吟唱模式下 不改变朝向
        if (IsSkillInCastingTriggeredState())
        {
            return;
        }

        if (m_iFlagCannotRotate < 1)
        {
            Vector3 aimPos = Target.footMan.transform.position - footMan.transform.position;
            SetRoleFaceDirectly(aimPos);
        }

      

        if (Target)
        {
            bool areTargetAndMeStopped = (IsWithInDistance(Target.MyZoneObject, MyZoneObject, mPropIO.GetFinalProp(RolePropID.rpAttackView)) && !(this.ActState == RoleAnimationEnum.Attack));
            SetStopWalk(areTargetAndMeStopped);
            ClearWaitBlockGone();
            RoleState = enuBaseRoleAction.braAttack;
        }
    }

    public void AIProc(FSMRole.StateEnum stateID, params object[] param)
    {
        // Enters stateID when no state is current, when another state is current, or when params
        // are given and differ from the current state's params. Otherwise it only updates the
        // current state, so calling it each frame with the same state and no params keeps updating
        // without re-entering.
        StateBase<RoleLogic> currentState = m_fsm.GetCurrentState();
        if (currentState == null)
        {
            ChangeState(stateID, param);

        }
        else if (currentState.StateID != (int)stateID || (param.Length != 0 && !Extensions.IsEqual<object>(currentState.mParams, param) ))
        {
            ChangeState(stateID, param);
        }
        else if (currentState.StateID == (int)stateID)
        {
            currentState.Update();
        }
    }

    public void ChangeState(FSMRole.StateEnum stateID, params object[] param)
    {
        m_fsm.ChangeState((int)stateID, param);
    }

    public bool SelectSkill(int skillIdx)
    {
        // Makes entry skillIdx of mActiveSkillList the current skill. The role must be alive and
        // not silenced, no skill may be casting or triggered, the index must be in range and the
        // skill must be able to launch. A role friendly to the main role also becomes the
        // controlled role.
        if (this.IsRoleDead() || this.RoleState == enuBaseRoleAction.braDead || m_iFlagCannotUseSkill > 0)
        {
            return false;
        }

        if (this.IsSkillInCastingTriggeredState())
        {
            return false;
        }

        if (skillIdx >= mActiveSkillList.Count)
        {
            return false;
        }

        if (mActiveSkillList[skillIdx].IsCanLaunch() == false)
        {
            return false;
        }

        if (IsFriend(sm_MainRole))
        {
            //设置为玩家控制的角色
            this.SetAsControlledRole();
        }
        //选择技能
        SetCurrentSkill(mActiveSkillList[skillIdx]);

        return true;
    }




    public bool isMageRole() {
        //只要有一个魔法攻击技能 就算是魔法师
        for (int i = 0; i < mAllSkillList.Count; i++) {
            if (mAllSkillList[i].m_mageAttack > 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// 角色是否已经死亡
    /// </summary>
    /// <returns></returns>
    public bool IsRoleDead()
    {
        return !MyZoneObject.m_bIsAlive;
    }

    /// <summary>
    /// 不可被选中
    /// </summary>
    public void SetCannotBeSelected(bool open)
    {
        if (open)
        {
            m_iFlagCannotBeSelected += 1;
        }
        else
        {
            m_iFlagCannotBeSelected -= 1;
        }
    }

    public void SetBlind(bool open)
    {
        if (open)
        {
            m_iFlagAttackMiss += 1;
        }
        else
        {
            m_iFlagAttackMiss -= 1;
            if (m_iFlagAttackMiss < 0)
            {
                m_iFlagAttackMiss = 0;
            }
        }
    }

    /// <summary>
    /// 设置不能移动
    /// </summary>
    /// <param name="open"></param>
    public void SetCannotMove(bool open)
    {
        // While any block source is open, the role stops. A role in mid-walk, marked by
        // mPlayerMoveDist.y == 1, switches to the standing clip first and clears that marker. When
        // the counter drops to 0 or below, SetRoleWalk is called again with curDistPos.
        if (open)
        {
            m_iFlagCannotMove += 1;
        }
        else
        {
            m_iFlagCannotMove -= 1;
        }

        if (m_iFlagCannotMove > 0)
        {
            if (mPlayerMoveDist.y == 1)
            {
                this.FromMoveToStop();
                mPlayerMoveDist.y = 0;
            }
            SetStopWalk(true);
            ClearWaitBlockGone();
        }
        else
        {
            SetRoleWalk(curDistPos);
        }
    }


    /// <summary>
    /// 沉默效果 Open为true时开启沉默效果 为false时取消沉默效果
    /// </summary>
    /// <param name="open"></param>
    public void SetSilenced(bool open)
    {
        // Each silence adds 1, raises the silence event, and cancels a skill being selected by a
        // role friendly to the controlled role, closing its effect and range UI. Each release
        // subtracts 1. Only when the counter reaches 0 is it clamped and the unsilence event
        // raised, so two silences need two releases.
        if (open)
        {
            m_iFlagCannotUseSkill += 1;
            EventDispatcher.TriggerEvent<RoleLogic, bool>(Events.RoleEvents.RoleSilenced, this, true);
            if (IsFriend(RoleLogic.sm_CurrentControlledRole) &&
                CurrentSkill != null && CurrentSkill.State == SkillState.Selected)
            {
                CurrentSkill.SkillSelectedCancel();
                this.CancelUseSkill(CurrentSkill);
                this.PlaySelectSkillFx(false);
                Scene3DUI.Instance.HideSelectArrow();
                Scene3DUI.Instance.ShowCastRangeCircle(this, false, 0f, Vector3.zero);
                Scene3DUI.Instance.ShowGroundAoeRangeCircle(this, false, false, 0f, Vector3.zero);
                TouchControl.Instance.ExitSelectSkillTarget();
            }
            
            
        }
        else
        {
            m_iFlagCannotUseSkill -= 1;

            if (m_iFlagCannotUseSkill <= 0)
            {
                m_iFlagCannotUseSkill = 0;
                EventDispatcher.TriggerEvent<RoleLogic, bool>(Events.RoleEvents.RoleSilenced, this, false);
            }
        }
    }

    public void SetImmunePhysicalDamage(bool open)
    {
        if (open)
        {
            m_iFlagImmunePhysicalDamage += 1;
        }
        else
        {
            m_iFlagImmunePhysicalDamage -= 1;
            if (m_iFlagImmunePhysicalDamage < 0)
            {
                m_iFlagImmunePhysicalDamage = 0;
            }
        }
        
    }
    public void SetImmuneMagicDamage(bool open)
    {
        if (open)
        {
            m_iFlagImmuneMagicDamage += 1;
        }
        else
        {
            m_iFlagImmuneMagicDamage -= 1;
            if (m_iFlagImmuneMagicDamage < 0)
            {
                m_iFlagImmuneMagicDamage = 0;
            }
        }
        
    }

    /// <summary>
    /// Raises the physical, magic, real-damage, lose-control and bad-effect immunity counters
    /// together, and lowers them together on release. On open it also destroys bad persistent
    /// buffs. The index moves only past buffs that are kept, so the loop ends only as destroyed
    /// buffs leave mBufferList.
    /// </summary>
    public void SetInvincible(bool open)
    {
        if (open)
        {
            m_iFlagImmunePhysicalDamage += 1;
            m_iFlagImmuneMagicDamage += 1;
            m_iFlagImmuneRealDamage += 1;
            m_iFlagImmuneLoseControl += 1;
            m_iFlagImmuneBadEffect += 1;

            int index = 0;
            while (index < mBufferList.Count)
            {
                if (mBufferList[index].mGoodBadType == GoodBadType.Bad)
                {
                    mBufferList[index].SetDestroy();
                }
                else
                {
                    index++;
                }
            }
        }
        else
        {
            m_iFlagImmunePhysicalDamage -= 1;
            m_iFlagImmuneMagicDamage -= 1;
            m_iFlagImmuneRealDamage -= 1;
            m_iFlagImmuneLoseControl -= 1;
            m_iFlagImmuneBadEffect -= 1;
        }
    }

    public void SetStun(bool open)
    {
        // Stun counts as a lose-control source, and opening it also plays the dizzy clip.
        SetFlagLoseControl(open);

        if (open)
        {
            PlayRoleAnimation(RoleAnimationEnum.Dizzy);
        }
    }

    public void SetFlagImmuneHitBack(bool flag)
    {
        if (flag)
        {
            m_iFlagImmuneHitBack += 1;
        }
        else
        {
            m_iFlagImmuneHitBack -= 1;
            if (m_iFlagImmuneHitBack < 0)
            {
                m_iFlagImmuneHitBack = 0;
            }
        }
    }

    public void SetFlagLoseControl(bool flag)
    {
        // Counts lose-control sources. A dead role has its silence released once and the counter
        // zeroed. Otherwise the first source silences the role and the last release lifts the
        // silence: 0→1 silences and 1→0 unsilences, while 1→2 and 2→1 leave it alone. While any
        // source is open the AI is closed and the FSM enters LOSECONTROL; otherwise the AI and FSM
        // are reopened.
        if (this.IsRoleDead())
        {
            SetSilenced(false);

            m_iFlagLoseControl = 0;
            return;
        }

        if (flag)
        {
            if (m_iFlagLoseControl < 1)
            {
                SetSilenced(true);
            }
            m_iFlagLoseControl += 1;
        }
        else
        {
            if (m_iFlagLoseControl == 1)
            {
                SetSilenced(false);
            }
            m_iFlagLoseControl -= 1;
        }
        if(m_iFlagLoseControl > 0)
        {
            CloseAI();
            ChangeState(FSMRole.StateEnum.LOSECONTROL);
        }
        else
        {
            OpenAI();
            OpenFSM();
        }

    }




    /// <summary>
    /// 做角色的UpdateUI
    /// </summary>
    public virtual void LateUpdate()
    {
        // Refreshes the overhead UI every frame while it still has a role.
        if (mOverHeadUI != null && mOverHeadUI.mRole)
        {
            mOverHeadUI.UpdateSelf();
        }
    }

    public bool stopMoveEffect() {//及时停下滞空角色
        // Ends a knock-back or similar move at once. It clears the effect, updates the curve one
        // more time and checks the grid under the root. It returns true when that grid is inside
        // the battle area and passes IsGridInBlock2. Otherwise it stops the curve's horizontal
        // move, forces the position back and returns false. It also returns false when no move
        // effect was running.
        if (mMoveEffect != MoveEffect.sse_none && mMoveEffect != MoveEffect.userFree) {
            mMoveEffect = MoveEffect.sse_none;
            mCurveMove.DoUpdate(); 
            Vector2 g = AIGridPathFind.Instance.TransWorldPositionToGridIndex(mRootGameObject.transform.position);
            int tempX = (int)g.x;
            int tempZ = (int)g.y;
            if (!AIGridPathFind.Instance.IsGridInBattleArea(AIGridPathFind.Instance.grids[tempX, tempZ], MyZoneObject) || !AIGridPathFind.Instance.IsGridInBlock2(AIGridPathFind.Instance.grids[tempX, tempZ], MyZoneObject)) {
                //此处有防止在战场外的保险
                mCurveMove.StopXZMove();
                ForceAdjustPosition();
                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Hook for subclasses. DoUpdate calls it each frame once any PvP start wait is over.
    /// </summary>
    public virtual void onDoUpdate() {
    }

    /// <summary>
    /// 判断AI开关 和 FSM开关，更新动作
    /// </summary>
    public void DoUpdate()
    {
        // Per-frame role update. In PvP stages before pvp_BeginFight reaches 1, only the FSM runs.
        // Otherwise the subclass and boss walk-back updates run first, and a disabled role updates
        // its skills only in PvP. Then the AI runs, or the FSM if the AI is absent or closed. A
        // dead role without reborn winds down its skills and stops. A living role updates its
        // skills, any curved move and, except for the VirtualRole and Tower modules, life
        // regeneration.
        if (TollgateAI.Instance.mTollgateType == TollgateType.PVP || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
        {
            if (PVPManager.Instance.pvp_BeginFight < 1)
            {
                if(m_fsm != null && _bIsFSMOpen &&  !_bIsForceCloseFSM )
                {
                    m_fsm.Update();
                }

                    return;    
            }
        }

        onDoUpdate();
        onPvpBossWalkingBack();

        if (!this.enabled)
        {
            if (TollgateAI.Instance.mTollgateType == TollgateType.PVP || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting){for (int i = 0; i < mAllSkillList.Count; i++){mAllSkillList[i].DoUpdate();}}
                return;
        }


        //最重要的自动化检测 AI
        if (m_AI != null && _bIsAIOpen && !_bIsForceCloseAI)
        {
            // When the AI runs, it replaces the FSM update for that frame.
            m_AI.Proc(this);
        }
        else if (m_fsm != null && _bIsFSMOpen && !_bIsForceCloseFSM)
        {
            m_fsm.Update();
        }

        if (this.IsRoleDead())//当死亡时，特殊处理死亡动作
        {
            // A positive reborn count keeps the dead role on the normal update path below.
            if (mPropIO.GetAgeProp(RolePropID.rpReborn) > 0) {
                //当死亡时是可重生的 继续按正常模式更新
            }
            else {
                // Without reborn, every skill gets its death update and any skill still running is
                // ended.
                for (int i = 0; i < mAllSkillList.Count; i++) {
                    mAllSkillList[i].DoDeathUpdate();
                    if (mAllSkillList[i].State != SkillState.Null && mAllSkillList[i].State != SkillState.Over){mAllSkillList[i].SkillOver();}
                }
                return;
            }
        }
        


        //当没有死亡时，可以进行技能的AI判断   
        for (int i = 0; i < mAllSkillList.Count; i++)
        {

            mAllSkillList[i].DoUpdate();
        }

        // Each frame of a curved move is followed by a grid check. Leaving the battle area or
        // landing on a blocked grid stops the horizontal move and forces the position back.
        if (mMoveEffect != MoveEffect.sse_none && mMoveEffect != MoveEffect.userFree) {
            mCurveMove.DoUpdate();

            Vector2 tGrid = AIGridPathFind.Instance.TransWorldPositionToGridIndex(mRootGameObject.transform.position);
            int tempX = (int)tGrid.x;
            int tempZ = (int)tGrid.y;

            if (!AIGridPathFind.Instance.IsGridInBattleArea(AIGridPathFind.Instance.grids[tempX, tempZ], MyZoneObject) || !AIGridPathFind.Instance.IsGridInBlock2(AIGridPathFind.Instance.grids[tempX, tempZ], MyZoneObject)) {
                //此处有防止在战场外的保险
                mCurveMove.StopXZMove();
                ForceAdjustPosition();  
            }

        }

        if (moduleName == "VirtualRole" || moduleName == "Tower")
        {
        }
        else
        {
            // Regeneration ticks every 5 seconds and keeps the excess time. The heal is flat
            // recovery plus percent recovery times max health, scaled by 1 + heal bonus. With 10
            // flat, 0.01 percent, 1000 max health and a 0.5 bonus, the heal is (10 + 10) × 1.5 =
            // 30. It goes through notifyHitMe as a self heal, so it is shown and capped like any
            // other heal.
            _fLifeRecoverTimeAge += GameDriver.Instance.deltaTime;
            if (_fLifeRecoverTimeAge > 5.0f)
            {
                _fLifeRecoverTimeAge -= 5.0f;
                float healthProp = (float)mPropIO.GetAgeHealthProp();
                float healthRecvPreProp = mPropIO.GetFinalProp(RolePropID.rpHealthRecvPre);
                float healthRecvProp = mPropIO.GetFinalProp(RolePropID.rpHealthRecv);
                float maxHealthProp = (float)mPropIO.GetFinalHealthProp();
                float healthRecvTotalProp = healthRecvProp + healthRecvPreProp * maxHealthProp;

                {
                    DamageInfo di = DamageInfo.Template();
                    di.mDmgType = DamageType.Heal;
                    di.mDmgJudgeType = DamageJudgeType.Normal;
                    di.mValue = healthRecvTotalProp;
                    di.m_iSkillID = 0;
                    float healAdd = mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
                    di.mValue *= 1+healAdd;
                    if (di.mValue > 0)
                    {
                        notifyHitMe(di, this, null);
                    }
                                
                }
            }
        }
    }

    //销毁所有技能
    public void destroySkill()
    {
        // Calls destroySelfInner on every non-null skill. DestroySelf empties the lists
        // afterwards.
        for (int i = 0; i < mAllSkillList.Count; i++)
        {
            if (mAllSkillList[i] != null)
            {
                mAllSkillList[i].destroySelfInner();
            }
        }
    }
    /// <summary>
    /// Check if casting skills
    /// </summary>
    /// <returns></returns>
    public bool IsSkillCasting()
    {
        // True when any active skill is Casting or Guiding. IsSkillCastingNotAuto below skips Auto
        // skills, and IsSkillInCastingTriggeredState checks Casting or Triggered instead.
        for (int i = 0; i < mActiveSkillList.Count; i++)
        {
            SkillBase skill = mActiveSkillList[i];
            if (skill.State == SkillState.Casting || skill.State == SkillState.Guiding)
            {
                return true;
            }
        }
        return false;
    }

    //除普通攻击
    public bool IsSkillCastingNotAuto()
    {
        for (int i = 0; i < mActiveSkillList.Count; i++)
        {
            SkillBase skill = mActiveSkillList[i];
            if (skill.Type == SkillType.Auto) {
                continue;
            }
            if (skill.State == SkillState.Casting || skill.State == SkillState.Guiding)
            {
                return true;
            }
        }
        return false;
    }

    
    public void ChooseTarget(GameObject target)
    {
        // Sets Target from a role's GameObject by reading the RoleLogic on its child named lbi.
        // Roles that are missing, unselectable, dead or already the target are skipped. Null
        // clears the target and hides the red circle. On a dead role the method changes nothing.
        if (IsRoleDead())
        {
            return;
        }

        // 如果目标为空
        if (target == null)
        {
            // 并且目标原先目标不为空
            if (this.Target != null)
            {
                Target = null;
                TargetGameObject = null;
                    Scene3DUI.Instance.ShowRedSelectedCircle(null, false, 0f, Vector3.zero);
            }
        }
        else
        { 
            Transform lbiTransform = Extensions.GetChild(target.transform, "lbi");
            RoleLogic p = lbiTransform != null ? lbiTransform.GetComponent<RoleLogic>() : null;
            if (p == null || p.m_iFlagCannotBeSelected > 0) {
                return;
            }
            //如果目标角色不为空 && 该角色不是当前目标 && 该角色没死亡
            if (null != p && p != Target && !p.IsRoleDead())
            {
                Target = p;
                TargetGameObject = p.footMan;
            }
        }
    }


    public virtual void CancelAttack()
    {
        
        // Returns to the standing clip and clears the attack flags and age. It also resets the
        // auto skill: its charge and guide ages go to 0, its cast and guide effects begin closing,
        // its guide list is emptied and its state is set to Null, so UpdateAttacking may start
        // again.
        PlayRoleAnimation(RoleAnimationEnum.Root);

        m_bIsAttacking = false;
        m_bIsAttackNotJudged = false;
        _fAttackTimeAge = 0;

        
        if (mAutoSkill != null)
        {
            mAutoSkill.ChargeTimeAge = 0;
            mAutoSkill.GuideTimeAge = 0;

            for (int i = 0; i < mAutoSkill.mFxCastList.Count; i++)
            {
                mAutoSkill.mFxCastList[i].BeginClose();
            }
            for (int i = 0; i < mAutoSkill.mFxGuideList.Count; i++)
            {
                mAutoSkill.mFxGuideList[i].BeginClose();
            }
            mAutoSkill.mFxGuideList.Clear();

            mAutoSkill.State = SkillState.Null;
        }

    }


    public CampState CheckTargetRelation(RoleLogic logicTarget)
    {
        // Gives the relation of this role toward logicTarget. A null target gives Error_Max and a
        // missing camp gives Neutral. The same camp ID gives Alliance. Otherwise the state comes
        // from this camp's relation list for the target's camp, with Neutral when there is no
        // entry. Only this role's list is read, so the relation need not be the same in both
        // directions.
        if (logicTarget == null)
        {
            return CampState.Error_Max;
        }
        if (logicTarget.mRoleCamp == null || mRoleCamp == null)
        {
            //默认中立
            return CampState.Neutral;
        }
        if (mRoleCamp.m_iCampID == logicTarget.mRoleCamp.m_iCampID)
        {
            //默认同盟
            return CampState.Alliance;
        }
        else
        {
            CampRelation campRelation = null;
            for (int i = 0; i < mRoleCamp.mRelationList.Count; i++)
            {
                campRelation = mRoleCamp.mRelationList[i];
                if (campRelation.campId == logicTarget.mRoleCamp.m_iCampID)
                {
                    return campRelation.state;
                }
            }
        }

        return CampState.Neutral;
    }

    /// <summary>
    /// 清除目标和跟随目标
    /// </summary>
    public void clearLookTarget(bool clearSelectQuan) {
        ChooseTarget(null);
        SetFollowedTarget(null);
    }

    public void notifyHitTargetAnnceMe(RoleLogic me) {
        if (!me || me.IsRoleDead()) {
            return;
        }
    }

    public void Hurted(DamageInfo damageInfo)
    {
        // Applies a damage or heal value to health, and does nothing while the stage is ending.
        // Damage first drains the PvP boss shield. With shield 50 and damage 80, the shield breaks
        // and 30 reaches health. With shield 100 and damage 30, the shield keeps 70 and health
        // takes nothing. notifyDeath always runs afterwards, and a broken shield on a living role
        // raises PvpBossHealthBroken.
        if (TollgateAI.Instance != null && TollgateAI.Instance.getProcessIsEnding() > 0)
        {
            return;
        }

        bool isShieldBroken = false;
        // Heals skip the shield entirely.
        if (damageInfo.mDmgType != DamageType.Heal)
        {
            double shieldHealth = mPropIO.GetAgePvpBossHealthProp();
            // A shield under 1 counts as empty, and a remainder under 1 counts as broken.
            if (shieldHealth >= 1)
            {
                double shieldRemain = shieldHealth - damageInfo.mValue;
                if (shieldRemain < 1)
                {
                    damageInfo.mValue -= shieldHealth;
                    mPropIO.SetAgeProp(RolePropID.rpPvpBossHealth, 0);
                    isShieldBroken = true;
                }
                else
                {
                    damageInfo.mValue = 0;
                    mPropIO.SetAgeProp(RolePropID.rpPvpBossHealth, shieldRemain);
                }
            }
        }

        if (damageInfo.mValue > 0)
        {
            double health = mPropIO.GetAgeHealthProp();
            // Health under 1 is treated as dead and set to 0 whatever the value, so heals do not
            // raise it.
            if (health < 1)
            {
                mPropIO.SetAgeProp(RolePropID.rpHealth, 0);
                _addPutItemValue = 0;
            }
            else
            {
                double maxHealth = mPropIO.GetFinalHealthProp();
                // Damage taken is tallied. Once the tally passes maxHealth ×
                // battleItemMode1_prcHealth, a battle item is requested if the role is still alive
                // and the tally restarts. With 1000 max health and 0.2, the threshold is 200.
                double putItemThreshold = maxHealth * TollgateAI.Instance.battleItemMode1_prcHealth;
                if (damageInfo.mDmgType == DamageType.Heal)
                {
                    double oldHealth = health;
                    health += damageInfo.mValue;
                    double missingHealth = maxHealth - health;
                    // A heal lowers the tally by the health actually restored. Healing 900 of 1000
                    // by 300 subtracts 100, not 300.
                    _addPutItemValue -= missingHealth < 0 ? maxHealth - oldHealth : damageInfo.mValue;
                }
                else
                {
                    health -= damageInfo.mValue;
                    _addPutItemValue += damageInfo.mValue;
                    if (_addPutItemValue > putItemThreshold)
                    {
                        if (health > 0)
                        {
                            bsBattleItemBuilder.inst.ansyCutHealthShootItem(this);
                        }
                        _addPutItemValue = 0;
                    }
                }
                // Health is capped at the final maximum before it is stored.
                if (health > maxHealth)
                {
                    health = maxHealth;
                }
                mPropIO.SetAgeProp(RolePropID.rpHealth, health);
            }
        }

        notifyDeath(damageInfo);

        if (!IsRoleDead() && isShieldBroken)
        {
            EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.PvpBossHealthBroken, this);
        }
    }

    public void ShowBattleNumber(DamageInfo damageInfo)
    {
        // Shows the floating number for a hit. The hide counter and the partner and enemy switches
        // suppress it. Dodge, Miss, Absorb and Immune each show a fixed marker, and values under
        // 0.0001 stop there. Critical hits show large numbers: green for heals, red on roles
        // friendly to the controlled role and yellow on others. Normal values use green, red or
        // white in the same way.
        if (m_iFlagHideHurtNumber > 0)
        {
            return;
        }
        if (IsFriend(sm_CurrentControlledRole) && !SystemSwitch.SetPartnerBattleNumber)
        {
            return;
        }
        if (!IsFriend(sm_CurrentControlledRole) && !SystemSwitch.SetEnemyBattleNumber)
        {
            return;
        }

        if (damageInfo.mDmgJudgeType == DamageJudgeType.Dodge || damageInfo.mDmgJudgeType == DamageJudgeType.Miss)
        {
            BattleNumberMgr.inst.setNumberOnRoleHead(this, 1, BattleNumberStyle.white, enuXdBattleNumberSignStyle.nullg, false, footMan.transform.position, BattleNumberMgr.CHNOFFSET);
        }
        else if (damageInfo.mDmgJudgeType == DamageJudgeType.Absorb)
        {
            BattleNumberMgr.inst.setNumberOnRoleHead(this, 4, BattleNumberStyle.white, enuXdBattleNumberSignStyle.nullg, false, footMan.transform.position, BattleNumberMgr.CHNOFFSET);
        }
        else if (damageInfo.mDmgJudgeType == DamageJudgeType.Immune)
        {
            BattleNumberMgr.inst.setNumberOnRoleHead(this, 3, BattleNumberStyle.white, enuXdBattleNumberSignStyle.nullg, false, footMan.transform.position, BattleNumberMgr.CHNOFFSET);
        }

        if (damageInfo.mValue < 0.0001f)
        {
            return;
        }

        if (damageInfo.mDmgJudgeType == DamageJudgeType.Critical && m_iFlagHideHurtNumber < 1)
        {
            if (damageInfo.mDmgType == DamageType.Heal)
            {
                BattleNumberMgr.inst.setNumberOnRoleHead(this, (int)damageInfo.mValue, BattleNumberStyle.green, (enuXdBattleNumberSignStyle)damageInfo.kezhiGuanxi, true, footMan.transform.position, 0);
            }
            else
            {
                if (footMan == null || damageInfo == null)
                {
                    if (footMan == null)
                    {
                        Debuger.LogError("出现暴击！！__人空");
                    }
                    if (damageInfo == null)
                    {
                        Debuger.LogError("出现暴击！！__伤害空");
                    }
                }
                else
                {
                    // A critical hit resets Calculator.JudgeCriticalFailedCount and adds 1 to
                    // quanqiubaoji.
                    Calculator.JudgeCriticalFailedCount = 0;
                }
                quanqiubaoji++;
                if (IsFriend(sm_CurrentControlledRole))
                {
                    BattleNumberMgr.inst.setNumberOnRoleHead(this, (int)damageInfo.mValue, BattleNumberStyle.red, (enuXdBattleNumberSignStyle)damageInfo.kezhiGuanxi, true, footMan.transform.position, 0);
                }
                else
                {
                    BattleNumberMgr.inst.setNumberOnRoleHead(this, (int)damageInfo.mValue, BattleNumberStyle.yellow, (enuXdBattleNumberSignStyle)damageInfo.kezhiGuanxi, true, footMan.transform.position, 0);
                }
            }
        }
        else
        {
            if (damageInfo.mValue == 0)
            {
                return;
            }

            BattleNumberStyle numberStyle;
            if (damageInfo.mDmgType == DamageType.Heal)
            {
                numberStyle = BattleNumberStyle.green;
            }
            else if (IsFriend(sm_CurrentControlledRole))
            {
                numberStyle = BattleNumberStyle.red;
            }
            else
            {
                numberStyle = BattleNumberStyle.white;
            }

            if (m_iFlagHideHurtNumber < 1)
            {
                BattleNumberMgr.inst.setNumberOnRoleHead(this, (int)damageInfo.mValue, numberStyle, (enuXdBattleNumberSignStyle)damageInfo.kezhiGuanxi, false, footMan.transform.position, 0);
            }
        }
    }

    public void notifyDeath(DamageInfo di)
    {
        // First drops a target whose health is under 1 or that is dead. Then, if this role's own
        // health is under 1, it stores di as the killing hit and calls RoleDead. This is skipped
        // only when the role is already dead and ActState is Death.
        if (Target)
        {
            if (Target.mPropIO.GetAgeHealthProp() < 1 || Target.IsRoleDead())
            {
                clearLookTarget(true);
            }
        }

        if (mPropIO.GetAgeHealthProp() < 1)
        {
            if (!IsRoleDead() || ActState != RoleAnimationEnum.Death)
            {
                m_deathAttack = di;
                RoleDead();
            }
        }
    }

    protected virtual void RoleDead()
    {
        // Sets health to 0, moves the FSM to DEAD and raises RoleDeadAfter. With a reborn count
        // under 1, it also hides the role effects, plays the death effect and, in PvP while the
        // boss lives, counts kills for non-summoned roles. Hostile deaths raise the main side's
        // streak and friendly deaths raise the opponent's. Outside mode 2, the icon panel is
        // updated, and a streak reaching PVPManager.MAD_KILL_NUM makes that side's virtual role
        // cast its skill on its leader.
        _addPutItemValue = 0;

        mPropIO.SetAgeProp(RolePropID.rpHealth, 0);
        this.ChangeState(FSMRole.StateEnum.DEAD);
        EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleDeadAfter, this);

        float reb = mPropIO.GetAgeProp(RolePropID.rpReborn);
        if (reb < 1) {
            setParticleOnRole(false);
            if (!string.IsNullOrEmpty(m_strDeathFxName))
            {
                this.PlayFx(this, m_strDeathFxName, 0, Coordinate.World);
            }
            PVPTollgate gate = TollgateAI.Instance.mTollgateHandle as PVPTollgate;
            PVPHuntingTollgate gateHunting = TollgateAI.Instance.mTollgateHandle as PVPHuntingTollgate;
            if (TollgateAI.Instance.mTollgateType == TollgateType.PVP && m_bIsSummonedRole == false && gate.bossDead == false) {
                    if (IsFriend(sm_MainRole) == false)
                    {
                        PVPManager.Instance.m_iKilledEnemyNum++;
                        PVPManager.Instance.m_iKilledEnemyNumInOnceRebornTime++;
                        if (PVPManager.Instance.m_iCurrentMode != 2)
                        {
                            LinkObject.SRFC("Panel_RoleIcon", "showHit", (PVPManager.Instance.IsRoomOwner ? 0 : 1), 1, PVPManager.Instance.m_iKilledEnemyNumInOnceRebornTime);
                        }
                        if (PVPManager.Instance.m_iKilledEnemyNumInOnceRebornTime >= PVPManager.MAD_KILL_NUM && PVPManager.Instance.m_iCurrentMode != 2)
                        {
                            // Setting the streak far below zero keeps the same streak from
                            // triggering the skill again.
                            PVPManager.Instance.m_iKilledEnemyNumInOnceRebornTime = -999999;
                            LinkObject.SRFC("Panel_Main", "shiXueFx");

                            for (int i = 0; i < PVPManager.Instance.mMyVirtualRole.mAllSkillList.Count; i++)
                            {
                                if (PVPManager.Instance.mMyVirtualRole.mAllSkillList[i].mSkillRunData.id_od == 2000005)
                                {//2000005是尸血的技能id
                                    PVPManager.Instance.mMyVirtualRole.mAllSkillList[i].SetSkillTarget(PVPManager.Instance.mMyLeader);
                                    PVPManager.Instance.mMyVirtualRole.mAllSkillList[i].SkillTriggered();
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        PVPManager.Instance.m_iKilledMyNumInOnceRebornTime++;
                        if (PVPManager.Instance.m_iCurrentMode != 2)
                        {
                            LinkObject.SRFC("Panel_RoleIcon", "showHit", PVPManager.Instance.IsRoomOwner ? 1 : 0, 0, PVPManager.Instance.m_iKilledMyNumInOnceRebornTime);
                        }
                        if (PVPManager.Instance.m_iKilledMyNumInOnceRebornTime >= PVPManager.MAD_KILL_NUM && PVPManager.Instance.m_iCurrentMode != 2)
                        {
                            PVPManager.Instance.m_iKilledMyNumInOnceRebornTime = -999999;
                            for (int i = 0; i < PVPManager.Instance.mOpponentVirtualRole.mAllSkillList.Count; i++)
                            {
                                if (PVPManager.Instance.mOpponentVirtualRole.mAllSkillList[i].mSkillRunData.id_od == 2000005)
                                {//2000005是尸血的技能id
                                    PVPManager.Instance.mOpponentVirtualRole.mAllSkillList[i].SetSkillTarget(PVPManager.Instance.mOpponentLeader);
                                    PVPManager.Instance.mOpponentVirtualRole.mAllSkillList[i].SkillTriggered();
                                    break;
                                }
                            }
                        }

                    }
            }
        }
    }

    /// <summary>
    /// Creates and plays an effect on targetLg, chosen by mount index. Indices 100 to 199 use shoot
    /// point index - 100, so 105 is shoot point 5. Indices of 300 and above use mount point index -
    /// 300, after copying the AOE rotation onto it. Lower indices use that mount point. Local
    /// attaches the effect to the point; World places it at the point's position, scale and
    /// rotation without a parent. A FxModifier on the mount adjusts it. isLoop makes it loop.
    /// Returns the effect or null.
    /// </summary>
    public Fx PlayFx(RoleLogic targetLg, string fxName, int mountIdx, Coordinate coordinate = Coordinate.Local, bool isLoop = false)
    {
        if (targetLg == null)
        {
            return null;
        }
        Fx fx = null;
        if (mountIdx >= 100 && mountIdx < 200)
        {
            if (coordinate == Coordinate.Local)// 挂点朝向默认以目标的朝向为主
            {
                fx = setShootFx(targetLg, fxName, mountIdx - 100);
            }
            else if (coordinate == Coordinate.World) // 挂点朝向默认以世界坐标为主
            {
                fx = setShootFxNoBind(targetLg, fxName, mountIdx - 100);
            }
        }
        else if (mountIdx >= 300)
        {
            GameObject mount = targetLg.GetMountPoint(mountIdx - 300);
            //挂点使用AOE的朝向
            mount.transform.rotation = targetLg.mAoeTransform.rotation;
            if (coordinate == Coordinate.Local)// 挂点朝向默认以目标的朝向为主
            {
                fx = Fx.CreateFxAndPlay(fxName, mount, Vector3.zero, Vector3.one, Quaternion.identity, false);

                FxModifier modifier = mount.GetComponent<FxModifier>();
                if (modifier != null)
                {
                    if (modifier.AutoSet)
                    {
                        // With AutoSet, the modifier receives the root's x scale for both scale
                        // arguments.
                        modifier.Modify(fx, mRootGameObject.transform.localScale.x, mRootGameObject.transform.localScale.x);
                    }
                    else
                    {
                        modifier.Modify(fx);
                    }
                }
            }
            else if (coordinate == Coordinate.World) // 挂点朝向默认以世界坐标为主
            {
                fx = Fx.CreateFxAndPlay(fxName, null, mount.transform.position, mount.transform.lossyScale, mount.transform.rotation);

                FxModifier modifier = mount.GetComponent<FxModifier>();
                if (modifier != null)
                {
                        if (modifier.AutoSet)
                        {
                            modifier.Modify(fx, mRootGameObject.transform.localScale.x, mRootGameObject.transform.localScale.x);
                        }
                        else
                        {
                            modifier.Modify(fx);
                        }
                }
            }
        }
        else
        {
            GameObject mount = targetLg.GetMountPoint(mountIdx);
            if (coordinate == Coordinate.Local)// 挂点朝向默认以目标的朝向为主
            {
                fx = Fx.CreateFxAndPlay(fxName, mount, Vector3.zero, Vector3.one, Quaternion.identity, false);

                FxModifier modifier = mount.GetComponent<FxModifier>();
                if (modifier != null)
                {
                    if (modifier.AutoSet)
                    {
                        modifier.Modify(fx, mRootGameObject.transform.localScale.x, mRootGameObject.transform.localScale.x);
                    }
                    else
                    {
                        modifier.Modify(fx);
                    }
                }
            }
            else if (coordinate == Coordinate.World) // 挂点朝向默认以世界坐标为主
            {
                GameObject mountChild = targetLg.GetMountPoint(mountIdx);
                if (mountChild) {
                    Transform ft = mountChild.transform;
                    fx = Fx.CreateFxAndPlay(fxName, null, ft.position, ft.lossyScale, ft.rotation);
                }

                FxModifier modifier = mount ? mount.GetComponent<FxModifier>() : null;
                if (modifier != null)
                {
                    if (modifier.AutoSet)
                    {
                        modifier.Modify(fx, mRootGameObject.transform.localScale.x, mRootGameObject.transform.localScale.x);
                    }
                    else
                    {
                        modifier.Modify(fx);
                    }
                }
            }
        }

        // fx is null when the mount point was missing in the World branch; nothing is played then.
        if (fx == null)
        {
            return null;
        }
        if (isLoop)
        {
            fx.setLoopPlay();
        }
        fx.Play(true);

        return fx;
    }

    /// <summary>
    /// Plays an effect with no parent at a world position, with unit scale and no rotation.
    /// </summary>
    public Fx PlayFx(string fxName, Vector3 position)
    {
        Fx fx = Fx.CreateFxAndPlay(fxName, null, position, Vector3.one, Quaternion.identity);
        return fx;
    }

    /// <summary>
    /// Plays an effect with no parent at a mount point's position, scale and rotation. Returns null
    /// when that mount is missing.
    /// </summary>
    public Fx setHitFxNoBind(RoleLogic targetLg, string fxName, int mountIdx) {
        Fx fx = null;
        GameObject mountChild = targetLg.GetMountPoint(mountIdx);
        if (mountChild)
        {
            Transform st = mountChild.transform;
            fx = Fx.CreateFxAndPlay(fxName, null, st.position, st.lossyScale, st.rotation);
        }
        return fx;
    }

    public Fx setShootFx(RoleLogic targetLg, string fxName, int mountIdx)
    {
        // Attaches the effect to the shoot point at zero offset, unit scale and no rotation.
        Fx fx = Fx.CreateFxAndPlay(fxName, targetLg.GetShootPoint(mountIdx), Vector3.zero, Vector3.one, Quaternion.identity);
        return fx;
    }

    public Fx setShootFxNoBind(RoleLogic targetLg, string fxName, int mountIdx)
    {
        Fx fx = null;
        GameObject mountChild = targetLg.GetShootPoint(mountIdx);
        if (mountChild)
        {
            Transform st = mountChild.transform;
            fx = Fx.CreateFxAndPlay(fxName, null, st.position, st.lossyScale, st.rotation);
        }
        return fx;
    }


    /// <summary>
    /// 设置RoleLogic为当前玩家控制角色
    /// </summary>
    public void SetAsControlledRole()
    {
        // Makes this role the one the player controls. In PvP the player's own tower is refused.
        // If the role is already controlled, only the green circle and a pulsing green outline are
        // shown. Otherwise a role registered in GameWorld.Instance.Roles takes over: the old
        // circles are hidden, the previous role is remembered and unflagged, this role is flagged,
        // the green circle and its target's red circle are shown, and a pulsing white outline
        // starts.
        if (TollgateAI.Instance.mTollgateType == TollgateType.PVP || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
        {
            if (this == PVPManager.Instance.mMyTower)
            {
                return;
            }
        }
        /// 如果当前的  是 自己 那么 只显示绿色选框 
        if (this == RoleLogic.sm_CurrentControlledRole)
        {
            this.SetRoleOutline(OUTLINE_WIDTH_THIN, OUTLINE_GREEN, true);
            Scene3DUI.Instance.ShowGreenSelectedCircle(this, true,
                        MyZoneObject.m_fRadius, mRootGameObject.transform.position);
        }
        else
        {
            if (!GameWorld.Instance.Roles.ContainsValue(this))
            {
                return;
            }

            if (RoleLogic.sm_CurrentControlledRole != null)
            {
                Scene3DUI.Instance.ShowGreenSelectedCircle(null, false, 0f, Vector3.zero);
                Scene3DUI.Instance.ShowRedSelectedCircle(null, false, 0f, Vector3.zero);
            }

            // Previous is assigned before current so that it keeps the role being replaced.
            RoleLogic.sm_PreviousControlledRole = RoleLogic.sm_CurrentControlledRole;

            RoleLogic.sm_CurrentControlledRole = this;

            if (RoleLogic.sm_PreviousControlledRole != null)
                RoleLogic.sm_PreviousControlledRole.IsControlledRole = false;

            RoleLogic.sm_CurrentControlledRole.IsControlledRole = true;

            Scene3DUI.Instance.ShowGreenSelectedCircle(this, true,
                        MyZoneObject.m_fRadius, mRootGameObject.transform.position);

            //设置红圈显示
            if (Target != null) {
                Scene3DUI.Instance.ShowRedSelectedCircle(Target, true, Target.MyZoneObject.m_fRadius, Target.mRootGameObject.transform.position);
            }

            //设置role描边
            SetRoleOutline(OUTLINE_WIDTH_THIN, Color.white, true);
        }
    }

    //移除所有buff
    public void RemoveAllBuff()
    {
        // Both loops stay on index 0, so each one finishes only as every SetDestroy call takes the
        // buff out of its list.
        int index = 0;
        while (index < mBufferList.Count)
        {
            mBufferList[index].SetDestroy();
        }
        index = 0;
        while (index < mStaticBufferList.Count)
        {
            mStaticBufferList[index].SetDestroy();
        }
    }

    public void RemoveBuff()
    {//去除持续性buff
        int index = 0;
        while (index < mBufferList.Count)
        {

            mBufferList[index].SetDestroy();
        }
    }

    public void RemoveAllBadBuff()
    {
        // Destroys the bad buffs in both lists. The index moves only past buffs that are kept, so
        // each loop relies on destroyed buffs leaving the list.
        int index = 0;
        while (index < mBufferList.Count)
        {
            if (mBufferList[index].mGoodBadType == GoodBadType.Bad)
            {
                mBufferList[index].SetDestroy();
            }
            else
            {
                index++;
            }
        }
        index = 0;
        while (index < mStaticBufferList.Count)
        {
            if (mStaticBufferList[index].mGoodBadType == GoodBadType.Bad)
            {
                mStaticBufferList[index].SetDestroy();
            }
            else
            {
                index++;
            }
        }
    }

    /// <summary>
    /// Previews the area of the current skill under the pointer. A click on walkable ground centres
    /// the ground circle on the point; a click that hits only terrain moves just the circle's x to
    /// the point. Around-area skills draw their circle at the role. The skill then enters
    /// SelectingTarget and the roles in range are highlighted.
    /// </summary>
    public void SkillSelectMouseDown(Vector2 mousePosition)
    {
        Vector3 position;
        if (Utils.GetClickPointInWalkable(mousePosition, out position))
        {
                if (CurrentSkill != null)
                {
                    if (CurrentSkill.TargetType == SkillTargetType.GroundArea)
                    {
                        Scene3DUI.Instance.ShowGroundAoeRangeCircle(this, true, true,
                            CurrentSkill.GetEffectAoeRange(1), position);
                    }
                    else if (CurrentSkill.TargetType == SkillTargetType.AroundArea)
                    {
                        // The radius comes from the first range parameter for the current charge
                        // count, so charge count 1 reads row 0.
                        Scene3DUI.Instance.ShowAroundAoeRangeCircle(this, true, true,
                            CurrentSkill.mSkillRunData.skillEffectRangeParam_od[0][CurrentSkill.ChargeNum - 1][0], mRootGameObject.transform.position);
                    }
                }
        }
        else if (Utils.GetClickPointInTerrain(mousePosition, out position))
        {
            if (CurrentSkill != null)
            {
                if (CurrentSkill.TargetType == SkillTargetType.GroundArea)
                {
                    Vector3 tempPos = Scene3DUI.GroundAoeRangeCircle.transform.position;
                    tempPos.x = position.x;
                    Scene3DUI.Instance.ShowGroundAoeRangeCircle(this, true, true,
                        CurrentSkill.GetEffectAoeRange(1), tempPos);
                }
                else if (CurrentSkill.TargetType == SkillTargetType.AroundArea)
                {
                    Scene3DUI.Instance.ShowAroundAoeRangeCircle(this, true, true,
                        CurrentSkill.mSkillRunData.skillEffectRangeParam_od[0][CurrentSkill.ChargeNum - 1][0], mRootGameObject.transform.position);
                }
            }
        } 
        if (CurrentSkill != null)
        {
            CurrentSkill.State = SkillState.SelectingTarget;
            GetRolesInSkillRange(position);
        }
    }

    public void GetRolesInSkillRange(Vector3 position)
    {
        // Aims an area skill at position, taken at the role's height, and highlights the roles its
        // effect would reach. Only changes are applied: with IDs {1,2} before and {2,3} now, role
        // 3 is tinted and role 1 is restored. Newly covered roles get a coarse green outline and
        // blue tint for partner skills, or a red outline and red tint for enemy skills. Roles that
        // left the area get a thin black outline and their main colour back.
        if (CurrentSkill != null)
        {
            if (CurrentSkill.TargetType == SkillTargetType.GroundArea || CurrentSkill.TargetType == SkillTargetType.FacingArea || CurrentSkill.TargetType == SkillTargetType.AroundArea)
            {
                position.y = this.footMan.transform.position.y;
                CurrentSkill.SetSkillTarget(position);
                List<RoleLogic> tempRoleList = CurrentSkill.CalculateRolesInEffectRange(1, true);
                List<int> tempRoleBattleIDList = new List<int>();
                for (int i = 0; i < tempRoleList.Count; i++)
                {
                    tempRoleBattleIDList.Add(tempRoleList[i].m_iBattleID);
                }
                // Extensions.IsEqual decides whether anything changed. Equal lists leave the
                // highlights untouched.
                if (!Extensions.IsEqual<int>(this._rolesBattleIDInAoeList, tempRoleBattleIDList))
                {//涉及攻击范围的改变的设置
                    List<int> roleIDInsert = new List<int>();
                    List<int> roleIDDelete = new List<int>();
                    for (int i = 0; i < tempRoleBattleIDList.Count; i++)
                    {
                        if (!this._rolesBattleIDInAoeList.Contains(tempRoleBattleIDList[i]))
                        {
                            roleIDInsert.Add(tempRoleBattleIDList[i]);
                        }
                    }

                    for (int i = 0; i < this._rolesBattleIDInAoeList.Count; i++)
                    {
                        if (!tempRoleBattleIDList.Contains(this._rolesBattleIDInAoeList[i]))
                        {
                            roleIDDelete.Add(this._rolesBattleIDInAoeList[i]);
                        }
                    }

                    this._rolesBattleIDInAoeList.Clear();
                    this._rolesBattleIDInAoeList.AddRange(tempRoleBattleIDList);
                    for (int i = 0; i < roleIDInsert.Count; i++)
                    {
                        EffectTarget effectTarget = CurrentSkill.GetEffectTarget();
                        if (CurrentSkill.GetEffectTarget() == EffectTarget.Partner)
                        {
                            GameWorld.Instance.Roles[roleIDInsert[i]].SetRoleOutline(OUTLINE_WIDTH_COARSE, OUTLINE_GREEN);
                            GameWorld.Instance.Roles[roleIDInsert[i]].RoleRenderer.material.SetColor("_Color", Color.blue);
                        }
                        else if (CurrentSkill.GetEffectTarget() == EffectTarget.Enemy)
                        {
                            GameWorld.Instance.Roles[roleIDInsert[i]].SetRoleOutline(OUTLINE_WIDTH_COARSE, OUTLINE_RED);
                            GameWorld.Instance.Roles[roleIDInsert[i]].RoleRenderer.material.SetColor("_Color", Color.red);
                        }
                    }

                    for (int i = 0; i < roleIDDelete.Count; i++)
                    {
                        GameWorld.Instance.Roles[roleIDDelete[i]].SetRoleOutline(OUTLINE_WIDTH_THIN, OUTLINE_BLACK);
                        GameWorld.Instance.Roles[roleIDDelete[i]].RoleRenderer.material.SetColor("_Color", GameWorld.Instance.Roles[roleIDDelete[i]].RoleMainColor);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Restores the outline and colour of every highlighted role and empties the list.
    /// </summary>
    public void RemoveRolesInSkillRange()
    {
        for (int i = 0; i < this._rolesBattleIDInAoeList.Count; i++)
        {
            GameWorld.Instance.Roles[this._rolesBattleIDInAoeList[i]].SetRoleOutline(OUTLINE_WIDTH_THIN, OUTLINE_BLACK);
            GameWorld.Instance.Roles[this._rolesBattleIDInAoeList[i]].RoleRenderer.material.SetColor("_Color", GameWorld.Instance.Roles[this._rolesBattleIDInAoeList[i]].RoleMainColor);
        }
        this._rolesBattleIDInAoeList.Clear();
    }

    /// <summary>
    /// Confirms the current skill when the pointer is released. A skill still cooling down does
    /// nothing. Single-target skills need a selectable role under the pointer in the Partner, Enemy
    /// or HighLight layer that is friendly, not friendly, or accepted by bDIYSingleTarget,
    /// depending on the target type. Area skills clear their previews and always pass. Networked
    /// play queues a UseSkillReq for the lockstep turn and waits for the reply. Offline play sets
    /// the target, faces ground points, raises the AI event and records a replay action.
    /// </summary>
    public void SkillSelectMouseUp()
    {
        if (IsControlledRole && IsRoleDead())
        {
            return;
        }

        if (CurrentSkill != null)
        {
            //冷却还没结束时 不能发动技能
            if (CurrentSkill.mCoolDownAge > 0)
            {
                return;
            }

            GameObject target = null;
            RoleLogic rl = null;
            Vector3 position = Vector3.zero;
            bool skillTargetIsValid = false;

            if (CurrentSkill.TargetType == SkillTargetType.FriendTarget)
            {
                // myTowerActive(true) is called only around the click test, and every way out of
                // this block calls it again with false.
                PVPManager.Instance.myTowerActive(true);
                if (Utils.CheckClickInLayer(Input.mousePosition, LayerMask.NameToLayer("Partner"), out target) == true
                    || Utils.CheckClickInLayer(Input.mousePosition, LayerMask.NameToLayer("HighLight"), out target) == true)
                {
                    rl = target.gameObject.GetComponent<RoleLogic>();
                    if (rl == null || rl.m_iFlagCannotBeSelected > 0)
                    {
                        PVPManager.Instance.myTowerActive(false);
                        return;
                    }
                    if (!rl.IsFriend(this))
                    {
                        PVPManager.Instance.myTowerActive(false);
                        return;
                    }
                    else
                    {
                        skillTargetIsValid = true;
                    }
                }
                PVPManager.Instance.myTowerActive(false);
            }
            else if (CurrentSkill.TargetType == SkillTargetType.EnemyTarget)
            {
                if (Utils.CheckClickInLayer(Input.mousePosition, LayerMask.NameToLayer("Enemy"), out target) == true
                    || Utils.CheckClickInLayer(Input.mousePosition, LayerMask.NameToLayer("HighLight"), out target) == true)
                {
                    rl = target.gameObject.GetComponent<RoleLogic>();
                    if (rl == null || rl.m_iFlagCannotBeSelected > 0)
                    {
                        return;
                    }
                    if (rl.IsFriend(this))
                    {
                        return;
                    }
                    else
                    {
                        skillTargetIsValid = true;
                    }
                }
            }
            else if (CurrentSkill.TargetType == SkillTargetType.DIYSingleTarget)
            {
                if (Utils.CheckClickInLayer(Input.mousePosition, LayerMask.NameToLayer("Enemy"), out target) == true
                    || Utils.CheckClickInLayer(Input.mousePosition, LayerMask.NameToLayer("HighLight"), out target) == true)
                {
                    rl = target.gameObject.GetComponent<RoleLogic>();
                    if (rl == null || rl.m_iFlagCannotBeSelected > 0)
                    {
                        return;
                    }

                    if (!CurrentSkill.bDIYSingleTarget(rl))
                    {
                        return;
                    }
                    else
                    {
                        skillTargetIsValid = true;
                    }
                }
            }
            else if (CurrentSkill.TargetType == SkillTargetType.GroundArea || CurrentSkill.TargetType == SkillTargetType.FacingArea)
            {
                if (Utils.GetClickPointInWalkable(Input.mousePosition, out position) ||
                    Utils.GetClickPointInTerrain(Input.mousePosition, out position))
                {
                    Scene3DUI.Instance.ShowCastRangeCircle(this, false, 0f, Vector3.zero);
                    Scene3DUI.Instance.ShowGroundAoeRangeCircle(this, this.IsControlledRole, false,
                        0f, Vector3.zero);
                }
                this.RemoveRolesInSkillRange();
                skillTargetIsValid = true;
            }
            else if (CurrentSkill.TargetType == SkillTargetType.AroundArea)
            {
                this.RemoveRolesInSkillRange();
                skillTargetIsValid = true;
            }

            if (skillTargetIsValid == false)
            {
                Debuger.Log("RoleLogic cast skill isValid == false!!!");
                return;
            }
            if (SystemSwitch.IsNetWork)
            {

                // VirtualRole modules clear the network cast flag. Other roles set it only while
                // shifazhanting_public is on.
                if (moduleName == "VirtualRole")
                {
                    Debuger.Log("RoleLogic cast skill done!!!");
                    Panel_CastSkill.getInst().useSkillRole = null;

                    Panel_CastSkill.getInst().netCastSkill = false;
                }
                else
                {
                    Panel_CastSkill.getInst().useSkillRole = null;

                    if (Panel_CastSkill.getInst().shifazhanting_public)
                        Panel_CastSkill.getInst().netCastSkill = true;//标记网络发送！
                }
                    EventDispatcher.TriggerEvent(Events.SkillEvents.UseSkill, CurrentSkill);
                    if (moduleName != "VirtualRole")
                    {
                        Fx fx1 = this.PlayFx(this, "UI_battle_duang_A", 0, Coordinate.World, false);
                        fx1.setLayer(LayerMask.NameToLayer("HighLightNoTimeScale"));
                    }

                UseSkillReq us = new UseSkillReq();
                us.m_iSkillID = CurrentSkill.mSkillRunData.id_od;
                us.m_iUserBattleID = this.m_iBattleID;
                if (CurrentSkill.TargetType == SkillTargetType.FriendTarget
                    || CurrentSkill.TargetType == SkillTargetType.EnemyTarget
                    || CurrentSkill.TargetType == SkillTargetType.DIYSingleTarget)
                {
                    // Single-target requests carry the target's battle ID and position. Area
                    // requests carry ID 0 and the clicked point.
                    us.m_iTargetBattleID = rl.m_iBattleID;
                    us.mTargetPosition = (MyVector3)rl.mRootGameObject.transform.position;
                }
                else
                {
                    us.m_iTargetBattleID = 0;
                    us.mTargetPosition = (MyVector3)position;
                }
                // The lockstep turn and the wait flag are set before the request is queued.
                this.m_iSendLockStepID = GameDriver.Instance.LockStepTurnID;
                m_bIsWaitSkillMessageBack = true;

                GameNetManager.Instance.AddToTurnPackage(MsgTypes.MSG_USESKILL_REQ, us);

                // Only the player's own virtual role highlights the skill button.
                if (this.m_iBattleID == PVPManager.Instance.mMyVirtualRole.m_iBattleID)
                {
                    LinkObject.SRFC("Panel_Skill", "setItemSkillLaunchBegin");//给技能发送按钮加高亮特效
                }
            }
            else
            {
                Debuger.Log("RoleLogic cast skill done!!!");
                Panel_CastSkill.getInst().useSkillRole = null;

                Panel_CastSkill.getInst().netCastSkill = false;

                EventDispatcher.TriggerEvent(Events.SkillEvents.UseSkill, CurrentSkill);
                if (moduleName == "VirtualRole")
                {
                    EventDispatcher.TriggerEvent(Events.SkillEvents.UsePropSkill);
                }
                //选中目标特效！
                else
                {
                    Fx fx1 = this.PlayFx(this, "UI_battle_duang_A", 0, Coordinate.World, false);
                    fx1.setLayer(LayerMask.NameToLayer("HighLightNoTimeScale"));
                }


                if (CurrentSkill.TargetType == SkillTargetType.FriendTarget
                    || CurrentSkill.TargetType == SkillTargetType.EnemyTarget
                    || CurrentSkill.TargetType == SkillTargetType.DIYSingleTarget)
                {
                    // The clicked object's parent is passed because ChooseTarget looks for its lbi
                    // child.
                    ChooseTarget(target.transform.parent.gameObject);
                    SetFollowedTarget(Target);
                    CurrentSkill.SetSkillTarget(Target);
                }
                else
                {
                    // Ground points take the role's height before they become the skill target,
                    // and the role turns toward that point.
                    position.y = this.footMan.transform.position.y;
                    CurrentSkill.SetSkillTarget(position);
                    SetRoleFace(CurrentSkill.SkillTargetPoint - this.transform.position);
                }
                EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.RoleAIEvents.PlayerUseSkill, Events.RoleAIEvents.PlayerUseSkill, this, new object[0]);
                ActionInfo actionInfo = new ActionInfo();
                actionInfo.mType = ActionType.UseActiveSkill;
                actionInfo.m_iBattleID = this.m_iBattleID;
                // The replay action holds the target ID (0 for area skills) and the skill ID, plus
                // the target point for area skills.
                if (CurrentSkill.TargetType == SkillTargetType.FriendTarget
                    || CurrentSkill.TargetType == SkillTargetType.EnemyTarget
                    || CurrentSkill.TargetType == SkillTargetType.DIYSingleTarget)
                {
                    actionInfo.mIntList.Add(CurrentSkill.SkillTarget.m_iBattleID);
                    actionInfo.mIntList.Add(CurrentSkill.mSkillRunData.id_od);
                }
                else
                {
                    actionInfo.mIntList.Add(0);
                    actionInfo.mIntList.Add(CurrentSkill.mSkillRunData.id_od);
                    actionInfo.mVector3List.Add((MyVector3)CurrentSkill.SkillTargetPoint);
                }
                GameReplayDataManager.Instance.Record(actionInfo);
            }
        }
    }

    /// <summary>
    /// Returns the slot for mount idx. It returns null for a missing child or for an index past the
    /// slots filled in Awake.
    /// </summary>
    public GameObject GetMountPoint(int idx)
    {
        List<GameObject> mountList = _mountList;

        if (idx < mountList.Count)
        {
            return mountList[idx];
        }
        return null;
    }

    public GameObject GetShootPoint(int idx)
    {
        List<GameObject> shootPointList = _shootPointList;

        if (idx < shootPointList.Count)
        {
            return shootPointList[idx];
        }
        return null;
    }

    /// <summary>
    /// Sets outline width and colour on every collected renderer and cancels any running outline
    /// pulse. With isTween, it restarts the pulse from the thin width through TweenAction, using
    /// one timer per renderer.
    /// </summary>
    public void SetRoleOutline(float width, Color color, bool isTween = false)
    {
        for (int i = 0; i < FootManRendererList.Count; i++)
        {
            Renderer r = FootManRendererList[i];
            r.material.SetFloat("_Outline", width);
            r.material.SetColor("_OutlineColor", color);
        }

        for (int i = 0; i < FootManRendererList.Count; i++)
        {
            // A running pulse timer is deleted and its flags reset before a new one starts, so at
            // most one pulse runs per renderer.
            if (_timerIDList[i] != 0)
            {
                TimerHeap.DelTimer(_timerIDList[i]);
                _bTweenFlagList[i] = false;
                _bIsTweeningList[i] = false;
            }
            if (isTween)
            {
                FootManRendererList[i].material.SetFloat("_Outline", OUTLINE_WIDTH_THIN);
                _bTweenFlagList[i] = true;
                _bIsTweeningList[i] = true;
                _timerIDList[i] = TimerHeap.AddTimer<int>(0, 25, TweenAction, i, 10);
            }
        }
    }

    /// <summary>
    /// Loads the body and weapon materials by name and instantiates copies of them. With isNew, the
    /// copies go into every material slot of renderers named role or wep; without it, the default
    /// materials collected earlier go back. Outline width and colour carry over from each replaced
    /// material. Restoring stops the whole method at the first role slot that already holds its
    /// default.
    /// </summary>
    public Material setRoleMaterial(bool isNew, string bodyName, string wepName)
    {
        Material tempRoleMaterial = null;
        Material tempWepMaterial = null;

        tempRoleMaterial = (Material)AssetCacheMgr.AssetMgr.SynLoadAsset(bodyName + ".mat");
        tempRoleMaterial = GameObject.Instantiate(tempRoleMaterial);
        tempWepMaterial = (Material)AssetCacheMgr.AssetMgr.SynLoadAsset(wepName + ".mat");
        tempWepMaterial = GameObject.Instantiate(tempWepMaterial);

        for (int j = 0; j < this.footManRendererList.Count; j++)
        {
            Renderer tempRenderer = this.footManRendererList[j];
            if (tempRenderer.gameObject.name.Contains("role"))
            {
                for (int i = 0; i < tempRenderer.materials.Length; i++)
                {
                    if (!isNew && tempRenderer.materials[i] == defaultRoleMaterialList[i])
                    {
                        return null;
                    }

                    float outlineWidth = tempRenderer.materials[i].GetFloat("_Outline");
                    Color outlineColor = tempRenderer.materials[i].GetColor("_OutlineColor");

                    if (i == 0)
                    {
                        // Slot 0 goes through the material property. Other slots need the whole
                        // array reassigned, because the materials getter returns a copy.
                        tempRenderer.material = isNew ? tempRoleMaterial : defaultRoleMaterialList[i];
                    }
                    else
                    {
                        Material[] mats = tempRenderer.materials;
                        mats[i] = isNew ? tempRoleMaterial : defaultRoleMaterialList[i];
                        tempRenderer.materials = mats;
                    }
                    tempRenderer.materials[i].SetFloat("_Outline", outlineWidth);
                    tempRenderer.materials[i].SetColor("_OutlineColor", outlineColor);
                }
            }
            if (tempRenderer.gameObject.name.Contains("wep"))
            {
                for (int i = 0; i < tempRenderer.materials.Length; i++)
                {
                    float outlineWidth = tempRenderer.materials[i].GetFloat("_Outline");
                    Color outlineColor = tempRenderer.materials[i].GetColor("_OutlineColor");

                    if (i == 0)
                    {
                        tempRenderer.material = isNew ? tempWepMaterial : defaultWepMaterialList[i];
                    }
                    else
                    {
                        Material[] mats = tempRenderer.materials;
                        mats[i] = isNew ? tempWepMaterial : defaultWepMaterialList[i];
                        tempRenderer.materials = mats;
                    }
                    tempRenderer.materials[i].SetFloat("_Outline", outlineWidth);
                    tempRenderer.materials[i].SetColor("_OutlineColor", outlineColor);
                }
            }
        }
        return null;
    }

    public bool isImmuneBuffCtrlType(int controlType, string type14ExType)
    {
        // True when controlType is in m_immuneBuffCtrlList, or when controlType is 14 and
        // type14ExType parses to a listed value. With the list {7}, control type 14 and extra text
        // 7, the role is immune. Text that fails to parse leaves the extra value at 0.
        int tempType = 0;
        if (type14ExType != string.Empty)
        {
            int.TryParse(type14ExType, out tempType);
        }
        for (int i = 0; i < m_immuneBuffCtrlList.Count; i++)
        {
            int ctrlType = m_immuneBuffCtrlList[i];
            if (ctrlType == controlType)
            {
                return true;
            }
            else if (controlType == 14 && tempType == ctrlType)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否免疫控制
    /// </summary>
    /// <returns></returns>
    public bool IsImmuneControl()
    {
        // Bosses are always immune to control. Other roles are immune only while a lose-control
        // immunity source is open.
        if (mRoleType == RoleType.Boss)
        {
            return true;
        }

        if (m_iFlagImmuneLoseControl > 0)
        {
            return true;
        }

        return false;
    }



    /// <summary>
    /// 身上是否存在buff
    /// </summary>
    /// <param name="buffID"></param>
    /// <returns></returns>
    public bool IsHaveBuff(int buffID)
    {
        // Searches the persistent buffs, then the static buffs, by buff ID.
        for (int i = 0; i < mBufferList.Count; i++)
        {
            if (mBufferList[i].mBuffRunData.id_od == buffID)
            {
                return true;
            }
        }
        for (int i = 0; i < mStaticBufferList.Count; i++)
        {
            if (mStaticBufferList[i].mBuffRunData.id_od == buffID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 播放选择技能时的特效
    /// </summary>
    /// <param name="isActive"></param>
    public void PlaySelectSkillFx(bool isActive)
    {
        // VirtualRole modules show no selection effect. Activating creates a new effect on mount 0
        // in the scene3dUI layer on each call. Deactivating closes the last one created.
        if (moduleName == "VirtualRole")
        {
            return;
        }

        if (isActive)
        {
            _selectSkillFx = Fx.CreateFxAndPlay("UI_battle_juesexuanzhong_A", GetMountPoint(0), Vector3.zero, Vector3.one, Quaternion.identity, true);
            _selectSkillFx.mInstance.SetLayer(LayerMask.NameToLayer("scene3dUI"));
            _selectSkillFx.Play(true);
        }else
        {
            if(_selectSkillFx != null)
            {
                _selectSkillFx.BeginClose();
            }
        }
    }

    public void ResetInfoForRecycle()
    {
        // Brings a recycled role back to life with base health. The root object, collider and
        // shadow are shown again, one unselectable source is released and the forced AI close is
        // lifted. Targets, movement and any curved move are cleared, the blackboard events are
        // reset, all flags and PvP boss data are zeroed, role effects are reset, and the FSM
        // returns to IDLE with ActState set to Root.
        MyZoneObject.m_bIsAlive = true;
        float baseHealth = this.mPropIO.GetBaseProp(RolePropID.rpHealth);
        this.mPropIO.SetAgeProp(RolePropID.rpHealth, baseHealth);
        _addPutItemValue = 0;

        mRootGameObject.SetActive(true);
        mOverHeadUI.SetHealthActive(true);
        mOverHeadUI.SetHealthValue((float)(mPropIO.GetAgeHealthProp() / mPropIO.GetFinalHealthProp()));

        MyZoneObject.BoxCollider.enabled = true;
        footMan.GetChild("Shadow").gameObject.SetActive(true);
        this.SetCannotBeSelected(false);
        this.SetForceClose(false);
        ChaseTarget(null);

        this.mPlayerMoveDist.x = 0;
        this.mPlayerMoveDist.y = 0;

        if (mCurveMove != null)
        {
            GameObject.Destroy(mCurveMove);
            mCurveMove = null;
            mMoveEffect = MoveEffect.sse_none;
        }
        mBlackBoard.ResetEvent();
        ResetAllFlag();
        resetRoleModuleState();
        this.ActState = RoleAnimationEnum.Root;
        this.m_fsm.ChangeState((int)FSMRole.StateEnum.IDLE);
        Panel_CastSkill.getInst().refreshRoleHigh();
    }



    protected void MoveEffectOver(Transform tr)
    {
        // Finishes a curved move. The root is placed at height 10 before ForceAdjustPosition
        // settles it. The grid under it is marked as blocked by this role, the zone object
        // re-enters its zone and the move effect is cleared. The callback given to the fly method
        // then runs, and MoveEffectOver is raised with the current skill.
        mRootGameObject.transform.position = new Vector3(mRootGameObject.transform.position.x, 10,
            mRootGameObject.transform.position.z);

        Vector2 gridIndex = AIGridPathFind.Instance.TransWorldPositionToGridIndex(mRootGameObject.transform.position);
        AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(MyZoneObject, (int)gridIndex.x, (int)gridIndex.y, true);

        ZoneManager.Instance.AddZoneObjToZone(MyZoneObject, false);
        mMoveEffect = MoveEffect.sse_none;

        ForceAdjustPosition();

        _moveCallBack(MyZoneObject, _giverZoneObject);
        EventDispatcher.TriggerEvent<SkillBase>(Events.RoleEvents.MoveEffectOver, this.CurrentSkill);
    }

    /// <summary>
    /// Timer step for one renderer's outline pulse. While rising, the width grows by the thin width
    /// each tick until it passes the coarse width, which caps it and turns the pulse downward.
    /// While falling, it shrinks by the same step until it would go below the thin width; there it
    /// is set to thin, the colour turns black and the pulse stops, ready to rise next time. Ticks
    /// after that return at once.
    /// </summary>
    private void TweenAction(int index)
    {
        if (!_bIsTweeningList[index])
        {
            return;
        }
        if (_bTweenFlagList[index])
        {
            float currentOutlineWidth = FootManRendererList[index].material.GetFloat("_Outline");
            currentOutlineWidth += OUTLINE_WIDTH_THIN;
            if (currentOutlineWidth > OUTLINE_WIDTH_COARSE)
            {
                currentOutlineWidth = OUTLINE_WIDTH_COARSE;
                _bTweenFlagList[index] = false;
            }
            FootManRendererList[index].material.SetFloat("_Outline", currentOutlineWidth);
        }
        else
        {
            float currentOutlineWidth = FootManRendererList[index].material.GetFloat("_Outline");
            currentOutlineWidth -= OUTLINE_WIDTH_THIN;
            if (currentOutlineWidth < OUTLINE_WIDTH_THIN)
            {
                currentOutlineWidth = OUTLINE_WIDTH_THIN;
                _bTweenFlagList[index] = true;
                _bIsTweeningList[index] = false;
                FootManRendererList[index].material.SetColor("_OutlineColor", OUTLINE_BLACK);
            }
            FootManRendererList[index].material.SetFloat("_Outline", currentOutlineWidth);
        }
    }

    private void FindAndPlayLoopFx(GameObject mountObject)
    {
        // Hides each child of mountObject whose name contains Loop and plays an attached effect of
        // the same name on the mount in its place.
        List<string> loopNameList = new List<string>();
        for (int i = 0; i < mountObject.transform.childCount; i++)
        {
            Transform tran = mountObject.transform.GetChild(i);
            if (tran)
            {
                string name = tran.gameObject.name;
                if (name.Contains("Loop"))
                {
                    tran.gameObject.SetActive(false);
                    loopNameList.Add(name);
                }
            }
        }

        for (int i = 0; i < loopNameList.Count; i++)
        {
            Fx loopFx = Fx.CreateFxAndPlay(loopNameList[i], mountObject, Vector3.zero, Vector3.one, Quaternion.identity, true);
        }
    }

    /// <summary>
    /// Sets the role to walk toward. Only creature zone objects follow, and an unselectable role is
    /// refused. Each change resets the cached search grid so that FollowingTarget issues a new walk
    /// on its next call.
    /// </summary>
    public void SetFollowedTarget(RoleLogic role)
    {
        if (role == this)
        {
            FollowedTarget = null;
            _lastSearchTargetGrid = AIGridPathFind.Instance.GetGrid(-1, -1);
        }

        if (!MyZoneObject.m_bIsCreature)
        {
            return;
        }

        if (role != null && role.m_iFlagCannotBeSelected > 0)
        {
            return;
        }
 
        FollowedTarget = role;
        _lastSearchTargetGrid = AIGridPathFind.Instance.GetGrid(-1, -1);
    }

    public void FollowingTarget()
    {
        // Keeps walking toward FollowedTarget. A role that cannot move or rotate only turns to
        // face its target, and only when movement is blocked and it is not walking. When
        // IsWithInDistance finds the target within 1, nothing happens. Otherwise a new walk is
        // issued when the target's blocked-grid corner differs from the cached grid or the role is
        // not moving, and that corner is then cached.
        if (!MyZoneObject.m_bIsCreature)
        {
            return ;
        }

        if (m_iFlagCannotMove > 0 || m_iFlagCannotRotate > 0)
        {
            if (m_iFlagCannotMove > 0 && TargetGameObject != null && RoleState != enuBaseRoleAction.braMove)
            {
                Vector3 aimPos = TargetGameObject.transform.position - footMan.transform.position;
                SetRoleFace(aimPos);
            }
            return;
        }

        if (FollowedTarget == null)
        {
            return ;
        }

        if (!IsWithInDistance(FollowedTarget.MyZoneObject, MyZoneObject, 1f))
        {
            if (_lastSearchTargetGrid.m_iXIndex != FollowedTarget.MyZoneObject.m_iBlockedGridsXIndexMin
                || _lastSearchTargetGrid.m_iYIndex != FollowedTarget.MyZoneObject.m_iBlockedGridsZIndexMin || mPlayerMoveDist.x == 0)
            {
                SetRoleWalk(FollowedTarget.footMan.transform.position);
                LoggerHelper.m_logWriter.WriteLog(string.Format("角色寻路3：角色ID：{0}, 当前位置：({1:#.000}, {2:#.000}, {3:#.000}), 目标位置：({4:#.000}, {5:#.000}, {6:#.000}), 当前游戏帧数{7}。", m_iBattleID, mRootGameObject.transform.position.x, mRootGameObject.transform.position.y, mRootGameObject.transform.position.z, FollowedTarget.footMan.transform.position.x, FollowedTarget.footMan.transform.position.y, FollowedTarget.footMan.transform.position.z, GameDriver.sm_iValidGameFrameCount), global::ZendaVo.Util.LogLevel.INFO, true);
                _lastSearchTargetGrid = AIGridPathFind.Instance.GetGrid(FollowedTarget.MyZoneObject.m_iBlockedGridsXIndexMin,
                     FollowedTarget.MyZoneObject.m_iBlockedGridsZIndexMin);
            }
        }
    }

    /// <summary>
    /// Sends a move order. In PvP boss shield mode it is ignored and walking stops. Networked play
    /// queues a PlayerMoveReq, with userMove set to 1 for touches. Offline play raises PlayerMove
    /// for the AI, raises MoveTo with the controlled role for touches, and records a Move action.
    /// </summary>
    public void MoveTo(Vector3 position, bool userTouch = false)
    {
        //护盾模式下点击移动无效
        if (isOnPvpBossMode()) {
            SetStopWalk(true);
            return;
        }


        Scene3DUI.Instance.SetWalkMark(position);
        if (SystemSwitch.IsNetWork)
        {
            PlayerMoveReq playerMove = new PlayerMoveReq();
            playerMove.m_iBattleID = m_iBattleID;
            playerMove.mTargetPosition = (MyVector3)position;
            playerMove.userMove = userTouch ? 1 : 0;
            GameNetManager.Instance.AddToTurnPackage(MsgTypes.MSG_PLAYERMOVE_REQ, playerMove);
        }
        else
        {
            EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.RoleAIEvents.PlayerMove, Events.RoleAIEvents.PlayerMove, this, new object[] { position });
            if (userTouch) {
                EventDispatcher.TriggerEvent<RoleLogic, Vector3>(Events.RoleEvents.MoveTo, sm_CurrentControlledRole, position);
            }

            ActionInfo actionInfo = new ActionInfo();
            actionInfo.mType = ActionType.Move;
            actionInfo.m_iBattleID = this.m_iBattleID;
            actionInfo.mVector3List.Add((MyVector3)position);
            GameReplayDataManager.Instance.Record(actionInfo);
        }
    }

    public override void SetRoleWalk(Vector3 screen, bool ignoreBlock = false)
    {
        //护盾模式下点击移动无效
        if (isOnPvpBossMode()) {
            SetStopWalk(true);
            return;
        }
        // When movement or rotation is blocked, SetStopWalk(false) is called instead of walking.
        // The role turns toward the point if movement is blocked, or if rotation is free and it
        // has no target.
        if (m_iFlagCannotMove > 0 || m_iFlagCannotRotate > 0)
        {
            SetStopWalk(false);
            if ((m_iFlagCannotRotate < 1 && this.TargetGameObject == null) || m_iFlagCannotMove > 0)
            {
                Vector3 aimPos = screen - footMan.transform.position;
                SetRoleFace(aimPos);
            }
        }
        else
        {
            base.SetRoleWalk(screen, ignoreBlock);
        }
    }

    /// <summary>
    /// 设置走路旋转方向
    /// </summary>
    /// <param name="normalFace"></param>
    public override void SetRoleFace(Vector3 normalFace)
    {
        // m_bNoRoleFace blocks every turn made through SetRoleFace. SetRoleFaceBack below turns
        // the role regardless of it.
        if (m_bNoRoleFace)
        {
            return;
        }
        base.SetRoleFace(normalFace);
    }


    public void SetRoleFaceBack(Vector3 normalFace)
    {
        base.SetRoleFace(normalFace);
    }

    /// <summary>
    /// Zeroes every status counter at once, whatever sources are still open, and resets the PvP
    /// boss data.
    /// </summary>
    public void ResetAllFlag()
    {
        m_iFlagAttackMiss = 0;
        m_iFlagCannotMove = 0;
        m_iFlagCannotRotate = 0;
        m_iFlagCannotAttack = 0;
        m_iFlagCannotUseSkill = 0;
        m_iFlagCannotBeSelected = 0;
        m_iFlagInvincible = 0;
        m_iFlagImmunePhysicalDamage = 0;
        m_iFlagImmuneMagicDamage = 0;
        m_iFlagImmuneRealDamage = 0;
        m_iFlagImmuneLoseControl = 0;
        m_iFlagImmuneBadEffect = 0;
        m_iFlagImmuneHitBack = 0;
        m_iFlagLoseControl = 0;
        m_iFlagHideHurtNumber = 0;
        m_iFlagSkillIgnor = 0;
        initPvpBossParam();
    }

    public SkillBase CurrentSkill
    {
        get { return _currentSkill; }
    }

    private SkillBase animSkill;// 这个方案需要技能本身提供动作
    private AnimationState animSkillObject;//吟唱时提供的动作

    public SkillBase AnimSkill
    {
        get
        {
            return animSkill;
        }
        set
        {
            animSkill = value;
        }
    }

    public AnimationState AnimSkillObject
    {
        get
        {
            return animSkillObject;
        }
        set
        {
            animSkillObject = value;
        }
    }

    public void SetCurrentSkill(SkillBase skill)
    {
        if (_currentSkill != null && _currentSkill.State == SkillState.Guiding)//引导中被替换技能时 恢复到IDLE状态
        {
            _currentSkill.m_Role.AIProc(FSMRole.StateEnum.IDLE);
        }
        _currentSkill = skill;
    }

    /// <summary>
    /// Returns the ID of the first active skill the AI may activate. It returns 0 while silenced,
    /// while in the SKILL state, or when no skill qualifies. The overload below only considers IDs
    /// in skillIDList.
    /// </summary>
    public int CheckSkillAI()
    {
        if (m_iFlagCannotUseSkill > 0)
        {
            return 0;
        }

        if (m_fsm.GetCurrentState() != null && m_fsm.GetCurrentState().StateID == (int)FSMRole.StateEnum.SKILL)
        {
            return 0;
        }
        for (int i = 0; i < mActiveSkillList.Count; i++)
        {
            if (mActiveSkillList[i] != null && mActiveSkillList[i].IsSkillCanActivateByAI())
            {
                return mActiveSkillList[i].mSkillRunData.id_od;
            }
        }
        return 0;
    }

    public int CheckSkillAI(List<int> skillIDList)
    {
        if (m_iFlagCannotUseSkill > 0)
        {
            return 0;
        }

        if (m_fsm.GetCurrentState() != null && m_fsm.GetCurrentState().StateID == (int)FSMRole.StateEnum.SKILL)
        {
            return 0;
        }
        for (int i = 0; i < mActiveSkillList.Count; i++)
        {
            if (!skillIDList.Contains(mActiveSkillList[i].mSkillRunData.id_od))
            {
                continue;
            }
            if (mActiveSkillList[i].IsSkillCanActivateByAI())
            {
                return mActiveSkillList[i].mSkillRunData.id_od;
            }
        }
        return 0;
    }

    public SkillBase CreateSkill(string skillName) {
        SkillBase skill;
        // Adds the skill as a component of the zone object's Lbi, resolving the class from its
        // name with Type.GetType.
        skill = (SkillBase)MyZoneObject.Lbi.AddComponent(Type.GetType(skillName));
        return skill;
    }

    /// <summary>
    /// Binds the skill to this role and files it by type. mAutoSkill and mActiveSkill are pointed
    /// at the first entry of their lists after each add. Active skills start on full cooldown
    /// unless they cast automatically, and every other skill starts ready. All skills also join
    /// mAllSkillList, including types the switch does not list.
    /// </summary>
    public void AddSkill(SkillBase skill)
    {
        skill.SetRole(this);

        switch (skill.Type)
        {
            case SkillType.Auto:
                this.mAutoSkillList.Add(skill);
                this.mAutoSkill = mAutoSkillList[0];
                break;
            case SkillType.Active:
                this.mActiveSkillList.Add(skill);
                this.mActiveSkill = mActiveSkillList[0];
                break;
            case SkillType.Trigger:
                this.mTriggerSkillList.Add(skill);
                break;
            case SkillType.Aura:
                this.mAuraSkillList.Add(skill);
                break;
            case SkillType.Strengthen:
                this.mStrengthenSkillList.Add(skill);
                break;
        }

        if (skill.Type == SkillType.Active)
        {
            if (skill.mSkillRunData.isAutoSpellSkill_od == false)
            {
                skill.mCoolDownAge = skill.GetCDTime();
            }
            else
            {
                // 自动释放技能 初始无冷却
                skill.mCoolDownAge = 0f;
            }
        }
        else
        {
            skill.mCoolDownAge = 0f;
        }
        this.mAllSkillList.Add(skill);
    }


    /// <summary>
    /// 发动预警技能
    /// </summary>
    /// <returns></returns>
    public SkillYuJingJi launchAlarmSkill() {
        // Launches and returns the first SkillYuJingJi among the role's skills, or returns null.
        // closeAlarmSkill closes the first one.
        for (int i = 0; i < this.mAllSkillList.Count; i++) {
            SkillYuJingJi yujj = this.mAllSkillList[i] as SkillYuJingJi;
            if (yujj != null) {
                yujj.Launch();
                return yujj;
            }
        }
        return null;
    }
    /// <summary>
    /// 关闭预警技能
    /// </summary>
    public void closeAlarmSkill() {
        for (int i = 0; i < this.mAllSkillList.Count; i++) {
            SkillYuJingJi yujj = this.mAllSkillList[i] as SkillYuJingJi;
            if (yujj != null) {
                yujj.closeMe();
                break;
            }
        }
    }

    /// <summary>
    /// 是否有主动技能处于吟唱或触发状态
    /// </summary>
    /// <returns></returns>
    public bool IsSkillInCastingTriggeredState()
    {

        for (int i = 0; i < mActiveSkillList.Count; i++)
        {
            SkillBase skill = mActiveSkillList[i];
            if (skill.State == SkillState.Casting || skill.State == SkillState.Triggered)
            {
                return true;
            }
        }

        return false;
    }


    private void CancelUseSkill(SkillBase skill)
    {
        if (this.CurrentSkill == skill)
        {
            this.SetCurrentSkill(null);
        }
    }

    //是否有禁止移动的buff
    public bool isRoleHaveNoMoveBuff() {
        // True when any buff in mAllBufferList has the CannotMove control type.
        bool result = false;
        for (int i = 0; i < mAllBufferList.Count; i++)
        {
            RoleBuff item = mAllBufferList[i];
            if (item.mControlType == ControlType.CannotMove)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Clears the boss flag, mode, death count, hit lock and walk-back stage. The stage effect
    /// references are set to null without being closed.
    /// </summary>
    private void initPvpBossParam() {
        m_iFlagPvpBoss = 0;//重置boss的机制
        pvpBossMode = 0;
        pvpDeadCount = 0;
        m_iNotifyHitMeClose = 0;
        pvpBossMoveMode = 0;
        pvpBossTai = null;
        pvpBossTai2 = null;
        pvpBossTai3 = null;

        pvpSelf = false;
        pvpPlayer = false;
    }

    public bool isOnPvpBossMode() {
        return m_iFlagPvpBoss > 0 && pvpBossMode<1;
    }

    /// <summary>
    /// Runs on every role for the shield-broken event and acts only for this one. A spent shield
    /// closes pvpBossTai2 and plays a shatter effect. On the first break, when no walk back is
    /// running, it sets pvpBossMode to 1, sets mTerrainUpHigh to 0 and resets the position, plays
    /// the break effect at the origin, schedules the 1.2 second follow-up, retargets the nearest
    /// foe and attacks.
    /// </summary>
    public virtual void onPvpBossHealthBroken(RoleLogic role) {
        if (role != this) {
            return;
        }
        if (pvpBossTai2 != null && mPropIO.GetAgePvpBossHealthProp()<1) {
            PlayFx(this, "UI_battle_hudun_posui_A", 0);
            pvpBossTai2.BeginClose();
            pvpBossTai2 = null;
        }

        if (pvpBossMode==1) {
            return;//已经破碎过一次了
        }

        if (pvpBossMoveMode != 0) {
            return;//已经处于移动中……
        }

        pvpBossMode = 1;
        this.mTerrainUpHigh = 0;
        this.SetRolePosition(footMan.transform.position);
        Debuger.LogError("罩罩爆啦！！！！！！！！！！！！！" + "__"+ this.mPropIO.GetFinalProp(RolePropID.rpHealth) + "__" + this.mPropIO.GetAgeProp(RolePropID.rpHealth));
        Fx fxxx = Fx.CreateFxAndPlay("UI_battle_shuijingzhen_po_A", null, pvpBossOrgPos, Vector3.one, Quaternion.identity);
        
        //播放破碎Fx
        vp_Timer.In(1.2f,delegate(System.Object obj) {
            // After 1.2 seconds the remaining stage effects close and the camera shakes. The
            // virtual role on this boss's side then launches its skill 400001 at it, unless that
            // virtual role is itself in shield mode. A living boss friendly to the player's
            // virtual role replays its selection ring.
            if (pvpBossTai != null) {
            pvpBossTai.BeginClose();
            }

            if (pvpBossTai3 != null) {
                pvpBossTai3.BeginClose();
            }

            CameraShakeManager.Instance.DoShake();

            RoleLogic hero = PVPManager.Instance.mMyVirtualRole.IsFriend(this) ? PVPManager.Instance.mMyVirtualRole : PVPManager.Instance.mOpponentVirtualRole;
            for (int i = 0; i < hero.mAllSkillList.Count; i++)
            {
                if (hero.mAllSkillList[i].mSkillRunData.id_od == 400001 && !hero.isOnPvpBossMode())
                {
                    //设置技能目标 并发射
                    hero.mAllSkillList[i].SetSkillTarget(this);
                    hero.mAllSkillList[i].Launch();

                    break;
                }
            }
            if (!role.IsRoleDead() && PVPManager.Instance.mMyVirtualRole.IsFriend(this))
            {
                role.roleSelectFx.Play(true);
            }

            return;
        },null);

       
        // A hit lock left over from a shield-mode skill is lifted here when no walk back is
        // running.
        if (this.m_iNotifyHitMeClose > 0 && pvpBossMoveMode<1)//技能重叠
        {
            this.m_iNotifyHitMeClose = 0;
            Debuger.LogError("pvpBossModeSkillOver!__结束状态补充！");
        }
        // role equals this role here, after the check at the top.
        role.switchNearlyTarget();//转换目标攻击模式
        role.AIProc(FSMRole.StateEnum.ATTACK);
        EventDispatcher.TriggerEvent<RoleLogic,bool>(Events.SkillEvents.SkillPvpBossOpen, role,false);
    }

    public virtual void OnPvpBossSkillTriggered(SkillBase skill) {
        // When any skill triggers while this role is in shield mode and under a move effect, hits
        // are locked out by setting m_iNotifyHitMeClose to 1.
        if (this.mMoveEffect != MoveEffect.sse_none && this.isOnPvpBossMode()) {
            this.m_iNotifyHitMeClose = 1;
        }
    }

    public virtual void onPvpBossModeLaunch(SkillBase sk) {
        // Only this role's own shield-mode skill sets mTerrainUpHigh to PVPBOSS_DEFAULT_HIGH.
        if (sk.m_Role != this) {
            return;
        }
        this.mTerrainUpHigh = PVPBOSS_DEFAULT_HIGH;
        Debuger.LogError("onPvpBossModeLaunch!__"+sk.mSkillRunData.skillLogicClassName_od);
    }

    public virtual void onPvpBossModeSkillOver(SkillBase sk) {
        // When its shield-mode skill ends, a boss more than 0.3 units from its origin on the
        // ground plane, or still under a move effect, starts walking back. Otherwise it snaps to
        // the origin, faces the default direction and lifts the hit lock.
        if (sk.m_Role != this) {
            return;
        }

        
        Vector3 aFace = footMan.transform.position;
        aFace.y = this.pvpBossOrgPos.y;
        if ((this.pvpBossOrgPos - aFace).magnitude > 0.3f || this.mMoveEffect != MoveEffect.sse_none) {
            this.pvpBossMoveMode = 1;
            this.mTerrainUpHigh = 0;
        }
        else {
            this.SetRolePosition(this.pvpBossOrgPos);
            this.SetRoleFace(pvpBossModeDefaultDir);
            this.m_iNotifyHitMeClose = 0;
            this.pvpBossMoveMode = 0;
        }
        Debuger.LogError("pvpBossModeSkillOver！__" + sk.mSkillRunData.skillLogicClassName_od);
    }

    /// <summary>
    /// Runs the walk-back stages each frame from DoUpdate. Stage 1 waits until no move effect
    /// remains, then plays run at double speed, faces the origin, silences the role and closes the
    /// AI and FSM. Stage 2 steps pvpBossWalkingBackSpeed × delta toward the origin, which is 0.2
    /// units per frame at speed 10 and delta 0.02.
    /// </summary>
    private void onPvpBossWalkingBack() {
        if (pvpBossMoveMode == 1) {
            if (this.mMoveEffect == MoveEffect.sse_none) {//只有当所有位移都结束了 才可以移动
                this.pvpBossMoveMode = 2;
                AnimationState aa = PlayRoleAnimation("run", true);
                aa.speed = 2f;
                //这里不考虑y轴
                Vector3 aFace = footMan.transform.position;
                aFace.y = this.pvpBossOrgPos.y;
                Vector3 aSelfMoveDir = (this.pvpBossOrgPos - aFace);
                this.SetRoleFaceDirectly(aSelfMoveDir.normalized);
                this.SetSilenced(true);
                this.CloseAI();
                this.CloseFSM();
            }
            return;
        }
        else if (pvpBossMoveMode == 2) {
            Vector3 aFace = footMan.transform.position;
            aFace.y = this.pvpBossOrgPos.y;
            Vector3 aSelfMoveDir = (this.pvpBossOrgPos - aFace);
            float xdis = this.pvpBossWalkingBackSpeed * GameDriver.Instance.deltaTime;
            // The boss arrives when one frame's step would pass the remaining distance. It is then
            // placed exactly at the origin and its height, facing, root clip, AI, FSM and skills
            // are restored, and the hit lock is lifted.
            if (xdis > aSelfMoveDir.magnitude) {
                pvpBossMoveMode = 0;
                this.mTerrainUpHigh = PVPBOSS_DEFAULT_HIGH;
                this.SetRoleFace(pvpBossModeDefaultDir);
                this.PlayRoleAnimation("root", true);
                this.SetRolePosition(this.pvpBossOrgPos);
                this.OpenAI();
                this.OpenFSM();
                this.SetSilenced(false);
                this.m_iNotifyHitMeClose = 0;
            }
            else {
                // If the clip was cleared meanwhile, run is restarted at double speed.
                if (this.ActState == RoleAnimationEnum.Empty) {
                    AnimationState aa = PlayRoleAnimation("run", true);
                    aa.speed = 2f;
                }
                aFace = footMan.transform.position + aSelfMoveDir.normalized * xdis;
                this.SetRolePosition(aFace);
            }
            return;
        }
    }
}
