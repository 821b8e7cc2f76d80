/*
 * Buff template row. The plain fields hold config values, and dbToGDB fills the _od versions:
 * numbers are copied, and comma-separated strings are split into int, float or string arrays. Each
 * of the three property slots pairs a type, a parameter type and its own value array.
 */
using UnityEngine;

public class bsBuffData
{
    public int id = 0;                               //当前条目id
    public int controlType = 0;                                    //控制类型： 0：无控制 1: 眩晕 2: 冻结 3: 束缚 /4,...
    public int propType1 = 0;                                      //属性改变类型1： 0：无属性改变 1：增加或减弱生命值 2：增加或减弱物理攻击 3：增加或减弱魔法攻击//用结构为%号，数值
    public int propParamType1 = 0;                                      //属性改变类型2： 0:数值上限 1:数值下限 2：无关
    public int propType2 = 0;                                      //属性改变类型1： 0：无属性改变 1：增加或减弱生命值 2：增加或减弱物理攻击 3：增加或减弱魔法攻击//用结构为%号，数值
    public int propParamType2 = 0;                                      //同上
    public int propType3 = 0;                                          //属性改变类型3： 0：无属性改变 1：增加或减弱生命值 2：增加或减弱物理攻击 3：增加或减弱魔法攻击//用结构为%号，数值
    public int propParamType3 = 0;                                          //属性改变类型5： 0:数值上限 1:数值下限 2：无关
    public int buffProsConsType = 0;                                   //Buff效果： 增益、减益
    public int extendParam = 0;                                        //扩展参数
    public float dotSpaceTime = 0;                                          //dot的间隔
    public int display_id = 0;                                          //指定dot的显示ID（优先度高于dot判定，在Effect里填写）
    /// <summary>
    /// The _od fields mirror the raw fields above and are only valid after dbToGDB has run.
    /// </summary>
    public int id_od = 0;
    public int controlType_od = 0;
    public int propType1_od = 0;
    public int propParamType1_od = 0;
    public int propType2_od = 0;
    public int propParamType2_od = 0;
    public int propType3_od = 0;
    public int propParamType3_od = 0;
    public int buffProsConsType_od = 0;
    public int extendParam_od = 0;
    /// <summary>
    /// Filled from the comma-separated buffRestraintList.
    /// </summary>
    public int[] buffRestraintList_od = null;
    public string[] artEffectName_od = null;
    public string[] controlParamStr_od = null;
    public float dotSpaceTime_od = 0;
    /// <summary>
    /// Value arrays for property slots 1 to 3, parsed from propchangevalue1 to propchangevalue3.
    /// </summary>
    public float[] propchangevalue1_od = null;
    public float[] propchangevalue2_od = null;
    public float[] propchangevalue3_od = null;
    public float[] controlParamFloat_od = null;
    public string name = string.Empty;//Buff名称
    public string artEffectName = string.Empty;
    public string propchangevalue1 = string.Empty;                            //属性变化数值 % ” 表示受法术强度影响
    public string propchangevalue2 = string.Empty;
    public string propchangevalue3 = string.Empty;
    public string controlParamStr = string.Empty;                                    //控制参数(没有时请填写无用0)
    public string controlParamFloat = string.Empty;                                  //控制参数(没有时请填写无用0)
    public string buffRestraintList = string.Empty;
    public string name_od = string.Empty;//Buff名称

    /// <summary>
    /// Must run before any _od field is read; until then the arrays are null.
    /// </summary>
    public void dbToGDB()
    {
        id_od = id;
        controlType_od = controlType;
        propType1_od = propType1;
        propParamType1_od = propParamType1;
        propType2_od = propType2;
        propParamType2_od = propParamType2;
        propType3_od = propType3;
        propParamType3_od = propParamType3;
        buffProsConsType_od = buffProsConsType;
        extendParam_od = extendParam;
        // A comma-separated id string becomes an int array, for example "3,5" becomes {3, 5}.
        buffRestraintList_od = bsStrAnsy.strTrans_Dot_Int(buffRestraintList, ',');
        name_od = name;
        // Art effect names and string control parameters may each list several comma-separated
        // values.
        artEffectName_od = bsStrAnsy.strTrans_Dot_String(artEffectName, ',');
        controlParamStr_od = bsStrAnsy.strTrans_Dot_String(controlParamStr, ',');
        dotSpaceTime_od = dotSpaceTime;
        // Each property slot's values are parsed separately, so the three arrays can differ in
        // length.
        propchangevalue1_od = bsStrAnsy.strTrans_Dot_Float(propchangevalue1, ',');
        propchangevalue2_od = bsStrAnsy.strTrans_Dot_Float(propchangevalue2, ',');
        propchangevalue3_od = bsStrAnsy.strTrans_Dot_Float(propchangevalue3, ',');
        // Float control parameters are split the same way as the string ones above.
        controlParamFloat_od = bsStrAnsy.strTrans_Dot_Float(controlParamFloat, ',');
    }
}
