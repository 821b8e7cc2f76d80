/*
 * Declares bsBaseConfig, the shared shape of one config record: a numeric id, a description and
 * raw JSON text. Several subclasses override init to parse that text. bornPosCfg and PVPMapCfg
 * only copy the raw text into info. shilianCfg builds a list of time triggers, each holding a
 * start time and the weekday and gate type pairs that belong to it. guildCfg copies flat integer
 * settings.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using MiniJSON;

//出生点 集中 传送点cfg
public class bsBaseConfig
{
    public int id;
    public string describe;
    public string config;

    /// <summary>
    /// Subclasses override this to parse config. bsConfigDB.addConfig calls it after id and config
    /// are set, and the base version does nothing.
    /// </summary>
    public virtual void init()
    {

    }
}
//出生点位置
public class bornPosCfg : bsBaseConfig
{
    public string info = string.Empty;
    public override void init()
    {
        // The text is copied without parsing, so malformed JSON only shows up when something reads
        // info.
        info = config;
    }
}

public class shilianTimeTriggerData
{
    /// <summary>
    /// -1 marks a value not yet filled from JSON. After parsing, a missing key becomes 0 instead.
    /// </summary>
    public int startTime = -1;
    public List<activityData> activityOpenDataTpl = new List<activityData>();
}
public class activityData
{
    public  int weekDay = -1;
    public  int gateType = -1;
}
//试炼
public class shilianCfg : bsBaseConfig
{
    public string info = string.Empty;
    public List<shilianTimeTriggerData> shilianTimeTriggerDataTpl = new List<shilianTimeTriggerData>();
    public override void init()
    {
        base.init();
        info = config;
        // Expected shape: an object whose timeTrigger array holds objects with startTime and a
        // trigger array of weekday and gateType pairs.
        IDictionary deserialized = Json.Deserialize(info) as IDictionary;

        string panstr = Convert.ToString(deserialized["timeTrigger"]);

        // If timeTrigger is missing or not an array, this gives null and the loop below throws.
        List<System.Object> array = deserialized["timeTrigger"] as List<System.Object>;
        for (int i = 0; i < array.Count; i++)
        {
            shilianTimeTriggerData timeTriggerDataTemp = new shilianTimeTriggerData();

            // Each element is serialized back to JSON and parsed again to get an IDictionary view.
            // deserialized2 and deserialized3 are two separate parses of the same element.
            IDictionary deserialized2 = Json.Deserialize(Json.Serialize(array[i])) as IDictionary;
            timeTriggerDataTemp.startTime = Convert.ToInt32(deserialized2["startTime"]);

            IDictionary deserialized3 = Json.Deserialize(Json.Serialize(array[i])) as IDictionary;
            List<System.Object> array2 = deserialized3["trigger"] as List<System.Object>;
            for (int j = 0; j < array2.Count; j++)
            {
                IDictionary deserialized4 = Json.Deserialize(Json.Serialize(array2[j])) as IDictionary;
                activityData activityOpenDataTemp = new activityData();
                activityOpenDataTemp.weekDay = Convert.ToInt32(deserialized4["weekday"]);
                activityOpenDataTemp.gateType = Convert.ToInt32(deserialized4["gateType"]);
                // Entries keep the JSON array order, so two triggers become activityOpenDataTpl
                // entries 0 and 1 in that order.
                timeTriggerDataTemp.activityOpenDataTpl.Add(activityOpenDataTemp);
            }

            shilianTimeTriggerDataTpl.Add(timeTriggerDataTemp);
        }
    }
}

//PVP地图
public class PVPMapCfg : bsBaseConfig
{
    public string info = string.Empty;
    public override void init()
    {
        info = config;
    }
}

public class guildCfg : bsBaseConfig
{
    /*
    "maxMember" : 50,  盟邦最大会员数
    "create_need" : 500 创建公会需要手势

    "zh_count_max" = 5; //";      //驱逐次数 default 5
    "soulExp" = 10; //";        //魂魄多少经验一个工会经验
    "boss_default_times"	= 1;  	// 攻击次数 default 1
	"boss_can_refresh_times"= 5; // boss刷新次数
	"leave_can_join_last_union_time" = 24; //留begone多少小时之后加入
	"join_lvl" = 35; // 加入公会lvl
	"create_lvl" = 17; // 创建公会lvl
	"leave_can_join_time" = 3; // 离开48小时之后可以重新加入
	"declaration_count" = 3; // 宣战数量
	"boss_refresh_price" = 20; 	// boss刷新价格

	 * */
    public int maxMember = 50;
    /// <summary>
    /// These defaults last only until init, which overwrites them with the JSON values, or with 0
    /// for keys that are missing.
    /// </summary>
    public int create_need = 500;
    public int zh_count_max = 5;
    public int soulExp = 10;

    public int boss_default_times;
    public int boss_can_refresh_times;
    public int leave_can_join_last_union_time;
    public int join_lvl;
    public int create_lvl;
    public int leave_can_join_time;
    public int declaration_count;
    public int boss_refresh_price;
    public override void init()
    {
        base.init();
        IDictionary deserialized = Json.Deserialize(config) as IDictionary;

        maxMember = Convert.ToInt32(deserialized["maxMember"]);
        create_need = Convert.ToInt32(deserialized["create_need"]);
        zh_count_max = Convert.ToInt32(deserialized["zh_count_max"]);
        soulExp = Convert.ToInt32(deserialized["soulExp"]);

        boss_default_times = Convert.ToInt32(deserialized["boss_default_times"]);
        boss_can_refresh_times = Convert.ToInt32(deserialized["boss_can_refresh_times"]);
        leave_can_join_last_union_time = Convert.ToInt32(deserialized["leave_can_join_last_union_time"]);
        join_lvl = Convert.ToInt32(deserialized["join_lvl"]);
        create_lvl = Convert.ToInt32(deserialized["create_lvl"]);
        leave_can_join_time = Convert.ToInt32(deserialized["leave_can_join_time"]);
        declaration_count = Convert.ToInt32(deserialized["declaration_count"]);
        boss_refresh_price = Convert.ToInt32(deserialized["boss_refresh_price"]);
    }
}
