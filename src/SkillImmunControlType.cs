/*
 * Rebuilds the role's list of immune buff control types from all of the skill's custom parameters,
 * converting each one with Convert.ToInt32.
 */
using System;
using UnityEngine;

public class SkillImmunControlType : SkillBase
{
    protected override void Init(string justForOverride)
    {
        // The list is cleared first, so only this skill's values remain after Init.
        this.m_Role.m_immuneBuffCtrlList.Clear();
        for (var i = 0; i < this.mSkillRunData.tplData.customParam_od.Length; i++)
        {
            this.m_Role.m_immuneBuffCtrlList.Add(Convert.ToInt32(this.mSkillRunData.tplData.customParam_od[i]));
        }
    }
}
