/*
 * Adds nothing over SkillBase. Init does nothing, and the trigger only calls the base trigger.
 */
using System;
using UnityEngine;

/*================================
 * 功能描述；SkillBingShuangChongJi技能
 * ===========================*/


public class SkillBingShuangChongJi : SkillBase
{
    GameObject alertObj;

    public SkillBingShuangChongJi()
    {
    }

    /// <summary>
    /// This override replaces the base Init without calling it.
    /// </summary>
    protected override void Init(String justForOverride)
    {
    }

    protected override void SkillTriggered(String justForOverride)
    {
        base.SkillTriggered(justForOverride);
    }

}
