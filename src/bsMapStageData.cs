/// <summary>
/// Holds a stage row as loaded (the _d fields, some of them lists packed into strings) and the
/// converted _od set that dbToGDB fills. Most values are copied across unchanged. gate_strongs and
/// drop_info_d become int arrays, and enemyIdInfo_d is split into three parallel arrays holding
/// enemy id, level and star. dbToGDB does not touch partner, capbox, gate_type or
/// battle_levelLimit. Run dbToGDB after loading and before reading any _od field.
/// </summary>
public class bsMapStageData
{

	public  int    id_d;
	public  int    map_type_d;
	public  int    mapGameLevel_d;
    public int dependenceChapter_d;
    public int inChapterOrder_d;
    public int accGetExp_d;
    public int roleGetExp_d;
    public int useStamina_d;
    public int getGold_d;
    public int team_type_d;

    public float stageStrength_d;
    public int stageScriptId_d;
    public int[] partner;
    public int capbox;
    public int gate_type;
    public int battle_levelLimit;
	public  string enemyIdInfo_d = string.Empty;
	
	public  string stageMusic_d = string.Empty;
	public	int		gameTime_d;
	public  string name_d = string.Empty;
    public string description_d = string.Empty;
    public int act_open_type_d;
    public string act_open_param_d = string.Empty;
	
	public	string	gate_strongs = string.Empty;
	public  string drop_info_d = string.Empty;
	
	
	public  int    	id_od;
	public  int    	map_type_od;
	public  int    	mapGameLevel_od;
	public int 		dependenceChapter_od;
	public int 		inChapterOrder_od;
	public int 		accGetExp_od;
	public int 		roleGetExp_od;
	public int 		useStamina_od;
	public int 		getGold_od;
	public int 		team_type_od;
	public int 		stageScriptId_od;
	public  string stageMusic_od = string.Empty;
	public	float		stageStrength_od;
	public int[]	enemyIdInfo_od;
	public int[]	enemyLevel_od;
	public int[]	enemyStar_od;
	public 	int[]	gate_strong;
	
	public	int		gameTime_od;
	public  int act_open_type_od;
	public  string act_open_param_od = string.Empty;
	public  string name_od = string.Empty;
	public  string description_od = string.Empty;
	public int[] 	drop_info_od;
	
	
	public void dbToGDB()
	{
		id_od = id_d;
		map_type_od = map_type_d;
		mapGameLevel_od = mapGameLevel_d;
		dependenceChapter_od = dependenceChapter_d;
		inChapterOrder_od = inChapterOrder_d;
		accGetExp_od = accGetExp_d;
		roleGetExp_od = roleGetExp_d;
		useStamina_od = useStamina_d;
		getGold_od = getGold_d;
		stageStrength_od = stageStrength_d;
		stageScriptId_od = stageScriptId_d;
		stageMusic_od = stageMusic_d;
		team_type_od = team_type_d;
		act_open_type_od = act_open_type_d;
		act_open_param_od = act_open_param_d;
		name_od = name_d;
		description_od = description_d;
		gate_strong = bsStrAnsy.strTrans_Dot_Int(gate_strongs,',');
		
		drop_info_od = bsStrAnsy.strTrans_Dot_Int(drop_info_d,',');
		
		// 怪物.
		string[] temp1 = bsStrAnsy.strTrans_Dot_String(enemyIdInfo_d,',');
		// enemyIdInfo_d is a comma list of entries, and each entry is a '|' list read as id,
		// level, star. For example, "101|5|3,102|6" gives ids [101,102], levels [5,6] and stars
		// [3,0], because any missing part becomes 0. If the split gives null or no entries, the
		// three enemy arrays keep their earlier values, which are null on a fresh object.
		if(temp1 != null && temp1.Length > 0)
		{
			// All three arrays are sized to the entry count, so index k refers to the same enemy
			// in each of them.
			enemyIdInfo_od = new int[temp1.Length];
			enemyLevel_od = new int[temp1.Length];
			enemyStar_od = new int[temp1.Length];
			for(int k =0 ; k < temp1.Length ; k++)
			{
				int[] temp2 = bsStrAnsy.strTrans_Dot_Int(temp1[k],'|');
				if(temp2.Length > 0)
				{
					enemyIdInfo_od[k] = temp2[0];
				}
				else
				{
					enemyIdInfo_od[k] = 0;
				}
				if(temp2.Length > 1)
				{
					enemyLevel_od[k] = temp2[1];
				}
				else
				{
					enemyLevel_od[k] = 0;
				}
				if(temp2.Length > 2)
				{
					enemyStar_od[k] = temp2[2];
				}
				else
				{
					enemyStar_od[k] = 0;
				}
			}
		}
		gameTime_od = gameTime_d;
				
	}
}
