using UnityEngine;
/// <summary>
/// 盾牌猛击
/// </summary>
public class SkillDunPaiMengJi : SkillBase
{
}
