/*
 * Enchant table rows. dbToGDB copies the raw _d values into the runtime _od fields and parses the
 * effect string, and GetDescription builds display text from those runtime fields plus an optional
 * skill description.
 */
using UnityEngine;

public class bsRoleEquitmentEnchantData
{
    public int id_d;
    public int sort_d;
    public int qua_d;
    public string propEffect_d = string.Empty;
    public int id_skill;
    // od 代表运行时使用的数据,由源数据解析得来
    public int id_od;
    public int sort_od;
    public int qua_od;
    public bsFuWenPropEffect propEffect_od;

    /// <summary>
    /// Relies on dbToGDB having run first; otherwise propEffect_od is null and only the skill line
    /// can appear.
    /// </summary>
    public string GetDescription()
    {
        string description = string.Empty;
        if (propEffect_od != null)
        {
            string propName = MultiLanguageManager.ins().GetStr(propEffect_od.propId.ToString());
            string weatherResult = string.Format(propName, propEffect_od.doAdd_view_string(0));
            description += fsColor.GetQualityColor(qua_od) + weatherResult + "[-]";
        }
        if (id_skill != 0)
        {
            // A non-zero id_skill with no skill template logs an error and leaves the text without
            // the skill line.
            bsSkillData skillData = bsIdBuildingMan.getSkillDataTpl(id_skill);
            if (skillData != null)
                description += "\n" + skillData.describe_od;
            else
                Debuger.LogError("bsRoleEquitmentEnchantData_GetDescription_errSkillID");
        }

        return description;
    }

    public void dbToGDB()
    {
        id_od = id_d;
        sort_od = sort_d;
        qua_od = qua_d;
        propEffect_od = bsFuWenPropEffect.buildPropEffect(propEffect_d);
    }
}
