/*
 * Runs a skill after a delay. Launch hides the role far below its start point, turns a jump-in
 * role by 40 degrees, and shows an area warning for roles that are not jumping in; after
 * _iAlertTime it runs the base launch aimed at that start point. While casting, DoUpdate puts the
 * role back at the start point once the timer has fired. openIt and a huge cooldown keep the skill
 * from launching twice.
 */
using UnityEngine;

public class SkillYuJingJi : SkillBase {

    public bool jumpIn;
    public float _iAlertTime;
    vp_Timer.Handle _delayHandle = new vp_Timer.Handle();
    int _inFAge;
    bool openIt;
    GameObject gbShow;
    bool inF;
    Vector3 initpos = Vector3.zero;
    public override void onCopyData(SkillBase cpSkb)
    {
        SkillYuJingJi s = (SkillYuJingJi)cpSkb;
        jumpIn = s.jumpIn;
    }

    protected override void Init(string justForOverride)
    {
        openIt = false;
        mCoolDownAge = 0f;
        // Jump-in skills have no delay; the others read whole seconds from the first custom param.
        _iAlertTime = jumpIn ? 0f : int.Parse(mSkillRunData.tplData.customParam_od[0]);
    }

    public void closeMe()
    {
        if (gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }
        openIt = true;
        enabled = false;
        mCoolDownAge = 9999999;
    }

    public override void Launch()
    {
        if (!enabled || openIt)
        {
            State = SkillState.Null;
        }
        else
        {
            openIt = true;
            State = SkillState.Launched;
            initpos = m_Role.footMan.transform.position;
            if (jumpIn)
            {
                Vector3 v3 = m_Role.footMan.transform.forward;
                // Turns 40 degrees one way when the start z is below 50, and the other way
                // otherwise.
                Quaternion offRot = Quaternion.AngleAxis(initpos.z < 50 ? 40 : -40, Vector3.up);
                m_Role.footMan.transform.forward = (offRot * v3).normalized;
            }
            Vector3 v = initpos;
            v.y = -100000;
            // The role stays far below the scene until DoUpdate restores initpos.
            m_Role.footMan.transform.position = v;
            gbShow = jumpIn ? null : Scene3DUI.Instance.ShowAlertUI(GetEffectAoeRange(1), initpos);
            vp_Timer.In(_iAlertTime, delegate ()
            {
                inF = true;
                mCoolDownAge = 0f;
                SkillTargetPoint = initpos;
                base.Launch();
            }, _delayHandle);
        }
    }

    protected override void SkillOver(string justForOverride)
    {
        base.SkillOver(justForOverride);
        if (_delayHandle.Active)
        {
            _delayHandle.Cancel();
        }
        if (gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }
    }
    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);
        if (_delayHandle.Active)
        {
            _delayHandle.Cancel();
        }
        if (gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }
    }

    protected override void SkillTriggered(string justForOverride)
    {
        // Jump-in skills skip the base trigger, but still hide the warning and disable the skill.
        if (!jumpIn)
        {
            base.SkillTriggered(justForOverride);
        }
        if (gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }
        enabled = false;
        mCoolDownAge = 9999999;
    }



    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }
        if (State != SkillState.Casting)
        {
            // Outside casting, the cooldown is held huge, so base updates never count it down to
            // ready.
            mCoolDownAge = 9999999;
        }
        else
        {

            m_Role.UpdateRoleAnimation();
            if (inF)
            {
                _inFAge++;
                // _inFAge only grows, so the first update after the timer fires always restores
                // the position.
                if (_inFAge > 0)
                {
                    inF = false;
                    m_Role.footMan.transform.position = initpos;
                }
            }
        }
        base.DoUpdate();
    }
}
