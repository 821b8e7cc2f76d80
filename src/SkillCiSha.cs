/*
 * Before this skill's own hits by its owner, a role that also has SkillYemujianglin turns attacks
 * from behind the victim into critical hits. After each hit, a critical triggers extra effect 2,
 * and buffs with id 1032013 are removed from the owner.
 */
using UnityEngine;


public class SkillCiSha : SkillBase
{
    public SkillCiSha()
    {

    }

    protected override void OnBeforeRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill == null)
            return;
        if (skill != this)
            return;
        if (attacker != m_Role)
        {
            return;
        }

        for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
        {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillYemujianglin")
            {

                Vector3 npcDir = attacker.footMan.transform.position - victim.footMan.transform.position;

                // An angle over 90 degrees between the victim's forward and the direction to the
                // attacker means the attacker is behind. Example: a crit damage percent of 0.5
                // turns 100 damage into 150.
                if (Vector3.Angle(victim.transform.forward, npcDir.normalized) > 90)
                {
                    damageInfo.mDmgJudgeType = DamageJudgeType.Critical;
                    damageInfo.mValue *= ((1 + attacker.mPropIO.GetFinalProp(RolePropID.rpCritDamageAddPercent)));
                }
                break;
            }
        }
    }
    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill == null)
            return;
        if (skill != this)
            return;
        if (damageInfo.mDmgJudgeType == DamageJudgeType.Critical)
        {
            ActivateExtraEffects(2, victim);
        }
        int i = 0;
        // The index only advances past non-matching buffs, so the loop ends only if SetDestroy
        // takes the buff out of mStaticBufferList.
        while (i < m_Role.mStaticBufferList.Count)
        {
            if (m_Role.mStaticBufferList[i].mBuffRunData.id_od == 1032013)
            {

                m_Role.mStaticBufferList[i].SetDestroy();

            }
            else
            {
                i++;
            }
        }
    }
}
