/*
 * Defines bsBaseConfig subclasses that turn a record's JSON config text into typed fields, plus
 * small rule classes that hold parsed entries. Each init override deserializes config with
 * MiniJSON into nested IDictionary and List objects and copies the values out with Convert. A key
 * missing from the JSON reads as null through IDictionary. Convert.ToInt32 turns that null into 0
 * and Convert.ToString into an empty string, so missing settings quietly become zero. A missing
 * nested object instead leaves a null dictionary, and indexing it makes init throw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;
public class versionCfg : bsBaseConfig
{
    /*
     * 
'建议版本号',
'crotchet_ver'	=> '0.1.0', 	// 建议版本号
'force_crotchet_ver'=> '0.1.0', 	// force update crotchet version
'app_version'		=> '0.1.0', 	   // 客户端版本
'res_version'		=> '0.1.0', 	   // 资源版本
'server_ver'		=> '0.1.0', 	   // 服务器版本
'broadcast'		=> '0|欢迎来到周末 1, 发出了神圣的申明,希望你能与除妖大业\
2|恭喜玩家 3, 我将除遍大陆妖怪，剩下一个打女表[炉石里]',  // 页面从上不下循环轮播内容
'reg_effective_time'	=> '200', 	// 玩家免验证时间，即开启验证后多长时间之前注册的用户均免于验证
'reg_source_uid'	=> '100', 	// 注册的默认渠道UID
'channel_id'		=> '0', 	   // 渠道编号
'level_app'		=> '10', 	   // app客户等级
'level_res'		=> '20', 	   // 资源客户等级
'log_level'		=> '2', 	   // 控制日志输出，配置值可叠加, 1:process, 2:HTTP call

 {"version":"2.15a","battleLv":3,"questLv":3,"towerLv":7,"oreLv":3,"friendLv":6,"shopLv":3,"workShopLv":3,"forgeLv":15,"battleSpeed":1,"autoBattle":1,"casterStop":1,"unionLvl":3,"return":500400}
	*/
    public int _pvpOpenLv = 0;    //PVP开启等级
    public int _questOpenLv = 0;  //排枪开启等级
    public int _towerLv = 0;
    public int _oreLv = 0;  //宝石开启等级
    public int _battleLv = 0; 
    public int _battleItemLv = 0; 
    public int _friendLv = 0; 
    public int _itemShopLv = 0; 
    public int _meritShopLv = 0;  //军功兑换开启等级
    public int _workShopLv = 0; 
    public int _forgeLv = 0; 
    public int _GameSpeedLv = 0;
    public int _GameAutoLv = 0;
    public int _castStop = 0;
    public int _guildOpenLv=0;
    public int _arrayReturnLv;  //时阵复位开启等级
    public int _meltinglv;  //熔炼开启等级
    public int _tipsNum;      //教学开放次数
    public int _refightLv;      //扫荡开启等级
    public int _taskLv;        //任务开启等级
    public int _SetGeneralLv; //布阵配置开启等级
    public int _artifactLv;    //神殿开启等级
    public int _troopLevelUpLv;    //时阵升级开启等级
    public int _pvpFlagType; //pvp地图起始点
    public int _chatLv; //聊天

    public List<int> list_open_goddess = new List<int>();

    /// <summary>
    /// version_no holds 0.12 only until init runs. After that it is the JSON version value as text,
    /// e.g. "2.15a" in the sample above.
    /// </summary>
    public string version_no = "0.12";
    public override void init()
    {
        base.init();
        IDictionary deserialized = Json.Deserialize(config) as IDictionary;
        
        version_no = Convert.ToString(deserialized["version"]);
        // _pvpOpenLv reads the same battleLv key as _battleLv, so both fields always hold that one
        // value.
        _pvpOpenLv = Convert.ToInt32(deserialized["battleLv"]);
        _questOpenLv = Convert.ToInt32(deserialized["questLv"]);
        _towerLv = Convert.ToInt32(deserialized["towerLv"]);
        _oreLv = Convert.ToInt32(deserialized["oreLv"]);
        _battleLv = Convert.ToInt32(deserialized["battleLv"]);
        _battleItemLv = Convert.ToInt32(deserialized["battleItemLv"]);
        _friendLv = Convert.ToInt32(deserialized["friendLv"]);
        _itemShopLv = Convert.ToInt32(deserialized["shopLv"]);
        _meritShopLv = Convert.ToInt32(deserialized["meritShopLv"]);
        _workShopLv = Convert.ToInt32(deserialized["workShopLv"]);
        _forgeLv = Convert.ToInt32(deserialized["forgeLv"]);
        _GameSpeedLv = Convert.ToInt32(deserialized["battleSpeed"]);
        _GameAutoLv = Convert.ToInt32(deserialized["autoBattle"]);
        _castStop = Convert.ToInt32(deserialized["casterStop"]);
        _guildOpenLv = Convert.ToInt32(deserialized["unionLvl"]);
        // The key named return fills _arrayReturnLv; in the sample JSON above it is 500400.
        _arrayReturnLv = Convert.ToInt32(deserialized["return"]);
        _meltinglv = Convert.ToInt32(deserialized["meltinglv"]);
        _tipsNum = Convert.ToInt32(deserialized["tipsnum"]);
        _refightLv = Convert.ToInt32(deserialized["refightLv"]);
        _taskLv = Convert.ToInt32(deserialized["taskLv"]);
        _SetGeneralLv = Convert.ToInt32(deserialized["setGeneralLv"]);
        _artifactLv = Convert.ToInt32(deserialized["artifactLv"]);
        _troopLevelUpLv = Convert.ToInt32(deserialized["troopLevelUpLv"]);
        _pvpFlagType = Convert.ToInt32(deserialized["pvpFlagType"]);
        _chatLv = Convert.ToInt32(deserialized["chatLv"]);
    }
}
/// <summary>
/// Reads the ore settings from the nested oreArea object. The two float fields are stored as whole
/// numbers in the JSON and scaled to fractions here.
/// </summary>
public class mineCfg : bsBaseConfig
{
    /// <summary>
    /// 刷新概率
    /// </summary>
    public float oreRatio;
    /// <summary>
    /// 刷新成本
    /// </summary>
    public float oreGrowth;

