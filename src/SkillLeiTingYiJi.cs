/*
 * Adds two public fields, replaceAniTrigger and replaceAniName, and leaves all behaviour to
 * SkillBase.
 */
using UnityEngine;

public class SkillLeiTingYiJi : SkillBase
{
	public float replaceAniTrigger;
	public string replaceAniName = string.Empty;

    public SkillLeiTingYiJi()
        : base()
    {
    }


	public override void Launch()
	{
		base.Launch();
	}
}
