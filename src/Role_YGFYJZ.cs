/*
 * Runs a boss role that passes through three phases, starting with the first when the scene's
 * FightBegin event fires. Entering a phase spawns a core effect on mount point 1 and may swap the
 * weapon texture. The phase also decides which entry of mAutoSkillList each attack uses. Death in
 * the first or second phase is intercepted: running skills are ended, two buffs are destroyed, the
 * core effect is closed, and the role is made invulnerable, forced into a skill state and given an
 * extra skill. Death in the third phase is passed to the base class, and EnterPhase clears the
 * invulnerable flag each time it runs.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class Role_YGFYJZ : RoleLogic
{
    /// <summary>
    /// None is the value before FightBegin; DoOneAttack maps First to list index 0, Second to 1,
    /// and every other value, None included, to 2.
    /// </summary>
    public enum PhaseID
    {
        None,
        First,
        Second,
        Third
    }

    public PhaseID mPhaseID;
    /// <summary>
    /// Set by RoleDead when it absorbs a death in the first or second phase; while true RoleDead
    /// returns at once, and EnterPhase clears it.
    /// </summary>
    public bool _bIsInVincible;

    /// <summary>
    /// Holds the effect created by the most recent EnterPhase call; RoleDead closes this one.
    /// </summary>
    private Fx                  _coreFx;
    private Texture2D           _firstAndThirdPhaseTexture;
    private Texture2D           _secondPhaseTexture;

    public override void Awake()
    {
        base.Awake();
        EventDispatcher.AddEventListener(SceneEvents.FightBegin, OnFightBegin);

        // The weapon's starting texture is cached here, before any phase swaps it, so the third
        // phase can put it back.
        var rootObject = mRootGameObject.GetChild("Npc56_t05_wep");
        _firstAndThirdPhaseTexture = (Texture2D)rootObject.GetComponent<Renderer>().material.mainTexture;
        // Loaded synchronously once at Awake, so EnterPhase for the second phase only has to
        // assign it.
        _secondPhaseTexture = (Texture2D)AssetCacheMgr.AssetMgr.SynLoadAsset("EF_tex_trail_32.png");
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Unregisters the listener added in Awake, so the dispatcher stops calling OnFightBegin on
        // this destroyed role.
        EventDispatcher.RemoveEventListener(SceneEvents.FightBegin, OnFightBegin);
    }

    public override void onDoUpdate()
    {
        
    }

    public void EnterPhase(PhaseID phaseID)
    {
        mPhaseID = phaseID;
        // Mount point 1 is the attach point for the core effect in every phase.
        GameObject mount = GetMountPoint(1);
        if (mPhaseID == PhaseID.First)
        {
            _coreFx = Fx.CreateFxAndPlay("EF_Npc56_hexin_A", mount, Vector3.zero, Vector3.one, Quaternion.identity, true);
        }
        else if (mPhaseID == PhaseID.Second)
        {
            _coreFx = Fx.CreateFxAndPlay("EF_Npc56_hexin_B", mount, Vector3.zero, Vector3.one, Quaternion.identity, true);
            var rootObject = mRootGameObject.GetChild("Npc56_t05_wep");
            rootObject.GetComponent<Renderer>().material.SetTexture("_MainTex", _secondPhaseTexture);
        }
        else if (mPhaseID == PhaseID.Third)
        {
            // Besides the texture and effect, the third phase switches the root animation name;
            // UpdateAttacking also plays ExRoot instead of Root in this phase.
            m_strRootAnimationName = "root3";
            _coreFx = Fx.CreateFxAndPlay("EF_Npc56_hexin_A", mount, Vector3.zero, Vector3.one, Quaternion.identity, true);
            var rootObject = mRootGameObject.GetChild("Npc56_t05_wep");
            rootObject.GetComponent<Renderer>().material.SetTexture("_MainTex", _firstAndThirdPhaseTexture);
        }
        // Cleared after the new phase is set up, which ends the invulnerability RoleDead started.
        _bIsInVincible = false;
    }

    public override void DoOneAttack()
    {
        if (mPhaseID == PhaseID.First)
            mAutoSkill = mAutoSkillList[0];
        else if (mPhaseID == PhaseID.Second)
            mAutoSkill = mAutoSkillList[1];
        else
            mAutoSkill = mAutoSkillList[2];

        // Guard for a null entry in mAutoSkillList at the chosen index.
        if (mAutoSkill != null)
        {
            ClearWaitBlockGone();
            mAutoSkill.SetSkillTarget(Target);
            int iErrCode = mAutoSkill.startAutoSkillInner(Target);
            // Only a positive code counts as a successful start. m_bIsAttackNotJudged then stays
            // true, which keeps UpdateAttacking from calling DoOneAttack again while it holds.
            if (iErrCode > 0)
            {
                m_bIsAttacking = true;
                m_bIsAttackNotJudged = true;
                mAutoSkill.State = SkillState.Selected;
                mAutoSkill.Launch();
            }
        }
    }

    /// <summary>
    /// Returns false when the role is dead or damage is switched off, and true after damage has
    /// been applied and shown.
    /// </summary>
    public override bool notifyHitMe(DamageInfo di, RoleLogic whoHitMe, SkillBase skill, bool isNetwork = false)
    {
        if (IsRoleDead())
        {
            return false;
        }
        // Hit effects play before the damage switch check, so they still show when damage is
        // disabled; heals and zero values play none.
        if (skill != null && di.mDmgType != DamageType.Heal && di.mValue > 0)
        {
            skill.PlayHitFx(this);
        }

        // An auto-skill hit spawns a shield effect at the role, turned to face the attacker, so
        // whoHitMe must be non-null on this path.
        if (skill != null && skill.Type == SkillType.Auto)
        {
            Fx.CreateFxAndPlay("EF_Npc56_dun_B", null,
                mRootGameObject.transform.position, Vector3.one,
                Quaternion.LookRotation(whoHitMe.mRootGameObject.transform.position - mRootGameObject.transform.position), false);
        }

        if (!SystemSwitch.IsDamageOpen)
        {
            return false;
        }
        // The hit sound is skipped only for a heal the role gives itself with an auto skill.
        if (skill != null && !(this == whoHitMe && di.mDmgType == DamageType.Heal && skill.Type == SkillType.Auto))
        {
            if (skill.bMusicSkillHitDamage == true)
            {
                AudioMgr.Instance.d2EffectPlay(skill.strMusicSkillHit, false);
            }
        }

        Hurted(di);
        ShowBattleNumber(di);
        // Updates the overhead bar with the ratio of current health to final health.
        mOverHeadUI.SetHealthValue((float) (this.mPropIO.GetAgeHealthProp()/this.mPropIO.GetFinalHealthProp()));
        return true;
    }

    public override void UpdateAttacking()
    {
        // Attacks once the cooldown has passed and the last attack is judged. Example: last attack
        // at 10.0 with a cooldown of 3.0 fires at time 13.0, since 3.0 >= 3.0. Otherwise, while
        // not attacking, the phase's idle loop plays.
        if (GameDriver.Instance.time - m_fLastAttackTime >= m_fAttackCDTime && !m_bIsAttackNotJudged)
        {
            DoOneAttack();
        }
        else if (!m_bIsAttacking)
        {
            if (mPhaseID == PhaseID.Third)
            {
                this.PlayRoleAnimation(RoleAnimationEnum.ExRoot);
            }
            else
            {
                this.PlayRoleAnimation(RoleAnimationEnum.Root);
            }
        }
    }

    public override void CancelAttack()
    {
        base.CancelAttack();
        // Re-enables rotation updates after the base cancel.
        m_bStopUpdateRotation = false;
    }

    /// <summary>
    /// Only a third-phase death goes to the base; First and Second turn death into a phase
    /// transition instead.
    /// </summary>
    protected override void RoleDead()
    {
        if (_bIsInVincible == true)
        {
            return;
        }

        // Ends every skill whose state is neither Null nor Over.
        for (int i = 0; i < mAllSkillList.Count; ++i)
        {
            if (mAllSkillList[i].State != SkillState.Null && mAllSkillList[i].State != SkillState.Over)
            {
                mAllSkillList[i].SkillOver();
            }
        }
        // b is not advanced after SetDestroy, so the loop relies on the destroyed buff leaving
        // mAllBufferList; otherwise the same index would be checked again.
        for (int b = 0; b < mAllBufferList.Count; )
        {
            if (mAllBufferList[b].mBuffRunData.id_od == 2007151||mAllBufferList[b].mBuffRunData.id_od == 2007161)
            {
                mAllBufferList[b].SetDestroy();
            }
            else
            {
                ++b;
            }
        }
        // Expects EnterPhase to have run so that _coreFx is set.
        _coreFx.BeginClose();

        // Phase None matches neither branch, so the role is neither made invulnerable nor passed
        // to the base death.
        if (mPhaseID == PhaseID.First || mPhaseID == PhaseID.Second)
        {
            // Set before ChangeState, so any RoleDead call during the transition returns early.
            _bIsInVincible = true;
            ChangeState(FSMRole.StateEnum.SKILL, 200705);

            if (mPhaseID == PhaseID.First)
                AddSkill(200715);
            else
                AddSkill(200716);
        }
        else if (mPhaseID == PhaseID.Third)
        {
            base.RoleDead();
        }
    }

    /// <summary>
    /// Builds skills from run data created at level 1. Each comma-separated logic class name is
    /// loaded as a prefab instance, and its SkillBase component supplies both the art data and the
    /// runtime type name that CreateSkill uses. A null run data adds nothing; a missing prefab is
    /// skipped, and one without SkillBase is destroyed and skipped.
    /// </summary>
    private void AddSkill(int skillID)
    {
        var skillRundata = bsSkillRunData.createSkillRunData(skillID, 1, 1, string.Empty);

        if (skillRundata == null)
            return;

        string[] classNameList = skillRundata.skillLogicClassName_od.Split(',');
        for (int i = 0; i < classNameList.Length; ++i)
        {
            GameObject curSkillObj;

            curSkillObj = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance(classNameList[i] + ".prefab");

            if (curSkillObj == null)
            {
                continue;
            }

            SkillBase tempArtData = curSkillObj.GetComponent<SkillBase>();

            if (!(bool)tempArtData)
            {
                Destroy(curSkillObj);
                continue;
            }

            SkillBase skill = CreateSkill(tempArtData.GetType().Name);

            // Always true here, since the earlier check has already skipped prefabs without
            // SkillBase.
            if ((bool) tempArtData)
            {
                skill.LoadArtData(tempArtData);
                // The temporary prefab instance is destroyed only after LoadArtData has read from
                // it.
                Destroy(tempArtData.gameObject);
            }

            // Database data and Init come after the art data, and the finished skill is registered
            // through the AddSkill overload that takes a SkillBase.
            skill.LoadDBData(skillRundata);
            skill.Init();

            AddSkill(skill);
        }
    }

    private void OnFightBegin()
    {
        EnterPhase(PhaseID.First);
    }
}
