/*
 * A delayed area blast with an empowered mode. When the owner also has SkillWujinlieyan, Init sets
 * this skill's first range value from that skill's first custom parameter. It also puts the
 * inspector's Son and main dazhao effects into trigger slots 0 and 1. Triggering raises a flag
 * that the next fight update turns into a timer of shifangkaishiTime seconds. The timer plays a
 * sound, a camera shake and two effects at the target point. It then decides beSureCritical from
 * how many roles are in range and applies extra groups 1 and 2. While that flag is set, hits from
 * this skill are critical.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillLieYanFengBao : SkillBase
{
    /// <summary>
    /// Main dazhao effect; in empowered mode it replaces trigger slot 1 and names the blast effect.
    /// </summary>
    public FxTarget dazhaoFxTarget = FxTarget.Self;
    public UnityEngine.GameObject dazhaoFxObject;
    public int dazhaoFxParam;
    public Coordinate dazhaoFxCoordinate = Coordinate.World;

    /// <summary>
    /// Son effect; in empowered mode it replaces trigger slot 0.
    /// </summary>
    public FxTarget dazhaoFxTargetSon = FxTarget.Self;
    public UnityEngine.GameObject dazhaoFxObjectSon;
    public int dazhaoFxParamSon;
    public Coordinate dazhaoFxCoordinateSon = Coordinate.World;

    /// <summary>
    /// Delay handed to the blast timer; refilled from shifangkaishiTime on each trigger.
    /// </summary>
    float shifangkaishiAge;
    /// <summary>
    /// Raised by SkillTriggered and cleared by the next fight-state DoUpdate after that update
    /// schedules the blast.
    /// </summary>
    bool shifangkaishi;
    public float shifangkaishiTime = 2f;
    // 第二个特效的挂接点设置为World，所以这个名字是被销毁掉的名字
    private string baozhaB = "EF_Npc05_fengbao_B";
    /// <summary>
    /// Read by OnBeforeRoleHitted. Init clears it. The blast timer sets it again only while the
    /// owner is awake, so otherwise it keeps its old value.
    /// </summary>
    private bool beSureCritical;

    public SkillLieYanFengBao()
        : base()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        // Lives until OnDestroy removes it.
        ZendaVo.Util.EventDispatcher.AddEventListener<SkillBase, int>(Events.SkillEvents.SkillChargeNumChanged, OnChargeNumChanged);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ZendaVo.Util.EventDispatcher.RemoveEventListener<SkillBase, int>(Events.SkillEvents.SkillChargeNumChanged, OnChargeNumChanged);
    }

    //赋值
    public override void onCopyData(SkillBase cpSkb)
    {
        base.onCopyData(cpSkb);
        // cpSkb must be a SkillLieYanFengBao, or this cast throws InvalidCastException.
        SkillLieYanFengBao skd = (SkillLieYanFengBao)cpSkb;
        dazhaoFxObject = skd.dazhaoFxObject;
        dazhaoFxParam = skd.dazhaoFxParam;
        dazhaoFxTarget = skd.dazhaoFxTarget;
        dazhaoFxCoordinate = skd.dazhaoFxCoordinate;

        dazhaoFxObjectSon = skd.dazhaoFxObjectSon;
        dazhaoFxParamSon = skd.dazhaoFxParamSon;
        dazhaoFxTargetSon = skd.dazhaoFxTargetSon;
        dazhaoFxCoordinateSon = skd.dazhaoFxCoordinateSon;
    }

    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);
        
        for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
        {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillWujinlieyan")
            {
                // Parsed with InvariantCulture and written into element 0 of every entry in range
                // group 0. Element 1 and later keep their values.
                var tempArr = float.Parse(m_Role.mAllSkillList[i].mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture);
                for (int j = 0; j < mSkillRunData.skillEffectRangeParam_od[0].Count; ++j)
                {
                    var rangeParam = mSkillRunData.skillEffectRangeParam_od[0][j];
                    rangeParam[0] = tempArr;
                }
                //更改Trigger的fx
                if (TriggerFxList.Count > 0)
                {
                    TriggerFxList[0] = dazhaoFxObjectSon;
                    TriggerFxParamList[0] = dazhaoFxParamSon;
                    TriggerFxTargetList[0] = dazhaoFxTargetSon;
                    TriggerCoordinateList[0] = dazhaoFxCoordinateSon;
                }
                // Slot 1 is swapped only when a second trigger effect exists.
                if (TriggerFxList.Count > 1)
                {
                    TriggerFxList[1] = dazhaoFxObject;
                    TriggerFxParamList[1] = dazhaoFxParam;
                    TriggerFxTargetList[1] = dazhaoFxTarget;
                    TriggerCoordinateList[1] = dazhaoFxCoordinate;
                }
                // dazhaoFxObject must be assigned in empowered mode, or reading its name throws.
                // The blast then spawns this effect instead of the default.
                baozhaB = dazhaoFxObject.name;
                break;
            }
        }
        // A new Init clears any critical flag left over from earlier.
        beSureCritical = false;
    }

    public override void Launch()
    {
        base.Launch();
    }

    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        // Only hits that this skill's own owner deals are changed.
        if (skill == null || skill != this || attacker != m_Role)
        {
            return;
        }
        if (beSureCritical)
        {
            damageInfo.mDmgJudgeType = DamageJudgeType.Critical;
            // The value is scaled by 1 plus the crit damage bonus. For example, 200 damage with a
            // bonus of 0.5 becomes 300.
            damageInfo.mValue *= 1 + attacker.mPropIO.GetFinalProp(RolePropID.rpCritDamageAddPercent);
        }
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill == null || skill != this || attacker != m_Role)
        {
            return;
        }

        float addpercent = 0;
        // Stops at the victim's first stack buff with this id.
        for (int i = 0; i < victim.mAllBufferList.Count; ++i)
        {
            RoleBuff tbuff = victim.mAllBufferList[i];
            if (tbuff.mControlType == ControlType.st_stack && tbuff.mBuffRunData.id_od == 1003012)
            {
                // Stacks are clamped to the range 0 to controlParamFloat_od[0]. For example, 7
                // stacks with a cap of 5 count as 5.
                var stackCount = Mathf.Max(Mathf.Min(tbuff.m_iBuffStackCount, (int)tbuff.mBuffRunData.controlParamFloat_od[0]), 0);
                // Param 1 is a percent per stack, so 4 × 0.01 × 5 stacks gives 0.2.
                addpercent = tbuff.mBuffRunData.controlParamFloat_od[1] * 0.01f * stackCount;
                // The jump value becomes m_fJumpValue2 plus that fraction of SkillTarget's current
                // attack. For example, 10 + 300 × 0.2 = 70.
                tbuff.m_fJumpValue = tbuff.m_fJumpValue2 + SkillTarget.mPropIO.GetAgeProp(RolePropID.rpAttack) * addpercent;
                break;
            }
        }
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(string.Empty);
        shifangkaishi = true;
        // Each trigger restarts the delay from its full length.
        shifangkaishiAge = shifangkaishiTime;
    }

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;
        base.DoUpdate();
        // The timer starts here, so the delay counts from the first fight-state update after the
        // trigger.
        if (shifangkaishi)
        {
            // No timer handle is kept, so a scheduled blast still runs if the skill is broken
            // afterwards.
            vp_Timer.In(shifangkaishiAge, (object o) =>
            {
                AudioMgr.Instance.d2EffectPlay("jn-lyfb");
                CameraShakeManager.Instance.DoShake();
                Fx fx = Fx.CreateFxAndPlay("EF_Npc05_fengbao_D", null, SkillTargetPoint, Vector3.one, Quaternion.identity);
                fx.Play(true);
                fx = Fx.CreateFxAndPlay(baozhaB, null, SkillTargetPoint, Vector3.one, Quaternion.identity);
                fx.Play(true);
                if (m_Role.mRoleRunData.bAwake)
                {
                    List<RoleLogic> roleList = CalculateRolesInEffectRange(mEffectList.Count + 1, false);
                    // Three or more roles in range make this skill's hits critical until the next
                    // decision; two or fewer clear the flag.
                    if (roleList.Count >= 3)
                    {
                        beSureCritical = true;
                    }
                    else
                    {
                        beSureCritical = false;
                    }
                }
                // Runs after that decision, so hits from groups 1 and 2 already see the new
                // critical flag.
                ActivateExtraEffects(1, null);
                ActivateExtraEffects(2, null);
            }, m_Role, null);
            // Cleared at once, so each trigger schedules only one blast.
            shifangkaishi = false;
        }
    }

    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);
    }

    private void OnChargeNumChanged(SkillBase skill, int number)
    {
        if (skill != this)
        {
            return;
        }
    }
}
