/// <summary>
/// Template for a mine activity map. dbToGDB parses only the two comma-separated camera strings
/// into float arrays; drop_info and every other field are not filled there. Call dbToGDB before
/// reading cameral_model_P_od or cameral_model_R_od, which are null until then.
/// </summary>
public class bsMineActivityMapData
{
	public int 		id;
	public int 		type;
	public int		lvl_limit;
	public int 		team_type;
	public string 	name = string.Empty;
	public string 	boss_icon = string.Empty;
	public string 	frame_icon = string.Empty;
	public string 	gate_strongs = string.Empty;

	public string 	fbxName = string.Empty;
	public string   cameral_model_P_d = string.Empty;
	public string   cameral_model_R_d = string.Empty;

	public int[] 	drop_info;
	public	float[]	cameral_model_P_od;
	public	float[]	cameral_model_R_od;

	
	
	public void dbToGDB()
	{
		cameral_model_P_od = bsStrAnsy.strTrans_Dot_Float(cameral_model_P_d, ',');
		cameral_model_R_od = bsStrAnsy.strTrans_Dot_Float(cameral_model_R_d, ',');
	}
}
