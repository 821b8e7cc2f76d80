/*
 * A passive blink. When the role is hit, a random roll against a percentage chance arms the skill,
 * and the next update shows a ready fx. While that fx is up, a move order for the role removes
 * CannotMove buffs and path-searches to the destination. It also breaks every other running skill
 * and launches this one. The trigger teleports the role to the path end, ends the skill, closes
 * the ready fx and chases the nearest enemy. The cooldown age is held at 9999999 except while
 * casting, and OnRoleMoveTo sets it to 0 right before Launch.
 */
using UnityEngine;
using ZendaVo.Util;

public class SkillShengGuangShanShuo : SkillBase
{
	private float chufagailv = 0f;
	private bool chufale = false;
	private float myCoolDown = 0f;
	private float shanshuoDist = 0f;
	private Vector3 distPos = Vector3.zero;

	private Fx texiaoHaole;

	protected override void Init(string justForOverride)
	{
		// The parameter is a percentage, so "25" becomes 0.25.
		chufagailv = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;
		mCoolDownAge = 9999999f;
		myCoolDown = mSkillRunData.coldTime_od;

		chufale = false;
	}

	protected override void OnRoleDead(RoleLogic role)
	{
		// Deaths of other roles are ignored.
		if (role != m_Role)
		{
			return;
		}
		
		base.OnRoleDead(role);
		
		if (texiaoHaole != null)
		{
			texiaoHaole.Close();
			texiaoHaole = null;
		}
	}
	
	protected override void SkillBreaked(string justForOverride)
	{
		base.SkillBreaked(justForOverride);
		
		if (texiaoHaole != null)
		{
			texiaoHaole.Close();
			texiaoHaole = null;
		}
	}
	
	protected override void SkillOver(string justForOverride)
	{
		base.SkillOver(justForOverride);
		
		if (texiaoHaole != null)
		{
			texiaoHaole.Close();
			texiaoHaole = null;
		}
	}

	public override void Launch ()
	{
		base.Launch ();
	}

	protected override void SkillTriggered(string justForOverride)
	{
		base.SkillTriggered(justForOverride);
		
		Vector3 ray = distPos - m_Role.footMan.transform.position;
		ray.y=0;
		
		m_Role.SetRolePosition(distPos);
		m_Role.SetRoleFaceDirectly(ray.normalized);
		m_Role.ForceAdjustPosition();
		
		// The skill ends right after the teleport, before the chase logic runs.
		SkillOver();

		m_Role.CancelAttack();
		
		RoleLogic target = GameWorld.Instance.findNearlyEnemy(m_Role);
		if (target != null)
		{
			// The current skill target, if alive, replaces the nearest enemy when the two are
			// within 2 units of each other on the ground plane.
			if (SkillTarget != null && !SkillTarget.IsRoleDead())
			{
				Vector3 ray2 = SkillTarget.footMan.transform.position - target.footMan.transform.position;
				ray2.y = 0;
				if (ray2.magnitude <= 2f)
				{
					target = SkillTarget;
				}
			}
			
			m_Role.ChaseTarget(target);
			EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.RoleAIEvents.ChaseTarget, Events.RoleAIEvents.ChaseTarget, m_Role, new object[]{target});
		}
		
		if (texiaoHaole != null)
		{
			texiaoHaole.Close();
			texiaoHaole = null;
		}
	}

	protected override void OnRoleMoveTo(RoleLogic role, Vector3 movePos)
	{
		if (role != m_Role || role.IsRoleDead())
			return;

		// A stunned role ignores the move order completely.
		for(int i = 0;i<m_Role.mAllBufferList.Count;i++)
		{
			RoleBuff buff = m_Role.mAllBufferList[i];
			if(buff.mControlType == ControlType.Stun)
				return;
		}
		for(int i = 0;i<m_Role.mAllBufferList.Count;)
		{
			RoleBuff buff = m_Role.mAllBufferList[i];
			if(buff.mControlType == ControlType.CannotMove)
				buff.SetDestroy();
			else
				i++;
		}
		base.OnRoleMoveTo(role, movePos);
		
		if (texiaoHaole != null)
		{
			// The battle flag is turned off only for the path search, then turned back on.
			GameWorld.Instance.CloseEnemyBattleFlag(m_Role, true);
			m_Role.SearchPath(movePos, true);
			GameWorld.Instance.CloseEnemyBattleFlag(m_Role, false);
			// The blink destination is the end of the last path segment, or the raw move point if
			// no path was found.
			if(m_Role.mSearchApply.mPathSegmentList.Count>0)
			{
				distPos = m_Role.mSearchApply.mPathSegmentList[m_Role.mSearchApply.mPathSegmentList.Count-1].mEndPosition;
			}
			else
			{
				distPos = movePos;
			}
		
			mCoolDownAge = 0;
			m_Role.mBlackBoard.ResetEvent();
			m_Role.mBlackBoard.mCurrentAIEvent = AIEvent.PlayerUseSkill;
			m_Role.SetStopWalk(false, true);
			SetSkillTarget(m_Role.FollowedTarget);
			SetSkillTarget(distPos);
			bool bAllAutoSkill = true;
			// Every other running skill is broken and ended. If all of them were Auto skills, the
			// current skill is cleared as well.
			for (int i = 0; i < m_Role.mAllSkillList.Count;i++)
			{
				if(m_Role.mAllSkillList[i].State != SkillState.Null && m_Role.mAllSkillList[i].State != SkillState.Over)
				{
					m_Role.mAllSkillList[i].SkillBreaked();
					m_Role.mAllSkillList[i].SkillOver();
					if (m_Role.mAllSkillList[i].Type != SkillType.Auto)
					{
						bAllAutoSkill = false;
					}
				}
			}

			if (bAllAutoSkill)
			{
				m_Role.SetCurrentSkill(null);
			}

			
			Launch();
			
		}
	}
	
	protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
	{
		if (victim == m_Role)
		{
			// The roll happens only while the role is alive, not already armed with the ready fx,
			// and not in PvP boss mode.
			if (!m_Role.IsRoleDead() && texiaoHaole == null && !m_Role.isOnPvpBossMode())
			{
				float suiji = GameWorld.Instance.Range(0f, 1f);
		
				if (suiji <= chufagailv)
				{
					chufale = true;
					myCoolDown = 0;
				}
			}
		}	
	}
	public override void DoUpdate ()
	{
		if(TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4)
			return;

		// While casting, the role animation is advanced here.
		if (State == SkillState.Casting)
		{
			m_Role.UpdateRoleAnimation();
		}
		else
		{
			mCoolDownAge = 9999999f;
		}

		base.DoUpdate ();

		// Once armed and alive, the ready fx is created on the next update and the arm flag is
		// cleared.
		if (texiaoHaole == null)
		{
			if (chufale && !m_Role.IsRoleDead())
			{
				chufale = false;
				
				texiaoHaole = m_Role.PlayFx(m_Role, "BUFF_EF_Npc71_shunbu_A", 0, Coordinate.Local, true);
				
				myCoolDown = mSkillRunData.coldTime_od;
			}
		}
	}
}
