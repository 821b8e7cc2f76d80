/*
 * Keeps the game's parsed configuration records in a dictionary keyed by record id, reachable
 * through a lazily created singleton. createCfgClass turns a numeric id into the matching
 * bsBaseConfig subclass. The caller fills its id, describe and config fields and passes it to
 * addConfig, which parses it by calling init and stores it. getConfig then returns the stored
 * object, which the caller casts back to its subclass.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
/* 表名 ： baseConfig：//struct baseConfig
 * 		id  ： INTEGER //int
 * describe ： TEXT //string
 *   config ： TEXT //string
 *
*/
public class bsConfigDB
{
    static bsConfigDB _ins = null;
    Dictionary<int, bsBaseConfig> dic_config = new Dictionary<int, bsBaseConfig>();

    public string SuperCallDes = string.Empty;

    public static bsConfigDB Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new bsConfigDB();
            }
            return _ins;
        }
    }
    /*
	 * 		id  ： INTEGER //int
			describe ： TEXT //string
			config ： TEXT //string
	 */

    public void initCfg()
    {

    }
    /// <summary>
    /// Each listed id maps to one subclass, for example 9 gives mineCfg and 27 gives PVPMapCfg. Any
    /// other id returns null, so callers must check the result before filling it.
    /// </summary>
    public bsBaseConfig createCfgClass(int id)
    {
        bsBaseConfig a = null;
        if (id == 6)
        {
            a = new versionCfg();
        }
        if (id == 9)
        {
            a = new mineCfg();
        }
        if (id == 10)
        {
            a = new paiqianCfg();
        }
        if (id == 1)
        {
            a = new summonRoleCfg();
        }
        if (id == 25)
        {
            a = new fuwenCfg();
        }
        if (id == 26)
        {
            a = new shengqiCfg();
        }
        if (id == 15)
        {
            a = new starCfg();
        }
        if (id == 5)
        {
            a = new battleRewardCfg();
        }
        if (id == 12)
        {
            a = new pataRewardCfg();
        }
        if (id == 7)
        {
            a = new buyAndCommonCfg();
        }
        if (id == 3)
        {
            a = new bornPosCfg();
        }
        if (id == 4)
        {
            a = new shilianCfg();
        }
        if (id == 19)
        {
            a = new guildCfg();
        }
        if (id == 27)
        {
            a = new PVPMapCfg();
        }
        return a;
    }

    public int addConfig(bsBaseConfig cfg)
    {
        bsBaseConfig tempC = null;
        dic_config.TryGetValue(cfg.id, out tempC);
        // A duplicate id is only logged here, but Dictionary.Add below still throws for it, so the
        // first record stored under that id stays.
        if (tempC != null)
        {
            Debuger.LogError("配置错误");
        }
        // init runs before the record is stored, so a record whose JSON fails to parse throws here
        // and is never added.
        cfg.init();
        dic_config.Add(cfg.id, cfg);
        // The result is the number of stored records, e.g. 3 after the third distinct id.
        return dic_config.Count;
    }

    public bsBaseConfig getConfig(int id)
    {
        bsBaseConfig tempC = null;
        // An id that was never added gives null.
        dic_config.TryGetValue(id, out tempC);
        return tempC;
    }
}
