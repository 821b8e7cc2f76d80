/*
 * A channelled beam from the owner's right-hand shoot point to a friendly target. Guiding starts a
 * 0.2 s timer. The timer spawns the beam, stretches it along local z to the target, and stores it
 * in _fx and mFxGuideList. Each fight-state update re-aims and re-stretches the beam and turns the
 * owner toward the target. It ends the skill once the two are farther apart than _SuckJuli.
 * SkillOver closes every guide effect, and a break cancels a spawn that is still waiting.
 * bDIYSingleTarget accepts only friends other than the owner.
 */
using UnityEngine;

public class SkillLiaoShangShu : SkillBase
{
    //下面判断射线起点距离boss角色的最大距离
    float _SuckJuli = 1.0f;
    /// <summary>
    /// Beam from the delayed spawn. It is null before the timer fires and again after SkillOver.
    /// </summary>
    private Fx _fx;
    /// <summary>
    /// Kept so SkillBreaked can cancel the spawn before it fires.
    /// </summary>
    private vp_Timer.Handle _delayHandle = new vp_Timer.Handle();

    public SkillLiaoShangShu()
        : base()
    {
    }

    protected override void Init(string justForOverride)
    {
        // Parsed with InvariantCulture, so "3.5" means 3.5 in every locale.
        _SuckJuli = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture);
    }

    protected override void SkillBeginGuide(string justForOverride)
    {
        // The beam appears 0.2 s after guiding starts. SkillTarget is read when the timer fires,
        // not when it is scheduled.
        vp_Timer.In(0.2f,()=>
        {
            Vector3 end = SkillTarget.GetMountPoint((int)BonesID.Down).transform.position;
            Vector3 start = m_Role.GetShootPoint((int)Shoot_Point.Middle_Right_Hand).transform.position;
            float range = Vector3.Distance(start, end);
            GameObject realRang = GuideFxList[0].GetChild("EF_Npc29_liaoshang_A_b").gameObject;
            // Treats the effect asset as 5 units long, so a 10-unit gap scales z by 10 / 5 = 2.
            float oriRange = 5;

            _fx = m_Role.PlayFx(m_Role, GuideFxList[0].name, 100, Coordinate.Local, true);
            _fx.mInstance.transform.localScale = new Vector3(_fx.mAsset.transform.localScale.x,
            _fx.mAsset.transform.localScale.y, _fx.mAsset.transform.localScale.z * range / oriRange);
            // LookAt points local z, the stretched axis, at the target.
            _fx.mInstance.transform.LookAt(end);
            mFxGuideList.Add(_fx);
        }, _delayHandle);
    }

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;
        base.DoUpdate();

        if (State == SkillState.Guiding)
        {
            // Feet distance is measured in all three axes. For example, a limit of 1.0 and a gap
            // of 1.2 end the skill.
            if ((m_Role.footMan.transform.position - SkillTarget.footMan.transform.position).magnitude > _SuckJuli)
            {
                SkillOver();
            }
            else
            {
                // Skipped during the first 0.2 s, before the beam exists.
                if (_fx != null && _fx.mInstance != null)
                {
					Vector3 start = m_Role.GetShootPoint((int)Shoot_Point.Middle_Right_Hand).transform.position;

					Vector3 end = SkillTarget.GetMountPoint((int)BonesID.Down).transform.position;
                    float range = Vector3.Distance(start, end);
                    GameObject realRang = GuideFxList[0].GetChild("EF_Npc29_liaoshang_A_b").gameObject;
                    float oriRange = 5;

                    // Same stretch as at spawn, but also divided by the world z scale of the
                    // particle root's parent. A parent scaled by 2 halves the local factor, so the
                    // beam keeps its world length.
                    _fx.mInstance.transform.localScale = new Vector3(_fx.mAsset.transform.localScale.x,
                        _fx.mAsset.transform.localScale.y,
						_fx.mAsset.transform.localScale.z * range / oriRange / _fx.mRootParticle.transform.parent.lossyScale.z);
					_fx.mInstance.transform.LookAt(end);
                    Vector3 dir = SkillTarget.footMan.transform.position - m_Role.footMan.transform.position;
                    // Flattened so the owner turns only around the vertical axis.
                    dir.y = 0;
                    m_Role.SetRoleFace(dir);
                }
            }
        }
    }

    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);
        // Cancelling the waiting timer stops a broken cast from spawning its beam later.
        if (_delayHandle.Active)
        {
            _delayHandle.Cancel();
        }
    }

    protected override void SkillOver(string justForOverride)
    {
        // Only the reference is dropped; mFxGuideList holds the same effect and closes it below.
        if (mFxGuideList.Count > 0 && _fx != null)
        {
            _fx = null;
        }
        for (int i = 0; i < mFxGuideList.Count; ++i)
        {
            mFxGuideList[i].BeginClose();
        }
        // Emptied so a later cast does not close these effects again.
        mFxGuideList.Clear();
    }

    public override bool bDIYSingleTarget(RoleLogic role)
    {
        // The owner is never a valid target for itself.
        if (m_Role == role)
        {
            return false;
        }
        //如果是友方就直接返回true
        if (m_Role.IsFriend(role))
        {
            return true;
        }

        return false;
    }
}
