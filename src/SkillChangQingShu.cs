/*
 * Ground-targeted skill that can leave a terrain buff, and that becomes an empowered version when
 * its owner also has the SkillShenglinzhizi skill. Init checks the owner's skill list once. If the
 * skill is found, Init borrows that skill's range into every range entry and swaps in the
 * empowered trigger effect. SkillTriggered creates the terrain buff once an effect with id 1038051
 * has been activated, and in the empowered case applies extra effect 1 to enemies inside the range
 * around the target point.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillChangQingShu : SkillBase
{
    public GameObject dazhaoFxObject;
    public int dazhaoFxParam;
    public FxTarget dazhaoFxTarget = FxTarget.Self;
    public Coordinate dazhaoFxCoordinate = Coordinate.World;

    bool _bOpenTerrainBuff = false;

    bool dazhao;
    float shifafanwei;

    public SkillChangQingShu()
    {

    }
    /// <summary>
    /// Copies the four empowered-effect fields from the source, so a cloned skill has them
    /// available when Init swaps them in.
    /// </summary>
    public override void onCopyData(SkillBase cpSkb)
    {
        base.onCopyData(cpSkb);
        SkillChangQingShu cpSkill = (SkillChangQingShu)cpSkb;
        dazhaoFxObject = cpSkill.dazhaoFxObject;
        dazhaoFxParam = cpSkill.dazhaoFxParam;
        dazhaoFxTarget = cpSkill.dazhaoFxTarget;
        dazhaoFxCoordinate = cpSkill.dazhaoFxCoordinate;
    }

    protected override void Init(string justForOverride)
    {
        dazhao = false;
        for (int i = 0; i < m_Role.mAllSkillList.Count; i++)
        {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillShenglinzhizi")
            {
                dazhao = true;
                // Only element 0 of each innermost range list is overwritten; for example, a
                // borrowed range of 5 replaces the first value of every entry.
                float shifafanweiguanxipeizhi = m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[0][0][0];
                for (int j = 0; j < mSkillRunData.skillEffectRangeParam_od.Count; j++)
                {
                    for (int k = 0; k < mSkillRunData.skillEffectRangeParam_od[j].Count; k++)
                    {

                        mSkillRunData.skillEffectRangeParam_od[j][k][0] = shifafanweiguanxipeizhi;
                    }
                }
                // Replaces only the first trigger effect, and only if one exists.
                if (TriggerFxList.Count > 0)
                {
                    TriggerFxList[0] = dazhaoFxObject;
                    TriggerFxParamList[0] = dazhaoFxParam;
                    TriggerFxTargetList[0] = dazhaoFxTarget;
                    TriggerCoordinateList[0] = dazhaoFxCoordinate;
                }
                break;
            }
        }
        // Read after the possible overwrite, so in the empowered case this equals the borrowed
        // range.
        shifafanwei = mSkillRunData.skillEffectRangeParam_od[0][0][0];


    }
    protected override void OnSkillEffectActivated(SkillEffect skillEffect)
    {
        if (skillEffect.mSkillEffectRunData.id_od == 1038051)
        {
            // The flag is never cleared, so every later trigger also creates the terrain buff.
            _bOpenTerrainBuff = true;
        }
    }
    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);

        if (_bOpenTerrainBuff)
        {
            // Uses the first area buff id and the skill's quality and level, centred on
            // SkillTargetPoint with no rotation.
            TerrainBuff terrainBuff = TerrainBufferMgr.Instance.CreateTerrainBuff(mSkillRunData.area_buff_id_od[0], mSkillRunData.quality,
                    mSkillRunData.level, m_Role, this, SkillTargetPoint, Quaternion.identity, null, null);
        }
        if (dazhao)
        {
            List<RoleLogic> allRoleList = GameWorld.Instance.RoleList;
            for (int i = 0; i < allRoleList.Count; i++)
            {
                RoleLogic role = allRoleList[i];

                if (role.CheckTargetRelation(m_Role) != CampState.Against)
                    continue;

                if (!role.m_bIsInBattleArea)
                    continue;

                if (role.m_iFlagSkillIgnor > 0)
                    continue;

                // Range is measured from SkillTargetPoint, not from the caster.
                if (role != m_Role && !role.IsRoleDead())
                {
                    if (SkillBase.isInCycle(role, SkillTargetPoint, shifafanwei))
                    {
                            ActivateExtraEffects(1, role);
                    }
                }
            }
        }
    }
}
