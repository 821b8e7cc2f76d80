/*
 * Reads an attack count from the first comma-separated custom parameter and resets the static
 * counter staticGongji. Casting and triggering use the base behavior.
 */
using UnityEngine;
/// <summary>
/// 顿刃：攻击次数由配置读取
/// </summary>
public class SkillDuren : SkillBase
{
    public int gongjiCishu = 0;//攻击次数
    /// <summary>
    /// Shared by every instance; SkillDuren_3 also resets it.
    /// </summary>
    public static int staticGongji = 0;

    public int gongjiCishuAge = 0;//攻击次数




    protected override void Init(string justForOverride)
    {
        string[] s = mSkillRunData.tplData.customParam.Split(',');
        gongjiCishu = int.Parse(s[0]);
        staticGongji = 0;
    }

    public override void Launch()
    {
        base.Launch();
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);

       
    }
}
