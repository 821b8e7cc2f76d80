/*
 * On trigger, plays an effect at the caster's first mount point before the base trigger runs.
 * Whether the skill ends normally or is broken, the caster chases SkillTarget again if the target
 * exists and neither role is dead.
 */
using UnityEngine;


public class SkillXiaoSan : SkillBase
{
	public SkillXiaoSan()

		:base()
	{
   

	}

    protected override void SkillTriggered(string justForOverride)
    {
        Fx fx = Fx.CreateFxAndPlay("EF_Npc50_xiaoshi_A", null, m_Role.GetMountPoint(0).transform.position, Vector3.one, Quaternion.identity);
        fx.Play(true);

        base.SkillTriggered(justForOverride);
    }

    protected override void SkillOver(string justForOverride)
    {
        if (SkillTarget != null && !SkillTarget.IsRoleDead() && !m_Role.IsRoleDead())
        {
            m_Role.ChaseTarget(SkillTarget);
        }
    }

    protected override void SkillBreaked(string justForOverride)
    {
        if (SkillTarget != null && !SkillTarget.IsRoleDead() && !m_Role.IsRoleDead())
        {
            m_Role.ChaseTarget(SkillTarget);
        }
    }
}
