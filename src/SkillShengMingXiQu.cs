/*
 * Runs a guided skill that draws a stretched effect from the caster to its target and turns the
 * caster's damage from this skill into self-healing. Init reads a heal fraction and a maximum
 * distance from the template parameters. SkillBeginGuide waits 0.2 s, then spawns the effect and
 * keeps it in both _fx and mFxGuideList. While the skill is guiding, DoUpdate re-aims and rescales
 * the effect each frame, and it ends the skill once the caster and target are too far apart.
 * OnRoleHitted turns each hit from this skill into a heal on the caster, and SkillOver closes
 * every effect in mFxGuideList.
 */
using System;
using UnityEngine;

using ZendaVo.Util;

public class SkillShengMingXiQu : SkillBase
{
    protected override void Init(string justForOverride)
    {
        // customParam_od[0] is a percentage, so a value of 30 becomes 0.3.
        _fSuckPercent = Single.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;
        // This is the distance in world units past which DoUpdate ends the skill; it replaces the
        // field's default of 1.
        _SuckJuli = Single.Parse(mSkillRunData.tplData.customParam_od[1], System.Globalization.CultureInfo.InvariantCulture);
    }

    protected override void SkillBeginGuide(string justForOverride)
    {
        // The delay runs through _delayHandle so that SkillBreaked can cancel it before the effect
        // is spawned.
        vp_Timer.In(0.2f, delegate()
        {
            Vector3 targetPoint = SkillTarget.GetMountPoint(1).transform.position;
            Vector3 shootPoint = m_Role.GetShootPoint(1).transform.position;
            float guideLength = Vector3.Distance(shootPoint, targetPoint);
            GameObject guideChild = GuideFxList[0].GetChild("EF_Npc22_xiqu_A_b").gameObject;
            float baseLength = 5;
            _fx = m_Role.PlayFx(m_Role, GuideFxList[0].name, 100, Coordinate.Local, true);
            _fx.mInstance.transform.position = shootPoint;
            // Only the z scale is stretched, against a base length of 5: a 10-unit gap doubles the
            // asset's z scale, for example from 1 to 2.
            _fx.mInstance.transform.localScale = new Vector3(_fx.mAsset.transform.localScale.x, _fx.mAsset.transform.localScale.y, _fx.mAsset.transform.localScale.z * guideLength / baseLength);
            _fx.mInstance.transform.LookAt(targetPoint);
            mFxGuideList.Add(_fx);
        }, _delayHandle);
    }

    float _fSuckPercent;
    Fx _fx;
    float _SuckJuli = 1;
    vp_Timer.Handle _delayHandle = new vp_Timer.Handle();

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null ||
            TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;

        base.DoUpdate();

        if (State == SkillState.Guiding)
        {

            Vector3 offset = (m_Role.footMan.transform.position - SkillTarget.footMan.transform.position);
            // Distance is measured between foot positions, not between the shoot and mount points
            // used for the effect.
            if (offset.magnitude > _SuckJuli)
            {
                SkillOver();
                return;
            }
            if (_fx != null && _fx.mInstance != null)
            {
                Vector3 shootPoint = m_Role.GetShootPoint(1).transform.position;
                Vector3 targetPoint = SkillTarget.GetMountPoint(1).transform.position;
                float guideLength = Vector3.Distance(shootPoint, targetPoint);
                GameObject guideChild = GuideFxList[0].GetChild("EF_Npc22_xiqu_A_b").gameObject;
                float baseLength = 5;

                _fx.mInstance.transform.position = shootPoint;
                // Unlike at spawn, the z scale is also divided by the lossy z scale of the root
                // particle's parent, so a parent scale of 2 halves the local value.
                _fx.mInstance.transform.localScale = new Vector3(_fx.mAsset.transform.localScale.x, _fx.mAsset.transform.localScale.y, _fx.mAsset.transform.localScale.z * guideLength / baseLength / _fx.mRootParticle.transform.parent.lossyScale.z);
                _fx.mInstance.transform.LookAt(targetPoint);

                Vector3 lookDir = SkillTarget.footMan.transform.position - m_Role.footMan.transform.position;
                // Flattening y keeps the caster turning only around the vertical axis.
                lookDir.y = 0;

                m_Role.SetRoleFace(lookDir);
            }


        }
    }

    protected override void SkillOver(string justForOverride)
    {
        // Only the reference is dropped here; the instance is closed with the rest of mFxGuideList
        // below.
        if (mFxGuideList.Count > 0 && _fx != null)
        {
            _fx = null;
        }

        for (int i = 0; i < mFxGuideList.Count; i++)
        {
            mFxGuideList[i].BeginClose();
        }
        mFxGuideList.Clear();
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        ActivateExtraEffects(1, null);

    }


    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        // Only non-heal damage dealt by this caster under this skill's id is converted, so if a
        // heal issued below comes back here, it is skipped.
        if (attacker != m_Role)
            return;
        if (damageInfo.m_iSkillID != this.mSkillRunData.id_od)
            return;

        if (damageInfo.mDmgType == DamageType.Heal)
            return;

        DamageInfo damageInfoSucked = DamageInfo.Template();
        damageInfoSucked.mDmgJudgeType = DamageJudgeType.Normal;
        damageInfoSucked.mDmgType = DamageType.Heal;
        damageInfoSucked.m_iSkillID = this.mSkillRunData.id_od;

        // For example, 200 damage at 0.3 gives 60, and a healed addition of 0.5 raises that to 90.
        damageInfoSucked.mValue = damageInfo.mValue * _fSuckPercent;

        float fAddition = m_Role.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);

        damageInfoSucked.mValue *= 1.0f + fAddition;

        m_Role.notifyHitMe(damageInfoSucked, m_Role, this, false);
    }

    protected override void SkillBreaked(string justForOverride)
    {
        if (_delayHandle.Active)
            _delayHandle.Cancel();
    }

}
