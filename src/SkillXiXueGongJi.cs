/// <summary>
/// Heals the caster by a share of the non-heal damage this skill deals. Init turns the first custom
/// parameter from percent into a fraction. OnRoleHitted then applies a Heal DamageInfo to the
/// caster worth damage × fraction × (1 + healed addition); 20 percent of 500 damage with a 0.1
/// addition heals 110.
/// </summary>
public class SkillXiXueGongJi : SkillBase
{
    public SkillXiXueGongJi()
        : base()
    {

    }

    private float _fPercent;

    protected override void Init(string justForOverride)
    {
        _fPercent = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;
    }

    protected override void OnRoleHitted(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, SkillBase skill)
    {
        if (skill != this)
        {
            return;
        }

        if (damageInfo.mDmgType == DamageType.Heal)
        {
            return;
        }

        DamageInfo newDamageInfo = DamageInfo.Template();
        newDamageInfo.m_iSkillID = mSkillRunData.id_od;
        newDamageInfo.mDmgJudgeType = DamageJudgeType.Normal;
        newDamageInfo.mDmgType=DamageType.Heal;
        newDamageInfo.mValue = damageInfo.mValue * _fPercent;
        float _fhealedAddition = m_Role.mPropIO.GetFinalProp(RolePropID.rpHealedAddition);
        newDamageInfo.mValue *= (1 + _fhealedAddition);
        m_Role.notifyHitMe( newDamageInfo, m_Role, this);
    }
}
