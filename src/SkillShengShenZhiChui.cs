/*
 * Skill subclass that adds no behavior; everything comes from SkillBase.
 */
using ZendaVo.Util;

public class SkillShengShenZhiChui : SkillBase
{

}
