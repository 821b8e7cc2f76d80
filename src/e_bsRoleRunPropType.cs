/*
 * Maps numeric role property type ids to their Chinese display names. The table is built in the
 * constructor for each instance and shared through the lazily created Inst. The ids are sparse and
 * added out of numeric order. Related groups sit in runs, such as 43–48 for elemental resistances,
 * 63–68 for extra elemental damage and 71–76 for elemental damage bonuses.
 */
using System.Collections.Generic;
using UnityEngine;

public class e_bsRoleRunPropType
{
    private static e_bsRoleRunPropType _inst = null;

    public static e_bsRoleRunPropType Inst
    {
        get
        {
            if(_inst==null )
            {
                _inst = new e_bsRoleRunPropType();
            }
            return _inst;
        }
    }

    /// <summary>
    /// Ids with no entry, such as 3–7 or 12, are absent: indexing with them throws
    /// KeyNotFoundException, while TryGetValue returns false.
    /// </summary>
    public Dictionary<int, string> dic = new Dictionary<int, string>();

    public e_bsRoleRunPropType()
    {
        // Dictionary.Add throws ArgumentException on a repeated key. A new entry therefore needs
        // an id not already used in this list, or construction fails, and Inst with it.
        dic.Add(0, "test");                                 //--测试
        dic.Add(1, "生命");                                 //--生命值
        dic.Add(11, "攻击");                                //--1级属性攻击值
		dic.Add(16, "物防");								//--物防
		dic.Add(17, "魔防");								//--魔防
		dic.Add(13, "攻击速度");							//--攻速
		dic.Add(15, "暴击率");								//--暴击率
		dic.Add(14, "暴击伤害");							//--暴击伤害
        dic.Add(36, "CD缩减");                              //--CD缩减
        dic.Add(8, "移动速度");                               //--移动速度
        dic.Add(24, "攻击距离");                            //--攻击距离
        dic.Add(9, "物理穿透");                             //--物理穿透
        dic.Add(10, "魔法穿透");                            //--魔法穿透
        dic.Add(41, "治疗穿透");                            //--治疗穿透
        dic.Add(42, "被治防御");                             //被治防御
        dic.Add(34, "生命恢复百分比");                       //--生命恢复(百分比)
        dic.Add(2, "生命恢复点数");                       //--生命恢复(数量)
        dic.Add(19, "生命偷取");                            //--生命偷取值
        dic.Add(18, "闪避率");                              //--闪避率
        dic.Add(40, "韧性");                                //--韧性
        dic.Add(62, "防爆");                                //--防爆
        dic.Add(54, "物伤减免");                            //--物伤减免
        dic.Add(53, "法伤减免");                            //--法伤减免
        dic.Add(43, "火焰抗性");                            //--抗性
        dic.Add(44, "冰霜抗性");                            //--抗性
        dic.Add(45, "风系抗性");                            //--抗性
        dic.Add(46, "地系抗性");                            //--抗性
        dic.Add(47, "神圣抗性");                            //--抗性
        dic.Add(48, "暗影抗性");                            //--抗性
		dic.Add(63, "附加火焰伤害");						//--附加火焰伤害
		dic.Add(64, "附加冰霜伤害");						//--附加冰霜伤害
		dic.Add(65, "附加毒性伤害");						//--附加毒性伤害
		dic.Add(66, "附加闪电伤害");
        dic.Add(67, "附加神圣伤害");
        dic.Add(68, "附加暗影伤害");
        dic.Add(71, "火焰伤害加成");
        dic.Add(72, "冰霜伤害加成");
        dic.Add(73, "风系伤害加成");
        dic.Add(74, "地系伤害加成");
        dic.Add(75, "神圣伤害加成");
        dic.Add(76, "暗影伤害加成");

        dic.Add(79, "普通攻击加成");
        dic.Add(80, "主动技能加成");
    }
}
