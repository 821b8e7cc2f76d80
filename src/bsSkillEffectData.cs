/*
 * Skill effect template row. dbToGDB copies the raw config fields into their _od versions and
 * splits the list strings into arrays. SkillEffectRunData reads these _od fields to build its
 * runtime effect. Each list string uses its own separator.
 */
using UnityEngine;

public class bsSkillEffectData
{
    /*技能效果ID_重复*/
    public int id = 0;                                                          //当前条目ID                             
    public int effectLeague = 0;                                                        //效果的作用方 0：我方 1：敌方 2：全部单位 3：攻击点
    public int effectEffect = 0;                                                        //效果功能 0：闭塞；1：定身；2：眩晕；3：恐惧；4：魅惑；5：迷雾；6：冻结；7：变形；8：沉默；9：击飞；10：缴械；11：禁用；12：吸收伤害；13：禁锢；14：净化BUFF1；15：净化BUFF2;16：净化BUFF3;17：净化BUFF4;18：增益效果；19：减益效果；20：特殊效果；21：战意消除；
    public int effectHurtSort = 0;                                                  //影响多次效果特性：物理、物理爆击、法术、法术爆击、治疗、暴击治疗、伤害吸收、恢复晴雨
    public int effectMoveSort = 0;                                                  //特性移行： 0：无特性移 1：我方所有角色 2：敌方所有角色
    public int effectID_Ex = 0;                                                     //附加效果,(和标签effectDoBuffID对应)如死亡后发动，怒气100发动，准备阶段发动
    public int effectDoBuffID = 0;                                                  //技能效果施加BUFFId
    public float sustainTime = 0;                                                     //持续效果  
    public float spellModfiy = 0;                                                // 修正效果（放大指定效果) 修正技能值
    public int goodorbad = 0;                                                    //001为正  002为负
    public int id_od = 0;
    public int effectLeague_od = 0;
    public int effectEffect_od = 0;
    public int effectMoveSort_od = 0;
    public int effectHurtSort_od = 0;
    public int effectID_Ex_od = 0;
    public int effectDoBuffID_od = 0;
    public float sustainTime_od = 0;
    public int[] effectHurtProp_od = null;                                            //影响特性：0：战士 1：猎人 2：法师 3：牧师 4：末级1(本位职业)，5：末级2、6：末级3、7：末级4，所有的，当前血量相同的
    public float spellModfiy_od = 0;
    /// <summary>
    /// Each element is itself a comma-separated number list that SkillEffectRunData parses and
    /// scales by level.
    /// </summary>
    public string[] spellLevelModfiy_od = null;
    public int[] buffClearList_od = null; // buff驱散列表
    public string effectHurtProp = string.Empty;                            //影响特性：0：战士 1：猎人 2：法师 3：牧师 4：末级1(本位职业)，5：末级2、6：末级3、7：末级4，所有的，当前血量相同的
    public string name = string.Empty;
    public string spellLevelModfiy = string.Empty;
    public string buffClearList = string.Empty; // buff驱散列表
    public string param = string.Empty;
    public string name_od = string.Empty;
    /// <summary>
    /// Must run before SkillEffectRunData reads the template; until then the arrays are null.
    /// </summary>
    public void dbToGDB()
    {
        id_od = id;
        effectLeague_od = effectLeague;
        effectEffect_od = effectEffect;
        effectHurtSort_od = effectHurtSort;
        effectMoveSort_od = effectMoveSort;
        // Split on ';', unlike the other lists.
        effectHurtProp_od = bsStrAnsy.strTrans_Dot_Int(effectHurtProp, ';');
        effectID_Ex_od = effectID_Ex;
        effectDoBuffID_od = effectDoBuffID;
        name_od = name;
        sustainTime_od = sustainTime;
        spellModfiy_od = spellModfiy;

        // Split on '|' because each element itself contains commas. For example, "100,10,5|50,0,2"
        // gives two entries.
        spellLevelModfiy_od = bsStrAnsy.strTrans_Dot_String(spellLevelModfiy, '|');
        // A comma-separated list of buff ids for SkillEffectRunData to copy.
        buffClearList_od = bsStrAnsy.strTrans_Dot_Int(buffClearList, ',');
    }
}
