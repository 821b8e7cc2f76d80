/*
 * Runs a two-stage skill. Launch plays the "alert" animation, spawns xuli at the caster's feet,
 * shows an alert area at the target and starts a timer that calls the base Launch after
 * _iAlertTime. When the skill triggers, xuli is closed, a second effect is spawned, every entry in
 * mEffectList is activated and _startMove is set. DoUpdate then waits until animation progress
 * reaches 0.23 and calls OnMoveEffectOver, which resumes the animation, plays the trigger effects,
 * activates extra effects, shakes the camera and hides the alert area.
 */
using UnityEngine;


public class SkillTiaoYue : SkillBase
{
    /// <summary>
    /// Delay handed to vp_Timer.In before base.Launch runs. It comes from the first custom
    /// parameter, and int.Parse throws if that parameter is missing or not an integer.
    /// </summary>
    private int _iAlertTime;
    private bool _bIsPaused;
    private bool _bMoveOver;

    /// <summary>
    /// Set by SkillTriggered and cleared right after OnMoveEffectOver runs, so that handler runs
    /// once per trigger and not on every later frame.
    /// </summary>
    private bool _startMove;

    /// <summary>
    /// Alert UI from ShowAlertUI. It is hidden and nulled by whichever of IsSkillOver, SkillBreaked
    /// or OnMoveEffectOver runs first, and the null checks make the later calls do nothing.
    /// </summary>
    private GameObject gbShow;

    private Fx xuli;

    /// <summary>
    /// Kept so SkillOver and SkillBreaked can cancel a base.Launch that is still pending.
    /// </summary>
    private vp_Timer.Handle _alertTimer = new vp_Timer.Handle();

    public SkillTiaoYue()

        : base()

    {        

    }

    protected override void Awake()
    {
        base.Awake();
     

        _startMove = false;
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
       
    }

    protected override void Init(string justForOverride)
    {
        _iAlertTime = int.Parse(mSkillRunData.tplData.customParam_od[0]);
    }

    protected override bool IsSkillOver()
    {
        if (gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }

        // Returns true on every call, after hiding any alert area that is still shown.
        return true;
    }

    public override void Launch()
    {
        State = SkillState.Launched;

        m_Role.PlayRoleAnimation("alert", true);

        xuli = Fx.CreateFxAndPlay("EF_Npc49_tiaoyue_B", null, m_Role.footMan.transform.position, Vector3.one, Quaternion.identity,false);

  

        gbShow = Scene3DUI.Instance.ShowAlertUI(GetEffectAoeRange(1), SkillTarget.footMan.transform.position);

        vp_Timer.In(_iAlertTime, () =>
            {
                base.Launch();
            }, _alertTimer


        );   

    }
  

    public override void DoUpdate()
    {
        base.DoUpdate();

        // Progress is 1 minus remaining/length. For example, length 2.0 with 1.5 remaining gives
        // 0.25, which passes the 0.23 check below.
        float fCurrentAnimProgress = 1.0f - m_Role.m_fCurrentAnimationRemainTime / m_Role.m_fCurrentAnimationLength;

        if (fCurrentAnimProgress >= 0.23f && _startMove)
        {
            m_Role.PauseRoleAnimation();
           OnMoveEffectOver(this);
            _startMove = false;
        }
    }

    protected override void SkillTriggered(string justForOverride)
    {

        if (xuli != null)
        {
            xuli.BeginClose();
            xuli = null;
        }

       Fx.CreateFxAndPlay("EF_Npc49_tiaoyue_C", null, m_Role.footMan.transform.position, Vector3.one, Quaternion.identity,false);

        _bMoveOver = false;
        for (int i = 0; i < mEffectList.Count; i++)
        {
            mEffectList[i].Activate(m_Role);
        }

        // Set last, after the effects are active, so DoUpdate's check fires from the next update
        // on.
        _startMove = true; 
       

    }

    protected override void SkillOver(string justForOverride)
    {
        _alertTimer.Cancel();
        _bIsPaused = false;
        _bMoveOver = false;

        _startMove = false;

        if (xuli != null)
        {
            xuli.BeginClose();
            xuli = null;
        }
    }

    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);

        _startMove = false; //恢复

        _alertTimer.Cancel();

        if (gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }


        if (xuli != null)
        {
            xuli.BeginClose();
            xuli = null;
        }
    }

    private void OnMoveEffectOver(SkillBase skill)
    {
        // Ignores calls for any other skill instance.
        if (skill != this)
        {
            return;
        }

        _bIsPaused = true;
        _bMoveOver = true;

        m_Role.ResumeRoleAnimation();

        // TriggerFxTargetList, TriggerFxParamList and TriggerCoordinateList are read with the same
        // index as TriggerFxList. Targets other than Self, Target and TargetPoint play nothing.
        for (int i = 0; i < TriggerFxList.Count; i++)
        {
            if (TriggerFxTargetList[i] == FxTarget.Self)
            {
                m_Role.PlayFx(m_Role, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
            }
            else if (TriggerFxTargetList[i] == FxTarget.Target)
            {
                m_Role.PlayFx(SkillTarget, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
            }
            else if (TriggerFxTargetList[i] == FxTarget.TargetPoint)
            {
                m_Role.PlayFx(TriggerFxList[i].name, SkillTargetPoint);
            }
        }

        ActivateExtraEffects(1);

        //Screen shake
        CameraShakeManager.Instance.DoShake();

        if (gbShow != null)
        {
            Scene3DUI.Instance.HideAlertUI2(gbShow);
            gbShow = null;
        }
    }
}
