/*
 * Holds one opponent's data for the battle map; clearAll zeroes duanLv and paiming, blanks name,
 * drops mDoor and empties roleList in place.
 */
using System.Collections.Generic;

public class bsBattleMapEnemyInfo
{
    public int duanLv;
    public int paiming;
    public string name = string.Empty;
    public int level;
    public bsMineDoorRunData mDoor;
    public List<bsRoleRunData> roleList = new List<bsRoleRunData>(0);

    public void clearAll()
    {
        duanLv = 0;
        paiming = 0;
        name = string.Empty;
        mDoor = null;
        roleList.Clear();
    }
}
