/// <summary>
/// Counts ammo hits and resolves each attackTimesMax-th hit with the base crit rate set to 1, then
/// restores the old rate and resets the counter; with a max of 5, hits 5, 10 and 15 are forced.
/// Init overwrites the default max of 5 from customParam and zeroes the count.
/// </summary>
public class SkillTouZhiLiFu : SkillCommonShoot
{
	public SkillTouZhiLiFu() : base()
    {
    }
 
    private int attackTimes;
    private int attackTimesMax = 5;
    protected override void Init(string justForOverride)
    {
        attackTimes = 0;
        attackTimesMax = int.Parse(mSkillRunData.tplData.customParam);
    }

    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx)
    {
        attackTimes++;
        if (attackTimes >= attackTimesMax)
        {
            float oldValue = m_Role.mPropIO.GetBaseProp(RolePropID.rpCritRate);
            m_Role.mPropIO.SetBaseProp(RolePropID.rpCritRate, 1);
            base.AmmoHit(hitAmmo, whoHitMe, isPlayFx);
            m_Role.mPropIO.SetBaseProp(RolePropID.rpCritRate, oldValue);
            attackTimes = 0;
        }
        else
        {
            base.AmmoHit(hitAmmo, whoHitMe, isPlayFx);
        }

    }
}
