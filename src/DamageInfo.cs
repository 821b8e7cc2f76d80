/// <summary>
/// Holds one damage event: amount, damage type, judge type, skill id and kezhiGuanxi; Template()
/// returns a zero physical, normal-judged instance with both ints at zero.
/// </summary>
public class DamageInfo
{
    public double mValue;
    public DamageType mDmgType;
    public DamageJudgeType mDmgJudgeType;
    public int m_iSkillID;
    public int kezhiGuanxi;

    public DamageInfo()
    {
        kezhiGuanxi = 0;
    }

    public DamageInfo(float value, DamageType dmgType, DamageJudgeType judgeType)
    {
        mValue = value;
        mDmgType = dmgType;
        mDmgJudgeType = judgeType;
        kezhiGuanxi = 0;
        m_iSkillID = 0;
    }

    public static DamageInfo Template()
    {
        return new DamageInfo(0f, DamageType.Physical, DamageJudgeType.Normal);
    }
}
