/*
 * After the base trigger, looks for stack buff 1007013 on the target. When its stacks reach
 * controlParamFloat_od[0], Boom applies a newly built skill effect 1000007 to the target and plays
 * an effect, and the buff is destroyed.
 */
using ZendaVo.Util;

public class SkillShiDu : SkillBase
{
    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(string.Empty);

        for (int i = 0; i < SkillTarget.mAllBufferList.Count; i++)
        {
            RoleBuff rb = SkillTarget.mAllBufferList[i];
            if (rb.mControlType == ControlType.st_stack && rb.mBuffRunData.id_od == 1007013)
            {
                int imax = (int) rb.mBuffRunData.controlParamFloat_od[0];
                if(rb.m_iBuffStackCount >= imax) {
                    Boom();
                    rb.SetDestroy();
                    // The break stops after the first full stack, so each trigger gives at most
                    // one Boom.
                    break;
                }
            }
        }
    }

    void Boom()
    {
        SkillEffectRunData data = SkillEffectRunData.createSkillEffectRunData(1000007, 1, 1, this.mSkillRunData.showName
            ,100
            );
        SkillEffect effect = new SkillEffect();
        effect.Init(data, this);
        effect.Activate(SkillTarget);
        m_Role.PlayFx(SkillTarget, "EF_jiangshi_cc_shibao", 0, Coordinate.Local);
    }

}
