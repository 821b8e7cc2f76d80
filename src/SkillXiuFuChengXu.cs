/*
 * A boss charge phase: on cast the role targets itself, turns red and loops skill05 while a
 * countdown runs, and the skill cannot end until that countdown resets bossState to 0. While
 * charging, every hit the role takes becomes critical with extra damage; outside the charge, hits
 * only spawn a shield effect facing the attacker. getBossState lets other code read whether the
 * charge is running.
 */
using System.Net.Sockets;

using ZendaVo.Util;
using Events;
using UnityEngine;

public class SkillXiuFuChengXu : SkillBase
{
    float chongNengAge;
    /// <summary>
    /// 0 means idle, 1 means charging.
    /// </summary>
    int bossState = 0;
    float chongNengTime = 5;

    public int getBossState() {
        return bossState;
    }

    protected override void Init(string justForOverride)
    {
        bossState = 0;
        // Charge length in seconds, from the first custom param.
        chongNengTime = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture);
    }

    protected override void SkillBeginCast(string justForOverride)
    {
        base.SkillBeginCast(justForOverride);
        m_Role.Target = m_Role;
        m_Role.SetFollowedTarget(null);
        bossState = 1;
        chongNengAge = chongNengTime;
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        ActivateExtraEffects(1, m_Role);
        ((Role_YGSHZ)m_Role).ChangeRed();
        m_Role.PlayRoleAnimation("skill05", true);
    }

    /// <summary>
    /// Keeps the skill alive through the whole charge; on ending, it restores the normal look and
    /// notifies the AI with this skill's id.
    /// </summary>
    protected override bool IsSkillOver()
    {
        if (bossState > 0)
        {
            return false;
        }
        else
        {
            ((Role_YGSHZ)m_Role).ChangeNormal();
            EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(SkillEvents.SkillOverToAI, SkillEvents.SkillOverToAI, m_Role, new object[] { mSkillRunData.id_od });
            return true;
        }
    }


    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {

        // Reacts to hits from any source, not only this skill.
        if (victim != m_Role)
        {
            return;
        }
        if (bossState > 0)
        {
            damageInfo.mDmgJudgeType = DamageJudgeType.Critical;
            // E.g. a prop of 0.5 turns 100 damage into 150.
            damageInfo.mValue *= (1 + victim.mPropIO.GetFinalProp(RolePropID.rpCritDamageAddPercent));
        }
        else
        {
            // Uses the shared virtual role's transform as scratch space to build a rotation facing
            // the attacker, and leaves it moved there.
            Transform targetVec = TollgateAI.Instance.mVirtualRole.transform;
            targetVec.position = victim.footMan.transform.position;
            targetVec.LookAt(attacker.footMan.transform.position);
            Fx chenggongRelt = Fx.CreateFxAndPlay("EF_Npc48_dun_A", null, victim.GetMountPoint(0).transform.position, Vector3.one, targetVec.rotation);
            chenggongRelt.Play();
        }
    }

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }
        base.DoUpdate();

        if (bossState > 1) {

        }else if (bossState > 0) {
            // Counts down only during the fight state; on expiry, applies extra effect group 2 to
            // the role and ends the charge.
            chongNengAge -= GameDriver.Instance.deltaTime;
            if (chongNengAge <= 0)
            {
                ActivateExtraEffects(2, m_Role);
                chongNengAge = 0;
                bossState = 0;
            }
        }
    }
}
