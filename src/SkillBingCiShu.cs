/*
 * A SkillCommonShoot subclass that adds no behaviour of its own.
 */
using UnityEngine;

/*==================================================
 * 功能描述：SkillBingCiShu继承SkillCommonShoot
 * =================================================*/


public class SkillBingCiShu : SkillCommonShoot
{
    public SkillBingCiShu()
    {
    }
}
