/// <summary>
/// Builds one runtime equipment instance. createEquitmentRunData records the template id, enchant
/// id, owner position and uuid, then runThisData loads the template, any enchantment and up to two
/// skills. It returns null when the template id is unknown.
/// </summary>
public class bsRoleEquitmentRunData
{
    public int id_d;
    public string name_d = string.Empty;
    public int enchantId_d;

    public int atRolePos_d;

    public string uuid_d = string.Empty;
    public int level;

    /// <summary>
    /// Starts at 0; nothing in this class changes it.
    /// </summary>
    public int n_lock = 0;

    public bsSkillRunData skillData;
    public bsSkillRunData skillData1;

    public bsRoleEquitmentEnchantData enchantData;

    public bsRoleEquitmentData tplData;
    /// <summary>
    /// Stops before touching anything else when the template is not found. Enchant data loads only
    /// for enchantId_d &gt; 0, and each skill loads only for a positive template skill id. It reads
    /// uuid_d, so uuid_d must be set before the call.
    /// </summary>
    public void runThisData(int id)
    {
        tplData = bsIdBuildingMan.getShengqiDataTpl(id);
        if (tplData == null)
            return;
        name_d = tplData.name_od;
        if (enchantId_d > 0)
        {
            enchantData = bsIdBuildingMan.getShengqiEnchantDataTpl(enchantId_d);
        }

        if (tplData.getSkill_id_od > 0)
        {
            // Skills are created at level 1 with the template quality, and are tagged with name_d
            // + uuid_d so two copies of the same item get different tags.
            skillData = bsSkillRunData.createSkillRunData(tplData.getSkill_id_od, 1, tplData.qua_od, name_d + uuid_d);
        }
        if (tplData.getSkill_id1_od > 0)
        {
            skillData1 = bsSkillRunData.createSkillRunData(tplData.getSkill_id1_od, 1, tplData.qua_od, name_d + uuid_d);
        }
    }
    public static bsRoleEquitmentRunData createEquitmentRunData(int tpl_id, int enchantId, int atRolePos, string uuid)
    {
        bsRoleEquitmentRunData red = new bsRoleEquitmentRunData();
        red.id_d = tpl_id;
        red.enchantId_d = enchantId;
        red.atRolePos_d = atRolePos;
        red.uuid_d = uuid;
        red.runThisData(tpl_id);
        // runThisData already set name_d; a missing template gives null instead of a half-filled
        // object.
        if (red.tplData != null)
        {
            red.name_d = red.tplData.name_od;
        }
        else
        {
            return null;
        }
        return red;
    }
}
