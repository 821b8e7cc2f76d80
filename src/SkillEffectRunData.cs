/*
 * Builds the runtime form of a skill effect from its template. createSkillEffectRunData sets level
 * and quality first. runThisData then copies the template fields, computes one level-scaled value
 * for each spellLevelModfiy entry and creates the attached buff. That order matters because both
 * the scaling and the buff creation read level and quality. Ids below 1 and missing templates
 * produce null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 技能效果runtime类
/// </summary>
public class SkillEffectRunData
{
    public int id_od = 0;
    public string workID_s = string.Empty;
    public EffectTarget mEffectTarget = 0;
    public EffectFunctionType mEffectFunctionType = EffectFunctionType.None;
    public EffectType mEffectType = EffectType.Null;
    public MoveEffect mMoveEffect = MoveEffect.sse_none;
    public int effectID_Ex_od = 0;
    public int effectDoBuffID_od = 0;
    public float spellModfiy_od = 0;
    public float sustainTime_od = 0;
    public string showName = string.Empty;
    public int level = 1;
    public int probability = 100;
    public List<int> effectHurtProp_od = new List<int>();
    /// <summary>
    /// Each inner list holds the single value that runThisData computes for one template entry.
    /// </summary>
    public List<List<float>> spellLevelModfiy_od = new List<List<float>>();
    public List<List<float>> mRangeParamList = new List<List<float>>(); //范围参数；
    public List<int> buffClearList_od = new List<int>();   // buff驱散列表
    public List<BuffRunData> buff_list_od = new List<BuffRunData>();
    public int m_iRangeType = 0;
    public int quality = 1;
    public bsSkillEffectData tplData;
    public SkillEffectRunData()
    {
    }
    public void runThisData(int id)
    {
        // All rebuilt lists are cleared so that calling this twice does not keep old entries.
        buffClearList_od.Clear();
        buff_list_od.Clear();
        effectHurtProp_od.Clear();
        spellLevelModfiy_od.Clear();

        // When no template exists, the lists stay cleared and the scalar fields keep their earlier
        // values.
        tplData = bsIdBuildingMan.getSkillEffectDataTpl(id);
        if (tplData == null)
            return;

        id_od = tplData.id_od;
        mEffectTarget = (EffectTarget)tplData.effectLeague_od;

        mEffectFunctionType = (EffectFunctionType)tplData.effectEffect_od;
        mEffectType = (EffectType)tplData.effectHurtSort_od;
        mMoveEffect = (MoveEffect)tplData.effectMoveSort_od;
        effectID_Ex_od = tplData.effectID_Ex_od;
        effectDoBuffID_od = tplData.effectDoBuffID_od;
        sustainTime_od = tplData.sustainTime_od;
        spellModfiy_od = tplData.spellModfiy_od;
        for (int i = 0; i < tplData.effectHurtProp_od.Length; i++)
        {
            effectHurtProp_od.Add(tplData.effectHurtProp_od[i]);
        }
        for (int i = 0; i < tplData.spellLevelModfiy_od.Length; i++)
        {

            // Each entry is a comma-separated float list; three values are read as base, percent
            // growth and flat growth per level.
            float[] callBack_Data = bsStrAnsy.strTrans_Dot_Float(tplData.spellLevelModfiy_od[i], ',');
            List<float> paras = new List<float>();
            spellLevelModfiy_od.Add(paras);
            if (callBack_Data.Length == 3)
            {
                // Example: "100,10,5" at level 2 gives (100 + 5*2) * (1 + 2*10*0.01) = 110 * 1.2 =
                // 132.
                paras.Add((callBack_Data[0] + (callBack_Data[2]) * (level)) * (1 + level * callBack_Data[1] * 0.01f));
            }
            else
            {
                // Any other length keeps the first value unscaled and logs a format error with the
                // effect id.
                paras.Add(callBack_Data[0]);
                Debuger.LogError("效果基础数值配置格式不正确！" + id);
            }
        }
        for (int j = 0; j < tplData.buffClearList_od.Length; j++)//buff驱散列表
        {
            buffClearList_od.Add(tplData.buffClearList_od[j]);
        }
        if (effectDoBuffID_od > 0)
        {
            // The buff uses this effect's level, quality and template name.
            BuffRunData buff_template = BuffRunData.createBuffRunData(effectDoBuffID_od, level, quality, tplData.name_od);
            if (buff_template == null)
            {
                if (mEffectFunctionType == EffectFunctionType.Buff)
                    Debuger.LogError("创建Buff数据出错：" + effectDoBuffID_od);
            }
            // The result is appended even when creation returned null, so buff_list_od may hold a
            // null entry. The error is logged only for Buff-type effects.
            buff_list_od.Add(buff_template);
        }
    }
    /// <summary>
    /// 把配置中的技能效果id转换成技能数据
    /// </summary>
    /// <param name="tpl_id">技能效果配置中的技能id, 必须大于0</param>
    /// <returns>创建的技能对象</returns>
    static public SkillEffectRunData createSkillEffectRunData(int tpl_id, int level, int quality, string skillName, int probability = 100)
    {
        if (tpl_id < 1)
            return null;
        SkillEffectRunData runTime = new SkillEffectRunData();
        // Example: tpl_id 12 gives workID_s "12SER".
        runTime.workID_s = tpl_id + "SER";
        runTime.level = level;
        runTime.quality = quality;
        runTime.runThisData(tpl_id);
        // Set after runThisData, which does not read probability.
        runTime.probability = probability;
        if (runTime.tplData != null)
            runTime.showName = runTime.tplData.name + "_" + skillName;
        else
        {
            Debuger.LogError("找不到技能效果模板：" + tpl_id);
            return null;
        }
        return runTime;
    }
}