    public int banRatio;
    public int refreshRatio;
    public override void init()
    {
        base.init();
        IDictionary deserialized = Json.Deserialize(config) as IDictionary;
        IDictionary oreArea = deserialized["oreArea"] as IDictionary;
        banRatio = Convert.ToInt32( oreArea["banRatio"]);
        refreshRatio = Convert.ToInt32(oreArea["refreshRatio"]);

        int temp = Convert.ToInt32(oreArea["oreRatio"]);
        // The integer is scaled by a hundredth, so 35 becomes 0.35. oreGrowth below uses the same
        // scale through * 0.01f.
        oreRatio = temp / 100f;

        temp = Convert.ToInt32(oreArea["oreGrowth"]);
        oreGrowth = temp * 0.01f;
    }
}

/// <summary>
/// Only dayQuestTimes and price are read. The other keys in the sample, refreshPro and refreshLv,
/// are ignored.
/// </summary>
public class paiqianCfg : bsBaseConfig
{
    public int maxNum;
    public int price;
    public override void init()
    {
        base.init();
     //   {'dayQuestTimes':30, 'price':20, 'refreshPro':'1,2', 'refreshLv':[]}
        IDictionary deserialized = Json.Deserialize(config) as IDictionary;
        maxNum = Convert.ToInt32(deserialized["dayQuestTimes"]);
        price = Convert.ToInt32(deserialized["price"]);
    }
}

public class buyAndCommonCfg : bsBaseConfig
{
    public int name_freeTimes;
    public int name_price;

    public int strength_base;
    public int strength_delta;

