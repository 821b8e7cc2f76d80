/// <summary>
/// Holds a chapter row in two forms. The _d fields are as loaded, with lists packed into
/// comma-separated strings. The _od fields are filled by dbToGDB, which copies plain values and
/// parses the packed strings into int or float arrays through bsStrAnsy. Callers should run dbToGDB
/// before reading any _od field, since until then the _od arrays stay null and the _od strings stay
/// empty. dbToGDB does not touch fbxName, fbxNameSoul, role_id or the three starbox counters.
/// </summary>
public class bsMapChapterData
{
	public  int    	id_d;
	public  int    	chapter_num_d;
	public  int    	mapGameLevel_d;
	public	int		openTeamLevel_d;
	public	int		team_type_d;
	public	int		chapter_type_d;
	public  string  mapDesc_d = string.Empty;
	public  string  boss_icon_d = string.Empty;
	public  string  chapterName_d = string.Empty;
	public  string  rewards_item_id_d = string.Empty;
	
	public  string  act_stage_d = string.Empty;
	public  string  act_frame_icon_d = string.Empty;
	
	public	string	background_texture_d=string.Empty;
	public	string	fbxName = string.Empty;
	public	string  cameral_model_P_d = string.Empty;
	public	string  cameral_model_R_d = string.Empty;
    public string fbxNameSoul = string.Empty;
    public int role_id;
    public string battleSoul_Camera_Model_P_d;
    public string battleSoul_Camera_Model_R_d;
    public float battleSoul_size;
	public	int 	id_od;
	public  int    	chapter_num_od;
	public  int    	mapGameLevel_od;
	public	int		openTeamLevel_od;
	public	int[]	rewards_item_id_od;
	public	int		team_type_od;
	public	int		chapter_type_od;
	public  string  mapDesc_od = string.Empty;
	public  string  boss_icon_od = string.Empty;
	public  string  chapterName_od = string.Empty;
	
	public	int[]	act_stage_od;
	public  string  act_frame_icon_od = string.Empty;
	
	public	string	background_texture_od=string.Empty;
	public	float[]	cameral_model_P_od;
    public float[] cameral_model_R_od;
    public float[] battleSoul_Camera_Model_P_od;
    public float[] battleSoul_Camera_Model_R_od;
    public float battleSoul_size_od;
    public int starbox1;
    public int starbox2;
    public int starbox3;
	
	
	public void  dbToGDB()
	{
		id_od = id_d;
		chapter_num_od  = chapter_num_d;
		mapGameLevel_od  = mapGameLevel_d;
		openTeamLevel_od = openTeamLevel_d;
		// Every packed list uses ',' as its separator; the reward ids and act stages become int
		// arrays, and the camera position and rotation strings become float arrays.
		rewards_item_id_od = bsStrAnsy.strTrans_Dot_Int(rewards_item_id_d,',');
		cameral_model_P_od = bsStrAnsy.strTrans_Dot_Float(cameral_model_P_d, ',');
        cameral_model_R_od = bsStrAnsy.strTrans_Dot_Float(cameral_model_R_d, ',');
        battleSoul_Camera_Model_P_od = bsStrAnsy.strTrans_Dot_Float(battleSoul_Camera_Model_P_d, ',');
        battleSoul_Camera_Model_R_od = bsStrAnsy.strTrans_Dot_Float(battleSoul_Camera_Model_R_d, ',');
        battleSoul_size_od = battleSoul_size;
		mapDesc_od = mapDesc_d;
		boss_icon_od = boss_icon_d;
		chapterName_od = chapterName_d;
		team_type_od = team_type_d;
		chapter_type_od = chapter_type_d;
		act_stage_od = bsStrAnsy.strTrans_Dot_Int(act_stage_d,',');
		// Only the second comma-separated entry of act_frame_icon_d is kept; for example, "a,b,c"
		// gives "b". When the split gives null or a single entry, act_frame_icon_od keeps its
		// earlier value, which is empty on a fresh object.
		string[] _act_frame_icons = bsStrAnsy.strTrans_Dot_String(act_frame_icon_d, ',');
		if(_act_frame_icons != null && _act_frame_icons.Length > 1)
		{
			act_frame_icon_od = _act_frame_icons[1];
		}
		background_texture_od = background_texture_d;
	}
	
	
}
