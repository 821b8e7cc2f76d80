/*
 * Template row for an area effect. The plain fields hold config values, and dbToGDB copies them
 * into the _od fields, splitting the comma-separated strings into arrays. TerrainBuffRunData reads
 * the _od arrays together with the raw sustainTime string.
 */
using UnityEngine;
/// <summary>
/// 区域BUFF模板定义
/// </summary>
public class bsAreaBuffData
{
    public int id = 0;                                                          //当前条目ID
    public int areaType = 0;                                                        //效果类型 0：增益效果（己方）1：减益效果（敌方） 2:中立
    public float dotTime = 0;                                                         //buff效果持续的时间
    public int id_od = 0;
    public int areaType_od = 0;
    public string[] effectIdList_od = null;
    public string[] musicCfg_od = null;
    public float[] rangeParam_od = null;
    public float[] sustainTime_od = null;
    public float dotTime_od = 0;
    public string name = string.Empty;
    public string artEffect = string.Empty;
    public string rangeParam = string.Empty;                               //目标范围参数
    public string sustainTime = string.Empty;                                       //buff效果持续的时间
    public string effectIdList = string.Empty;                                      //效果id列表
    public string musicCfg = string.Empty;                                              //关联音效播放
    public string name_od = string.Empty; // 所属技能名称   
    public string artEffect_od = string.Empty;
    /// <summary>
    /// Must run before the _od fields are read; until then the arrays are null and the other _od
    /// fields hold defaults.
    /// </summary>
    public void dbToGDB()
    {
        id_od = id;
        areaType_od = areaType;
        // Entries are kept as strings because each may carry a "percent:id" pair that
        // TerrainBuffRunData splits itself.
        effectIdList_od = bsStrAnsy.strTrans_Dot_String(effectIdList, ',');
        name_od = name;
        artEffect_od = artEffect;
        musicCfg_od = bsStrAnsy.strTrans_Dot_String(musicCfg, ',');
        rangeParam_od = bsStrAnsy.strTrans_Dot_Float(rangeParam, ',');
        // The raw sustainTime string is kept as well, and TerrainBuffRunData parses it again.
        sustainTime_od = bsStrAnsy.strTrans_Dot_Float(sustainTime, ',');
        dotTime_od = dotTime;
    }
}
