/// <summary>
/// Mine tolite data in two layers. Template rows have their _d fields converted into _od fields by
/// dbToGDB. createMineToliteRunData then builds runtime copies from a template plus per-player
/// state: refresh and collect times, owner, tower level and protection. The factory copies only the
/// _od fields, so a template whose dbToGDB has not run yields default values. The factory returns
/// null when no template matches the id, and it leaves toliteUuid empty.
/// </summary>
public class bsMineToliteRunData
{
	public	int		id_d;
	public	int		type_d;
	public	int		teamType_d;
	public	int		stageId_d;
	public	int		protectLevel_d;
	public	int		itemNumber_d;
	public	int		itemGroUpTimeLimite_d;
	public	int		yeguaiShowLevel_d;
	public	int		use_energy_d;
	public	int		rob_num_d;

	public	int		id_od;
	public	int		type_od;
	public	int		teamType_od;
	public	int		stageId_od;
	public	int		protectLevel_od;
	public	int[]	itemId_od;
	public	int		itemNumber_od;
	public	int		itemGroUpTimeLimite_od;
	public	int		yeguaiShowLevel_od;
	
	public	int		use_energy_od;
	public	int		rob_num_od;

	public	int		tower_lvl;
	public	int		player_id;
	public	int		player_level;
	public	int		battle_time;


	public	long	refreshTime;		// 上次刷新时间.
	public	long	collect_time;		// 收集时间.
	public	int		invalid_time;
	public	int		protect_time;
	public	int		ore_new;

	public	string	name_d = string.Empty;
	/// <summary>
	/// itemId_d is a comma-separated list that dbToGDB parses into itemId_od.
	/// </summary>
	public	string	itemId_d = string.Empty;
	/// <summary>
	/// Both display-name fields start with the same fixed default text, so a row that supplies no
	/// name of its own still shows that text.
	/// </summary>
	public	string	yeguaiShowName_d = "野生精英小分队";

	public	string	name_od = string.Empty;
	public	string	yeguaiShowName_od = "野生精英小分队";
	public	string	player_name = string.Empty;
	public	string	toliteUuid = string.Empty;
	
	/// <summary>
	/// Starts at -1; the factory overwrites it with its mineProtectType argument.
	/// </summary>
	public int		protectType = -1;

	public bsMineToliteRunData ()
	{
	}
	/// <summary>
	/// Converts template fields only. The runtime fields (tower_lvl through protectType) are not
	/// touched here and are filled by createMineToliteRunData instead.
	/// </summary>
	public void dbToGDB()
	{
		id_od = id_d;
		type_od = type_d;
		teamType_od = teamType_d;
		stageId_od = stageId_d;
		protectLevel_od = protectLevel_d;
		use_energy_od = use_energy_d ;
		rob_num_od = rob_num_d;
		
		name_od = name_d;
		itemId_od = bsStrAnsy.strTrans_Dot_Int(itemId_d,',');
		itemNumber_od = itemNumber_d;
		itemGroUpTimeLimite_od = itemGroUpTimeLimite_d;
		yeguaiShowLevel_od = yeguaiShowLevel_d;
		yeguaiShowName_od = yeguaiShowName_d;
	}
	
	/// <summary>
	/// The project_time argument is stored in protect_time and mineProtectType in protectType; each
	/// other argument goes to the field with its own name. The _d fields of the new object are not
	/// copied and keep their defaults.
	/// </summary>
	public static bsMineToliteRunData createMineToliteRunData(int id,long refreshTime,long collect_time, int player_id, int tower_lvl,int battle_time,
		int player_level, int invalid_time,int ore_new,string player_name,int project_time,int mineProtectType)
	{
        bsMineToliteRunData _templet = bsIdBuildingMan.getMineToliteRunDataTplList(id);
		if(_templet != null)
		{
            // itemId_od is an array, so the copy shares the template's array reference, and
            // changing an element through either object changes it for both.
            return new bsMineToliteRunData()
            {
                id_od = _templet.id_od,
                type_od = _templet.type_od,
                stageId_od = _templet.stageId_od,
                teamType_od = _templet.teamType_od,
                protectLevel_od = _templet.protectLevel_od,
                itemId_od = _templet.itemId_od,
                itemNumber_od = _templet.itemNumber_od,
                itemGroUpTimeLimite_od = _templet.itemGroUpTimeLimite_od,
                name_od = _templet.name_od,
                yeguaiShowLevel_od = _templet.yeguaiShowLevel_od,
                yeguaiShowName_od = _templet.yeguaiShowName_od,
                use_energy_od = _templet.use_energy_od,
                rob_num_od = _templet.rob_num_od,
                refreshTime = refreshTime,
                player_id = player_id,
                tower_lvl = tower_lvl,
                collect_time = collect_time,
                battle_time = battle_time,
                player_level = player_level,
                invalid_time = invalid_time,
                ore_new = ore_new,
                player_name = player_name,
                protect_time = project_time,
                protectType = mineProtectType
            
            };		
		}
		return null;
	}
	
	
}
