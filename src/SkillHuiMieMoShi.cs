/*
 * Configures and triggers a violent state on a role that must be a Role_YGSHZ. Init copies custom
 * parameter 0 into the role's entry interval, and each trigger calls EnterViolentState after the
 * base trigger.
 */
using UnityEngine;

public class SkillHuiMieMoShi : SkillBase
{
    protected override void Init(string justForOverride)
    {
        // The cast throws an InvalidCastException if the owning role is any other type.
        Role_YGSHZ role = (Role_YGSHZ)m_Role;
        role.m_fEnterViotentStateInternal = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture);
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);
        Role_YGSHZ role = (Role_YGSHZ)m_Role;
        role.EnterViolentState();
    }
}