    public override void init()
    {
        // Reads two nested objects, name.general and sta.general, and init throws if either is
        // missing. base.init is not called, but it is empty in bsBaseConfig.
        IDictionary deserialized = Json.Deserialize(config) as IDictionary;

        IDictionary name = deserialized["name"] as IDictionary;
        IDictionary general_name = name["general"] as IDictionary;
        name_freeTimes = Convert.ToInt32(general_name["free_times"]);
        name_price = Convert.ToInt32(general_name["price"]);

        IDictionary sta = deserialized["sta"] as IDictionary;
        IDictionary general = sta["general"] as IDictionary;
        strength_base = Convert.ToInt32(general["base"]);
        strength_delta = Convert.ToInt32(general["delta"]);
    }
}
/*
{
	"1" : {
		"type" = 1,
		"need_unit" : "scroll",
		"need_qtt" : 1,
		"times" : 5,
		"describe":"召唤卷轴",
		"fbx" : "baoxiang1"
","mat" = "chai_icon"
	},
    "3" : {
		"type" = 3,
		"need_unit" : "diamond",
		"need_qtt" : 3,
		"times" : 5,
		"describe":"钻石召唤",
		"fbx" : "baoxiang3"
","mat" = "chai_icon" //效果材质
	}
}
*/
public class summonRoleRule
{
    public int sumType;
    //1 卷轴 3 钻石 10 钻石
    public int sum_need_unit;
    public int sum_need_qtt;
    public int maxTimes;

    public string strFbx = string.Empty;
    public string strDsc = string.Empty;
    public string grayMat = string.Empty;

    public string[] strFX;
    public string strTimes = string.Empty;
    /// <summary>
    /// Returns an empty string for any index at or past the end, so callers can ask for more effect
    /// slots than were configured. A negative index still throws.
    /// </summary>
    public string GetFX(int index)
    {
        if (index >= strFX.Length)
        {
            return string.Empty;
        }
        return strFX[index];
    }
}
public class summonRoleCfg : bsBaseConfig 
{
    public enum typeHelper
    {
        scroll_1 = 1,
        scroll_10 = 10,
        stone_blue = 23,
        stone_purple = 24,
        stone_orange = 25,
        diamond_1 = 3,
        diamond_10 = 30
    }

    public Dictionary<int, summonRoleRule> mpSummons = new Dictionary<int, summonRoleRule>();
    public override void init()
    {
        IDictionary deserialized = Json.Deserialize(config) as IDictionary;
        // Each top-level value of the JSON object is one summon rule. The outer keys are ignored,
        // and rules are keyed by their own type field instead, e.g. type 3 for the diamond entry
        // in the sample.
        foreach (IDictionary node in deserialized.Values)
        {
            summonRoleRule rule = new summonRoleRule();
            rule.sumType = Convert.ToInt32(node["type"]);
            rule.sum_need_unit = Convert.ToInt32(node["need_unit"]);
            rule.sum_need_qtt = Convert.ToInt32(node["need_qtt"]);
            rule.maxTimes = Convert.ToInt32(node["times"]);
            rule.strDsc = Convert.ToString(node["describe"]);
            rule.strFbx = Convert.ToString(node["fbx"]);
            rule.grayMat = Convert.ToString(node["mat"]);
            // The effects text is split on commas into strFX, which GetFX indexes later.
            rule.strFX  = bsStrAnsy.strTrans_Dot_String(Convert.ToString(node["effects"]),',');
            rule.strTimes = Convert.ToString(node["times_once"]);
            // Two entries with the same type make Dictionary.Add throw, which stops init partway
            // through.
            mpSummons.Add(rule.sumType, rule);
        }
    }
}

public class shengqiRule
{
    public int qua;
    public int enchantCost;
}

public class bsRefineRule
{
    public int qua;
    public int id;
    public int num;
    public int max;
}

public class bsSmeltRule
{
    public int qua;
    public int num;
    public int id;
    public List<int> itemIdL = new List<int>();
}
