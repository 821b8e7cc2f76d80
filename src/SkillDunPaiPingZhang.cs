using UnityEngine;
/// <summary>
/// 盾牌平砍
/// </summary>
public class SkillDunPaiPingZhang : SkillBase
{

}
