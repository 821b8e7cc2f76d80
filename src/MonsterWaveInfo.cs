using System;
using System.Collections.Generic;
using ZendaVo;

/// <summary>
/// 敌军波数信息配置
/// </summary>
public class MonsterWaveInfo
{
    public int WaveId = 0;				// 波数ID
	public int WaveType = 0;			// 波数类型		1普通波  2精英波  3boss波  4神将波  5通用波  6信使波  箭塔爆破  7站桩boss波，攻击箭塔会跑出来
	public int CampId = 0; 				// 所属阵营ID  	1怪物    2英雄    3中立
	public int CampState = 0;			// 阵营状态		对应方形枚举，阵营背景光圈状    0   	1	2
	public int TipId = 0; 				// 册封语      
	public int AttackId;


    /// <summary>
    /// Starts as an empty list, not null.
    /// </summary>
    public List<MonstersInWave> RoleList = new List<MonstersInWave>(0);			// 角色列表元素

}
/// <summary>
/// 波数里的角色列表   {"RealId":1201,"Amount":1,"Interval":0,"bIsCaptain":0,"Intensity":"0,0|1,2|2,4"},
/// </summary>
public class MonstersInWave {
	public int RealId = 0;					// 英雄对应的唯一正式ID
	public int Level = 0;
	public int Star = 0;
	/// <summary>
	/// Pairs are split by '|' and their values by ',', so "0,0|1,2|2,4" holds three pairs.
	/// </summary>
	public string Intensity;			// 力度坐标 比如 0,4|1,3|2,2
	public int Type = 0;                    //对应怪物id
	public int Amount = 0;					// 怪物数量
	public double Interval = 0;				// 间隔时间
	public int IsCaptain = 0;				// 是否是领队
	public string AStr = null;
	public string SkillId;
	public string CreatePos;			// 刷怪位置
	public string CreateMode;			// 刷怪方式
    public int DropType;                    //掉落类型
}
