/// <summary>
/// Fires the common shot with crit rate forced to 1 when the caster's bAwake flag is set and the
/// target's GetAgeHealthProp divided by GetFinalHealthProp is below 0.3 (250 of 1000 gives 0.25).
/// The old base crit rate is restored afterwards. Otherwise the shot fires unchanged.
/// </summary>
public class SkillTouZhiDaLi : SkillCommonShoot
{
    public SkillTouZhiDaLi() : base ()
    {
    }

    protected override void SkillTriggered(string justForOverride)
    {
        if( m_Role.mRoleRunData.bAwake && SkillTarget.mPropIO.GetAgeHealthProp() / SkillTarget.mPropIO.GetFinalHealthProp() < 0.3f )
        {
            float oldValue = m_Role.mPropIO.GetBaseProp( RolePropID.rpCritRate);
            m_Role.mPropIO.SetBaseProp(RolePropID.rpCritRate, 1);
            base.SkillTriggered(justForOverride);
            m_Role.mPropIO.SetBaseProp(RolePropID.rpCritRate, oldValue);
        }
        else
        {
            base.SkillTriggered(justForOverride);
        }
    }
}
