/*
 * Every N-th counted hit, where N comes from the first custom parameter, makes this skill aim at
 * the role's current target's foot and queues it as the role's auto skill. Init also turns off
 * random auto-skill selection for the role.
 */
using UnityEngine;

//强力射击技能里，每第N颗子弹附带额外效果
public class SkillQiangLiSheJi : SkillBase
{
    private int _iHitLimit;

    private int _iHitCount;

    public SkillQiangLiSheJi()
    {
    }

    protected override void Init(string justForOverride)
    {
        //第N颗
        this._iHitLimit = int.Parse(mSkillRunData.tplData.customParam_od[0]);
        //当前进度
        this._iHitCount = 0;
        //使用过技能后，人自动不会选择随机攻击模式。
        m_Role.m_bRandomAutoSkill = false;
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        // Hits are counted only by skill ID 103701 and Physical damage type; the attacker and the
        // victim are not checked. With N = 3, hits one and two raise the count, and the third
        // resets it to 0 and queues the skill. An N of 0 or less makes every counted hit qualify.
        if (damageInfo.m_iSkillID == 103701 && damageInfo.mDmgType == DamageType.Physical)
        {
            this._iHitCount++;
            if (this._iHitCount >= this._iHitLimit)
            {
                this._iHitCount = 0;
                // Without a target the count is still reset, so that qualifying hit is lost.
                if (m_Role.Target != null)
                {
                    this.SetSkillTarget(m_Role.Target.footMan.transform.position);
                    m_Role.mAutoSkill = this;//自动技能，能保证下一次补上，嗯嗯
                }
            }
        }

    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
    }
}
