/*
 * Adds no behaviour of its own beyond SkillBase.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillLeiTingZhongJi : SkillBase
{

    public SkillLeiTingZhongJi()
        : base()
    {
    }

}
