/*
 * Adds nothing to SkillCommonShoot; all of its behavior comes from that base class.
 */
using UnityEngine;
using ZendaVo.Util;

/// <summary>
/// 燃烧射击
/// </summary>
public class SkillRanShaoSheJi : SkillCommonShoot
{
    public SkillRanShaoSheJi() : base()
    {
    }

}
