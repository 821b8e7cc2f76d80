/*
 * Declares a skill with no behaviour beyond SkillBase.
 */
using UnityEngine;

public class SkillJingJiZhiYong : SkillBase
{
}
