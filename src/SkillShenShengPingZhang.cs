/*
 * This skill adds nothing of its own to SkillBase, so only the base behaviour runs.
 */
using ZendaVo.Util;
using UnityEngine;
public class SkillShenShengPingZhang : SkillBase
{
}
