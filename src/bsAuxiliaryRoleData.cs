/*
 * Holds one auxiliary-role template row. auxiliaryRoleData looks up a map stage by id, finds the
 * template whose id equals the stage's partner[0], and stores that template with partner[1] as its
 * position.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;

public class bsAuxiliaryRoleData
{
    public int id;
    public int role_id;
    public int star;
    public int level;
    public int[] artifact;
}

public class auxiliaryRoleData
{
    public auxiliaryRoleData(int id)
    {
        bsMapStageData map = bsIdBuildingMan.getMapStageDataById(id);
        List<bsAuxiliaryRoleData> tpl = bsDataTempletPool.Inst.AuxiliaryRoleDtaTplList;
        for (int i = 0; i < tpl.Count; ++i )
        {
            if (tpl[i].id == map.partner[0])
            {
                pos = map.partner[1];
                tplDta = tpl[i];
                break;
            }
        }
    }
    public bsAuxiliaryRoleData tplDta;
    /// <summary>
    /// Stays -1, with tplDta null, when no template id matches partner[0].
    /// </summary>
    public int pos = -1;
}
