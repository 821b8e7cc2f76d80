/*
 * Parses a role's skill configuration row. dbToGDB passes the ten advanced_properties strings, in
 * order, to setAdvanced_properties, tagging each with its evolve level 1 to 10. Each string in the
 * form 'type|data' adds a raw int array to advanced_propertiesD and a bsEvolveSingleData to
 * listEvolve. Type 1 describes an attribute change made of three comma values, and type 2 gives a
 * skill id.
 */
using System;
using System.Collections.Generic;

//进阶数据列
public class bsEvolveSingleData
{
    /// <summary>
    /// None is also the default value, so an entry whose type is neither 1 nor 2 is still added
    /// with evolveType None.
    /// </summary>
    public enum EvolveType
    {
        None, //无模块使用以上类型
        Attribute, //属性
        Skill,//技能
        Max
    }

    public int level;

    public EvolveType evolveType;

    public RolePropID attributeType;//属性类型
    public int attributeModifyType;//变更幅度的类型
    public int attributeModifyValue;//变更幅度的值

    public int skillId;
}

//7 就是7技能
public class bsRoleSkillConfigData
{
    public int roleId_d;
    public int skillId1_d;
    public int skillId2_d;
    public int skillId3_d;
    public int skillId4_d;
    public int skillId5_d;
    public int skillId6_d;
    public string skillId7_d = string.Empty;
    public string advanced_properties1 = string.Empty;//进阶属性1
    public string advanced_properties2 = string.Empty;//进阶属性2
    public string advanced_properties3 = string.Empty;//进阶属性3
    public string advanced_properties4 = string.Empty;//进阶属性4
    public string advanced_properties5 = string.Empty;//进阶属性5
    public string advanced_properties6 = string.Empty;//进阶属性6
    public string advanced_properties7 = string.Empty;//进阶属性7
    public string advanced_properties8 = string.Empty;//进阶属性8
    public string advanced_properties9 = string.Empty;//进阶属性9
    public string advanced_properties10 = string.Empty;//进阶属性10

    /// <summary>
    /// Holds one int array for each string that contained '|', so its indexes do not line up with
    /// evolve levels when some strings are skipped.
    /// </summary>
    public List<int[]> advanced_propertiesD = new List<int[]>();//解析advanced_properties

    public int trait_id_d;//专长ID

    /// <summary>
    /// Entries carry their own level, because skipped strings leave gaps and a list index is not a
    /// level.
    /// </summary>
    public List<bsEvolveSingleData> listEvolve = new List<bsEvolveSingleData>();

    /// <summary>
    /// db解析到游戏数值
    /// </summary>
    public void dbToGDB()
    {
        setAdvanced_properties(1, advanced_properties1);
        setAdvanced_properties(2, advanced_properties2);
        setAdvanced_properties(3, advanced_properties3);
        setAdvanced_properties(4, advanced_properties4);
        setAdvanced_properties(5, advanced_properties5);
        setAdvanced_properties(6, advanced_properties6);
        setAdvanced_properties(7, advanced_properties7);
        setAdvanced_properties(8, advanced_properties8);
        setAdvanced_properties(9, advanced_properties9);
        setAdvanced_properties(10, advanced_properties10);
    }

    /// <summary>
    /// A string without '|', including an empty one, splits into a single part and is skipped
    /// entirely. Only the first two '|' parts are used.
    /// </summary>
    private void setAdvanced_properties(int evolveLevel, string advanced_properties)
    {
        string[] arrStrs = advanced_properties.Split('|');
        int[] arrInts = null;
        if (arrStrs.Length > 1)
        {
            // Type and data are joined with ',' and passed with ',' as the separator: for
            // "1|2,0,50" the string passed is "1,2,0,50".
            string str = arrStrs[0] + "," + arrStrs[1];
            arrInts = bsStrAnsy.strTrans_Dot_Int(str, ',');
            advanced_propertiesD.Add(arrInts);
            bsEvolveSingleData evolveData = new bsEvolveSingleData();
            evolveData.level = evolveLevel;
            // int.Parse throws on a type that is not an integer, so a malformed row stops dbToGDB
            // partway through.
            int type = int.Parse(arrStrs[0]);
            if (type == 1)
            {
                evolveData.evolveType = bsEvolveSingleData.EvolveType.Attribute;
                string[] data = arrStrs[1].Split(',');
                // With fewer than three comma values, attributeType and both modify fields keep
                // their default values while the entry is still added.
                if (data.Length > 2)
                {
                    evolveData.attributeType = (RolePropID)int.Parse(data[0]);
                    evolveData.attributeModifyType = int.Parse(data[1]);
                    evolveData.attributeModifyValue = int.Parse(data[2]);
                }
            }
            else if (type == 2)
            {
                evolveData.evolveType = bsEvolveSingleData.EvolveType.Skill;
                // Here the whole data part must be one integer; a comma list would make int.Parse
                // throw.
                evolveData.skillId = int.Parse(arrStrs[1]);
            }
            listEvolve.Add(evolveData);
        }
    }


    /// <summary>
    /// Six slots, separate from the skillId1_d to skillId6_d fields; nothing in this class fills
    /// them.
    /// </summary>
    public int[] skillId_d = new int[6];
}
