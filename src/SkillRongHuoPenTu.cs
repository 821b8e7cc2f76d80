/*
 * Before launching, targets the nearest enemy and turns the role toward it. If getNearestEnemy
 * returns the role itself, the launch is skipped and the state is left unchanged.
 */
using UnityEngine;
using ZendaVo.Util;

//熔火喷射：这是一个群体射击类技能。和所有射击类技能一样,技能被攻击击中时,有万分之20概率被命中的目标进入持续灼伤状态:立即受到1%(根据技能等级递减)目标当前生命值的伤害,此状态持续12秒(目标死亡,被打断,下列状态除外)。
public class SkillRongHuoPenTu : SkillCommonShoot
{
    public SkillRongHuoPenTu() : base()
    {
    }
    public override void Launch()
    {
        RoleLogic entity = m_Role.getNearestEnemy();
        // Getting the role itself back counts as having no target.
        if (entity != m_Role)
        {
            this.SetSkillTarget(entity);
            m_Role.ChaseTarget(entity);
            base.Launch();
        }
    }

}
