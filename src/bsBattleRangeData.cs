/*
 * Holds one player's entry in a ranking: name, id, rank, level and icon, plus a hero list and
 * three separate int lists for role ids, stars and levels.
 */
using System.Collections.Generic;

public class bsBattleRangeData
{
    public string playerName = string.Empty;
    public int playerId;
    public int rank;
    public int lv;
    public string playerIconName = string.Empty;

    /// <summary>
    /// heros starts null, while the three lists below start empty.
    /// </summary>
    public List<bsRoleRunData> heros;
    public List<int> roleIdList = new List<int>(0);
    public List<int> roleStarList = new List<int>(0);
    public List<int> roleLvList = new List<int>(0);
    public bsBattleRangeData()
	{
		
	}
}
