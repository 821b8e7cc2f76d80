/// <summary>
/// Lets the base trigger run at most once until the caster's health changes. _bIsTriggerd blocks
/// repeat triggers, and a HealthChanged listener (added in Awake, removed in OnDestroy) clears it
/// when the changed role is the caster. Health changes on other roles leave the flag set.
/// </summary>
public class SkillWanShi : SkillBase
{
    public SkillWanShi()
        : base()
    {

    }

    protected override void Awake()
    {
        base.Awake();

        ZendaVo.Util.EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.HealthChanged, OnHealthChanged);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ZendaVo.Util.EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.HealthChanged, OnHealthChanged);
    }

    protected override void SkillTriggered(RoleLogic attacker, RoleLogic victim, DamageInfo damageInfo, TriggerPoint triggerPoint)
    {
        if( _bIsTriggerd )
        {
            return;
        }
        base.SkillTriggered(attacker, victim, damageInfo, triggerPoint );

        _bIsTriggerd = true;

    }

    private bool _bIsTriggerd = false;



    private void OnHealthChanged(RoleLogic role)
    {
        if (role == m_Role
            && _bIsTriggerd)
        {
            _bIsTriggerd = false;

        }

    }
}
