/*
 * Builds the runtime data of an area effect from its template, including the skill effects it
 * applies. createAreaBuffRunData sets level and quality, then runThisData copies the template
 * fields. It also creates one SkillEffectRunData per configured effect entry, passing on level,
 * quality, this object's workID_s and a probability.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 区域效果runtime数据
/// </summary>
public class TerrainBuffRunData
{
    public int id_od = 0;
    public int areaType_od = 0;
    public float sustainTime_od = 0;
    public float dotTime_od = 0;
    public string workID_s = string.Empty;
    public string showName = string.Empty;
    public string artEffect_od = string.Empty;
    public int level = 1;
    public int quality = 1; // 影响区域里的属性
    public List<float> rangeParam_od = new List<float>();
    public List<SkillEffectRunData> effectIdList_od = new List<SkillEffectRunData>();
    public bsAreaBuffData tplData;

    public TerrainBuffRunData()
    {
    }
    public void runThisData(int id)
    {
        // There is no null check on tpl here, so id must name an existing template.
        bsAreaBuffData tpl = bsIdBuildingMan.getAreaBuffDataTpl(id);
        tplData = tpl;
        id_od = tpl.id_od;
        areaType_od = tpl.areaType;
        artEffect_od = tpl.artEffect_od;
        // Only the first comma-separated value of the raw sustainTime string is used.
        sustainTime_od = bsStrAnsy.strTrans_Dot_Float(tpl.sustainTime, ',')[0];       //buff效果持续的时间
        dotTime_od = tpl.dotTime_od;

        for (int i = 0; i < tpl.rangeParam_od.Length; i++)
        {
            rangeParam_od.Add(tpl.rangeParam_od[i]);
        }
        for (int i = 0; i < tpl.effectIdList_od.Length; i++)
        {
            // An entry is either "percent:id" or "id". Example: "50:2003" gives probability 50 for
            // effect 2003, and "2003" gives 100.
            string[] param = tpl.effectIdList_od[i].Split(':');
            int id_s = 0;
            int il_percent = 100;
            if (param.Length > 1)
            {
                il_percent = int.Parse(param[0]);
                id_s = int.Parse(param[1]);
            }
            else
            {
                id_s = int.Parse(param[0]);
            }
            SkillEffectRunData skillEffect = SkillEffectRunData.createSkillEffectRunData(id_s, level, quality, workID_s, il_percent);
            // Entries with an id below 1 or a missing template are skipped.
            if (skillEffect != null)
            {
                effectIdList_od.Add(skillEffect);
            }
        }
    }
    /// <summary>
    /// 把配置中的技能效果id转换成技能数据
    /// </summary>
    /// <param name="tpl_id">技能效果配置中的技能id, 必须大于0</param>
    /// <returns>创建的技能对象</returns>
    static public TerrainBuffRunData createAreaBuffRunData(int tpl_id, int level, int quality, string skillName)
    {
        if (tpl_id < 1)
            return null;
        TerrainBuffRunData runTime = new TerrainBuffRunData();
        // Example: tpl_id 7 gives workID_s "7ABR", which each contained skill effect uses as its
        // skill name.
        runTime.workID_s = tpl_id + "ABR";
        runTime.level = level;
        runTime.quality = quality;
        runTime.runThisData(tpl_id);
        if (runTime.tplData != null)
            runTime.showName = runTime.tplData.name + "_" + skillName;
        return runTime;
    }
}
