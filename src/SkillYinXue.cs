/*
 * Life steal on this skill's trigger. When a non-heal hit lands on a victim carrying a stack buff
 * with id 1020012, the owner heals a share of the damage that grows with the stacks.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillYinXue : SkillBase
{
    float _fSuckPercent = 0.0f;

    protected override void Init(string justForOverride)
    {
        // Turns the configured percent into a fraction, e.g. 10 becomes 0.1.
        _fSuckPercent = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture)*0.01f;
    }

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
        if (damageInfo.mDmgType == DamageType.Heal)
        {
            return;
        }
        float xixuevalue = 0.0f;

        for (int i = 0; i < victim.mAllBufferList.Count; i++)
        {
            RoleBuff buff = victim.mAllBufferList[i];
            bool isRebornbuff = false;
            if (buff.mControlType == ControlType.st_stack)
            {
                if (buff.mBuffRunData.id_od == 1020012)
                {
                    isRebornbuff = true;
                }
            }
            if (isRebornbuff)
            {
                DamageInfo heal = DamageInfo.Template();
                heal.m_iSkillID = mSkillRunData.id_od;
                heal.mDmgJudgeType = DamageJudgeType.Normal;
                heal.mDmgType = DamageType.Heal;
                heal.mValue=damageInfo.mValue;
                // Stacks are clamped to 1–5. With 0.1, 3 stacks, 200 damage and 0.2 healed
                // addition, 0.3 × 200 = 60, which times 1.2 gives 72.
                int stackTemp = Mathf.Max(Mathf.Min(buff.m_iBuffStackCount, 5), 1);
                xixuevalue += _fSuckPercent*stackTemp;
                heal.mValue = damageInfo.mValue * xixuevalue;
                float recoverProp = m_Role.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
                heal.mValue *= (1+recoverProp);
                // The heal is delivered as a hit on the owner from itself, and only the first
                // matching buff counts.
                m_Role.notifyHitMe(heal, m_Role, this);
                break;
            }


        }

    }
}
