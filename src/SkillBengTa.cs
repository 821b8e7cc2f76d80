/*
 * Skill type with no behavior beyond SkillBase.
 */
using LitJson;
using ZendaVo.Util;
using UnityEngine;
using Events;

public class SkillBengTa : SkillBase
{
    public SkillBengTa()
    {
    }
}
