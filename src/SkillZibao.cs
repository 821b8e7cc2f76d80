/*
 * The blast is set off by the owner's death. Init pushes the cooldown very high; OnRoleDead zeroes
 * it and calls Launch. Launch shows an alert circle sized by effect range 1 and a charge effect at
 * the owner's foot position. After _iAlertTime it triggers at the foot position. Triggering
 * resumes the role's animation and hides the alert circle. onCopyData carries the charge effect
 * name over to copies.
 */
using UnityEngine;
using ZendaVo.Util;

public class SkillZibao : SkillBase
{
	private bool zibaole;
	private float _iAlertTime;
	private GameObject gbShow;
	public string zibaoBeginCastFx = "EF_Npc52_bingbao_xuli_A";
	private vp_Timer.Handle _delayHandle = new vp_Timer.Handle();

	public SkillZibao()
	{
	}

	public override void onCopyData(SkillBase cpSkb)
	{
		base.onCopyData(cpSkb);
		SkillZibao skb = (SkillZibao)cpSkb;
		this.zibaoBeginCastFx = skb.zibaoBeginCastFx;
	}

	protected override void Init(string justForOverride)
	{
		this.zibaole = false;
		// Launch returns early while the cooldown is positive; OnRoleDead clears it to let the
		// launch through.
		this.mCoolDownAge = 999999f;
		// The value is parsed as an int, so a fractional value such as "1.5" throws.
		this._iAlertTime = int.Parse(this.mSkillRunData.tplData.customParam_od[0]);
	}

	public override void Launch()
	{
		base.Launch();
		// base.Launch has already run even when this early return is taken.
		if (this.mCoolDownAge > 0f)
		{
			return;
		}
		this.State = SkillState.Launched;
		this.gbShow = Scene3DUI.Instance.ShowAlertUI((float)this.GetEffectAoeRange(1), this.m_Role.footMan.transform.position);
		Fx fx = Fx.CreateFxAndPlay(this.zibaoBeginCastFx, null, this.m_Role.footMan.transform.position, Vector3.one, Quaternion.identity, false);
		fx.Play(true);
		vp_Timer.In(this._iAlertTime, delegate
		{
			this.SkillTargetPoint = this.m_Role.footMan.transform.position;
			this.zibaole = false;
			// The cooldown is pushed back up so a later Launch returns early again.
			this.mCoolDownAge = 999999f;
			this.SkillTriggered(string.Empty);
		}, this._delayHandle);
	}

	protected override void OnRoleDead(RoleLogic role)
	{
		if (role == this.m_Role)
		{
			this.mCoolDownAge = 0f;
			this.Launch();
		}
	}

	public override void DoDeathUpdate()
	{
		if (this.zibaole && this.m_Role.m_strCurrentAnimationName == "death" && this.m_Role.m_fCurrentAnimationRemainTime < 0.2f)
		{
			this.m_Role.PauseRoleAnimation();
		}
	}

	protected override void SkillTriggered(string justForOverride)
	{
		base.SkillTriggered(justForOverride);
		// This resumes an animation that DoDeathUpdate may have paused near the end of the death
		// clip.
		this.m_Role.ResumeRoleAnimation();
		if (this.gbShow != null)
		{
			Scene3DUI.Instance.HideAlertUI2(this.gbShow);
			this.gbShow = null;
		}
	}
}
