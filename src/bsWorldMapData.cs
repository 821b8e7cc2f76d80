/// <summary>
/// World map row. dbToGDB copies each of the four _d fields to its _od twin unchanged, so the _od
/// values match the loaded ones only after it has run.
/// </summary>
public class bsWorldMapData
{
	
	public	int 	id_d;
	public	int 	map_type_d;
	public	int 	chapter_id_d;
	public	string	chapter_showName_d = string.Empty;
	
	public	int 	id_od;
	public	int 	map_type_od;
	public	int 	chapter_id_od;
	public	string	chapter_showName_od = string.Empty;
	
	public bsWorldMapData ()
	{
	}
	
	public void  dbToGDB()
	{
		id_od = id_d;
		map_type_od = map_type_d;
		chapter_id_od = chapter_id_d;
		chapter_showName_od = chapter_showName_d;
	}
}
